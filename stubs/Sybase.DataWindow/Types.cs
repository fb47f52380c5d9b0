// Stand-in for the Sybase DataWindow control (Sybase.DataWindow), which can't be had here: the enums,
// event arguments, delegates and the drop-down child that the parts use, and nothing else.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Sybase.DataWindow
{
	public enum DataBuffer { Primary, Delete, Filter, Deleted = Delete }
	public enum DataWindowScrollBars { None, Horizontal, Vertical, Both, Native, HorizontalAndVertical, HorizontalOnly,
		HorizontalVertical, HScrollBar, VScrollBar, VerticalHorizontal, VerticalOnly, VisibleVertical }
	public enum DataWindowBorderStyle { None, NONE = None, FixedSingle, Lowered }
	public enum FileSaveAsType { Text, Excel, Excel5, Excel9, HTMLTable }
	public enum FileSaveAsEncoding { ANSI, UTF8, Utf8Bom, Utf16LE, Utf16LittleEndian = Utf16LE }
	public enum ItemChangedAction { Accept, Reject, RejectAndAllowFocusChange }

	public class ItemEventArgs : EventArgs
	{
		public int RowNumber { get; set; }
		public string ColumnName { get; set; }
	}
	public class ItemChangedEventArgs : ItemEventArgs
	{
		public string Data { get; set; }
		public ItemChangedAction Action { get; set; }
	}
	public class ItemFocusChangedEventArgs : ItemEventArgs { }
	public class EditChangedEventArgs : ItemEventArgs
	{
		public string Data { get; set; }
	}
	public class RowFocusChangingEventArgs : EventArgs
	{
		public int CurrentRowNumber { get; set; }
		public int NewRowNumber { get; set; }
		public bool Cancel { get; set; }
	}
	public class RowFocusChangedEventArgs : EventArgs
	{
		public int RowNumber { get; set; }
	}
	public delegate void ItemChangedEventHandler(object sender, ItemChangedEventArgs e);
	public delegate void ItemFocusChangedEventHandler(object sender, ItemFocusChangedEventArgs e);
	public delegate void EditChangedEventHandler(object sender, EditChangedEventArgs e);
	public delegate void RowFocusChangingEventHandler(object sender, RowFocusChangingEventArgs e);
	public delegate void RowFocusChangedEventHandler(object sender, RowFocusChangedEventArgs e);
	public delegate void DataWindowKeyDownEventHandler(object sender, KeyEventArgs e);

	/// <summary>A named object of the layout (column, text, graph...).</summary>
	public class GraphicObject
	{
		public string Name { get; internal set; }
	}

	/// <summary>What lies under the mouse: row 0 outside the rows (header, blank area).</summary>
	public class ObjectAtPointer
	{
		public int RowNumber { get; internal set; }
		public GraphicObject Gob { get; internal set; }
	}

	/// <summary>The list behind a drop-down column (GetChild): rows of its own object.</summary>
	public class DataWindowChild
	{
		internal readonly ObjectDef Def;
		internal readonly List<object[]> Rows = new List<object[]>();
		internal event Action Changed;
		int current;

		internal DataWindowChild(ObjectDef def) { Def = def; }

		/// <summary>
		/// This child only counts, inserts, resets, sets the current row and sets items. The real
		/// DataWindowChild also reads items back and retrieves rows.
		/// </summary>
		public int RowCount { get { return Rows.Count; } }

		public int InsertRow(int row)
		{
			if (row < 1 || row > Rows.Count) row = Rows.Count + 1;
			Rows.Insert(row - 1, Def.NewValues());
			Change();
			return row;
		}

		public void Reset() { Rows.Clear(); current = 0; Change(); }
		public void SetRow(int row) { if (row >= 1 && row <= Rows.Count) current = row; }
		public void SetItemString(int row, string column, string value) { Set(row, column, value); }
		public void SetItemDouble(int row, string column, double value) { Set(row, column, value); }

		void Set(int row, string column, object value)
		{
			int c = Def.Index(column);
			Rows[Row(row)][c] = Def.Columns[c].Convert(value);
			Change();
		}

		int Row(int row)
		{
			if (row < 1 || row > Rows.Count) throw new ArgumentOutOfRangeException("row", row, "Row " + row + " is not in " + Def.Name);
			return row - 1;
		}

		void Change() { if (Changed != null) Changed(); }
	}
}
