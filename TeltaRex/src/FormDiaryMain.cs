/*
 * Declares the state of a Windows Forms window that shows a month as a grid of day cells, plus the
 * controls around it. Each cell is made of several separately declared labels that share a numeric
 * suffix from 0 to 36, so one index ties together a day's title, background, lunar text, icon and
 * up to three memo labels. Seven ArrayList fields and the year and month integers can hold those
 * per-cell controls and the shown period, letting code walk cells by index instead of by name.
 * OleDb connections and commands, a print dialog and document, a bitmap and a native BitBlt import
 * sit beside the grid.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TeltaRex
{
	public partial class FormDiaryMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// A Point is a value type, so assigning this field copies the coordinates; changing the
		/// field later does not move anything unless the value is written back to a location
		/// property.
		/// </summary>
		private System.Drawing.Point ipt_desktopLocation;
		private System.Windows.Forms.Panel panelDiary;
		private System.Windows.Forms.TextBox textBoxMemo;
		/// <summary>
		/// Day-title labels for cells 0 to 36, declared out of numeric order, so code that maps an
		/// index to a label must go by the number in the name, not by where it is declared.
		/// Thirty-seven cells is exactly what a seven-column grid needs when a 31-day month starts
		/// in its last column: 6 leading cells plus 31 days.
		/// </summary>
		private System.Windows.Forms.Label dayTitle36;
		private System.Windows.Forms.Label dayTitle35;
		private System.Windows.Forms.Label dayTitle34;
		private System.Windows.Forms.Label dayTitle32;
		private System.Windows.Forms.Label dayTitle31;
		private System.Windows.Forms.Label dayTitle30;
		private System.Windows.Forms.Label dayTitle29;
		private System.Windows.Forms.Label dayTitle33;
		private System.Windows.Forms.Label dayTitle28;
		private System.Windows.Forms.Label dayTitle27;
		private System.Windows.Forms.Label dayTitle25;
		private System.Windows.Forms.Label dayTitle24;
		private System.Windows.Forms.Label dayTitle23;
		private System.Windows.Forms.Label dayTitle22;
		private System.Windows.Forms.Label dayTitle26;
		private System.Windows.Forms.Label dayTitle21;
		private System.Windows.Forms.Label dayTitle20;
		private System.Windows.Forms.Label dayTitle18;
		private System.Windows.Forms.Label dayTitle17;
		private System.Windows.Forms.Label dayTitle16;
		private System.Windows.Forms.Label dayTitle15;
		private System.Windows.Forms.Label dayTitle19;
		private System.Windows.Forms.Label dayTitle14;
		private System.Windows.Forms.Label dayTitle13;
		private System.Windows.Forms.Label dayTitle11;
		private System.Windows.Forms.Label dayTitle10;
		private System.Windows.Forms.Label dayTitle9;
		private System.Windows.Forms.Label dayTitle8;
		private System.Windows.Forms.Label dayTitle12;
		private System.Windows.Forms.Label dayTitle7;
		private System.Windows.Forms.Label dayTitle6;
		private System.Windows.Forms.Label dayTitle4;
		private System.Windows.Forms.Label dayTitle3;
		private System.Windows.Forms.Label dayTitle2;
		private System.Windows.Forms.Label dayTitle1;
		private System.Windows.Forms.Label dayTitle5;
		private System.Windows.Forms.Label dayTitle0;

		/// <summary>
		/// Background labels for the same 37 cell indexes as the titles; dayBg6 pairs with
		/// dayTitle6, so the suffixes must stay aligned across every label kind when a cell is
		/// added or removed.
		/// </summary>
		private System.Windows.Forms.Label dayBg6;
		private System.Windows.Forms.Label dayBg2;
		/// <summary>
		/// Eight fixed strings, each a zero-padded two-digit month, a slash and a zero-padded
		/// two-digit day. A match by string equality must build its key with the same padding, so
		/// the seventh month's third day has to be formatted as "07/03", not "7/3". The initializer
		/// runs before any constructor body, and the array is not read-only, so a write to an
		/// element changes it for the rest of this form's life.
		/// </summary>
		private string[] is_lunarDay = {"07/03",
										"07/07",
										"08/15",
										"01/01",
										"01/02",
										"01/03",
										"12/29",
										"12/30"};
		private System.Windows.Forms.Label dayBg3;
		private System.Windows.Forms.Label dayBg4;
		private System.Windows.Forms.Label dayBg5;
		private System.Windows.Forms.Label dayBg1;
		private System.Windows.Forms.Label dayBg0;
		private System.Windows.Forms.Label dayBg36;
		private System.Windows.Forms.Label dayBg35;
		private System.Windows.Forms.Label dayBg30;
		private System.Windows.Forms.Label dayBg31;
		private System.Windows.Forms.Label dayBg32;
		private System.Windows.Forms.Label dayBg33;
		private System.Windows.Forms.Label dayBg34;
		private System.Windows.Forms.Label dayBg29;
		private System.Windows.Forms.Label dayBg28;
		private System.Windows.Forms.Label dayBg23;
		private System.Windows.Forms.Label dayBg24;
		private System.Windows.Forms.Label dayBg25;
		private System.Windows.Forms.Label dayBg26;
		private System.Windows.Forms.Label dayBg27;
		private System.Windows.Forms.Label dayBg22;
		private System.Windows.Forms.Label dayBg21;
		private System.Windows.Forms.Label dayBg16;
		private System.Windows.Forms.Label dayBg17;
		private System.Windows.Forms.Label dayBg18;
		private System.Windows.Forms.Label dayBg19;
		private System.Windows.Forms.Label dayBg20;
		private System.Windows.Forms.Label dayBg15;
		private System.Windows.Forms.Label dayBg14;
		private System.Windows.Forms.Label dayBg9;
		private System.Windows.Forms.Label dayBg10;
		private System.Windows.Forms.Label dayBg11;
		private System.Windows.Forms.Label dayBg12;
		private System.Windows.Forms.Label dayBg13;
		private System.Windows.Forms.Label dayBg8;
		private System.Windows.Forms.Label dayBg7;
		/// <summary>
		/// Icon and lunar-text labels per cell start here, again tagged by the cell suffix after
		/// the underscore or after the kind name.
		/// </summary>
		private System.Windows.Forms.Label labelIcon2_35;
		private System.Windows.Forms.Label labelLunar35;
		private System.Windows.Forms.Label labelIcon2_36;
		private System.Windows.Forms.Label labelLunar36;
		private System.Windows.Forms.Label labelIcon2_28;
		private System.Windows.Forms.Label labelLunar28;
		private System.Windows.Forms.Label labelLunar34;
		private System.Windows.Forms.Label labelIcon2_33;
		private System.Windows.Forms.Label labelLunar33;
		private System.Windows.Forms.Label labelIcon2_32;
		private System.Windows.Forms.Label labelLunar32;
		private System.Windows.Forms.Label labelIcon2_31;
		private System.Windows.Forms.Label labelLunar31;
		private System.Windows.Forms.Label labelIcon2_30;
		private System.Windows.Forms.Label labelLunar30;
		private System.Windows.Forms.Label labelIcon2_29;
		private System.Windows.Forms.Label labelLunar29;
		private System.Windows.Forms.Label labelIcon2_21;
		private System.Windows.Forms.Label labelLunar21;
		private System.Windows.Forms.Label labelLunar27;
		private System.Windows.Forms.Label labelIcon2_26;
		private System.Windows.Forms.Label labelLunar26;
		private System.Windows.Forms.Label labelIcon2_25;
		private System.Windows.Forms.Label labelLunar25;
		private System.Windows.Forms.Label labelIcon2_24;
		private System.Windows.Forms.Label labelLunar24;
		private System.Windows.Forms.Label labelIcon2_23;
		private System.Windows.Forms.Label labelLunar23;
		private System.Windows.Forms.Label labelIcon2_22;
		private System.Windows.Forms.Label labelLunar22;
		private System.Windows.Forms.Label labelIcon2_0;
		private System.Windows.Forms.Label labelLunar0;
		private System.Windows.Forms.Label labelIcon2_6;
		private System.Windows.Forms.Label labelLunar6;
		private System.Windows.Forms.Label labelIcon2_5;
		private System.Windows.Forms.Label labelLunar5;
		private System.Windows.Forms.Label labelIcon2_4;
		private System.Windows.Forms.Label labelLunar4;
		private System.Windows.Forms.Label labelIcon2_3;
		private System.Windows.Forms.Label labelLunar3;
		private System.Windows.Forms.Label labelIcon2_2;
		private System.Windows.Forms.Label labelLunar2;
		private System.Windows.Forms.Label labelIcon2_1;
		private System.Windows.Forms.Label labelLunar1;
		private System.Windows.Forms.Label labelIcon2_14;
		private System.Windows.Forms.Label labelLunar14;
		private System.Windows.Forms.Label labelLunar20;
		private System.Windows.Forms.Label labelIcon2_19;
		private System.Windows.Forms.Label labelLunar19;
		private System.Windows.Forms.Label labelIcon2_18;
		private System.Windows.Forms.Label labelLunar18;
		private System.Windows.Forms.Label labelIcon2_17;
		private System.Windows.Forms.Label labelLunar17;
		private System.Windows.Forms.Label labelIcon2_16;
		private System.Windows.Forms.Label labelLunar16;
		private System.Windows.Forms.Label labelIcon2_15;
		private System.Windows.Forms.Label labelLunar15;
		private System.Windows.Forms.Label labelIcon2_7;
		private System.Windows.Forms.Label labelLunar7;
		private System.Windows.Forms.Label labelLunar13;
		private System.Windows.Forms.Label labelIcon2_12;
		private System.Windows.Forms.Label labelLunar12;
		private System.Windows.Forms.Label labelIcon2_11;
		private System.Windows.Forms.Label labelLunar11;
		private System.Windows.Forms.Label labelIcon2_10;
		private System.Windows.Forms.Label labelLunar10;
		private System.Windows.Forms.Label labelIcon2_9;
		private System.Windows.Forms.Label labelLunar9;
		private System.Windows.Forms.Label labelIcon2_8;
		private System.Windows.Forms.Label labelLunar8;
		/// <summary>
		/// Memo labels come in three slots per cell, labelMemo1_, labelMemo2_ and labelMemo3_, each
		/// followed by the cell index. Third-slot labels for most cells are declared further down,
		/// after the data-access fields.
		/// </summary>
		private System.Windows.Forms.Label labelMemo2_35;
		private System.Windows.Forms.Label labelMemo1_35;
		private System.Windows.Forms.Label labelMemo2_36;
		private System.Windows.Forms.Label labelMemo1_36;
		private System.Windows.Forms.Label labelMemo2_28;
		private System.Windows.Forms.Label labelMemo1_28;
		private System.Windows.Forms.Label labelIcon2_34;
		private System.Windows.Forms.Label labelMemo2_34;
		private System.Windows.Forms.Label labelMemo1_34;
		private System.Windows.Forms.Label labelMemo2_33;
		private System.Windows.Forms.Label labelMemo1_33;
		private System.Windows.Forms.Label labelMemo2_32;
		private System.Windows.Forms.Label labelMemo1_32;
		private System.Windows.Forms.Label labelMemo2_31;
		private System.Windows.Forms.Label labelMemo1_31;
		private System.Windows.Forms.Label labelMemo2_30;
		private System.Windows.Forms.Label labelMemo1_30;
		private System.Windows.Forms.Label labelMemo2_29;
		private System.Windows.Forms.Label labelMemo1_29;
		private System.Windows.Forms.Label labelMemo2_21;
		private System.Windows.Forms.Label labelMemo1_21;
		private System.Windows.Forms.Label labelIcon2_27;
		private System.Windows.Forms.Label labelMemo2_27;
		private System.Windows.Forms.Label labelMemo1_27;
		private System.Windows.Forms.Label labelMemo2_26;
		private System.Windows.Forms.Label labelMemo1_26;
		private System.Windows.Forms.Label labelMemo2_25;
		private System.Windows.Forms.Label labelMemo1_25;
		private System.Windows.Forms.Label labelMemo2_24;
		private System.Windows.Forms.Label labelMemo1_24;
		private System.Windows.Forms.Label labelMemo2_23;
		private System.Windows.Forms.Label labelMemo1_23;
		private System.Windows.Forms.Label labelMemo2_22;
		private System.Windows.Forms.Label labelMemo1_22;
		private System.Windows.Forms.Label labelMemo2_0;
		private System.Windows.Forms.Label labelMemo1_0;
		private System.Windows.Forms.Label labelMemo3_0;
		private System.Windows.Forms.Label labelMemo2_6;
		private System.Windows.Forms.Label labelMemo1_6;
		private System.Windows.Forms.Label labelMemo2_5;
		private System.Windows.Forms.Label labelMemo1_5;
		private System.Windows.Forms.Label labelMemo2_4;
		private System.Windows.Forms.Label labelMemo1_4;
		private System.Windows.Forms.Label labelMemo2_3;
		private System.Windows.Forms.Label labelMemo1_3;
		private System.Windows.Forms.Label labelMemo2_2;
		private System.Windows.Forms.Label labelMemo1_2;
		private System.Windows.Forms.Label labelMemo2_1;
		private System.Windows.Forms.Label labelMemo1_1;
		private System.Windows.Forms.Label labelMemo3_1;
		private System.Windows.Forms.Label labelMemo2_14;
		private System.Windows.Forms.Label labelMemo1_14;
		private System.Windows.Forms.Label labelIcon2_20;
		private System.Windows.Forms.Label labelMemo2_20;
		private System.Windows.Forms.Label labelMemo1_20;
		private System.Windows.Forms.Label labelMemo2_19;
		private System.Windows.Forms.Label labelMemo1_19;
		private System.Windows.Forms.Label labelMemo2_18;
		private System.Windows.Forms.Label labelMemo1_18;
		private System.Windows.Forms.Label labelMemo2_17;
		private System.Windows.Forms.Label labelMemo1_17;
		private System.Windows.Forms.Label labelMemo2_16;
		private System.Windows.Forms.Label labelMemo1_16;
		private System.Windows.Forms.Label labelMemo2_15;
		private System.Windows.Forms.Label labelMemo1_15;
		private System.Windows.Forms.Label labelMemo2_7;
		private System.Windows.Forms.Label labelMemo1_7;
		private System.Windows.Forms.Label labelIcon2_13;
		private System.Windows.Forms.Label labelMemo2_13;
		private System.Windows.Forms.Label labelMemo1_13;
		private System.Windows.Forms.Label labelMemo2_12;
		private System.Windows.Forms.Label labelMemo1_12;
		private System.Windows.Forms.Label labelMemo2_11;
		private System.Windows.Forms.Label labelMemo1_11;
		private System.Windows.Forms.Label labelMemo2_10;
		private System.Windows.Forms.Label labelMemo1_10;
		private System.Windows.Forms.Label labelMemo2_9;
		private System.Windows.Forms.Label labelMemo1_9;
		private System.Windows.Forms.Label labelMemo2_8;
		private System.Windows.Forms.Label labelMemo1_8;
		private System.Windows.Forms.Label labelSetCalendar;
		/// <summary>
		/// These are untyped ArrayList collections, so elements come back as object and must be
		/// cast to Label or another type before use; a wrong cast fails only at run time with
		/// InvalidCastException. With no access modifier they are private by the C# default, and
		/// they stay null until assigned.
		/// </summary>
		ArrayList ial_dayDate;
		ArrayList ial_dayBg;
		ArrayList ial_dayLunar;
		ArrayList ial_dayIcon;
		ArrayList ial_dayMemo1;
		ArrayList ial_dayMemo2;
		ArrayList ial_dayMemo3;
		FormDayZoom uc_dayZoom1;
		/// <summary>
		/// Both ints default to 0 until assigned. Neither 0 as a year nor 0 as a month is accepted
		/// by DateTime, so building a DateTime from them before they are set throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private int ii_year;
		private int ii_month;
		private System.Windows.Forms.Label labelTitleYear;
		private System.Windows.Forms.Label labelTitleMonth;
		private System.Windows.Forms.CheckBox checkBoxShowLunar;
		/// <summary>
		/// An OleDbCommand runs against whichever connection is assigned to its Connection
		/// property. That connection must be open when ExecuteReader, ExecuteNonQuery or
		/// ExecuteScalar is called, otherwise the call throws InvalidOperationException.
		/// </summary>
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		/// <summary>
		/// The third-slot memo labels for cells 2 to 36, completing the set begun by labelMemo3_0
		/// and labelMemo3_1 above.
		/// </summary>
		private System.Windows.Forms.Label labelMemo3_35;
		private System.Windows.Forms.Label labelMemo3_36;
		private System.Windows.Forms.Label labelMemo3_28;
		private System.Windows.Forms.Label labelMemo3_34;
		private System.Windows.Forms.Label labelMemo3_33;
		private System.Windows.Forms.Label labelMemo3_32;
		private System.Windows.Forms.Label labelMemo3_31;
		private System.Windows.Forms.Label labelMemo3_30;
		private System.Windows.Forms.Label labelMemo3_29;
		private System.Windows.Forms.Label labelMemo3_21;
		private System.Windows.Forms.Label labelMemo3_27;
		private System.Windows.Forms.Label labelMemo3_26;
		private System.Windows.Forms.Label labelMemo3_25;
		private System.Windows.Forms.Label labelMemo3_24;
		private System.Windows.Forms.Label labelMemo3_23;
		private System.Windows.Forms.Label labelMemo3_22;
		private System.Windows.Forms.Label labelMemo3_6;
		private System.Windows.Forms.Label labelMemo3_5;
		private System.Windows.Forms.Label labelMemo3_4;
		private System.Windows.Forms.Label labelMemo3_3;
		private System.Windows.Forms.Label labelMemo3_2;
		private System.Windows.Forms.Label labelMemo3_14;
		private System.Windows.Forms.Label labelMemo3_20;
		private System.Windows.Forms.Label labelMemo3_19;
		private System.Windows.Forms.Label labelMemo3_18;
		private System.Windows.Forms.Label labelMemo3_17;
		private System.Windows.Forms.Label labelMemo3_16;
		private System.Windows.Forms.Label labelMemo3_15;
		private System.Windows.Forms.Label labelMemo3_7;
		private System.Windows.Forms.Label labelMemo3_13;
		private System.Windows.Forms.Label labelMemo3_12;
		private System.Windows.Forms.Label labelMemo3_11;
		private System.Windows.Forms.Label labelMemo3_10;
		private System.Windows.Forms.Label labelMemo3_9;
		private System.Windows.Forms.Label labelMemo3_8;
		private System.Windows.Forms.TextBox textBoxTmp;
		private System.Windows.Forms.Label labelPrevMonth;
		private System.Windows.Forms.Label labelNextMonth;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.PictureBox pictureBoxBanner;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// A PrintDialog applies the user's printer choice to the PrintDocument assigned to its
		/// Document property, such as printDocument1.
		/// </summary>
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Windows.Forms.Label labelAllDiary;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Print raises PrintPage once per page. The handler draws through the event's Graphics and
		/// sets HasMorePages to ask for another page; if it never does, a single image is printed
		/// as one page.
		/// </summary>
		private System.Drawing.Printing.PrintDocument printDocument1;
		/// <summary>
		/// A Bitmap holds unmanaged GDI+ resources, so replacing this field without disposing the
		/// previous bitmap leaves that one alive until the finalizer runs.
		/// </summary>
		private Bitmap memoryImage;
		/// <summary>
		/// Disposing an IContainer disposes every component that was added to it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Win32 BitBlt copies a width-by-height block of pixels from the source device context at
		/// (nXSrc, nYSrc) to the destination at (nXDest, nYDest), combining them by the
		/// raster-operation code in dwRop. A device-context handle obtained with Graphics.GetHdc
		/// must be handed back with ReleaseHdc before that Graphics is used again; otherwise GDI+
		/// calls on it throw.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern long BitBlt(IntPtr hdcDest,int nXDest,int nYDest,int nWidth,int nHeight,IntPtr hdcSrc,int nXSrc,int nYSrc,int dwRop);
	}
}
