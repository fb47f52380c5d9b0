/*
 * Turns a click on any of many day labels into one call to showMiniNote, with a date-style key and
 * a title label's text. Each handler reads the day from one dayDate label, prefixes it with
 * is_year and is_month, and pads a single-character month or day with a leading zero. When is_year
 * has four digits, this gives an eight-character yyyyMMdd-style key. The handlers keep no state of
 * their own. They read is_year, is_month and both labels when the click happens, so the key
 * follows whatever values the form holds at that moment. Handlers named dayTitle and dayData with
 * the same suffix read the same controls, so either one produces an identical call.
 */
using System;
using System.Windows.Forms;

namespace mideNix
{
    public partial class FormNoteCalendar : Form
    {
      /// <summary>
      /// Builds the key for the dayDate13 label and sends it with dayTitleA13's text. Every other
      /// handler in this class repeats these steps with a different pair of controls.
      /// </summary>
      private void dayDataA13_Click(object sender, EventArgs e)
      {
        // The day is taken as display text, so the padding below depends on its character count,
        // not its numeric value. A label reading "07" already has two characters and is appended
        // unchanged.
        string y = dayDate13.Text;
        // The year is copied as-is, never padded or checked. With "2024" the key starts "2024",
        // but a shorter or longer year string would shift every later character of the key.
        string ym = is_year;
        // Only a month string of exactly one character gets a leading zero: "3" becomes "03" and
        // "11" stays "11". An empty month falls into the else branch and adds nothing, leaving the
        // key without a month part.
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        // The day follows the same rule. With is_year "2024", is_month "3" and day "7", the key
        // grows from "2024" to "202403" to "20240307"; a day of "25" gives "20240325".
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        // The title text is read here at click time, so any earlier change to dayTitleA13 is what
        // gets passed along with the key.
        showMiniNote(ym,dayTitleA13.Text);
      }
      /// <summary>
      /// Handles the dayDate20 label. With is_year "2023", is_month "12" and day "20", neither step
      /// pads and the key is "20231220", sent with dayTitleA20's text.
      /// </summary>
      private void dayDataA20_Click(object sender, EventArgs e)
      {
        string y = dayDate20.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA20.Text
        );
      }
      /// <summary>
      /// Handles the dayDate21 label. Month "1" with day "21" appends "0121": only the month step
      /// pads, because the day text already has two characters.
      /// </summary>
      private void dayDataA21_Click(object sender, EventArgs e)
      {
        string y = dayDate21.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA21.Text
        );
      }
      /// <summary>
      /// Reads the same dayDate22 and dayTitleA22 controls as dayDataA22_Click below, so both
      /// handlers pass showMiniNote the same key and title.
      /// </summary>
      private void dayTitleA22_Click(object sender, EventArgs e)
      {
        string y = dayDate22.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA22.Text
        );
      }
      /// <summary>
      /// Must keep reading the same day and title controls as dayTitleA22_Click; otherwise the two
      /// handlers would pass different keys for one day label.
      /// </summary>
      private void dayDataA22_Click(object sender, EventArgs e)
      {
        string y = dayDate22.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA22.Text
        );
      }
      /// <summary>
      /// The month step runs before the day step because both append to the same string. Swapping
      /// them would put the day ahead of the month, turning "…0423" into "…2304".
      /// </summary>
      private void dayTitleA23_Click(object sender, EventArgs e)
      {
        string y = dayDate23.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA23.Text
        );
      }
      /// <summary>
      /// Mirrors dayTitleA23_Click. An is_month of "10" with day "23" appends "1023", with no
      /// padding at either step.
      /// </summary>
      private void dayDataA23_Click(object sender, EventArgs e)
      {
        string y = dayDate23.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA23.Text
        );
      }
      /// <summary>
      /// Handles the dayDate24 label. With is_year "2024" and is_month "2", the three
      /// concatenations produce "2024", then "202402", then "20240224".
      /// </summary>
      private void dayTitleA24_Click(object sender, EventArgs e)
      {
        string y = dayDate24.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA24.Text
        );
      }
      /// <summary>
      /// Produces the same call as dayTitleA24_Click. Day text of three or more characters, such as
      /// "24" with a trailing space, is appended whole and makes the key longer.
      /// </summary>
      private void dayDataA24_Click(object sender, EventArgs e)
      {
        string y = dayDate24.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA24.Text
        );
      }
      /// <summary>
      /// Handles the dayDate25 label. Empty day text takes the else branch, so the key ends after
      /// the month, giving "202405" instead of an eight-character value.
      /// </summary>
      private void dayTitleA25_Click(object sender, EventArgs e)
      {
        string y = dayDate25.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA25.Text
        );
      }
      /// <summary>
      /// Shares dayDate25 and dayTitleA25 with dayTitleA25_Click, so both handlers produce the same
      /// key and title.
      /// </summary>
      private void dayDataA25_Click(object sender, EventArgs e)
      {
        string y = dayDate25.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA25.Text
        );
      }
      /// <summary>
      /// is_month is read on every click rather than cached. If it changes between two clicks, the
      /// key changes too, even though this label still reads "26".
      /// </summary>
      private void dayTitleA26_Click(object sender, EventArgs e)
      {
        string y = dayDate26.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA26.Text
        );
      }
      /// <summary>
      /// Builds the same key and title as dayTitleA26_Click from dayDate26 and dayTitleA26.
      /// </summary>
      private void dayDataA26_Click(object sender, EventArgs e)
      {
        string y = dayDate26.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA26.Text
        );
      }
      /// <summary>
      /// Handles the dayDate27 label. With "2022", "9" and "27", the key is "20220927", passed with
      /// dayTitleA27's text.
      /// </summary>
      private void dayDataA27_Click(object sender, EventArgs e)
      {
        string y = dayDate27.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA27.Text
        );
      }
      /// <summary>
      /// Handles the dayDate28 label. Month "2" with day "28" appends "0228"; the zero comes only
      /// from the month step.
      /// </summary>
      private void dayTitleA28_Click(object sender, EventArgs e)
      {
        string y = dayDate28.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA28.Text
        );
      }
      /// <summary>
      /// Uses the same inputs as dayTitleA28_Click, so month "2" with day "28" again yields
      /// "…0228".
      /// </summary>
      private void dayDataA28_Click(object sender, EventArgs e)
      {
        string y = dayDate28.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA28.Text
        );
      }
      /// <summary>
      /// The key is built as text and never parsed as a date. Day "29" with month "2" becomes
      /// "…0229" whatever the year.
      /// </summary>
      private void dayTitleA29_Click(object sender, EventArgs e)
      {
        string y = dayDate29.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA29.Text
        );
      }
      /// <summary>
      /// Matches dayTitleA29_Click, reading dayDate29 and dayTitleA29.
      /// </summary>
      private void dayDataA29_Click(object sender, EventArgs e)
      {
        string y = dayDate29.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA29.Text
        );
      }
      /// <summary>
      /// Nothing here checks the calendar, so day "30" with month "2" still concatenates into
      /// "…0230".
      /// </summary>
      private void dayTitleA30_Click(object sender, EventArgs e)
      {
        string y = dayDate30.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA30.Text
        );
      }
      /// <summary>
      /// Same key and title as dayTitleA30_Click for the dayDate30 label.
      /// </summary>
      private void dayDataA30_Click(object sender, EventArgs e)
      {
        string y = dayDate30.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA30.Text
        );
      }
      /// <summary>
      /// Handles the dayDate31 label. Month "4" with day "31" yields "…0431", because the key only
      /// reflects label text.
      /// </summary>
      private void dayTitleA31_Click(object sender, EventArgs e)
      {
        string y = dayDate31.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA31.Text
        );
      }
      /// <summary>
      /// Same call as dayTitleA31_Click, using dayTitleA31's text.
      /// </summary>
      private void dayDataA31_Click(object sender, EventArgs e)
      {
        string y = dayDate31.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA31.Text);
      }
      /// <summary>
      /// The number in the control name never enters the key; only the label's text does. So the
      /// day in the key is whatever was last written into dayDate32.
      /// </summary>
      private void dayTitleA32_Click(object sender, EventArgs e)
      {
        string y = dayDate32.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA32.Text);
      }
      /// <summary>
      /// Gives the same result as dayTitleA32_Click for the dayDate32 label.
      /// </summary>
      private void dayDataA32_Click(object sender, EventArgs e)
      {
        string y = dayDate32.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA32.Text);
      }
      /// <summary>
      /// Handles the dayDate33 label. With is_month "8" and day "3", both steps pad and the year is
      /// followed by "0803".
      /// </summary>
      private void dayTitleA33_Click(object sender, EventArgs e)
      {
        string y = dayDate33.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA33.Text);
      }
      /// <summary>
      /// Handles the dayDate34 label, passed with dayTitleA34's text. A day of "1" becomes "01" at
      /// the day step.
      /// </summary>
      private void dayDataA34_Click(object sender, EventArgs e)
      {
        string y = dayDate34.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA34.Text);
      }
      /// <summary>
      /// Handles the dayDate35 label and reads dayTitleA35 when the click happens.
      /// </summary>
      private void dayTitleA35_Click(object sender, EventArgs e)
      {
        string y = dayDate35.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA35.Text);
      }
      /// <summary>
      /// Matches dayTitleA35_Click, so the same key and title text reach showMiniNote.
      /// </summary>
      private void dayDataA35_Click(object sender, EventArgs e)
      {
        string y = dayDate35.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA35.Text);
      }
      /// <summary>
      /// Handles the dayDate36 label. Month "6" with day "30" appends "0630", with no padding at
      /// the day step.
      /// </summary>
      private void dayTitleA36_Click(object sender, EventArgs e)
      {
        string y = dayDate36.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA36.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleA36_Click.
      /// </summary>
      private void dayDataA36_Click(object sender, EventArgs e)
      {
        string y = dayDate36.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleA36.Text);
      }
      /// <summary>
      /// The B handlers build the key in the same way but pass a dayTitleB label's text. This one
      /// pairs dayDate0 with dayTitleB0.
      /// </summary>
      private void dayDataB0_Click(object sender, EventArgs e)
      {
        string y = dayDate0.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        // The title source depends on which handler ran. dayDataA13_Click and dayDataB13_Click
        // both read dayDate13 but pass different title labels, so the same key can reach
        // showMiniNote with different titles.
        showMiniNote(ym,
          dayTitleB0.Text);
      }
      /// <summary>
      /// Handles the dayDate1 label. Month "1" with day "1" pads at both steps, so "2024" becomes
      /// "20240101".
      /// </summary>
      private void dayTitleB1_Click(object sender, EventArgs e)
      {
        string y = dayDate1.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB1.Text);
      }
      /// <summary>
      /// Same key and dayTitleB1 text as dayTitleB1_Click.
      /// </summary>
      private void dayDataB1_Click(object sender, EventArgs e)
      {
        string y = dayDate1.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB1.Text);
      }
      /// <summary>
      /// Handles the dayDate2 label. Month "10" is left alone and day "2" becomes "02", so the year
      /// is followed by "1002".
      /// </summary>
      private void dayTitleB2_Click(object sender, EventArgs e)
      {
        string y = dayDate2.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB2.Text);
      }
      /// <summary>
      /// Matches dayTitleB2_Click for the dayDate2 label.
      /// </summary>
      private void dayDataB2_Click(object sender, EventArgs e)
      {
        string y = dayDate2.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB2.Text);
      }
      /// <summary>
      /// is_year is copied without trimming, so any spaces around it would end up inside the key.
      /// </summary>
      private void dayTitleB3_Click(object sender, EventArgs e)
      {
        string y = dayDate3.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB3.Text);
      }
      /// <summary>
      /// Same inputs and result as dayTitleB3_Click.
      /// </summary>
      private void dayDataB3_Click(object sender, EventArgs e)
      {
        string y = dayDate3.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB3.Text);
      }
      /// <summary>
      /// Handles the dayDate4 label. "2025", "7" and "4" give "20250704".
      /// </summary>
      private void dayTitleB4_Click(object sender, EventArgs e)
      {
        string y = dayDate4.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB4.Text);
      }
      /// <summary>
      /// Matches dayTitleB4_Click, passing dayTitleB4's text.
      /// </summary>
      private void dayDataB4_Click(object sender, EventArgs e)
      {
        string y = dayDate4.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB4.Text);
      }
      /// <summary>
      /// A month already stored with a leading zero, such as "05", has length two. The check skips
      /// it, so no second zero is added.
      /// </summary>
      private void dayTitleB5_Click(object sender, EventArgs e)
      {
        string y = dayDate5.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB5.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleB5_Click.
      /// </summary>
      private void dayDataB5_Click(object sender, EventArgs e)
      {
        string y = dayDate5.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB5.Text);
      }
      /// <summary>
      /// A null is_month would throw at the Length check, before showMiniNote is called.
      /// </summary>
      private void dayTitleB6_Click(object sender, EventArgs e)
      {
        string y = dayDate6.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB6.Text);
      }
      /// <summary>
      /// Matches dayTitleB6_Click for the dayDate6 label.
      /// </summary>
      private void dayDataB6_Click(object sender, EventArgs e)
      {
        string y = dayDate6.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB6.Text);
      }
      /// <summary>
      /// Handles the dayDate7 label. Day "7" in month "11" appends "1107".
      /// </summary>
      private void dayTitleB7_Click(object sender, EventArgs e)
      {
        string y = dayDate7.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB7.Text);
      }
      /// <summary>
      /// Same call as dayTitleB7_Click.
      /// </summary>
      private void dayDataB7_Click(object sender, EventArgs e)
      {
        string y = dayDate7.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB7.Text);
      }
      /// <summary>
      /// Padding keeps each part at a fixed width, so "…0308" sorts before "…0310" as text. Without
      /// the zero, "…038" would sort after "…0310".
      /// </summary>
      private void dayTitleB8_Click(object sender, EventArgs e)
      {
        string y = dayDate8.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB8.Text);
      }
      /// <summary>
      /// Matches dayTitleB8_Click, using dayDate8 and dayTitleB8.
      /// </summary>
      private void dayDataB8_Click(object sender, EventArgs e)
      {
        string y = dayDate8.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB8.Text);
      }
      /// <summary>
      /// Single-digit days end at nine, so a day of "9" becomes "09".
      /// </summary>
      private void dayTitleB9_Click(object sender, EventArgs e)
      {
        string y = dayDate9.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB9.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleB9_Click.
      /// </summary>
      private void dayDataB9_Click(object sender, EventArgs e)
      {
        string y = dayDate9.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB9.Text);
      }
      /// <summary>
      /// Handles the dayDate10 label. Here a two-character day such as "10" skips padding and is
      /// appended unchanged.
      /// </summary>
      private void dayTitleB10_Click(object sender, EventArgs e)
      {
        string y = dayDate10.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB10.Text);

      }
      /// <summary>
      /// Matches dayTitleB10_Click for the dayDate10 label.
      /// </summary>
      private void dayDataB10_Click(object sender, EventArgs e)
      {
        string y = dayDate10.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB10.Text);

      }
      /// <summary>
      /// Handles the dayDate11 label, sending dayTitleB11's text with the key.
      /// </summary>
      private void dayTitleB11_Click(object sender, EventArgs e)
      {
        string y = dayDate11.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB11.Text);

      }
      /// <summary>
      /// Month "11" with day "11" passes through both else branches, so the year is followed by
      /// "1111".
      /// </summary>
      private void dayDataB11_Click(object sender, EventArgs e)
      {
        string y = dayDate11.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB11.Text);
      }
      /// <summary>
      /// Handles the dayDate12 label. With month "12", the year is followed by "12" plus the day
      /// text.
      /// </summary>
      private void dayTitleB12_Click(object sender, EventArgs e)
      {
        string y = dayDate12.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB12.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleB12_Click.
      /// </summary>
      private void dayDataB12_Click(object sender, EventArgs e)
      {
        string y = dayDate12.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB12.Text);

      }
      /// <summary>
      /// Reads the same dayDate13 label as dayDataA13_Click at the top, but passes dayTitleB13's
      /// text instead.
      /// </summary>
      private void dayTitleB13_Click(object sender, EventArgs e)
      {
        string y = dayDate13.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB13.Text);

      }
      /// <summary>
      /// Matches dayTitleB13_Click, so both handlers send dayTitleB13's text.
      /// </summary>
      private void dayDataB13_Click(object sender, EventArgs e)
      {
        string y = dayDate13.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB13.Text);

      }
      /// <summary>
      /// Reads the same dayDate20 label as dayDataA20_Click, paired here with dayTitleB20.
      /// </summary>
      private void dayTitleB20_Click(object sender, EventArgs e)
      {
        string y = dayDate20.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB20.Text);

      }
      /// <summary>
      /// Same key and title as dayTitleB20_Click.
      /// </summary>
      private void dayDataB20_Click(object sender, EventArgs e)
      {
        string y = dayDate20.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB20.Text);
      }
      /// <summary>
      /// Handles the dayDate21 label. Month "1" with day "21" appends "0121", passed with
      /// dayTitleB21's text.
      /// </summary>
      private void dayTitleB21_Click(object sender, EventArgs e)
      {
        string y = dayDate21.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB21.Text);
      }
      /// <summary>
      /// Matches dayTitleB21_Click.
      /// </summary>
      private void dayDataB21_Click(object sender, EventArgs e)
      {
        string y = dayDate21.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB21.Text);
      }
      /// <summary>
      /// Handles the dayDate22 label, passed with dayTitleB22's text. The A handlers send
      /// dayTitleA22's text for this same label.
      /// </summary>
      private void dayDataB22_Click(object sender, EventArgs e)
      {
        string y = dayDate22.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB22.Text);
      }
      /// <summary>
      /// Handles the dayDate23 label. With "2024", "5" and "23", the key is "20240523".
      /// </summary>
      private void dayTitleB23_Click(object sender, EventArgs e)
      {
        string y = dayDate23.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB23.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleB23_Click.
      /// </summary>
      private void dayDataB23_Click(object sender, EventArgs e)
      {
        string y = dayDate23.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB23.Text);
      }
      /// <summary>
      /// Handles the dayDate24 label, read together with dayTitleB24 at click time.
      /// </summary>
      private void dayTitleB24_Click(object sender, EventArgs e)
      {
        string y = dayDate24.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB24.Text);
      }
      /// <summary>
      /// Matches dayTitleB24_Click.
      /// </summary>
      private void dayDataB24_Click(object sender, EventArgs e)
      {
        string y = dayDate24.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB24.Text);
      }
      /// <summary>
      /// Handles the dayDate25 label. Empty day text would leave only year and month in the key.
      /// </summary>
      private void dayDataB25_Click(object sender, EventArgs e)
      {
        string y = dayDate25.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB25.Text);
      }
      /// <summary>
      /// Handles the dayDate26 label. Month "12" and day "26" append "1226" without padding.
      /// </summary>
      private void dayTitleB26_Click(object sender, EventArgs e)
      {
        string y = dayDate26.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB26.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleB26_Click.
      /// </summary>
      private void dayDataB26_Click(object sender, EventArgs e)
      {
        string y = dayDate26.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB26.Text);
      }
      /// <summary>
      /// Handles the dayDate27 label, passed with dayTitleB27's text.
      /// </summary>
      private void dayTitleB27_Click(object sender, EventArgs e)
      {
        string y = dayDate27.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB27.Text);
      }
      /// <summary>
      /// Matches dayTitleB27_Click.
      /// </summary>
      private void dayDataB27_Click(object sender, EventArgs e)
      {
        string y = dayDate27.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB27.Text);
      }
      /// <summary>
      /// Handles the dayDate28 label. Month "2" with day "28" gives "…0228".
      /// </summary>
      private void dayTitleB28_Click(object sender, EventArgs e)
      {
        string y = dayDate28.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB28.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleB28_Click.
      /// </summary>
      private void dayDataB28_Click(object sender, EventArgs e)
      {
        string y = dayDate28.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB28.Text);
      }
      /// <summary>
      /// Handles the dayDate29 label. The key is text only, so no leap-year rule applies to
      /// "…0229".
      /// </summary>
      private void dayTitleB29_Click(object sender, EventArgs e)
      {
        string y = dayDate29.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB29.Text);
      }
      /// <summary>
      /// Matches dayTitleB29_Click.
      /// </summary>
      private void dayDataB29_Click(object sender, EventArgs e)
      {
        string y = dayDate29.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB29.Text);
      }
      /// <summary>
      /// Handles the dayDate30 label. Month "9" with day "30" appends "0930".
      /// </summary>
      private void dayTitleB30_Click(object sender, EventArgs e)
      {
        string y = dayDate30.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB30.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleB30_Click.
      /// </summary>
      private void dayDataB30_Click(object sender, EventArgs e)
      {
        string y = dayDate30.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB30.Text);
      }
      /// <summary>
      /// Handles the dayDate31 label, read together with dayTitleB31 when clicked.
      /// </summary>
      private void dayTitleB31_Click(object sender, EventArgs e)
      {
        string y = dayDate31.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB31.Text);
      }
      /// <summary>
      /// Matches dayTitleB31_Click.
      /// </summary>
      private void dayDataB31_Click(object sender, EventArgs e)
      {
        string y = dayDate31.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB31.Text);
      }
      /// <summary>
      /// Handles the dayDate32 label. Only its current text decides the day part of the key.
      /// </summary>
      private void dayTitleB32_Click(object sender, EventArgs e)
      {
        string y = dayDate32.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB32.Text);
      }
      /// <summary>
      /// Same key and title as dayTitleB32_Click.
      /// </summary>
      private void dayDataB32_Click(object sender, EventArgs e)
      {
        string y = dayDate32.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB32.Text);
      }
      /// <summary>
      /// Handles the dayDate33 label with dayTitleB33's text. A day of "3" in month "8" appends
      /// "0803".
      /// </summary>
      private void dayTitleB33_Click(object sender, EventArgs e)
      {
        string y = dayDate33.Text;
        string ym = is_year;
        if(is_month.Length==1){
          ym = ym+"0"+is_month;
        }else{
          ym=ym+is_month;
        }
        if(y.Length==1){
          ym = ym+"0"+y;
        }else{
          ym=ym+y;
        }
        showMiniNote(ym,
          dayTitleB33.Text);
      }
    }
}
