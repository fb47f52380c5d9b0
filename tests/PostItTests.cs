/*
 * Each fact builds its own SQLite file named lanrerelPostIt.mdb in a fresh temp folder by running
 * the sqlite3 command line over the shipped SQL script, then drives FormPostItMain, FormPostIt and
 * FormSetUp by invoking their non-public handlers through reflection. Before a form is shown,
 * Redirect rewrites its connection string from the program folder to that temp folder, and Start
 * also sets the main form's folder field. Answer must be armed before the handler that opens a
 * modal box, because that handler blocks until the box closes. Several facts quit and start again
 * to check what was written to the file.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using PostIt;
using Sybase.DataWindow;
using Xunit;

namespace Tests
{
	// postIt.exe: each test runs the program's own forms on its own lanrerelPostIt.mdb, made from the shipped script.
	public class PostItTests : IDisposable
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		/// <summary>
		/// xUnit makes a new instance for each fact, so each fact gets its own folder and database.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "postItTests-" + Guid.NewGuid().ToString("N"));

		public PostItTests()
		{
			Directory.CreateDirectory(dir);
			// sqlite3 creates the file and runs ".read" on the script inside it; UseShellExecute
			// false is needed so the tool is started directly.
			var p = Process.Start(new ProcessStartInfo("sqlite3", "\"" + Path.Combine(dir, "lanrerelPostIt.mdb") + "\" \".read '" + Script() + "'\"") { UseShellExecute = false });
			p.WaitForExit();
			// A failed script stops the fact before any form opens.
			Assert.Equal(0, p.ExitCode);
		}

		/// <summary>
		/// Errors while deleting, for example a file still held open, are swallowed so they do not
		/// fail a fact that passed.
		/// </summary>
		public void Dispose() { try { Directory.Delete(dir, true); } catch { } }

		/// <summary>
		/// CallerFilePath fills in this source file's path at compile time, so the script is found
		/// at ../data relative to the tests folder.
		/// </summary>
		static string Script([CallerFilePath] string src = "") { return Path.Combine(Path.GetDirectoryName(src), "..", "data", "lanrerelPostIt.sql"); }

		static object Get(object o, string f) { return o.GetType().GetField(f, All).GetValue(o); }
		/// <summary>
		/// Handlers get a null sender and the given args, or EventArgs.Empty.
		/// </summary>
		static void Click(object o, string handler, EventArgs e = null) { o.GetType().GetMethod(handler, All).Invoke(o, new object[] { null, e ?? EventArgs.Empty }); }

		// The database path of a form's connection moves from the program folder to this test's folder.
		void Redirect(object form)
		{
			object c = Get(form, "oleDbConnection1");
			PropertyInfo cs = c.GetType().GetProperty("ConnectionString");
			// Only the program-folder part of the string is replaced; a connection string without
			// it is left as it is.
			cs.SetValue(c, ((string)cs.GetValue(c)).Replace(Application.StartupPath, dir));
		}

		// As Main starts it: FormPostItMain loads the list and opens the notes marked for the start. The notes take their folder from it.
		FormPostItMain Start()
		{
			var main = new FormPostItMain();
			// The folder and connection are set before Show, because showing the form loads the
			// list and opens the start notes.
			main.GetType().GetField("is_nowDir", All).SetValue(main, dir);
			Redirect(main);
			main.Show();
			return main;
		}

		// Answers the next modal box (message box or dialog) the code opens.
		static void Answer(DialogResult r)
		{
			var t = new Timer { Interval = 50 };
			t.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
					if (f.Modal) { t.Stop(); t.Dispose(); f.DialogResult = r; return; }
			};
			t.Start();
		}

		static DataWindowControl List(FormPostItMain main) { return (DataWindowControl)Get(main, "dw_list"); }
		/// <summary>
		/// The newest note is the last form the main form owns.
		/// </summary>
		static FormPostIt LastNote(FormPostItMain main) { return (FormPostIt)main.OwnedForms[main.OwnedForms.Length - 1]; }
		static RichTextBox Text(FormPostIt note) { return (RichTextBox)Get(note, "richTextBox1"); }

		static void Quit(FormPostItMain main) { Click(main, "menuClose_Click"); }

		FormPostIt NewSavedNote(FormPostItMain main, string text)
		{
			Click(main, "labelNew_Click");
			FormPostIt note = LastNote(main);
			Text(note).Text = text;
			// The save's confirmation box is answered with OK.
			Answer(DialogResult.OK);
			Click(note, "menuSave_Click");
			return note;
		}

		// A saved note taken out of the start (its chk cleared), then the program started again.
		FormPostItMain StartWithNoteLeftOut(string text)
		{
			FormPostItMain main = Start();
			NewSavedNote(main, text);
			// ItemChanged with "0" in chk clears the note's start flag for row 1 of the list.
			Click(main, "dw_list_ItemChanged", new Sybase.DataWindow.ItemChangedEventArgs { RowNumber = 1, ColumnName = "chk", Data = "0" });
			Quit(main);
			return Start();
		}

		// Opens the list's first note, as a click on its memo does.
		static void ReopenFirst(FormPostItMain main)
		{
			List(main).SetRow(1);
			List(main).SetColumn("postmemo");
			// With row 1 and the postmemo column current, the mouse-up handler opens that row's
			// note.
			Click(main, "dw_list_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		}

		[Fact]
		public void NewNoteIsInsertedThenUpdatedAndListed()
		{
			FormPostItMain main = Start();
			Assert.Equal(0, List(main).RowCount);
			FormPostIt note = NewSavedNote(main, "우유 사기\n빵");
			Assert.Equal(1, List(main).RowCount);
			// The list shows the memo on one line: the newline becomes a space.
			Assert.Equal("우유 사기 빵", List(main).GetItemString(1, "postmemo"));
			// The list row carries the id the note received from its insert.
			Assert.Equal(note.getID(), (long)List(main).GetItemDouble(1, "postitid"));

			Text(note).Text = "우유 두 개";
			Answer(DialogResult.OK);
			Click(note, "menuSave_Click");
			// The second save updates the same row; the list still has one row.
			Assert.Equal(1, List(main).RowCount);
			Assert.Equal("우유 두 개", List(main).GetItemString(1, "postmemo"));
			Quit(main);
		}

		[Fact]
		public void NoteLeftOutOfTheStartIsReopenedFromTheListWithTheSettingsAndSavedOnQuit()
		{
			FormPostItMain main = StartWithNoteLeftOut("회의 3시");
			// A note taken out of the start is not opened when the program starts.
			Assert.Empty(main.OwnedForms);
			ReopenFirst(main);
			FormPostIt note = LastNote(main);
			Assert.Equal("회의 3시", Text(note).Text);
			Assert.True(Text(note).WordWrap);	// postItSetup wordwrapChk '1' reached the reopened note

			Text(note).Text = "회의 4시";
			// No explicit save: the edited text must be written when the program quits.
			Quit(main);
			main = Start();
			Assert.Equal("회의 4시", List(main).GetItemString(1, "postmemo"));
			Quit(main);
		}

		[Fact]
		public void TextEditedBeforeAResizeAndAMoveIsStillSavedOnQuit()
		{
			FormPostItMain main = Start();
			FormPostIt note = NewSavedNote(main, "장보기");
			Text(note).Text = "장보기 두부";
			Click(note, "labelResize_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			Click(note, "FormPostIt_MouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
			// After the resize and the move, the note still counts as having an unsaved edit.
			Assert.True(note.getSaveChk());
			Quit(main);
			main = Start();
			Assert.Equal("장보기 두부", List(main).GetItemString(1, "postmemo"));
			Quit(main);
		}

		[Fact]
		public void NewNoteWhoseInsertFailedIsInsertedAtTheNextSaveAndLeavesTheOtherNote()
		{
			FormPostItMain main = Start();
			FormPostIt first = NewSavedNote(main, "첫 메모");
			string db = "\"" + Path.Combine(dir, "lanrerelPostIt.mdb") + "\" ";
			// A trigger makes every insert into postIt fail, so the second note's first save
			// cannot insert it.
			Process.Start(new ProcessStartInfo("sqlite3", db + "\"create trigger refuse before insert on postIt begin select raise(abort, 'locked'); end;\"") { UseShellExecute = false }).WaitForExit();
			Click(main, "labelNew_Click");
			FormPostIt note = LastNote(main);
			Text(note).Text = "둘째 메모";
			Answer(DialogResult.OK);	// the insert's error
			Answer(DialogResult.OK);	// "저장하였습니다" of the save after the trigger is dropped
			Click(note, "menuSave_Click");
			// After the failed insert the note has no id yet: 0.
			Assert.Equal(0, note.getID());

			Process.Start(new ProcessStartInfo("sqlite3", db + "\"drop trigger refuse;\"") { UseShellExecute = false }).WaitForExit();
			Click(note, "menuSave_Click");
			// Once the trigger is gone, the next save inserts the note as a second row and leaves
			// the first note's row in place.
			Assert.Equal(2, List(main).RowCount);
			Assert.Equal("첫 메모", List(main).GetItemString(1, "postmemo"));
			Assert.NotEqual(first.getID(), note.getID());
			Quit(main);
		}

		[Fact]
		public void NewNoteKeepsItsTextAreaWhenANoteIsReopenedFromTheList()
		{
			FormPostItMain main = StartWithNoteLeftOut("회의 3시");
			Click(main, "labelNew_Click");
			FormPostIt note = LastNote(main);
			ReopenFirst(main);
			// Opening another note from the list leaves the new note's text area at the form width
			// minus 2 and with a height above zero.
			Assert.Equal(note.Width - 2, Text(note).Width);
			Assert.True(Text(note).Height > 0);
			Quit(main);
		}

		[Fact]
		public void DeletedNoteLeavesListAndDatabase()
		{
			FormPostItMain main = Start();
			NewSavedNote(main, "지울 메모");
			// The delete confirmation is answered Yes.
			Answer(DialogResult.Yes);
			Click(LastNote(main), "menuDelete_Click");
			Assert.Equal(0, List(main).RowCount);
			Quit(main);
			main = Start();
			Assert.Equal(0, List(main).RowCount);
			Quit(main);
		}

		[Fact]
		public void CancelledBackgroundColourLeavesNoteAsItWas()
		{
			FormPostItMain main = Start();
			Click(main, "labelNew_Click");
			FormPostIt note = LastNote(main);
			Color before = Text(note).BackColor;
			// The colour dialog is cancelled.
			Answer(DialogResult.Cancel);
			Click(note, "menuItemFontBg_Click");
			Assert.Equal(before, Text(note).BackColor);
			// A cancelled colour change does not mark the note as changed.
			Assert.False(note.getSaveChk());
			Quit(main);
		}

		[Fact]
		public void BoldTextOfASavedNoteIsStillBoldAtTheNextStart()
		{
			FormPostItMain main = Start();
			FormPostIt note = NewSavedNote(main, "bold plain");
			// The first four characters, "bold", are made bold and the note saved again.
			Text(note).Select(0, 4);
			Click(note, "menuBold_Click");
			Answer(DialogResult.OK);
			Click(note, "menuSave_Click");
			Quit(main);

			main = Start();
			// At the next start the saved note is opened again as the newest owned form.
			note = LastNote(main);
			Text(note).Select(0, 1);
			Assert.True(Text(note).SelectionFont.Bold);
			Text(note).Select(5, 1);
			// Character 5, the start of "plain", stays regular, so only the selected range was
			// stored as bold.
			Assert.False(Text(note).SelectionFont.Bold);
			// A note just loaded at start does not count as changed.
			Assert.False(note.getSaveChk());
			Quit(main);
		}

		[Fact]
		public void CopiedWordIsPastedAsItWasCopied()
		{
			FormPostItMain main = Start();
			Click(main, "labelNew_Click");
			FormPostIt note = LastNote(main);
			Text(note).Text = "hello world";
			Text(note).Select(6, 5);
			Click(note, "menuBold_Click");
			Text(note).Select(0, 5);
			Click(note, "menuCopy_Click");
			Text(note).Select(11, 0);
			Click(note, "menuPaste_Click");
			// The plain word "hello" is pasted at the end, after "world".
			Assert.Equal("hello worldhello", Text(note).Text);
			Quit(main);
		}

		[Fact]
		public void BoldOverPartlyBoldTextMakesAllOfItBold()
		{
			FormPostItMain main = Start();
			Click(main, "labelNew_Click");
			FormPostIt note = LastNote(main);
			Text(note).Text = "hello world";
			Text(note).Select(6, 5);
			Click(note, "menuBold_Click");
			Text(note).Select(0, 11);
			// Bold over a range that is only partly bold makes the whole range bold, not the
			// reverse.
			Click(note, "menuBold_Click");
			Assert.True(Text(note).SelectionFont.Bold);
			Quit(main);
		}

		[Fact]
		public void SettingsAreSavedReloadedAndSetTheAutostartValue()
		{
			var setup = new FormSetUp();
			Redirect(setup);
			setup.Show();
			// The title box starts out checked.
			Assert.True(((CheckBox)Get(setup, "checkBoxTitle")).Checked);
			((CheckBox)Get(setup, "checkBoxTitle")).Checked = false;
			((CheckBox)Get(setup, "checkBoxScrollBar")).Checked = false;
			((RadioButton)Get(setup, "radioButton1")).Checked = true;
			Answer(DialogResult.OK);
			Click(setup, "labelOK_Click");
			Assert.True(setup.checkSaved());

			// Saving the settings writes the program path into the machine-wide Run key; the value
			// is removed in finally, and opening the key for write needs rights to HKLM.
			RegistryKey run = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
			try { Assert.Equal(Application.StartupPath + "\\postIt.exe", run.GetValue("lanrerelPostIt")); }
			finally { run.DeleteValue("lanrerelPostIt", false); }

			// A new setup form reads the saved settings back from the database.
			setup = new FormSetUp();
			Redirect(setup);
			setup.Show();
			Assert.False(((CheckBox)Get(setup, "checkBoxTitle")).Checked);
			Assert.False(((CheckBox)Get(setup, "checkBoxScrollBar")).Checked);
			// Word wrap was not changed and is still checked.
			Assert.True(((CheckBox)Get(setup, "checkBoxWordwrap")).Checked);
			Assert.True(((RadioButton)Get(setup, "radioButton1")).Checked);
			setup.Close();
		}
	}
}
