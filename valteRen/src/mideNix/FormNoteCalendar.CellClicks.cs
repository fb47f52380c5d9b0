/*
 * Turns clicks on the calendar's day labels into calls to showMiniNote, each passing a date key
 * and the text of one title label. Every handler except dayBg10_Click reads the day number shown
 * in a dayDateN label and starts from the form's is_year string. It then appends is_month and the
 * day, putting a "0" in front of either one only when it is exactly one character long, and sends
 * the result along with a dayTitle label's text. The handlers only read is_year, is_month and the
 * labels, so those fields must already hold the year and month the key should carry before any
 * click arrives. dayBg10_Click differs: it passes the fixed number 10 to selectDay instead of
 * building a key.
 */
using System;
using System.Windows.Forms;

//===================================================================
// 行事曆主表單
//===================================================================

namespace mideNix
{
    /// <summary>
    /// Summary description for FormNoteCalendar.
    /// </summary>
    public partial class FormNoteCalendar : System.Windows.Forms.Form
    {
        //===================================================================
        // A6
        //===================================================================
        private void dayTitleA6_Click(object sender, System.EventArgs e)
        {
            // is_y holds the text of the dayDate6 label, the day number that ends the key.
            string is_y = this.dayDate6.Text;
            // Starting from a copy of is_year fixes the key's order as year, month, day. The year
            // is appended without padding, so its length passes straight into the key.
            string is_ymd = is_year;

            // Only a month of exactly one character gets a leading "0". An empty is_month appends
            // nothing, and a null is_month throws on Length before showMiniNote is reached.
            if (is_month.Length == 1)
            {
                // With is_month "3" this appends "03", keeping the month two characters wide right
                // after the year.
                is_ymd += "0" + is_month;
            }
            else
            {
                // A two-character month such as "11" goes in as it stands. Text of any other
                // length is appended unchanged, with no trimming.
                is_ymd += is_month;
            }

            // The day follows the same one-character rule, so a blank dayDate6 label adds nothing
            // and the key ends right after the month.
            if (is_y.Length == 1)
            {
                // Worked case: day text "7" with is_month "3" gives is_year followed by "0307".
                is_ymd += "0" + is_y;
            }
            else
            {
                // Worked case: day text "25" with is_month "11" gives is_year followed by "1125",
                // with no padding on either part.
                is_ymd += is_y;
            }

            // The finished key goes out with dayTitleA6's text, and everything shown after the
            // click is left to showMiniNote.
            this.showMiniNote(is_ymd, this.dayTitleA6.Text);
        }

        /// <summary>
        /// Builds the same key as dayTitleA6_Click from dayDate6, is_year and is_month and sends
        /// the same title text. A click on either control of this pair therefore ends in an
        /// identical showMiniNote call.
        /// </summary>
        private void dayDataA6_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate6.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA6.Text);
        }

        // A7

        private void dayDataA7_Click(object sender, System.EventArgs e)
        {
            // Reads the dayDate7 label and forwards dayTitleA7's text. If is_month is "12" and the
            // label shows "1", the key is is_year followed by "1201", because only the day needs
            // padding.
            string is_y = this.dayDate7.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA7.Text);
        }

        // A8
        private void dayTitleA8_Click(object sender, System.EventArgs e)
        {
            // Uses dayDate8 for the day. The key is always built fresh from is_year, so nothing
            // from an earlier click carries over into this one.
            string is_y = this.dayDate8.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA8.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate8 as dayTitleA8_Click and also forwards dayTitleA8's
        /// text, so both controls of this cell lead to one note call.
        /// </summary>
        private void dayDataA8_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate8.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA8.Text);
        }

        // A9
        private void dayTitleA9_Click(object sender, System.EventArgs e)
        {
            // Reads dayDate9. Day text "30" is two characters long, so it is appended as it
            // stands; with is_month "6" the key is is_year followed by "0630".
            string is_y = this.dayDate9.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA9.Text);
        }

        /// <summary>
        /// Builds its key from dayDate9 and sends dayTitleA9's text, matching the call
        /// dayTitleA9_Click makes.
        /// </summary>
        private void dayDataA9_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate9.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA9.Text);
        }

        // A10
        private void dayBg10_Click(object sender, System.EventArgs e)
        {
            // Unlike the other handlers it builds no key and reads no label. It passes the
            // constant 10 to selectDay, so whatever selectDay does with that number applies no
            // matter which day dayDate10 shows.
            this.selectDay(10);
        }
        /// <summary>
        /// Reads dayDate10 and sends dayTitleA10's text. It does not call selectDay, so it does not
        /// do what dayBg10_Click does.
        /// </summary>
        private void dayTitleA10_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate10.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA10.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate10 as dayTitleA10_Click. The padding checks run on the
        /// label text as it stands, so text with surrounding spaces changes the length test and is
        /// appended untouched.
        /// </summary>
        private void dayDataA10_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate10.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA10.Text);
        }

        // A11
        private void dayTitleA11_Click(object sender, System.EventArgs e)
        {
            // Reads dayDate11. If is_month is empty, neither month branch adds anything and the
            // key becomes is_year directly followed by the day digits.
            string is_y = this.dayDate11.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA11.Text);
        }

        /// <summary>
        /// Mirrors dayTitleA11_Click: the key comes from dayDate11 and is sent with dayTitleA11's
        /// text.
        /// </summary>
        private void dayDataA11_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate11.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA11.Text);
        }

        // A12
        private void dayTitleA12_Click(object sender, System.EventArgs e)
        {
            // Reads dayDate12 and forwards dayTitleA12's text. A one-character month and day such
            // as "4" and "9" both get padded, giving is_year followed by "0409".
            string is_y = this.dayDate12.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA12.Text);
        }

        /// <summary>
        /// Produces the same key from dayDate12 as dayTitleA12_Click and passes the same title text
        /// along with it.
        /// </summary>
        private void dayDataA12_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate12.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA12.Text);
        }

        // A13
        private void dayTitleA13_Click(object sender, System.EventArgs e)
        {
            // Reads dayDate13. The length tests look only at character count, so any single
            // character, digit or not, gets a "0" in front of it.
            string is_y = this.dayDate13.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA13.Text);
        }

        /// <summary>
        /// Builds the key from dayDate13 and sends dayTitleA13's text, the same pair its title
        /// counterpart sends.
        /// </summary>
        private void dayDataA13_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate13.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA13.Text);
        }

        //============================

        private void dayDataA20_Click(object sender, System.EventArgs e)
        {
            // Reads dayDate20 and forwards dayTitleA20's text. With is_month "10" and day text
            // "5", the key is is_year followed by "1005".
            string is_y = this.dayDate20.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA20.Text);
        }

        /// <summary>
        /// Reads dayDate21 and sends dayTitleA21's text. is_month is read fresh on each click, so a
        /// change to it takes effect the next time any of these handlers runs.
        /// </summary>
        private void dayDataA21_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate21.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA21.Text);
        }

        /// <summary>
        /// Reads dayDate22. Each handler owns its local is_ymd string, so concatenating onto it
        /// never changes is_year itself.
        /// </summary>
        private void dayTitleA22_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate22.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA22.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate22 as dayTitleA22_Click and forwards dayTitleA22's text.
        /// </summary>
        private void dayDataA22_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate22.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA22.Text);
        }

        /// <summary>
        /// Reads dayDate23. A null Text on that label would throw on Length, but only after the
        /// month part has already been appended to the local string.
        /// </summary>
        private void dayTitleA23_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate23.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA23.Text);
        }

        /// <summary>
        /// Matches dayTitleA23_Click, using dayDate23 for the day and dayTitleA23's text as the
        /// second argument.
        /// </summary>
        private void dayDataA23_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate23.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA23.Text);
        }

        /// <summary>
        /// Reads dayDate24 and sends dayTitleA24's text. For day text "14" and is_month "2", the
        /// key is is_year followed by "0214".
        /// </summary>
        private void dayTitleA24_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate24.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA24.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate24 as its title partner does, so both controls of this
        /// cell open the same note.
        /// </summary>
        private void dayDataA24_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate24.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA24.Text);
        }

        /// <summary>
        /// Reads dayDate25. The key comes only from is_year, is_month and this label; the title
        /// text travels separately as showMiniNote's second argument.
        /// </summary>
        private void dayTitleA25_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate25.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA25.Text);
        }

        /// <summary>
        /// Builds the key from dayDate25 and passes dayTitleA25's text, matching dayTitleA25_Click.
        /// </summary>
        private void dayDataA25_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate25.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA25.Text);
        }

        /// <summary>
        /// Reads dayDate26 and forwards dayTitleA26's text. A three-character day string would be
        /// appended whole, making the key one character longer than usual.
        /// </summary>
        private void dayTitleA26_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate26.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA26.Text);
        }

        /// <summary>
        /// Produces the same key from dayDate26 as dayTitleA26_Click and the same title text along
        /// with it.
        /// </summary>
        private void dayDataA26_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate26.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA26.Text);
        }

        /// <summary>
        /// Reads dayDate27 and sends dayTitleA27's text. Day text "8" with is_month "9" gives
        /// is_year followed by "0908".
        /// </summary>
        private void dayDataA27_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate27.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA27.Text);
        }

        /// <summary>
        /// Reads dayDate28. The month is always appended before the day, so swapping these two
        /// blocks would change the order of the key's characters.
        /// </summary>
        private void dayTitleA28_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate28.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA28.Text);
        }

        /// <summary>
        /// Builds the key from dayDate28 exactly as dayTitleA28_Click does and forwards
        /// dayTitleA28's text.
        /// </summary>
        private void dayDataA28_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate28.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA28.Text);
        }

        /// <summary>
        /// Reads dayDate29 and forwards dayTitleA29's text. Day text "29" needs no padding and goes
        /// straight after the month.
        /// </summary>
        private void dayTitleA29_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate29.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA29.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate29 as its title partner, so both controls reach
        /// showMiniNote with the same arguments.
        /// </summary>
        private void dayDataA29_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate29.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA29.Text);
        }

        /// <summary>
        /// Reads dayDate30. If the label is blank, the key stops after the month and showMiniNote
        /// receives that shorter string.
        /// </summary>
        private void dayTitleA30_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate30.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA30.Text);
        }

        /// <summary>
        /// Matches dayTitleA30_Click: the key comes from dayDate30 and is sent with dayTitleA30's
        /// text.
        /// </summary>
        private void dayDataA30_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate30.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA30.Text);
        }

        /// <summary>
        /// Reads dayDate31 and sends dayTitleA31's text. With is_month "1" and day text "31", the
        /// key is is_year followed by "0131".
        /// </summary>
        private void dayTitleA31_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate31.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA31.Text);
        }

        /// <summary>
        /// Builds the key from dayDate31 and forwards dayTitleA31's text, the same call
        /// dayTitleA31_Click makes.
        /// </summary>
        private void dayDataA31_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate31.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA31.Text);
        }

        /// <summary>
        /// Reads dayDate32. The key uses whatever that label currently shows, so the key follows
        /// whatever number is in the label when the click happens.
        /// </summary>
        private void dayTitleA32_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate32.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA32.Text);
        }

        /// <summary>
        /// Produces the same key from dayDate32 as dayTitleA32_Click and passes dayTitleA32's text.
        /// </summary>
        private void dayDataA32_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate32.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA32.Text);
        }

        /// <summary>
        /// Reads dayDate33 and forwards dayTitleA33's text. A one-character month and a
        /// two-character day give one "0" in the middle, as in "0712" for month "7" and day "12".
        /// </summary>
        private void dayTitleA33_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate33.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA33.Text);
        }

        /// <summary>
        /// Reads dayDate34 and passes dayTitleA34's text. Only these three sources feed the key, so
        /// any other state on the form does not affect it.
        /// </summary>
        private void dayDataA34_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate34.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA34.Text);
        }

        /// <summary>
        /// Reads dayDate35. The year part is copied verbatim, so if is_year is empty the key starts
        /// directly with the month digits.
        /// </summary>
        private void dayTitleA35_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate35.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA35.Text);
        }

        /// <summary>
        /// Builds the key from dayDate35 exactly as dayTitleA35_Click does and sends the same title
        /// text.
        /// </summary>
        private void dayDataA35_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate35.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA35.Text);
        }

        /// <summary>
        /// Reads dayDate36 and forwards dayTitleA36's text. With is_month "5" and day text "20",
        /// the key is is_year followed by "0520".
        /// </summary>
        private void dayTitleA36_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate36.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA36.Text);
        }

        /// <summary>
        /// Mirrors dayTitleA36_Click with dayDate36 as the day source and dayTitleA36's text as the
        /// second argument.
        /// </summary>
        private void dayDataA36_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate36.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleA36.Text);
        }

        // B0
        private void dayDataB0_Click(object sender, System.EventArgs e)
        {
            // Reads dayDate0, the label the B handlers use for cell 0, and pairs the key with
            // dayTitleB0's text instead of an A title.
            string is_y = this.dayDate0.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB0.Text);
        }

        /// <summary>
        /// Reads dayDate1 and sends dayTitleB1's text. Day text "1" becomes "01", so with is_month
        /// "4" the key is is_year followed by "0401".
        /// </summary>
        private void dayTitleB1_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate1.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB1.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate1 as dayTitleB1_Click and forwards the same title text.
        /// </summary>
        private void dayDataB1_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate1.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB1.Text);
        }

        /// <summary>
        /// Reads dayDate2 and forwards dayTitleB2's text. Each B handler takes its day from the
        /// dayDate label with the same index as its title.
        /// </summary>
        private void dayTitleB2_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate2.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB2.Text);
        }

        /// <summary>
        /// Produces the key from dayDate2 and sends dayTitleB2's text, matching dayTitleB2_Click.
        /// </summary>
        private void dayDataB2_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate2.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB2.Text);
        }

        /// <summary>
        /// Reads dayDate3. A month of "10" is already two characters and is appended unchanged,
        /// giving is_year, "10", then the padded day.
        /// </summary>
        private void dayTitleB3_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate3.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB3.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate3 as its title partner and passes dayTitleB3's text.
        /// </summary>
        private void dayDataB3_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate3.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB3.Text);
        }

        /// <summary>
        /// Reads dayDate4 and forwards dayTitleB4's text. Two labels showing the same day in the
        /// same month produce identical keys.
        /// </summary>
        private void dayTitleB4_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate4.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB4.Text);
        }

        /// <summary>
        /// Mirrors dayTitleB4_Click, using dayDate4 and dayTitleB4's text.
        /// </summary>
        private void dayDataB4_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate4.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB4.Text);
        }

        /// <summary>
        /// Reads dayDate5. For day text "5" and is_month "8", both values are padded and the key is
        /// is_year followed by "0805".
        /// </summary>
        private void dayTitleB5_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate5.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB5.Text);
        }

        /// <summary>
        /// Builds the key from dayDate5 exactly as dayTitleB5_Click does and sends dayTitleB5's
        /// text.
        /// </summary>
        private void dayDataB5_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate5.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB5.Text);
        }

        /// <summary>
        /// Reads dayDate6, the same label the A6 handlers read, so it builds the same key as they
        /// do. It pairs that key with dayTitleB6's text instead of dayTitleA6's.
        /// </summary>
        private void dayTitleB6_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate6.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB6.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate6 as dayTitleB6_Click and also forwards dayTitleB6's
        /// text.
        /// </summary>
        private void dayDataB6_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate6.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB6.Text);
        }

        /// <summary>
        /// Reads dayDate7, which dayDataA7_Click also reads, and sends dayTitleB7's text with the
        /// resulting key.
        /// </summary>
        private void dayTitleB7_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate7.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB7.Text);
        }

        /// <summary>
        /// Mirrors dayTitleB7_Click with dayDate7 as the day source and dayTitleB7's text.
        /// </summary>
        private void dayDataB7_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate7.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB7.Text);
        }

        /// <summary>
        /// Reads dayDate8, as the A8 handlers do, but forwards dayTitleB8's text. With is_month
        /// "11" and day text "3", the key is is_year followed by "1103".
        /// </summary>
        private void dayTitleB8_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate8.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB8.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate8 as dayTitleB8_Click and passes dayTitleB8's text.
        /// </summary>
        private void dayDataB8_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate8.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB8.Text);
        }

        /// <summary>
        /// Reads dayDate9 and forwards dayTitleB9's text. The key shares dayDate9 with the A9
        /// handlers, so both send identical keys for that label.
        /// </summary>
        private void dayTitleB9_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate9.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB9.Text);
        }

        /// <summary>
        /// Produces the key from dayDate9 and sends dayTitleB9's text, the same as
        /// dayTitleB9_Click.
        /// </summary>
        private void dayDataB9_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate9.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB9.Text);
        }

        /// <summary>
        /// Reads dayDate10 and forwards dayTitleB10's text. It builds a key rather than calling
        /// selectDay as dayBg10_Click does.
        /// </summary>
        private void dayTitleB10_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate10.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB10.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate10 as dayTitleB10_Click and forwards the same title
        /// text.
        /// </summary>
        private void dayDataB10_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate10.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB10.Text);
        }

        /// <summary>
        /// Reads dayDate11. Day text "16" with is_month "3" gives is_year followed by "0316", with
        /// padding applied only to the month.
        /// </summary>
        private void dayTitleB11_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate11.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB11.Text);
        }

        /// <summary>
        /// Mirrors dayTitleB11_Click with dayDate11 and dayTitleB11's text.
        /// </summary>
        private void dayDataB11_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate11.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB11.Text);
        }

        /// <summary>
        /// Reads dayDate12 and forwards dayTitleB12's text. is_year and is_month are read but never
        /// written here, so this handler leaves the form's shared state as it was.
        /// </summary>
        private void dayTitleB12_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate12.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB12.Text);
        }

        /// <summary>
        /// Builds the key from dayDate12 exactly as its title partner does and passes dayTitleB12's
        /// text.
        /// </summary>
        private void dayDataB12_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate12.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB12.Text);
        }

        /// <summary>
        /// Reads dayDate13 and sends dayTitleB13's text. A blank month and a blank day both append
        /// nothing, leaving just is_year as the key.
        /// </summary>
        private void dayTitleB13_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate13.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB13.Text);
        }

        /// <summary>
        /// Produces the same key from dayDate13 as dayTitleB13_Click and forwards the same title
        /// text.
        /// </summary>
        private void dayDataB13_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate13.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB13.Text);
        }

        /// <summary>
        /// Reads dayDate20 and forwards dayTitleB20's text. With is_month "12" and day text "24",
        /// neither part is padded and the key is is_year followed by "1224".
        /// </summary>
        private void dayTitleB20_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate20.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB20.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate20 as dayTitleB20_Click and sends dayTitleB20's text.
        /// </summary>
        private void dayDataB20_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate20.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB20.Text);
        }

        /// <summary>
        /// Reads dayDate21, shared with dayDataA21_Click, and pairs the key with dayTitleB21's
        /// text.
        /// </summary>
        private void dayTitleB21_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate21.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB21.Text);
        }

        /// <summary>
        /// Mirrors dayTitleB21_Click using dayDate21 and dayTitleB21's text.
        /// </summary>
        private void dayDataB21_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate21.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB21.Text);
        }

        /// <summary>
        /// Reads dayDate22 and forwards dayTitleB22's text. Day text "6" with is_month "7" gives
        /// is_year followed by "0706".
        /// </summary>
        private void dayDataB22_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate22.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB22.Text);
        }

        /// <summary>
        /// Reads dayDate23, the label the A23 handlers also read, and forwards dayTitleB23's text
        /// with the key.
        /// </summary>
        private void dayTitleB23_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate23.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB23.Text);
        }

        /// <summary>
        /// Builds the same key from dayDate23 as dayTitleB23_Click and passes dayTitleB23's text,
        /// so both controls of this cell reach showMiniNote with the same pair.
        /// </summary>
        private void dayDataB23_Click(object sender, System.EventArgs e)
        {
            string is_y = this.dayDate23.Text;
            string is_ymd = is_year;

            if (is_month.Length == 1)
            {
                is_ymd += "0" + is_month;
            }
            else
            {
                is_ymd += is_month;
            }

            if (is_y.Length == 1)
            {
                is_ymd += "0" + is_y;
            }
            else
            {
                is_ymd += is_y;
            }

            this.showMiniNote(is_ymd, this.dayTitleB23.Text);
        }
    }
}
