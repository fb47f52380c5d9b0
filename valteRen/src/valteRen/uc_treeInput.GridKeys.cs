/*
 * Routes keyboard and edit events from the note-entry grid dw_list to the dw_client_mini lookup
 * list while the "acquaintance" column is being typed in, so the user can search and pick an entry
 * without leaving the field. Typing shows the lookup and starts a search. Arrow and page keys move
 * the lookup's selected row, and Return passes the key to the lookup's own key handler. The file
 * also holds small data classes for lunar and solar dates and a twelve-entry month table.
 */
using System;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace valteRen
{
    partial class uc_treeInput
    {
        private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Only these three DataWindow objects have an "acquaintance" column wired to the
            // lookup; any other object ignores these keys.
            if (dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput_auto" || dw_list.DataWindowObject == "dw_noteincomeinput")
            {
                if (dw_list.GetColumnName() == "acquaintance")
                {
                    // Commits the text being typed before the key acts on the lookup.
                    dw_list.AcceptText();
                    if (e.KeyCode == Keys.Return)
                    {
                        // Lets the lookup's own handler act on Return, then leaves e.Handled false
                        // so the grid still handles the key as usual.
                        dw_client_mini_DataWindowKeyDown(sender, e);
                        e.Handled = false;
                    }
                    if (e.KeyCode == Keys.Down)
                    {
                        int rowNum = dw_client_mini.CurrentRow;
                        // A current row of 0 or less means the lookup has no row to move from, so
                        // the key does nothing.
                        if (rowNum > 0)
                        {
                            // Clears the old highlight first so only one row stays selected.
                            dw_client_mini.SelectRow(rowNum, false);
                            rowNum += 1;
                            if (rowNum > dw_client_mini.RowCount)
                            {
                                rowNum = dw_client_mini.RowCount;
                            }
                            dw_client_mini.SetRow(rowNum);
                            dw_client_mini.ScrollToRow(rowNum);
                            dw_client_mini.SelectRow(rowNum, true);
                        }
                    }
                    if (e.KeyCode == Keys.Next)
                    {
                        int rowNum = dw_client_mini.CurrentRow;
                        if (rowNum > 0)
                        {
                            dw_client_mini.SelectRow(rowNum, false);
                            // Page Down jumps ten rows, clamped to the last row: on row 95 of 100
                            // it lands on 100, not 105.
                            rowNum += 10;
                            if (rowNum > dw_client_mini.RowCount)
                            {
                                rowNum = dw_client_mini.RowCount;
                            }
                            dw_client_mini.SetRow(rowNum);
                            dw_client_mini.ScrollToRow(rowNum);
                            dw_client_mini.SelectRow(rowNum, true);
                        }
                    }
                    if (e.KeyCode == Keys.Up)
                    {
                        int rowNum = dw_client_mini.CurrentRow;
                        if (rowNum > 0)
                        {
                            dw_client_mini.SelectRow(rowNum, false);
                            rowNum -= 1;
                            if (rowNum < 1)
                            {
                                rowNum = 1;
                            }
                            dw_client_mini.SetRow(rowNum);
                            dw_client_mini.ScrollToRow(rowNum);
                            dw_client_mini.SelectRow(rowNum, true);
                        }
                    }
                    if (e.KeyCode == Keys.Prior)
                    {
                        int rowNum = dw_client_mini.CurrentRow;
                        if (rowNum > 0)
                        {
                            dw_client_mini.SelectRow(rowNum, false);
                            // Page Up jumps back ten rows, clamped to the first row: row 4 goes to
                            // 1.
                            rowNum -= 10;
                            if (rowNum < 1)
                            {
                                rowNum = 1;
                            }
                            dw_client_mini.SetRow(rowNum);
                            dw_client_mini.ScrollToRow(rowNum);
                            dw_client_mini.SelectRow(rowNum, true);
                        }
                    }

                }
            }
        }

        private void dw_list_EditChanged(object sender, EditChangedEventArgs e)
        {
            if (dw_list.DataWindowObject == "dw_noteinput" || dw_list.DataWindowObject == "dw_noteinput_auto" || dw_list.DataWindowObject == "dw_noteincomeinput")
            {
                // While ib_retrieveChk is set, edits are skipped so no search runs for them.
                if (ib_retrieveChk) return;
                if (dw_list.GetColumnName() == "acquaintance")
                {
                    dw_list.AcceptText();
                    // Shows the lookup before searchCompany fills it with results for the text
                    // just committed.
                    dw_client_mini.Visible = true;
                    this.searchCompany();
                }
            }
        }

        private void labelNoteSelected_Click(object sender, EventArgs e)
        {
            ((uc_easyNote)this.Parent).setMenuView(1);
        }

        private void listView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Runs checkSave whenever the list is clicked, before its selection changes.
            checkSave();
        }

        public class lunar_t
        {
            public int year_lunar;
            public int year_dangi;
            public int month;
            public int day;
            public int dayofweek;
            public bool isyoondal;
            public string h_year;
            public string h_day1;
            public string h_day2;
            public string h_ddi;
            public string c_year;
            public string c_day1;
            public string c_day2;
        }

        public class solar_t
        {
            public int year;
            public int month;
            public int day;
            public int dayofweek;
        }

        /// <summary>
        /// Twelve entries, one per month starting with January, matching Gregorian month lengths
        /// except February, which is stored as 0.
        /// </summary>
        private static int[] _info_month = { 31, 0, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
    }
}
