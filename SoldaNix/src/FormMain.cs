/*
 * Sets up the main form: it binds seven DataWindow controls to objects in a library file and
 * points an OLE DB connection at an Access database, both in the application's startup folder. It
 * then turns redraw on for each control, fills the statistics year list, and sets the fuel start
 * date to the same day one year earlier. The constructor ends by calling checkDB, after every
 * control and the connection string are ready. Dispose releases the designer's component container
 * before handing off to the base form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Data.OleDb;
using Sybase.DataWindow;
using System.IO;
using System.Reflection;		// added for print
using Microsoft.Win32;

namespace SoldaNix
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBoxBanner;
		private System.Windows.Forms.PictureBox pictureBoxClose;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox pictureBoxBt1;
		private System.Windows.Forms.PictureBox pictureBoxBt2;
		private System.Windows.Forms.PictureBox pictureBoxBt3;
		private System.Windows.Forms.PictureBox pictureBoxBt4;
		private System.Windows.Forms.PictureBox pictureBoxBt5;
		private System.Windows.Forms.PictureBox pictureBoxBt6;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.PictureBox pictureBoxBg;
		private System.Drawing.Point ipt_desktopLocation;
		private int ii_selectedPanel;
		private int currentKm;
		private bool isStatisticsChecked;
		private bool ib_ready;
		private bool ib_stChk;
		private Sybase.DataWindow.DataWindowControl dw_car_information;
		private System.Data.OleDb.OleDbConnection oleDbConnection1;
		private System.Data.OleDb.OleDbConnection oleDbConnection2;
		private System.Data.OleDb.OleDbCommand oleDbCommand1;
		private System.Data.OleDb.OleDbCommand oleDbCommand2;
		private System.Windows.Forms.ComboBox comboBoxCar;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TextBox textBoxOilBankName;
		private System.Windows.Forms.Label labelOilBankSave;
		private System.Windows.Forms.Label labelOilBankDelete;
		private System.Windows.Forms.Label labelOilBankAdd;
		private System.Windows.Forms.ComboBox comboBoxOilBank;
		private System.Windows.Forms.Label labelFuelSave;
		private System.Windows.Forms.Label labelFuelDelete;
		private System.Windows.Forms.Label labelFuelAdd;
		private Sybase.DataWindow.DataWindowControl dw_fuel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBoxFuelSort;
		private System.Windows.Forms.ComboBox comboBoxFuelSort2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label labelDriveSave;
		private System.Windows.Forms.Label labelDriveDelete;
		private System.Windows.Forms.Label labelDriveAdd;
		private Sybase.DataWindow.DataWindowControl dw_driveNote;
		private System.Windows.Forms.ComboBox comboBoxDriveSort2;
		private System.Windows.Forms.ComboBox comboBoxDriveSort;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label labelCarDelete;
		private System.Windows.Forms.Label labelCarSave;
		private System.Windows.Forms.Label label3;
		private Sybase.DataWindow.DataWindowControl dw_check;
		private System.Windows.Forms.ComboBox comboBoxCheckSort2;
		private System.Windows.Forms.ComboBox comboBoxCheckSort;
		private System.Windows.Forms.Label labelCheckSave;
		private System.Windows.Forms.Label labelCheckDelete;
		private System.Windows.Forms.Label labelCheckAdd;
		private System.Windows.Forms.Label labelCheckRemainKM;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label labelOutputSave;
		private System.Windows.Forms.Label labelOutputDelete;
		private System.Windows.Forms.Label labelOutputAdd;
		private Sybase.DataWindow.DataWindowControl dw_output;
		private System.Windows.Forms.ComboBox comboBoxOutputSort;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerTo;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label10;
		private Sybase.DataWindow.DataWindowControl dw_st_fuel;
		private System.Windows.Forms.Label labelNowKm;
		private Sybase.DataWindow.DataWindowControl dw_st_output_total;
		private System.Windows.Forms.Label labelAvgFuel;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ComboBox comboBoxStYear;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label labelPrint;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label labelPrint5;
		private System.Windows.Forms.Label labelPrint6;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.DateTimePicker dateTimePickerFuelFrom;
		private System.Windows.Forms.DateTimePicker dateTimePickerFuelTo;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// Keep track of what is currently loaded into the DW 
		private bool ib_fuelRetrieve = true;
		private bool ib_driveNoteRetrieve = true;
		private bool ib_checkRetrieve = true;
		private bool ib_outputRetrieve = true;

		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Every file the form opens is found relative to the folder holding the running
			// executable, so the library and the database must sit beside it.
			string ls_startUp;

			ls_startUp = Application.StartupPath;

			// Specify the PBL to use
			dw_car_information.LibraryList = ls_startUp + @"\soldanix.pbl";
			// Each control gets the same library, set before its object name so that the name
			// which follows is looked up in that library.
			dw_car_information.DataWindowObject = "dw_car_information";
			dw_check.LibraryList = ls_startUp + @"\soldanix.pbl";
			dw_check.DataWindowObject = "dw_car_check";
			dw_driveNote.LibraryList = ls_startUp + @"\soldanix.pbl";
			dw_driveNote.DataWindowObject = "dw_car_drive_note";
			dw_fuel.LibraryList = ls_startUp + @"\soldanix.pbl";
			dw_fuel.DataWindowObject = "dw_car_fuel_note";
			dw_output.LibraryList = ls_startUp + @"\soldanix.pbl";
			dw_output.DataWindowObject = "dw_car_buy";
			dw_st_fuel.LibraryList = ls_startUp + @"\soldanix.pbl";
			dw_st_fuel.DataWindowObject = "dw_stastics_fuel";
			dw_st_output_total.LibraryList = ls_startUp + @"\soldanix.pbl";
			dw_st_output_total.DataWindowObject = "dw_stastics_output_month";

			// Make connection to the database
			string startUp= "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\""+ls_startUp+"\\soldaNixNote.mdb\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Database Password = DB_PASSWORD_PLACEHOLDER; Jet OLEDB:Global Bulk Transactions=1";
			// Only oleDbConnection1 gets this string, and nothing here opens it. The Jet 4.0
			// provider is aimed at soldaNixNote.mdb in the startup folder. Mode=Share Deny None
			// lets other processes hold the file open at the same time.
			oleDbConnection1.ConnectionString = startUp;

			// Ready DW control
			dw_car_information.SetRedrawOn();
			dw_check.SetRedrawOn();
			dw_driveNote.SetRedrawOn();
			dw_fuel.SetRedrawOn();
			dw_output.SetRedrawOn();
			dw_st_fuel.SetRedrawOn();
			dw_st_output_total.SetRedrawOn();

			// Setting the year to this year		
			comboBoxStYear.Items.Clear();
			// The list runs from 2000 through 2100, 101 entries, each the year number followed by
			// a suffix. An entry's position therefore equals its year minus 2000.
			for(int i=2000;i<2101;i++)comboBoxStYear.Items.Add(i.ToString()+" 년");
			// The current year Y maps to index Y-2000 because the list starts at 2000. The index
			// is in range only for years 2000 through 2100.
			comboBoxStYear.SelectedIndex=DateTime.Now.Year-2000;

            // ib_ready is held false only while the fuel start picker is assigned. Any code that
            // checks it during that assignment can tell the constructor's change apart from a
            // user's.
            ib_ready = false;
            int li_dayMax = DateTime.Now.Day;
            // A year earlier the same month may be shorter, so the day is clamped to that month's
            // length. On the 29th of February in a leap year, the previous February has 28 days,
            // so li_dayMax becomes 28 and the date is the 28th.
            if (DateTime.DaysInMonth(DateTime.Now.Year - 1, DateTime.Now.Month) < li_dayMax)
                li_dayMax = DateTime.DaysInMonth(DateTime.Now.Year - 1, DateTime.Now.Month);
            DateTime dtToday = new DateTime(DateTime.Now.Year - 1, DateTime.Now.Month, li_dayMax);

            this.dateTimePickerFuelFrom.Value = dtToday;
            ib_ready = true;
            // checkDB is called last, once the library bindings, connection string, year list and
            // date picker all hold their values.
            this.checkDB();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call. Only then are managed components
			// released, and components stays null if the designer added none.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base form's cleanup runs on both paths, whether or not disposing is true.
			base.Dispose( disposing );
		}
	}
}
