// Stand-in for the Sybase DataWindow control (Sybase.DataWindow.DataWindowControl), which can't be had here.
// A small working control on a DataGridView: typed columns of the DataWindow object named by DataWindowObject,
// read from the plain text library (.pbl) named by LibraryList in the program folder; rows in a primary and a
// delete buffer (shared by ShareData); the events the parts handle, raised from real user edits and clicks;
// FindRow/SetSort/Modify/Describe/Create on the expression forms the parts use; SaveAs; printing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Sybase.DataWindow
{
	public class DataWindowControl : UserControl
	{
		class Row
		{
			public object[] V;
			public bool Sel, Mod;
		}

		/// <summary>The rows; several controls show one store after ShareData.</summary>
		class Store
		{
			public ObjectDef Def;
			public readonly List<Row> P = new List<Row>(), D = new List<Row>();
			public readonly List<DataWindowControl> Views = new List<DataWindowControl>();
		}

		readonly Grid grid = new Grid();
		readonly List<int> shown = new List<int>();
		/// <summary>Hands every key pressed in the grid or its cell editor to DataWindowKeyDown and KeyDown first.</summary>
		class Grid : DataGridView
		{
			public Func<KeyEventArgs, bool> Key;
			protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
			{
				return Key != null && Key(new KeyEventArgs(keyData)) || base.ProcessCmdKey(ref msg, keyData);
			}
		}

		readonly Dictionary<string, string> props = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		readonly Dictionary<string, DataWindowChild> children = new Dictionary<string, DataWindowChild>(StringComparer.OrdinalIgnoreCase);
		readonly HashSet<Control> editors = new HashSet<Control>();
		string dwObject = "", libraryList = "", column = "", sortSpec;
		ObjectDef def;
		Store store;
		int current;
		bool redraw = true, busy, pushing, resync;
		Action accept; // puts the edit being raised in ItemChanged into its row
		Point mouse;
		DateTime pressed; // the last press in the grid or its cell editor
		bool second; // the cell editor's press is the second of a double-click
		DataWindowScrollBars scrollBars = DataWindowScrollBars.Both;
		DataWindowBorderStyle borderStyle = DataWindowBorderStyle.None;

		public event ItemChangedEventHandler ItemChanged;
		public event ItemFocusChangedEventHandler ItemFocusChanged;
		public event EditChangedEventHandler EditChanged;
		public event RowFocusChangingEventHandler RowFocusChanging;
		public event RowFocusChangedEventHandler RowFocusChanged;
		public event DataWindowKeyDownEventHandler DataWindowKeyDown;

		public DataWindowControl()
		{
			grid.Dock = DockStyle.Fill;
			grid.VirtualMode = true;
			grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = grid.AllowUserToResizeRows = false;
			grid.MultiSelect = false;
			grid.RowHeadersVisible = false;
			grid.SelectionMode = DataGridViewSelectionMode.CellSelect;
			grid.RowTemplate.Height = 24;
			grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			grid.BackgroundColor = SystemColors.Window;
			grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			grid.DefaultCellStyle.SelectionBackColor = SystemColors.Window;
			grid.DefaultCellStyle.SelectionForeColor = SystemColors.WindowText;
			grid.CellValueNeeded += Grid_CellValueNeeded;
			grid.CellValuePushed += Grid_CellValuePushed;
			grid.CellFormatting += Grid_CellFormatting;
			grid.CurrentCellChanged += Grid_CurrentCellChanged;
			grid.EditingControlShowing += Grid_EditingControlShowing;
			grid.CurrentCellDirtyStateChanged += (s, e) => { if (grid.IsCurrentCellDirty && grid.CurrentCell is DataGridViewCheckBoxCell) grid.CommitEdit(DataGridViewDataErrorContexts.Commit); }; // a click on a check box is an edit at once
			grid.DataError += (s, e) => e.ThrowException = false;
			grid.Key = e =>
			{
				if (DataWindowKeyDown != null) DataWindowKeyDown(this, e);
				if (!e.Handled) OnKeyDown(e);
				return e.Handled;
			};
			grid.KeyUp += (s, e) => OnKeyUp(e);
			grid.MouseDown += (s, e) => { mouse = e.Location; pressed = DateTime.Now; OnMouseDown(e); };
			grid.MouseUp += (s, e) => { mouse = e.Location; OnMouseUp(e); };
			grid.MouseMove += (s, e) => { mouse = e.Location; OnMouseMove(e); };
			grid.MouseLeave += (s, e) => OnMouseLeave(e);
			grid.Click += (s, e) => OnClick(e);
			grid.DoubleClick += (s, e) => OnDoubleClick(e);
			Controls.Add(grid);
		}

		// ---- object and library ----

		public string DataWindowObject
		{
			get { return dwObject; }
			set { dwObject = value ?? ""; Reload(); }
		}

		public string LibraryList
		{
			get { return libraryList; }
			set { libraryList = value ?? ""; Reload(); }
		}

		/// <summary>Forgets rows and layout; the object is looked up again on first use.</summary>
		void Reload()
		{
			Unshare();
			def = null;
			children.Clear();
			props.Clear();
			sortSpec = null;
			current = 0;
			column = "";
			try { BuildColumns(); } catch (ArgumentException) { } // an unknown object throws on use, not here
		}

		void Unshare()
		{
			if (store != null) store.Views.Remove(this);
			store = null;
		}

		/// <summary>The layout of this control's own object (an empty one for DataWindowObject "").</summary>
		ObjectDef Def
		{
			get
			{
				if (def == null) def = dwObject.Trim() == "" ? new ObjectDef() : Library.Find(libraryList, dwObject);
				return def;
			}
		}

		Store S
		{
			get
			{
				if (store == null)
				{
					store = new Store { Def = Def };
					store.Views.Add(this);
				}
				return store;
			}
		}

		public void Create(string syntax)
		{
			Unshare();
			def = Library.Parse(syntax);
			children.Clear();
			props.Clear();
			current = 0;
			BuildColumns();
		}

		// ---- grid layout and display ----

		/// <summary>One grid column per shown column of the own layout that the (maybe shared) store holds.</summary>
		void BuildColumns()
		{
			busy = true;
			try
			{
				grid.RowCount = 0;
				grid.Columns.Clear();
				shown.Clear();
				ObjectDef own = Def, sd = S.Def;
				foreach (ColumnDef c in own.Columns.Count > 0 ? own.Columns : sd.Columns)
				{
					int i = sd.Find(c.Name);
					if (c.Hidden || i < 0) continue;
					bool dddw = own.Library.ContainsKey(own.Name + "." + c.Name);
					DataGridViewColumn gc = dddw ? new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, FlatStyle = FlatStyle.Flat }
						: c.On != null ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
					gc.Name = c.Name.ToLowerInvariant(); // names are reported in lower case, as the code compares them
					gc.HeaderText = c.Head ?? c.Name;
					gc.ReadOnly = c.Protect;
					gc.SortMode = DataGridViewColumnSortMode.NotSortable;
					gc.MinimumWidth = 60;
					if (c.IsNumber) gc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					grid.Columns.Add(gc);
					shown.Add(i);
				}
				if (column == "" && shown.Count > 0) column = grid.Columns[0].Name;
			}
			finally { busy = false; }
			Sync();
		}

		DataGridViewColumn GridColumn(string name)
		{
			foreach (DataGridViewColumn c in grid.Columns) if (string.Equals(c.Name, (name ?? "").Trim(), StringComparison.OrdinalIgnoreCase)) return c;
			return null;
		}

		ColumnDef ShownDef(int gridColumn) { return store.Def.Columns[shown[gridColumn]]; }

		/// <summary>Brings the grid up to the rows (unless redraw is off) and puts its current cell on CurrentRow.</summary>
		void Sync()
		{
			if (!redraw || grid.Columns.Count == 0) return;
			if (pushing) { resync = true; return; } // rows changed in ItemChanged: Push brings the grid up after the grid's edit
			busy = true;
			try
			{
				int n = store == null ? 0 : store.P.Count;
				if (grid.RowCount != n) grid.RowCount = n;
				PlaceCell();
				grid.Invalidate();
			}
			finally { busy = false; }
		}

		void PlaceCell()
		{
			if (!redraw || current < 1 || current > grid.RowCount || grid.Columns.Count == 0) return;
			DataGridViewColumn gc = GridColumn(column);
			int c = gc != null ? gc.Index : (grid.CurrentCell != null ? grid.CurrentCell.ColumnIndex : 0);
			bool was = busy;
			busy = true;
			try
			{
				if (grid.CurrentCell == null || grid.CurrentCell.RowIndex != current - 1 || grid.CurrentCell.ColumnIndex != c)
					grid.CurrentCell = grid[c, current - 1];
			}
			catch (Exception) { } // the grid refuses while it is being laid out; the row store stays right
			finally { busy = was; }
		}

		void Changed()
		{
			if (store == null) return;
			foreach (var v in store.Views.ToArray()) v.Sync();
		}

		void RowChanged(int row)
		{
			if (store == null) return;
			foreach (var v in store.Views)
				if (v.redraw && row > 0 && row <= v.grid.RowCount) v.grid.InvalidateRow(row - 1);
		}

		string Display(ColumnDef c, object v)
		{
			if (v == null) return "";
			DataWindowChild ch;
			if (children.TryGetValue(c.Name, out ch))
			{
				int data = DataColumn(ch), disp = DisplayColumn(ch, data);
				foreach (object[] r in ch.Rows) if (Expression.CompareValues(r[data], ch.Def.Columns[data].Convert(v)) == 0) return Convert.ToString(r[disp], CultureInfo.InvariantCulture);
			}
			return v is double ? ((double)v).ToString("#,##0.##", CultureInfo.InvariantCulture) : (string)v;
		}

		static int DataColumn(DataWindowChild ch)
		{
			string name = ch.Def.Name.Substring(ch.Def.Name.LastIndexOf('.') + 1);
			int i = ch.Def.Find(name);
			return i < 0 ? 0 : i;
		}

		static int DisplayColumn(DataWindowChild ch, int data)
		{
			int i = ch.Def.Columns.FindIndex(c => !c.IsNumber && c != ch.Def.Columns[data]);
			return i < 0 ? data : i;
		}

		void Grid_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (store == null || e.RowIndex >= store.P.Count || e.ColumnIndex >= shown.Count) return;
			ColumnDef c = ShownDef(e.ColumnIndex);
			object v = store.P[e.RowIndex].V[shown[e.ColumnIndex]];
			e.Value = c.On != null ? (object)Equals(v, c.Convert(c.On)) : Display(c, v);
		}

		void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (store == null || e.RowIndex < 0 || e.RowIndex >= store.P.Count) return;
			bool sel = store.P[e.RowIndex].Sel;
			e.CellStyle.BackColor = e.CellStyle.SelectionBackColor = sel ? SystemColors.Highlight : grid.DefaultCellStyle.BackColor;
			e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = sel ? SystemColors.HighlightText : grid.DefaultCellStyle.ForeColor;
		}

		void Grid_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			Push(e.RowIndex, e.ColumnIndex, e.Value == null ? "" : Convert.ToString(e.Value, CultureInfo.InvariantCulture));
		}

		/// <summary>A user's edit: ItemChanged sees the new text before the row does (AcceptText in it puts it in); Reject keeps the old value.
		/// Text that gives the value the row already holds raises nothing.</summary>
		void Push(int rowIndex, int colIndex, string text)
		{
			if (store == null || rowIndex >= store.P.Count || colIndex >= shown.Count || pushing) return;
			ColumnDef c = ShownDef(colIndex);
			DataWindowChild ch;
			if (children.TryGetValue(c.Name, out ch))
			{
				int data = DataColumn(ch), disp = DisplayColumn(ch, data);
				foreach (object[] r in ch.Rows)
					if (Convert.ToString(r[disp], CultureInfo.InvariantCulture) == text) { text = Convert.ToString(r[data], CultureInfo.InvariantCulture); break; }
			}
			else if (c.IsNumber) text = text.Replace(",", "");
			if (c.On != null) text = text == "True" ? c.On : c.Off; // a check box pushes its state
			Row row = store.P[rowIndex];
			object value;
			// A text that does not convert raises no ItemError event and shows no message here,
			// unlike DataWindow; the edit is simply dropped.
			try { value = c.Convert(text); } catch (FormatException) { return; } // not a number: the old value stays
			if (Expression.CompareValues(value, row.V[shown[colIndex]]) == 0 || (value as string == "" && row.V[shown[colIndex]] == null)) return;
			var args = new ItemChangedEventArgs { RowNumber = rowIndex + 1, ColumnName = c.Name.ToLowerInvariant(), Data = text, Action = ItemChangedAction.Accept };
			accept = () => { row.V[shown[colIndex]] = value; row.Mod = true; };
			pushing = true;
			try
			{
				if (ItemChanged != null) ItemChanged(this, args);
				if (args.Action == ItemChangedAction.Accept) accept();
			}
			finally { pushing = false; }
			if (resync) { resync = false; if (IsHandleCreated) BeginInvoke(new MethodInvoker(Sync)); else Sync(); }
			RowChanged(rowIndex + 1);
		}

		void Grid_CurrentCellChanged(object sender, EventArgs e)
		{
			if (busy || grid.CurrentCell == null) return;
			int r = grid.CurrentCell.RowIndex + 1;
			string col = grid.Columns[grid.CurrentCell.ColumnIndex].Name;
			bool rowMoved = r != current;
			if (rowMoved && !MoveTo(r))
			{
				BeginInvoke(new MethodInvoker(PlaceCell));
				return;
			}
			if (rowMoved || !string.Equals(col, column, StringComparison.OrdinalIgnoreCase))
			{
				column = col;
				if (ItemFocusChanged != null) ItemFocusChanged(this, new ItemFocusChangedEventArgs { RowNumber = r, ColumnName = col });
			}
		}

		void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			if (e.Control == null || !editors.Add(e.Control)) return; // Mono shows a drop-down cell's first edit without its control
			// Under Mono a press on the current cell opens its editor, so the second press of a double-click there reaches the
			// editor, not the grid: a press in the editor soon after the last press raises DoubleClick (once) on its release.
			e.Control.MouseDown += (s, a) => { second = (DateTime.Now - pressed).TotalMilliseconds <= SystemInformation.DoubleClickTime; pressed = second ? DateTime.MinValue : DateTime.Now; };
			e.Control.MouseUp += (s, a) => { if (second) { second = false; OnDoubleClick(a); } };
			e.Control.TextChanged += (s, a) =>
			{
				if (EditChanged != null && grid.IsCurrentCellInEditMode && !pushing)
					EditChanged(this, new EditChangedEventArgs { RowNumber = current, ColumnName = column, Data = ((Control)s).Text });
			};
		}

		protected override void OnContextMenuChanged(EventArgs e)
		{
			base.OnContextMenuChanged(e);
			grid.ContextMenu = ContextMenu; // a right click in the rows shows the control's menu
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			grid.Focus();
		}

		/// <summary>A new parent (the screen added or removed) makes the grid put its current cell back on the first cell:
		/// no user moved, so no focus events.</summary>
		protected override void OnBindingContextChanged(EventArgs e)
		{
			bool was = busy;
			busy = true;
			try { base.OnBindingContextChanged(e); }
			finally { busy = was; }
		}

		public override void Refresh()
		{
			Sync();
			base.Refresh();
		}

		// ---- row focus ----

		/// <summary>Makes row the current row unless a RowFocusChanging handler cancels.</summary>
		bool MoveTo(int row)
		{
			if (RowFocusChanging != null)
			{
				var a = new RowFocusChangingEventArgs { CurrentRowNumber = current, NewRowNumber = row };
				RowFocusChanging(this, a);
				if (a.Cancel) return false;
			}
			current = row;
			if (RowFocusChanged != null) RowFocusChanged(this, new RowFocusChangedEventArgs { RowNumber = row });
			return true;
		}

		/// <summary>After rows left the primary buffer: keeps each view's current row inside it.</summary>
		void Fit(int removed)
		{
			foreach (var v in store.Views.ToArray())
			{
				int n = store.P.Count;
				if (v.current > n || (removed > 0 && v.current == removed))
				{
					v.current = Math.Min(v.current, n);
					if (v.RowFocusChanged != null) v.RowFocusChanged(v, new RowFocusChangedEventArgs { RowNumber = v.current });
				}
			}
		}

		public int RowCount { get { return store == null ? 0 : store.P.Count; } }
		public int CurrentRow { get { return current; } }
		public int DeletedCount { get { return store == null ? 0 : store.D.Count; } }
		public int ModifiedCount { get { return store == null ? 0 : store.P.Count(r => r.Mod); } }

		public void SetRow(int row)
		{
			if (row < 1 || row > RowCount || row == current) return;
			if (MoveTo(row)) PlaceCell();
		}

		public void ScrollToRow(int row)
		{
			if (RowCount == 0) return;
			row = Math.Max(1, Math.Min(row, RowCount));
			SetRow(row);
			if (redraw && row <= grid.RowCount)
				try { grid.FirstDisplayedScrollingRowIndex = row - 1; } catch (InvalidOperationException) { }
		}

		public void SetColumn(string col)
		{
			column = (Def.Columns.Count > 0 ? Def.Columns[Def.Index(col)].Name : S.Def.Columns[S.Def.Index(col)].Name).ToLowerInvariant();
			PlaceCell();
			if (current > 0 && ItemFocusChanged != null) ItemFocusChanged(this, new ItemFocusChangedEventArgs { RowNumber = current, ColumnName = column });
		}

		public string GetColumnName() { return column; }

		public void SelectRow(int row, bool bSelected)
		{
			if (store == null) return;
			if (row == 0) foreach (Row r in store.P) r.Sel = bSelected;
			else if (row > 0 && row <= store.P.Count) store.P[row - 1].Sel = bSelected;
			if (redraw) grid.Invalidate();
		}

		public void AcceptText()
		{
			if (pushing) accept(); // inside ItemChanged: the row takes the edited value, no second ItemChanged
			if (pushing || !grid.IsCurrentCellInEditMode || grid.EditingControl == null) return;
			Push(grid.CurrentCell.RowIndex, grid.CurrentCell.ColumnIndex, grid.EditingControl.Text);
		}

		public void SetRedrawOff() { redraw = false; }

		public void SetRedrawOn()
		{
			redraw = true;
			Sync();
		}

		// ---- rows and items ----

		public int InsertRow(int row)
		{
			Store s = S;
			if (row < 1 || row > s.P.Count) row = s.P.Count + 1;
			s.P.Insert(row - 1, new Row { V = s.Def.NewValues() });
			Changed();
			if (current == 0) { if (MoveTo(1)) PlaceCell(); }
			return row;
		}

		public void DeleteRow(int row)
		{
			if (row == 0) row = current;
			if (row < 1 || row > RowCount) return;
			Row r = store.P[row - 1];
			store.P.RemoveAt(row - 1);
			if (Def.Update) store.D.Add(r);
			Changed();
			Fit(row);
		}

		public void RowsDiscard(int startRow, int endRow, DataBuffer buffer)
		{
			List<Row> rows = Buffer(buffer);
			if (startRow < 1 || endRow > rows.Count || startRow > endRow) return;
			rows.RemoveRange(startRow - 1, endRow - startRow + 1);
			Changed();
			if (buffer == DataBuffer.Primary) Fit(startRow);
		}

		public void Reset()
		{
			if (store == null) return;
			store.P.Clear();
			store.D.Clear();
			Changed();
			foreach (var v in store.Views.ToArray())
			{
				if (v.current == 0) continue;
				v.current = 0;
				if (v.RowFocusChanged != null) v.RowFocusChanged(v, new RowFocusChangedEventArgs { RowNumber = 0 });
			}
		}

		public void ResetUpdateStatus()
		{
			if (store == null) return;
			foreach (Row r in store.P) r.Mod = false;
			store.D.Clear();
		}

		public void ShareData(DataWindowControl target)
		{
			Store s = S;
			target.Unshare();
			target.store = s;
			target.current = 0;
			s.Views.Add(target);
			target.BuildColumns();
		}

		List<Row> Buffer(DataBuffer buffer)
		{
			// The filter buffer is a new empty list on each call in this stub, so reads from it
			// find no row and rows moved or copied into it are lost, unlike DataWindow, which
			// keeps filtered rows there.
			return buffer == DataBuffer.Primary ? S.P : buffer == DataBuffer.Delete ? S.D : new List<Row>();
		}

		static Row Get(List<Row> rows, int row)
		{
			if (row < 1 || row > rows.Count) throw new ArgumentOutOfRangeException("row", row, "Row " + row + " is not in the buffer (" + rows.Count + " rows)");
			return rows[row - 1];
		}

		object Item(int row, string col, DataBuffer buffer)
		{
			int c = S.Def.Index(col);
			return Get(Buffer(buffer), row).V[c];
		}

		void SetItem(int row, string col, object value)
		{
			int c = S.Def.Index(col);
			Row r = Get(S.P, row);
			r.V[c] = S.Def.Columns[c].Convert(value);
			r.Mod = true;
			if (grid.IsCurrentCellInEditMode && grid.CurrentCell.RowIndex == row - 1 && shown[grid.CurrentCell.ColumnIndex] == c) grid.RefreshEdit(); // the cell being edited shows the new value, not its old text when the edit ends
			RowChanged(row);
		}

		public string GetItemString(int row, string column) { return GetItemString(row, column, DataBuffer.Primary, false); }

		/// <summary>
		/// original is ignored here, so the current value comes back even when it is true, whereas
		/// DataWindow then gives the value the item had when it was retrieved or its update status
		/// was last reset.
		/// </summary>
		public string GetItemString(int row, string column, DataBuffer buffer, bool original)
		{
			object v = Item(row, column, buffer);
			return v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : (string)v;
		}

		public double GetItemDouble(int row, string column) { return GetItemDouble(row, column, DataBuffer.Primary, false); }

		public double GetItemDouble(int row, string column, DataBuffer buffer, bool original)
		{
			object v = Item(row, column, buffer);
			double d;
			if (v is double) return (double)v;
			return v != null && double.TryParse((string)v, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : 0;
		}

		public bool IsItemNull(int row, string column) { return Item(row, column, DataBuffer.Primary) == null; }
		public void SetItemString(int row, string column, string value) { SetItem(row, column, value); }
		public void SetItemDouble(int row, string column, double value) { SetItem(row, column, value); }
		public void SetItemNull(int row, string column) { SetItem(row, column, null); }

		public void RowsCopy(int startRow, int endRow, DataBuffer buffer, DataWindowControl target, int beforeRow, DataBuffer targetBuffer)
		{
			Transfer(startRow, endRow, buffer, target, beforeRow, targetBuffer, false);
		}

		public void RowsMove(int startRow, int endRow, DataBuffer buffer, DataWindowControl target, int beforeRow, DataBuffer targetBuffer)
		{
			Transfer(startRow, endRow, buffer, target, beforeRow, targetBuffer, true);
		}

		void Transfer(int start, int end, DataBuffer buffer, DataWindowControl target, int before, DataBuffer targetBuffer, bool move)
		{
			List<Row> from = Buffer(buffer), to = target.Buffer(targetBuffer);
			if (start < 1 || end > from.Count || start > end) throw new ArgumentOutOfRangeException("startRow", start, "Rows " + start + "-" + end + " are not in the buffer");
			ObjectDef sd = S.Def, td = target.S.Def;
			var rows = from.GetRange(start - 1, end - start + 1);
			if (move) from.RemoveRange(start - 1, rows.Count);
			var copies = rows.Select(r => new Row { Sel = false, Mod = true, V = sd == td ? (object[])r.V.Clone() : td.Columns.Select(c => { int i = sd.Find(c.Name); return i < 0 ? null : r.V[i]; }).ToArray() }).ToList();
			if (before < 1 || before > to.Count) before = to.Count + 1;
			to.InsertRange(before - 1, copies);
			if (move && buffer == DataBuffer.Primary) { Changed(); Fit(start); }
			if (target.store != store || !move || buffer != DataBuffer.Primary) target.Changed();
			if (target.current == 0 && targetBuffer == DataBuffer.Primary && target.MoveTo(1)) target.PlaceCell();
		}

		public DataWindowChild GetChild(string col)
		{
			ObjectDef d = Def.Columns.Count > 0 ? Def : S.Def;
			string name = d.Columns[d.Index(col)].Name;
			DataWindowChild ch;
			if (!children.TryGetValue(name, out ch))
			{
				ch = new DataWindowChild(d.Child(name));
				ch.Changed += () => ChildChanged(name, ch);
				children[name] = ch;
			}
			return ch;
		}

		void ChildChanged(string name, DataWindowChild ch)
		{
			var combo = GridColumn(name) as DataGridViewComboBoxColumn;
			if (combo != null)
			{
				int disp = DisplayColumn(ch, DataColumn(ch));
				combo.Items.Clear();
				foreach (object[] r in ch.Rows) combo.Items.Add(Convert.ToString(r[disp], CultureInfo.InvariantCulture) ?? "");
			}
			if (redraw) grid.Invalidate();
		}

		// ---- expressions ----

		public int FindRow(string expression, int startRow, int endRow)
		{
			var e = new Expression(expression, S.Def);
			int n = store.P.Count, step = startRow <= endRow ? 1 : -1;
			startRow = Math.Max(1, Math.Min(startRow, n));
			endRow = Math.Max(1, Math.Min(endRow, n));
			if (n == 0) return 0;
			for (int i = startRow; ; i += step)
			{
				if (e.Test(store.P[i - 1].V)) return i;
				if (i == endRow) return 0;
			}
		}

		public void SetSort(string format) { sortSpec = format; }

		public void Sort()
		{
			var keys = Expression.SortSpec(sortSpec, S.Def);
			if (keys.Count == 0) return;
			var sorted = store.P.OrderBy(r => r, Comparer<Row>.Create((a, b) =>
			{
				foreach (var k in keys)
				{
					int c = Expression.CompareValues(a.V[k.Key], b.V[k.Key]);
					if (c != 0) return k.Value ? -c : c;
				}
				return 0;
			})).ToList();
			store.P.Clear();
			store.P.AddRange(sorted);
			Changed();
		}

		/// <summary>Takes one "name.property = value" assignment: protect and visible of columns act on the grid,
		/// every value is kept for Describe and printing (texts, zoom).</summary>
		public string Modify(string modString)
		{
			// Only one assignment is taken in this stub: with several space-separated assignments,
			// which DataWindow's Modify applies one by one, everything after the first '=' becomes
			// the first key's value. Any key is kept and "" returned, where DataWindow returns an
			// error text for an unknown object or property.
			int eq = modString.IndexOf('=');
			if (eq < 0) return "Line 1: expecting '='";
			string key = modString.Substring(0, eq).Trim(), value = modString.Substring(eq + 1).Trim();
			if (value.Length > 1 && (value[0] == '\'' || value[0] == '"') && value.LastIndexOf(value[0]) > 0)
				value = value.Substring(1, value.LastIndexOf(value[0]) - 1);
			props[key] = value;
			int dot = key.LastIndexOf('.');
			string name = dot < 0 ? key : key.Substring(0, dot), prop = dot < 0 ? "" : key.Substring(dot + 1).ToLowerInvariant();
			DataGridViewColumn gc = GridColumn(name);
			// protect and visible are decided by the value's first character alone, for the whole
			// column, where DataWindow evaluates a value that carries an expression for each row.
			if (gc != null && prop == "protect") gc.ReadOnly = value.StartsWith("1");
			if (gc != null && prop == "visible") gc.Visible = !value.StartsWith("0");
			return "";
		}

		public string Describe(string propertyList)
		{
			// The whole argument is one key here, where DataWindow's Describe takes a
			// space-separated list and returns one answer per property, separated by new lines.
			string key = propertyList.Trim(), lower = key.ToLowerInvariant();
			if (lower == "datawindow.firstrowonpage")
				return (RowCount == 0 ? 0 : Math.Max(0, grid.FirstDisplayedScrollingRowIndex) + 1).ToString();
			string value;
			if (props.TryGetValue(key, out value)) return value;
			int dot = key.LastIndexOf('.');
			string name = dot < 0 ? key : key.Substring(0, dot);
			DataGridViewColumn gc = GridColumn(name);
			if (lower.EndsWith(".x") && gc != null)
			{
				int x = grid.RowHeadersVisible ? grid.RowHeadersWidth : 0;
				foreach (DataGridViewColumn c in grid.Columns)
				{
					if (c == gc) break;
					if (c.Visible) x += c.Width;
				}
				return (x - grid.HorizontalScrollingOffset).ToString();
			}
			ColumnDef g = Def.Gob(name);
			if (g != null && lower.EndsWith(".text")) return g.Head ?? g.Initial ?? "";
			return "!";
		}

		public void CalculateGroups() { if (redraw) grid.Invalidate(); } // no groups in the stand-in's layouts

		// ---- hit test, looks ----

		public ObjectAtPointer ObjectUnderMouse
		{
			get
			{
				var h = grid.HitTest(mouse.X, mouse.Y);
				string name = "";
				if (h.ColumnIndex >= 0 && h.ColumnIndex < grid.Columns.Count)
				{
					name = grid.Columns[h.ColumnIndex].Name;
					if (h.Type == DataGridViewHitTestType.ColumnHeader)
					{
						ColumnDef over = Def.Gobs.Find(g => string.Equals(g.Over, name, StringComparison.OrdinalIgnoreCase));
						name = over != null ? over.Name : name + "_t";
					}
				}
				return new ObjectAtPointer { RowNumber = h.Type == DataGridViewHitTestType.Cell ? h.RowIndex + 1 : 0, Gob = new GraphicObject { Name = name } };
			}
		}

		public DataWindowScrollBars ScrollBars
		{
			get { return scrollBars; }
			set
			{
				scrollBars = value;
				string n = value.ToString();
				grid.ScrollBars = value == DataWindowScrollBars.None ? System.Windows.Forms.ScrollBars.None
					: n.StartsWith("H") && !n.Contains("Vertical") ? System.Windows.Forms.ScrollBars.Horizontal
					: (n.StartsWith("V") && !n.Contains("Horizontal")) ? System.Windows.Forms.ScrollBars.Vertical
					: System.Windows.Forms.ScrollBars.Both;
			}
		}

		public new DataWindowBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set
			{
				borderStyle = value;
				grid.BorderStyle = value == DataWindowBorderStyle.None ? System.Windows.Forms.BorderStyle.None
					: value == DataWindowBorderStyle.Lowered ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
			}
		}

		public Icon Icon { get; set; }

		// ---- SaveAs, print ----

		public void SaveAs(string fileName, FileSaveAsType saveAsType) { SaveAs(fileName, saveAsType, false, FileSaveAsEncoding.ANSI); }
		public void SaveAs(string fileName, FileSaveAsType saveAsType, bool colHeading) { SaveAs(fileName, saveAsType, colHeading, FileSaveAsEncoding.ANSI); }

		/// <summary>Text and the Excel types: one line per row, values separated by tabs (numbers plain),
		/// with a line of column names first when colHeading. HTMLTable: the shown columns as an HTML table.</summary>
		public void SaveAs(string fileName, FileSaveAsType saveAsType, bool colHeading, FileSaveAsEncoding encoding)
		{
			Store s = S;
			var b = new StringBuilder();
			if (saveAsType == FileSaveAsType.HTMLTable)
			{
				int width = grid.Columns.Cast<DataGridViewColumn>().Sum(c => c.Width);
				b.Append("<HTML><HEAD><title></title></HEAD>\r\n<BODY>\r\n<TABLE BORDER=1 WIDTH=" + width + ">\r\n<TR>");
				foreach (DataGridViewColumn c in grid.Columns) b.Append("<TH>" + Html(c.HeaderText) + "</TH>");
				b.Append("</TR>\r\n");
				foreach (Row r in s.P)
				{
					b.Append("<TR>");
					for (int i = 0; i < shown.Count; i++)
						b.Append("<TD WIDTH=" + grid.Columns[i].Width + ">" + Html(Display(ShownDef(i), r.V[shown[i]])) + "</TD>");
					b.Append("</TR>\r\n");
				}
				b.Append("</TABLE>\r\n</BODY></HTML>\r\n");
			}
			else
			{
				// The Excel types get the same tab-separated text here, not an Excel workbook as
				// DataWindow's SaveAs writes.
				if (colHeading) b.Append(string.Join("\t", s.Def.Columns.Select(c => c.Head ?? c.Name))).Append("\r\n");
				foreach (Row r in s.P)
					b.Append(string.Join("\t", r.V.Select(v => v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v)))).Append("\r\n");
			}
			Encoding enc = encoding == FileSaveAsEncoding.UTF8 ? new UTF8Encoding(false) : encoding == FileSaveAsEncoding.Utf8Bom ? new UTF8Encoding(true)
				: encoding == FileSaveAsEncoding.Utf16LE ? Encoding.Unicode : Encoding.Default.CodePage == 65001 ? new UTF8Encoding(false) : Encoding.Default;
			File.WriteAllText(fileName, b.ToString(), enc);
		}

		static string Html(string s) { return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;"); }

		public void PrintDialog() { PrintDialog(true); }

		/// <summary>Shows the print dialog and prints the texts set by Modify, the column headings and the rows.</summary>
		public void PrintDialog(bool showDialog)
		{
			using (var doc = new PrintDocument())
			using (var dlg = new System.Windows.Forms.PrintDialog { Document = doc, UseEXDialog = true })
			{
				doc.DocumentName = dwObject;
				int next = 0;
				doc.BeginPrint += (s, e) => next = 0;
				doc.PrintPage += (s, e) => next = PrintPage(e, next);
				if (!showDialog || dlg.ShowDialog(FindForm()) == DialogResult.OK) doc.Print();
			}
		}

		int PrintPage(PrintPageEventArgs e, int next)
		{
			string zoom;
			float z = props.TryGetValue("datawindow.zoom", out zoom) && float.TryParse(zoom, out z) ? z / 100f : 1f;
			Graphics g = e.Graphics;
			g.TranslateTransform(e.MarginBounds.Left, e.MarginBounds.Top);
			g.ScaleTransform(z, z);
			float height = e.MarginBounds.Height / z, y = 0;
			using (var font = new Font(Font.FontFamily, 9f))
			using (var bold = new Font(Font.FontFamily, 9f, FontStyle.Bold))
			{
				float line = font.GetHeight(g) + 4;
				if (next == 0)
					foreach (var p in props)
						if (p.Key.EndsWith(".text", StringComparison.OrdinalIgnoreCase) && p.Value.Trim() != "") { g.DrawString(p.Value, bold, Brushes.Black, 0, y); y += line; }
				float x = 0;
				foreach (DataGridViewColumn c in grid.Columns) if (c.Visible) { g.DrawString(c.HeaderText, bold, Brushes.Black, new RectangleF(x, y, c.Width, line)); x += c.Width; }
				g.DrawLine(Pens.Black, 0, y + line, x, y + line);
				y += line + 2;
				int n = store == null ? 0 : store.P.Count;
				for (; next < n && y + line <= height; next++, y += line)
				{
					x = 0;
					for (int i = 0; i < shown.Count; i++)
					{
						DataGridViewColumn c = grid.Columns[i];
						if (!c.Visible) continue;
						var fmt = new StringFormat { Alignment = ShownDef(i).IsNumber ? StringAlignment.Far : StringAlignment.Near, Trimming = StringTrimming.EllipsisCharacter };
						g.DrawString(Display(ShownDef(i), store.P[next].V[shown[i]]), font, Brushes.Black, new RectangleF(x, y, c.Width - 2, line), fmt);
						x += c.Width;
					}
				}
			}
			e.HasMorePages = next < (store == null ? 0 : store.P.Count);
			return next;
		}
	}
}
