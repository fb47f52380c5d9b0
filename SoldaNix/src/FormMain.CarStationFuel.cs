/*
 * Manages the car list, the per-car details, the fuel-station list and the fuel log on the main
 * form, all stored in an OLE DB database through the shared oleDbConnection1 and oleDbCommand1
 * fields. Form load fills comboBoxCar; each selection collapses every panel and then either opens
 * panel1 for a blank new car or loads the chosen car's details, after a one-time setupTable check
 * that may run recalculFuel. Station edits and fuel-log deletes write to the database, then reload
 * the station list and the fuel grid through readFuel, which finds the car by the name currently
 * in comboBoxCar. Methods that can run while the connection is already open check its state first.
 */
using System;
using System.Data.OleDb;

namespace SoldaNix{
public partial class FormMain:System.Windows.Forms.Form{
	/// <summary>
	/// Rebuilds comboBoxCar as four fixed entries at indexes 0 to 3, followed by one car name per
	/// database row. The other handlers rely on this layout: an index of 4 or more always means a
	/// real car.
	/// </summary>
	private void makeCarComboList(){
		oleDbConnection1.Open();
		string ls_sql;
		ls_sql=" select ";
		ls_sql+="		carid, carname ";
		ls_sql+="	from ";
		ls_sql+="		carInformationTable ";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		OleDbDataReader lodr_sql=oleDbCommand1.ExecuteReader();
		comboBoxCar.Items.Clear();
		// Index 0 is the prompt, 2 is the new-registration entry, and 1 and 3 are separators that
		// the selection handler ignores.
		comboBoxCar.Items.Add("차량 선택");
		comboBoxCar.Items.Add("---------");
		comboBoxCar.Items.Add("새로 등록");
		comboBoxCar.Items.Add("---------");
		while(lodr_sql.Read()){
			// Only column 1, the car name, is kept. Later lookups find the car by this name, not
			// by carid.
			comboBoxCar.Items.Add(lodr_sql.GetString(1));
		}
		lodr_sql.Close();
		oleDbCommand1.Dispose();
		oleDbConnection1.Close();
		// With no cars the list holds just the 4 fixed entries, so the prompt is selected. With,
		// say, 2 cars the count is 6 and the first car at index 4 is selected. This runs after the
		// connection is closed, because the selection handler opens it again when it loads that
		// car.
		if(comboBoxCar.Items.Count < 5)
			comboBoxCar.SelectedIndex=0;
		else comboBoxCar.SelectedIndex=4;
	}
	private void FormMain_Load(object sender, System.EventArgs e){
		makeCarComboList();
		
	}
	/// <summary>
	/// Refuses to open the panel unless a real car (index 4 or more) is selected. It then records
	/// panel 1 as selected, collapses panels 2 to 6 to 1x1 at separate corner points and shows
	/// panel1 at its working size. SuspendLayout and ResumeLayout batch these moves into one layout
	/// pass.
	/// </summary>
	private void pictureBoxBt1_Click(object sender, System.EventArgs e){
		if(comboBoxCar.SelectedIndex < 4){
			System.Windows.Forms.MessageBox.Show("[차량 선택] 목록에서 차량을 우선 선택해주십시오.", "오토북 차계부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;
		}
		ii_selectedPanel=1;
		this.SuspendLayout();
		panel2.Visible=false;
		panel3.Visible=false;
		panel4.Visible=false;
		panel5.Visible=false;
		panel6.Visible=false;
		panel2.Location=new System.Drawing.Point(2,2);
		panel2.Size=new System.Drawing.Size(1,1);
		panel3.Location=new System.Drawing.Point(3,3);
		panel3.Size=new System.Drawing.Size(1,1);
		panel4.Location=new System.Drawing.Point(4,4);
		panel4.Size=new System.Drawing.Size(1,1);
		panel5.Location=new System.Drawing.Point(5,5);
		panel5.Size=new System.Drawing.Size(1,1);
		panel6.Location=new System.Drawing.Point(6,6);
		panel6.Size=new System.Drawing.Size(1,1);
		panel1.Location=new System.Drawing.Point(112,31);
		panel1.Size=new System.Drawing.Size(687,407);
		panel1.Visible=true;
		this.ResumeLayout();
		
	}
	/// <summary>
	/// Every selection first collapses all six panels, so a panel filled for the previous car never
	/// stays visible. The prompt and the two separators stop here.
	/// </summary>
	private void comboBoxCar_SelectedIndexChanged(object sender, System.EventArgs e){
		panel1.Visible=false;
		panel1.Size=new System.Drawing.Size(1,1);
		panel1.Location=new System.Drawing.Point(1,1);
		panel2.Visible=false;
		panel2.Size=new System.Drawing.Size(1,1);
		panel2.Location=new System.Drawing.Point(2,2);
		panel3.Visible=false;
		panel3.Size=new System.Drawing.Size(1,1);
		panel3.Location=new System.Drawing.Point(3,3);
		panel4.Visible=false;
		panel4.Size=new System.Drawing.Size(1,1);
		panel4.Location=new System.Drawing.Point(4,4);
		panel5.Visible=false;
		panel5.Size=new System.Drawing.Size(1,1);
		panel5.Location=new System.Drawing.Point(5,5);
		panel6.Visible=false;
		panel6.Size=new System.Drawing.Size(1,1);
		panel6.Location=new System.Drawing.Point(6,6);
		if(comboBoxCar.SelectedIndex==0 || comboBoxCar.SelectedIndex ==1 || comboBoxCar.SelectedIndex==3) return;
		// The new-registration entry shows panel1 with an empty car record and hides the delete
		// label, since there is no stored car to delete yet.
		if(comboBoxCar.SelectedIndex==2){
			this.SuspendLayout();
			panel1.Location=new System.Drawing.Point(112,26);
			panel1.Size=new System.Drawing.Size(687,407);
			panel1.Visible=true;
			this.ResumeLayout();
			dw_car_information.Reset();
			dw_car_information.InsertRow(1);
			// Reset followed by InsertRow(1) leaves exactly one blank row. It is marked "I", the
			// same insert marker that labelFuelDelete_Click uses for rows not yet in the database.
			dw_car_information.SetItemString(1, "row_status","I");
			labelCarDelete.Visible=false;
			return;
		}
		//기존 차량리스트 선택
		
		string ls_sql;
		// A caller may have left the connection open, so it is opened only when closed.
		if(oleDbConnection1.State==System.Data.ConnectionState.Closed)
			oleDbConnection1.Open();
		//콘솔 유틸리티 업데이트 1회 실행 루틴
		ls_sql=" select ";
		ls_sql+="		tableUpdate20080421 ";
		ls_sql+=" from ";
		ls_sql+="		setupTable ";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		string ls_tempChk="";
		ls_tempChk="0";
		try{
			// If the flag column does not exist yet, the query fails and the catch keeps "0",
			// which sends control into the one-time branch below.
			ls_tempChk=oleDbCommand1.ExecuteScalar().ToString();
		}catch(Exception err){
			string a=err.Message;
			ls_tempChk="0";
		}
		oleDbCommand1.Dispose();
		// "Y" or "N" means the one-time routine has already run. Any other value, including the
		// "0" fallback, runs recalculFuel, adds the flag column with default 'Y' and sets it to
		// 'Y', so later selections skip this branch.
		if(ls_tempChk=="Y" || ls_tempChk=="N"){
			oleDbConnection1.Close();
		}else{
			// recalculFuel runs before the column is added. If the ALTER fails, the flag is still
			// missing, so the recalculation runs again on the next selection.
			recalculFuel();
			try{
				ls_sql=" alter ";
				ls_sql+="		table setupTable ";
				ls_sql+="	add ";
				ls_sql+="		tableUpdate20080421 varchar (1) default 'Y'";
				oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				
				ls_sql=" update ";
				ls_sql+="		setupTable ";
				ls_sql+="	set ";
				ls_sql+="		tableUpdate20080421 = 'Y' ";
				oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}catch(Exception err){
				System.Windows.Forms.MessageBox.Show(err.Message);
			}
			oleDbConnection1.Close();
		}
		//--콘솔 유틸리티 1회 실행 루틴
		readCarInformation();
		labelCarDelete.Visible=true;
	}
	/// <summary>
	/// Fills two lists from oilBankTable in one pass: comboBoxOilBank (index 0 is a placeholder,
	/// then names in reader order) and the "oilbank" child list of dw_fuel, which maps station ids
	/// to names for the fuel grid. InsertRow(0) appends at the end of the child list.
	/// </summary>
	private void loadOilBankComboBox(){
		string ls_sql;
		int li_insRow=0;
		ls_sql=" select ";
		ls_sql+="		oilBankName, oilBankID ";
		ls_sql+="	from ";
		ls_sql+="		oilBankTable ";
		oleDbConnection1.Open();
		Sybase.DataWindow.DataWindowChild ldwc_oilbank=dw_fuel.GetChild("oilbank");
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		OleDbDataReader lodr_sql=oleDbCommand1.ExecuteReader();
		comboBoxOilBank.Items.Clear();
		comboBoxOilBank.Items.Add("등록된 주유소");
		ldwc_oilbank.Reset();
		// The first child row pairs id 0 with a no-record label, so fuel rows stored with
		// oilBankID 0 still show a name.
		li_insRow=ldwc_oilbank.InsertRow(0);
		double ldb_null=0;
		ldwc_oilbank.SetItemDouble(li_insRow, "oilbankid",ldb_null);
		ldwc_oilbank.SetItemString(li_insRow, "oilbankname", "주유기록없음");
		while(lodr_sql.Read()){
			comboBoxOilBank.Items.Add(lodr_sql.GetString(0));
			li_insRow=ldwc_oilbank.InsertRow(0);
			ldwc_oilbank.SetItemDouble(li_insRow, "oilbankid",System.Convert.ToInt32(lodr_sql.GetInt32(1)));
			ldwc_oilbank.SetItemString(li_insRow, "oilbankname", lodr_sql.GetString(0));
		}
		// The placeholder row guarantees RowCount is at least 1, so row 1 always becomes current.
		if(ldwc_oilbank.RowCount > 0) ldwc_oilbank.SetRow(1);
		lodr_sql.Close();
		oleDbCommand1.Dispose();
		oleDbConnection1.Close();
		// Index 0 is the placeholder, which the delete handler refuses.
		comboBoxOilBank.SelectedIndex=0;
	}
	/// <summary>
	/// Loads the selected car's stored details into row 1 of dw_car_information, matching on the
	/// car name shown in comboBoxCar. If no row matches, the blank row stays. If several match,
	/// each later row overwrites row 1.
	/// </summary>
	private void readCarInformation(){
		string ls_sql;
		ls_sql=" select ";
		ls_sql+="		carid, carName, carOwner, carType, carModel, carMadeYear, carNumber, ";
		ls_sql+="		carFirstKM, carBuyDate, carRegisterDate, carTotalMoney, carInsrCompany, ";
		ls_sql+="		carInsrPartner, carInsrTel, carInsrSpclTel, carInsrExpireDate, carMemo ";
		ls_sql+="	from ";
		ls_sql+="		carInformationTable ";
		ls_sql+="	where ";
		ls_sql+="		carName = ?";
		if(oleDbConnection1.State==System.Data.ConnectionState.Closed)
			oleDbConnection1.Open();
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		// OLE DB binds ? markers by position, so the parameter name is only a label.
		oleDbCommand1.Parameters.AddWithValue("@carName", comboBoxCar.SelectedItem.ToString());
		OleDbDataReader lodr_sql=oleDbCommand1.ExecuteReader();
		dw_car_information.Reset();
		dw_car_information.InsertRow(1);
		while(lodr_sql.Read()){
			// Reader ordinals follow the SELECT list: 0 is carid, 7 is carFirstKM and 10 is
			// carTotalMoney (read as integers), and the rest are read as strings.
			dw_car_information.SetItemDouble(1, "carid", System.Convert.ToInt32(lodr_sql.GetInt32(0)));
			dw_car_information.SetItemString(1, "carregistername", lodr_sql.GetString(1));
			dw_car_information.SetItemString(1, "carowner", lodr_sql.GetString(2));
			dw_car_information.SetItemString(1, "carkind", lodr_sql.GetString(3));
			dw_car_information.SetItemString(1, "carmodel", lodr_sql.GetString(4));
			dw_car_information.SetItemString(1, "carmadeyearmonth", lodr_sql.GetString(5));
			dw_car_information.SetItemString(1, "carnumber", lodr_sql.GetString(6));
			dw_car_information.SetItemDouble(1, "carfirstkm", Convert.ToInt32(lodr_sql.GetInt32(7)));

			dw_car_information.SetItemString(1, "carbuydate", lodr_sql.GetString(8));
			dw_car_information.SetItemString(1, "carregisterdate", lodr_sql.GetString(9));
			dw_car_information.SetItemDouble(1, "cartotalmoney", Convert.ToInt32(lodr_sql.GetInt32(10)));
			dw_car_information.SetItemString(1, "carinsrcompany", lodr_sql.GetString(11));
			dw_car_information.SetItemString(1, "carinsrpartner", lodr_sql.GetString(12));
			dw_car_information.SetItemString(1, "carinsrpartnerphone", lodr_sql.GetString(13));
			dw_car_information.SetItemString(1, "carinsrquickphone", lodr_sql.GetString(14));
			dw_car_information.SetItemString(1, "carinsrexpiredate", lodr_sql.GetString(15));
			dw_car_information.SetItemString(1, "carmemo", lodr_sql.GetString(16));
		}
		lodr_sql.Close();
		oleDbCommand1.Dispose();
		oleDbConnection1.Close();
	}
	/// <summary>
	/// Refuses the placeholder entry and asks for confirmation. It then deletes the station by name
	/// and reloads both the station lists and the fuel grid, so the grid shows the changed names.
	/// </summary>
	private void labelOilBankDelete_Click(object sender, System.EventArgs e){
		if(comboBoxOilBank.SelectedIndex ==0){
			System.Windows.Forms.MessageBox.Show("삭제를 원하시는 주유소를 선택해주십시오.", "오토북 간편장부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;			
		}
		if(System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?",  "오토북 간편장부",System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
			return;
		oleDbConnection1.Open();
		string ls_sql;
		ls_sql=" delete ";
		ls_sql+="		from oilBankTable ";
		ls_sql+="	where ";
		ls_sql+="		oilBankName = ?";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		oleDbCommand1.Parameters.AddWithValue("@oilBankName", comboBoxOilBank.SelectedItem.ToString());
		oleDbCommand1.ExecuteNonQuery();
		oleDbCommand1.Dispose();
		oleDbConnection1.Close();
		loadOilBankComboBox();
		readFuel();

	}
	/// <summary>
	/// Adds a station only if its trimmed name is not already stored. A missing name makes
	/// ExecuteScalar return null, and the resulting exception is caught as 0 (not found).
	/// </summary>
	private void labelOilBankAdd_Click(object sender, System.EventArgs e){
		if(textBoxOilBankName.Text.Trim()==""){
			System.Windows.Forms.MessageBox.Show("주유소명을 우선 입력해주십시오.", "오토북 차계부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;
		}
		oleDbConnection1.Open();
		string ls_sql;
		ls_sql=" select ";
		ls_sql+="		oilBankID ";
		ls_sql+="	from ";
		ls_sql+="		oilBankTable ";
		ls_sql+="	where ";
		ls_sql+="		oilBankName = ?";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		oleDbCommand1.Parameters.AddWithValue("@oilBankName", textBoxOilBankName.Text.Trim());
		int li_chk=0;
		try{
			li_chk=System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
		}catch(Exception err){
			string a=err.Message;
			li_chk=0;
		}
		// A stored id greater than 0 means the name is taken. For example, an existing id of 3
		// gives li_chk = 3, which shows the warning and stops.
		if(li_chk >0){
			oleDbConnection1.Close();
			System.Windows.Forms.MessageBox.Show("해당 주유소는 이미 존재합니다.\r\n\r\n확인후 다른 이름으로 추가하십시오.", "오토북 간편장부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;
		}
		ls_sql=" insert ";
		ls_sql+="		into oilBankTable ";
		ls_sql+="		(oilBankName) ";
		ls_sql+="	values ";
		ls_sql+="		(?)";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		// Single quotes are removed from the stored name.
		oleDbCommand1.Parameters.AddWithValue("@oilBankName", textBoxOilBankName.Text.Trim().Replace("'",""));
		oleDbCommand1.ExecuteNonQuery();
		oleDbCommand1.Dispose();
		oleDbConnection1.Close();
		loadOilBankComboBox();
		readFuel();
		System.Windows.Forms.MessageBox.Show("새 주유소가 추가되었습니다.", "오토북 간편장부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

	}
	/// <summary>
	/// Renames the station selected in comboBoxOilBank to the text box value, after the same
	/// duplicate check against the new name.
	/// </summary>
	private void labelOilBankSave_Click(object sender, System.EventArgs e){
		if(textBoxOilBankName.Text.Trim()==""){
			System.Windows.Forms.MessageBox.Show("주유소명을 우선 입력해주십시오.", "오토북 차계부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;
		}
		oleDbConnection1.Open();
		string ls_sql;
		ls_sql=" select ";
		ls_sql+="		oilBankID";
		ls_sql+="	from ";
		ls_sql+="		oilBankTable ";
		ls_sql+="	where ";
		ls_sql+="		oilBankName = ?";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		oleDbCommand1.Parameters.AddWithValue("@oilBankName", textBoxOilBankName.Text.Trim());
		int li_chk=0;
		try{
			li_chk=System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
		}catch(Exception err){
			string a=err.Message;
			li_chk=0;
		}
		if(li_chk >0){
			oleDbConnection1.Close();
			System.Windows.Forms.MessageBox.Show("해당 주유소는 이미 존재합니다.\r\n\r\n확인후 다른 이름으로 정정하십시오.", "오토북 간편장부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;
		}
		ls_sql=" update ";
		ls_sql+="		oilBankTable ";
		ls_sql+="	set ";
		ls_sql+="		oilBankName = ?";
		ls_sql+=" where ";
		ls_sql+="		oilBankname = ?";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		// Parameter order matters: the first ? is the new name in SET, and the second is the old
		// name in WHERE.
		oleDbCommand1.Parameters.AddWithValue("@newOilBankName", textBoxOilBankName.Text.Trim().Replace("'",""));
		oleDbCommand1.Parameters.AddWithValue("@oldOilBankName", comboBoxOilBank.SelectedItem.ToString());
		oleDbCommand1.ExecuteNonQuery();
		oleDbCommand1.Dispose();
		oleDbConnection1.Close();
		loadOilBankComboBox();
		readFuel();
		System.Windows.Forms.MessageBox.Show("주유소가 정정되었습니다.", "오토북 간편장부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
	}
	/// <summary>
	/// Reloads the fuel log of the selected car into dw_fuel. ib_fuelRetrieve stays true for the
	/// whole reload. b records whether the connection was already open, so a caller's open
	/// connection is left open.
	/// </summary>
	private void readFuel(){
		string ls_sql;
		long ll_carid=0;
		int li_insRow=0;
		bool b=false;
		ib_fuelRetrieve=true;
		if(this.oleDbConnection1.State==System.Data.ConnectionState.Open) b=true;
		if(!b)oleDbConnection1.Open();
		ls_sql=" select ";
		ls_sql+="		carid ";
		ls_sql+="	from ";
		ls_sql+="		carInformationTable ";
		ls_sql+="	where ";
		ls_sql+="		carName = ?";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		oleDbCommand1.Parameters.AddWithValue("@carName", comboBoxCar.SelectedItem.ToString());
		// The car name shown in comboBoxCar is turned into carid, which filters oilTable.
		ll_carid=System.Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
		oleDbCommand1.Dispose();
		
		ls_sql=" select ";
		ls_sql+="		oilID, oilDate, oilBankID, oilAmount, moneyPerLiter, carKM , b_no, oilmemo";
		ls_sql+="	from ";
		ls_sql+="		oilTable ";
		ls_sql+="	where ";
		ls_sql+="		carid = "+ll_carid.ToString();
		ls_sql+=" order by oilDate ";
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		OleDbDataReader lodr_sql;
		try{
			lodr_sql=oleDbCommand1.ExecuteReader();
			// Redraw stays off until the end, and Reset drops the previous car's rows.
			dw_fuel.SetRedrawOff();
			dw_fuel.Reset();
			while(lodr_sql.Read()){
				li_insRow=dw_fuel.InsertRow(0);
				dw_fuel.SetItemDouble(li_insRow,"fuelid",lodr_sql.GetInt32(0));
				dw_fuel.SetItemString(li_insRow,"fueldate",lodr_sql.GetString(1));
				dw_fuel.SetItemDouble(li_insRow,"oilbank",Convert.ToInt32(lodr_sql.GetInt32(2)));
				dw_fuel.SetItemDouble(li_insRow,"oilamount",lodr_sql.GetDouble(3));
				dw_fuel.SetItemDouble(li_insRow,"payperliter",Convert.ToInt32(lodr_sql.GetInt32(4)));
				dw_fuel.SetItemDouble(li_insRow,"fuelkm",Convert.ToInt32(lodr_sql.GetInt32(5)));
				dw_fuel.SetItemDouble(li_insRow,"b_no",Convert.ToInt32(lodr_sql.GetInt32(6)));
				dw_fuel.SetItemString(li_insRow,"oilmemo",lodr_sql.GetString(7));
				// Loaded rows are marked "N", as opposed to "I" for unsaved rows that
				// labelFuelAdd_Click creates.
				dw_fuel.SetItemString(li_insRow,"row_status","N");
			}
			lodr_sql.Close();
		}catch(Exception err){
			System.Windows.Forms.MessageBox.Show(err.Message);
		}	
		oleDbCommand1.Dispose();

		double ld_money=0;
		// Grid rows are 1-based. A row with b_no > 0 is linked to an expense row in
		// carOutputTable, and that row's b_money is shown as oil_money. For example, b_no 12
		// queries b_no = 12, and if no row matches, the caught null result gives 0.
		for(int i=1; i < dw_fuel.RowCount+1; i++){
			if(
				dw_fuel.GetItemDouble(i,"b_no") > 0
			){
				ls_sql=" select ";
				ls_sql+="		b_money ";
				ls_sql+="	from ";
				ls_sql+="		carOutputTable ";
				ls_sql+="	where ";
				ls_sql+="		b_no = "+(dw_fuel.GetItemDouble(i,"b_no").ToString());
				oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
				try{
					ld_money=System.Convert.ToDouble(oleDbCommand1.ExecuteScalar().ToString());
				}catch(Exception){
					ld_money=0;
				}
				oleDbCommand1.Dispose();
				dw_fuel.SetItemDouble(i,"oil_money", ld_money);
			}
		}
		// The connection is closed only if this method opened it.
		if(!b)oleDbConnection1.Close();
		if(dw_fuel.RowCount > 0){
			// Sorts newest date first, with ties by higher fuelid, so the latest record sits at
			// row 1. New rows are also inserted there.
			dw_fuel.SetSort("fueldate d, fuelid d ");
			dw_fuel.Sort();
			((System.Windows.Forms.Control)dw_fuel).Focus();
			dw_fuel.SetColumn("fuelkm");
		}
		dw_fuel.SetRedrawOn();
		((System.Windows.Forms.Control)dw_fuel).Refresh();
		((System.Windows.Forms.Control)dw_fuel).Invalidate();
		ib_fuelRetrieve=false;
	}
	/// <summary>
	/// Inserts an unsaved row at row 1, dated today and focused on the km column. Because new rows
	/// always go to row 1, checking row 1 is enough to allow only one pending row at a time.
	/// </summary>
	private void labelFuelAdd_Click(object sender, EventArgs e){
		if(dw_fuel.RowCount > 0 && dw_fuel.GetItemString(1,"row_status") == "I"){
			System.Windows.Forms.MessageBox.Show("현재 등록중인 내용을 우선 저장 후 [새로 등록] 버튼을 클릭해주십시오.", "오토북 차계부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;
		}
		ib_fuelRetrieve=true;
		// Clears the highlight of the previously current row before the new one is highlighted.
		if(dw_fuel.CurrentRow > 0) 	dw_fuel.SelectRow(dw_fuel.CurrentRow,false);
		int li_row=dw_fuel.InsertRow(1);
		dw_fuel.SetItemString(li_row,"row_status","I");
		// Builds the date as year, two-digit month and two-digit day. For example, month 3 and day
		// 7 append "03" and "07" to the year.
		string now_date=System.DateTime.Now.Year.ToString();
		if(System.DateTime.Now.Month < 10){
			now_date+="0"+System.DateTime.Now.Month.ToString();
		}else{
			now_date+=System.DateTime.Now.Month.ToString();
		}
		if(System.DateTime.Now.Day < 10){
			now_date+="0"+System.DateTime.Now.Day.ToString();
		}else{
			now_date+=System.DateTime.Now.Day.ToString();
		}
		dw_fuel.SetItemString(li_row,"fuelDate",now_date);
		dw_fuel.SelectRow(li_row,true);
		dw_fuel.SetRow(li_row);
		dw_fuel.ScrollToRow(li_row);
		((System.Windows.Forms.Control)dw_fuel).Focus();
		dw_fuel.SetColumn("fuelkm");
		ib_fuelRetrieve=false;
	}
	/// <summary>
	/// Deletes the current fuel record and, if it has one, its linked expense row. It then removes
	/// the grid row, recalculates the distances and reloads the grid.
	/// </summary>
	private void labelFuelDelete_Click(object sender, System.EventArgs e){
		if(dw_fuel.RowCount < 1){
			System.Windows.Forms.MessageBox.Show("주유 일지에 삭제할 자료가 없습니다.", "오토북 간편장부",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			return;
		}
		if(System.Windows.Forms.MessageBox.Show("정말로 삭제하시겠습니까 ?",  "오토북 간편장부",System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
			return;
		// A row still marked "I" was never saved, so it is only removed from the grid.
		if(dw_fuel.GetItemString(dw_fuel.CurrentRow,"row_status") == "I"){
			dw_fuel.DeleteRow(dw_fuel.CurrentRow);
			if(dw_fuel.RowCount > 0 ) dw_fuel.SelectRow(dw_fuel.CurrentRow,true);
			return;
		}
		if(this.oleDbConnection1.State==System.Data.ConnectionState.Closed) oleDbConnection1.Open();
		string ls_sql;
		// 삭제한 주유까지 잰 거리가 바로 앞 주유에 남지 않도록, 이 차의 주유 간 거리를 지우고 아래 recalculFuel 에서 다시 계산합니다.
		oleDbCommand1=new OleDbCommand(" update oilTable set carKMDistance = 0 where carid = (select carid from oilTable where oilid = ?)",oleDbConnection1);
		// This update must run before the delete, because its subquery finds the car through the
		// very oilTable row that is about to be deleted.
		oleDbCommand1.Parameters.AddWithValue("@oilid", dw_fuel.GetItemDouble(dw_fuel.CurrentRow,"fuelid"));
		oleDbCommand1.ExecuteNonQuery();
		oleDbCommand1.Dispose();
		ls_sql=" delete ";
		ls_sql+="		from oilTable ";
		ls_sql+="	where ";
		ls_sql+="		oilid = "+(dw_fuel.GetItemDouble(dw_fuel.CurrentRow,"fuelid").ToString());
		oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
		oleDbCommand1.ExecuteNonQuery();
		oleDbCommand1.Dispose();
		// b_no links the record to its expense row in carOutputTable, the same link readFuel uses
		// for oil_money, so that row is deleted too.
		if(dw_fuel.GetItemDouble(dw_fuel.CurrentRow,"b_no") > 0){
			ls_sql=" delete ";
			ls_sql+="		from carOutputTable ";
			ls_sql+="	where ";
			ls_sql+="		b_no = "+dw_fuel.GetItemDouble(dw_fuel.CurrentRow,"b_no").ToString();
			oleDbCommand1=new OleDbCommand(ls_sql,oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
		}
		oleDbConnection1.Close();
		// CurrentRow must still point to the deleted record here. Every statement above reads its
		// ids from that row.
		dw_fuel.DeleteRow(dw_fuel.CurrentRow);
		// 남은 주유 사이의 거리를 다시 계산하고 (recalculFuel) 주유 일지를 다시 읽습니다.
		recalculFuel();
		readFuel();
	}
	private void labelFuelSave_Click(object sender, EventArgs e){
		// Saving is delegated entirely to saveFuel.
		saveFuel();
	}
}
}
