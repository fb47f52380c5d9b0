/*
 * Declares the state of a Windows Forms window. It imports three native functions from gdi32 and
 * user32 and holds controls for a grid of day cells numbered 0 to 36. Each cell draws on up to
 * eight same-numbered controls: a picture box plus labels from the dayBg, dayDate, dayLunar,
 * dayTitleA, dayTitleB, dayDataA and dayDataB groups. Database, DataWindow, image and printing
 * components are declared alongside. Apart from the fixed-size string array, no field has an
 * initializer, so every reference field starts as null until assigned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Sybase.DataWindow;

namespace mideNix;

public partial class FormNoteCalendar : Form
{
    /// <summary>
    /// Win32 block transfer: copies an nWidth by nHeight rectangle of pixels from the source device
    /// context at (nXSrc, nYSrc) to the destination at (nXDest, nYDest). dwRop is the
    /// raster-operation code that combines source and destination pixels, and a false return means
    /// the copy failed. Both handles are native device contexts, so any context obtained for a call
    /// must be released by the caller.
    /// </summary>
    [DllImport("gdi32.dll")]
    private static extern bool BitBlt(nint hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, nint hdcSrc,
        int nXSrc, int nYSrc, int dwRop);

    /// <summary>
    /// Returns the native handle of the desktop window. The handle is not owned by the caller and
    /// must not be destroyed.
    /// </summary>
    [DllImport("User32")]
    public static extern nint GetDesktopWindow();

    /// <summary>
    /// Win32 call that reads or changes a system-wide setting chosen by uiAction. pvParam is
    /// marshalled as a string, so only actions whose parameter is a string match this signature.
    /// fWinIni holds flags that decide whether a change is written to the user profile and
    /// broadcast to other windows. A false return means the call failed.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern bool SystemParametersInfo(
        uint uiAction,
        uint uiParam,
        string pvParam,
        uint fWinIni);

    private CheckedListBox checkedListBox1;

    private DataWindowControl dw_graph;

    private Label labelClose;

    private PictureBox pictureBoxBg;

    /// <summary>
    /// A value-type Point, so it is never null and holds (0, 0) until written.
    /// </summary>
    private Point ipt_mousePoint;

    /// <summary>
    /// The year, month, day and week strings below start as null rather than empty. Any
    /// concatenation or comparison must allow for that before they are first set.
    /// </summary>
    private string is_today;

    /// <summary>
    /// The three bool flags start as false, which is their state before any handler sets them.
    /// </summary>
    private bool ib_saved;

    private bool ib_return_chk;

    private bool ib_selectChk;

    private string is_year;

    private string is_month;

    private string is_day;

    private string is_week;

    /// <summary>
    /// Allocated with 40 slots, three more than the 37 numbered day cells (0 to 36) declared below.
    /// Every slot starts as null, so readers must allow for unfilled entries.
    /// </summary>
    private string[] is_lunarDay = new string[40];

    private string is_selectedWeek;

    /// <summary>
    /// The eight ArrayList fields match the eight per-cell control groups by name. They are
    /// untyped, so elements come back as object and must be cast. Having no initializer, each one
    /// is null until constructed.
    /// </summary>
    private ArrayList ial_dayDate;

    private ArrayList ial_dayIcon;

    private ArrayList ial_dayLunar;

    private ArrayList ial_dayTitleA;

    private ArrayList ial_dayTitleB;

    private ArrayList ial_dayDataA;

    private ArrayList ial_dayDataB;

    private ArrayList ial_dayBg;

    private ComboBox comboBoxYear;

    private ComboBox comboBoxMonth;

    /// <summary>
    /// Four OleDbConnection fields are declared in all. A command can run only against a connection
    /// that is open, and each opened connection must be closed to free its pooled resource.
    /// </summary>
    private OleDbConnection oleDbConnection1;

    private OleDbConnection oleDbConnection2;

    /// <summary>
    /// An OleDbCommand runs against whatever connection is assigned to its Connection property when
    /// it executes, not one fixed by its field name.
    /// </summary>
    private OleDbCommand oleDbCommand1;

    private OleDbCommand oleDbCommand2;

    private TextBox textBoxMemo;

    private Label labelMemoTitle;

    private Label labelSaveMemo;

    /// <summary>
    /// First of the per-cell control fields. Declaration order is mixed and not sorted by cell
    /// number, so any index-based lookup has to match by the number suffix, not by position here.
    /// </summary>
    private Label dayTitleA0;

    private Label dayTitleB0;

    private Label dayDate0;

    private Label dayLunar0;

    private Label dayDataB0;

    private Label dayDataA0;

    private PictureBox dayIcon0;

    private Label dayBg0;

    private Label dayBg1;

    private PictureBox dayIcon1;

    private Label dayTitleB1;

    private Label dayTitleA1;

    private Label dayDataA1;

    private Label dayDataB1;

    private Label dayLunar1;

    private Label dayDate1;

    private PictureBox dayIcon3;

    private Label dayDate3;

    private Label dayBg3;

    private PictureBox dayIcon2;

    private Label dayLunar2;

    private Label dayDate2;

    private Label dayBg2;

    private PictureBox dayIcon10;

    private Label dayDate10;

    private Label dayBg10;

    private PictureBox dayIcon9;

    private Label dayDate9;

    private Label dayBg9;

    private PictureBox dayIcon8;

    private Label dayDate8;

    private Label dayBg8;

    private PictureBox dayIcon7;

    private Label dayDate7;

    private Label dayBg7;

    private PictureBox dayIcon24;

    private Label dayDate24;

    private Label dayBg24;

    private PictureBox dayIcon23;

    private Label dayDate23;

    private Label dayBg23;

    private PictureBox dayIcon22;

    private Label dayDate22;

    private Label dayBg22;

    private PictureBox dayIcon21;

    private Label dayDate21;

    private Label dayBg21;

    private PictureBox dayIcon17;

    private Label dayDate17;

    private Label dayBg17;

    private PictureBox dayIcon16;

    private Label dayDate16;

    private Label dayBg16;

    private PictureBox dayIcon15;

    private Label dayDate15;

    private Label dayBg15;

    private PictureBox dayIcon14;

    private Label dayDate14;

    private Label dayBg14;

    private Label dayDate36;

    private Label dayBg36;

    private PictureBox dayIcon35;

    private Label dayDate35;

    private Label dayBg35;

    private PictureBox dayIcon31;

    private Label dayDate31;

    private Label dayBg31;

    private PictureBox dayIcon30;

    private Label dayDate30;

    private Label dayBg30;

    private PictureBox dayIcon29;

    private Label dayDate29;

    private Label dayBg29;

    private PictureBox dayIcon28;

    private Label dayDate28;

    private Label dayBg28;

    private PictureBox dayIcon34;

    private Label dayDate34;

    private Label dayBg34;

    private PictureBox dayIcon33;

    private Label dayDate33;

    private Label dayBg33;

    private PictureBox dayIcon32;

    private Label dayDate32;

    private Label dayBg32;

    private PictureBox dayIcon27;

    private Label dayDate27;

    private Label dayBg27;

    private PictureBox dayIcon26;

    private Label dayDate26;

    private Label dayBg26;

    private PictureBox dayIcon25;

    private Label dayDate25;

    private Label dayBg25;

    private PictureBox dayIcon20;

    private Label dayDate20;

    private Label dayBg20;

    private Label dayDate19;

    private Label dayBg19;

    private PictureBox dayIcon18;

    private Label dayDate18;

    private Label dayBg18;

    private PictureBox dayIcon13;

    private Label dayDate13;

    private Label dayBg13;

    private PictureBox dayIcon12;

    private Label dayDate12;

    private Label dayBg12;

    private PictureBox dayIcon11;

    private Label dayDate11;

    private Label dayBg11;

    private PictureBox dayIcon6;

    private Label dayDate6;

    private Label dayBg6;

    private PictureBox dayIcon5;

    private Label dayDate5;

    private Label dayBg5;

    private PictureBox dayIcon4;

    private Label dayDate4;

    private Label dayBg4;

    private Label dayTitleA3;

    private Label dayLunar3;

    private Label dayTitleA2;

    private Label dayTitleA10;

    private Label dayLunar10;

    private Label dayTitleA9;

    private Label dayLunar9;

    private Label dayTitleA8;

    private Label dayLunar8;

    private Label dayTitleA7;

    private Label dayLunar7;

    private Label dayLunar24;

    private Label dayLunar23;

    private Label dayLunar22;

    private Label dayLunar21;

    private Label dayTitleA17;

    private Label dayLunar17;

    private Label dayTitleA16;

    private Label dayLunar16;

    private Label dayTitleA15;

    private Label dayLunar15;

    private Label dayTitleA14;

    private Label dayLunar14;

    private Label dayLunar36;

    private Label dayLunar35;

    private Label dayLunar31;

    private Label dayLunar30;

    private Label dayLunar29;

    private Label dayLunar28;

    private Label dayLunar34;

    private Label dayLunar33;

    private Label dayLunar32;

    private Label dayLunar27;

    private Label dayLunar26;

    private Label dayLunar25;

    private Label dayTitleA20;

    private Label dayLunar20;

    private Label dayTitleA19;

    private Label dayLunar19;

    private Label dayLunar18;

    private Label dayTitleA13;

    private Label dayLunar13;

    private Label dayTitleA12;

    private Label dayLunar12;

    private Label dayTitleA11;

    private Label dayLunar11;

    private Label dayTitleA6;

    private Label dayLunar6;

    private Label dayTitleA5;

    private Label dayLunar5;

    private Label dayTitleA4;

    private Label dayLunar4;

    private Label dayTitleA24;

    private Label dayTitleA23;

    private Label dayTitleA22;

    private Label dayTitleA21;

    private Label dayTitleA26;

    private Label dayTitleA25;

    private Label dayTitleA31;

    private Label dayTitleA30;

    private Label dayTitleA29;

    private Label dayTitleA28;

    private Label dayTitleA33;

    private Label dayTitleA32;

    private Label dayTitleA27;

    private Label dayTitleB3;

    private Label dayTitleB2;

    private Label dayTitleB10;

    private Label dayTitleB8;

    private Label dayTitleB7;

    private Label dayTitleB21;

    private Label dayTitleB17;

    private Label dayTitleB16;

    private Label dayTitleB15;

    private Label dayTitleB14;

    private Label dayTitleA36;

    private Label dayTitleA35;

    private Label dayTitleA34;

    private Label dayTitleB20;

    private Label dayTitleB19;

    private Label dayTitleB18;

    private Label dayTitleB13;

    private Label dayTitleB12;

    private Label dayTitleB11;

    private Label dayTitleB6;

    private Label dayTitleB5;

    private Label dayTitleB4;

    private Label dayTitleB24;

    private Label dayTitleB23;

    private Label dayTitleB22;

    private Label dayDataA3;

    private Label dayDataA2;

    private Label dayDataA9;

    private Label dayDataA8;

    private Label dayDataA7;

    private Label dayDataA24;

    private Label dayDataA23;

    private Label dayDataA22;

    private Label dayDataA21;

    private Label dayDataA17;

    private Label dayDataA16;

    private Label dayDataA15;

    private Label dayDataA14;

    private Label dayTitleB36;

    private Label dayTitleB35;

    private Label dayTitleB31;

    private Label dayDataA31;

    private Label dayTitleB30;

    private Label dayDataA30;

    private Label dayTitleB29;

    private Label dayDataA29;

    private Label dayTitleB28;

    private Label dayDataA28;

    private Label dayTitleB34;

    private Label dayTitleB33;

    private Label dayTitleB32;

    private Label dayDataA32;

    private Label dayTitleB27;

    private Label dayDataA27;

    private Label dayTitleB26;

    private Label dayDataA26;

    private Label dayTitleB25;

    private Label dayDataA25;

    private Label dayDataA20;

    private Label dayDataA19;

    private Label dayDataA18;

    private Label dayDataA13;

    private Label dayDataA12;

    private Label dayDataA11;

    private Label dayDataA6;

    private Label dayDataA5;

    private Label dayDataA4;

    private Label dayDataB3;

    private Label dayDataB2;

    private Label dayDataB10;

    private Label dayDataB9;

    private Label dayDataB8;

    private Label dayDataB7;

    private Label dayDataB15;

    private Label dayDataB14;

    private Label dayDataA36;

    private Label dayDataA35;

    private Label dayDataA34;

    private Label dayDataA33;

    private Label dayDataB13;

    private Label dayDataB12;

    private Label dayDataB11;

    private Label dayDataB6;

    private Label dayDataB5;

    private Label dayDataB24;

    private Label dayDataB23;

    private Label dayDataB22;

    private Label dayDataB21;

    private Label dayDataB17;

    private Label dayDataB16;

    private Label dayDataB36;

    private Label dayDataB35;

    private Label dayDataB31;

    private Label dayDataB30;

    private Label dayDataB29;

    private Label dayDataB28;

    private Label dayDataB33;

    private Label dayDataB32;

    private Label dayDataB27;

    private Label dayDataB26;

    private Label dayDataB25;

    private Label dayDataB20;

    private Label dayDataB19;

    private Label dayDataB18;

    private Button buttonSetOK;

    /// <summary>
    /// Label fields named label1 to label6 and the comboBox1 and pictureBox1 fields carry no
    /// meaning in their names. What each one shows can only be learned from where it is assigned.
    /// </summary>
    private CheckBox checkBoxShowLunar;

    private Label label1;

    private Label labelTitleBTotal;

    private Label labelTitleATotal;

    private Label labelDataATotal;

    private Label labelDataBTotal;

    private ComboBox comboBox1;

    private Label label2;

    private Label label3;

    private Label dayTitleB9;

    private Label dayDataA10;

    private Label dayDataB4;

    private PictureBox dayIcon19;

    private Label dayTitleA18;

    private Label dayDataB34;

    private PictureBox pictureBox1;

    private Label labelShowHelp;

    private Label labelShowGraph;

    private Label labelSetDataType;

    private Label buttonNoteInput;

    private PictureBox dayIcon36;

    private Label label4;

    private Label label5;

    private Label label6;

    /// <summary>
    /// An ImageList serves its images by index or key, so any index used against it must stay below
    /// its image count or the lookup throws.
    /// </summary>
    private ImageList imageList1;

    /// <summary>
    /// Standard WinForms container for non-visual components. Components added to it can be
    /// disposed together through it.
    /// </summary>
    private IContainer components;

    private Label labelPrint;

    /// <summary>
    /// The dialog lets the user pick a printer and settings. Its Document property ties it to a
    /// PrintDocument whose PrinterSettings then receive the choice.
    /// </summary>
    private PrintDialog printDialog1;

    private PrintPreviewDialog printPreviewDialog1;

    /// <summary>
    /// A PrintDocument produces pages through its PrintPage event. Each handler call draws one page
    /// and sets HasMorePages to request another.
    /// </summary>
    private PrintDocument printDocument1;

    private Label labelStatus;

    private Label labelNowBank;

    private Label labelNowCash;

    private Label labelNowCashData;

    private Label labelNowBankData;

    /// <summary>
    /// The third and fourth connection fields bring the form's total to four, each needing its own
    /// open and close.
    /// </summary>
    private OleDbConnection oleDbConnection3;

    private OleDbConnection oleDbConnection4;

    /// <summary>
    /// A GDI+ Bitmap holding unmanaged resources, null until assigned. Replacing it without
    /// disposing the previous instance keeps that memory alive until finalization.
    /// </summary>
    private Bitmap ibitmap_print;
}
