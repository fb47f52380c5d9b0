/*
 * Imports a card transaction file into the dw_list grid, with three readers for different file
 * shapes. One reads a spreadsheet or CSV through OLE DB and falls back across providers, one first
 * rewrites a comma-separated text file as an HTML table, and one reads an HTML export directly.
 * Each reader loads the first table into a DataSet, closes the shared oleDbConnection1, clears
 * dw_list and inserts one grid row per accepted source row, with date, type, merchant text,
 * amount, installment fields and an sn key. They take the card from the current comboBoxCard
 * selection, then reset that selection to 0, optionally call deletePreviousCardData, call
 * calculPayDate and report the row count. Any failure shows a message box and returns false.
 */
namespace mideNix {
	using System;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using System.Diagnostics;
	using Sybase.DataWindow;
	using System.IO;

    public partial class uc_autoCard : UserControl {
        /// <summary>
        /// Reads the selected file as a spreadsheet and fills dw_list, returning true on success
        /// and false once an error has been shown to the user. The sheet layout is chosen per file:
        /// layout 1 is the default, layout 2 is used for CSV names or for a sheet whose first cell
        /// reads "승인일". Rows are read by column position, because the connection uses HDR=NO.
        /// </summary>
        private bool getFromKB_Pay(string as_file){
	        string FileName = as_file;
	        string ls_sql = "";
	
	        string ls_date         = "";
            string ls_card         = "";

	        // comboBoxCardID is read as a list parallel to comboBoxCard, so the same index gives
	        // the id of the visible card name. A SelectedIndex of -1 makes this indexer throw
	        // before any file work starts.
	        int li_cardid          = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
	        string ls_cardname     = comboBoxCard.SelectedItem.ToString();
	
	        // Temporary name derived from the input path: "xls" or "csv" becomes "htm2" and square
	        // brackets become double parentheses. For example, "a[1].xls" gives "a((1)).htm2". It
	        // is deleted on the success path only when it differs from the input path.
	        string tempFile        = FileName.Replace("xls","htm2").Replace("csv","htm2").Replace("[","((").Replace("]","))");
	        string tempFile2       = FileName.Replace("xls","htm").Replace("csv","htm").Replace("]","))").Replace("[","((");

            bool lb_installments   = false;
            int li_count           = 0;
            int li_no              = 0;            
            int excelOpenType      = 1;


            // The file name is split at the last backslash. A path with no backslash gives idx -1,
            // and Substring(0, -1) then throws.
            int idx       = FileName.LastIndexOf("\\");
            String kk     = FileName.Substring(idx + 1, FileName.Length - idx - 1);
            String folder = FileName.Substring(0, idx);

            // This name is only used for deletion, on success and when Fill fails; File.Delete
            // does not throw when the file is absent.
            string fileName = FileName + ".csv";

	        // The test is on the upper-cased name, so ".csv" and ".CSV" both select layout 2.
	        if(kk.ToUpper().EndsWith("CSV")){
		        excelOpenType = 2;
	        }


	        // For CSV, the file is handed to the shell's default handler, hidden. The modal
	        // message below pauses the import until the user confirms that the file is open, and
	        // only then is the connection attempted.
	        if(excelOpenType == 2){
                System.Diagnostics.Process pSaveExcel       = new System.Diagnostics.Process();
                pSaveExcel.StartInfo.FileName               = FileName;		// Open the actual file
		        pSaveExcel.StartInfo.WindowStyle            = ProcessWindowStyle.Hidden;
		        pSaveExcel.Start();

		        MessageBox.Show("CSV 의 경우는 가져오려는 파일을 엑셀 프로그램에서 열어둔채로 아래의 [확인] 을 클릭해주십시오.");
	        }


            // Three connection attempts follow. The first uses Jet 4.0 with "Excel 8.0"; if that
            // fails, ACE 12.0 with the same properties; then, depending on the ACE error text, ACE
            // with "Excel 12.0 Xml". IMEX=1 makes the provider return mixed columns as text, which
            // the string parsing below relies on.
            oleDbConnection1.ConnectionString         = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + FileName + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
            try{
	            oleDbConnection1.Open();
            }catch(Exception e){
                oleDbConnection1.ConnectionString     = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + FileName + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";
                try {
		            oleDbConnection1.Open();
	            }catch(Exception e2){
                    // An error message containing "외부 테이블 형식" selects the "Excel 12.0 Xml" retry.
                    // Any failure of that retry is swallowed here and is caught by the State check
                    // below.
                    if(e2.Message.IndexOf("외부 테이블 형식") > -1){
			            try {
				            oleDbConnection1.ConnectionString       = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + FileName + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=NO;\"";
				            oleDbConnection1.Open();
			            }catch(Exception e4){}
		            }else if(e2.Message.IndexOf("12.0") > -1){
		                oleDbConnection1.Close();		
  
                        string as_path                          = Application.StartupPath + "\\AccessDatabaseEngine.exe";
				        try { System.Diagnostics.Process.Start(as_path); } catch(Exception e1) {MessageBox.Show(e2.Message , "e22");}
                        MessageBox.Show("[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다.\r\n\r\n" + "업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
					}
	                // Every path that reaches the second catch ends here with false, unless the
	                // Excel 12.0 Xml open succeeded.
	                if(oleDbConnection1.State != ConnectionState.Open){ return false; }
		        }
	        }

	        // Only the first entry of the TABLE schema list is read, so any further sheets in the
	        // file are ignored.
	        ls_card         = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();
	        ls_sql          = " select * from [" + ls_card + "] ";

	        // oleDbCommand1 is a shared field and is replaced on each import; the adapter below
	        // builds its own command from the same SQL text.
	        oleDbCommand1   = new System.Data.OleDb.OleDbCommand(ls_sql,oleDbConnection1);
            DataSet oDs     = new System.Data.DataSet();
	        using (OleDbDataAdapter oda = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
		        try {
                    oda.Fill(oDs);
                } catch (Exception e) {
				    // On a failed Fill, both connections are closed, the temporary name and
				    // fileName are deleted, and the card selection is reset before the two
				    // messages are shown.
				    oleDbConnection1.Close();
				    oleDbConnection2.Close();

                    if(tempFile != FileName){ File.Delete(tempFile); }
                    File.Delete(fileName);

				    comboBoxCard.SelectedIndex = 0;
	                MessageBox.Show(e.Message , "KB-1");			
                    MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" +
                                     "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                     "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                     "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", 
                                     "알림", 
                                     MessageBoxButtons.OK, 
                                     MessageBoxIcon.Exclamation
                                    );
			        oleDbConnection1.Close();
			        return false;
		        }
	        }

	        //그리드에 데이터매칭
	        DataTable dt            = oDs.Tables[0];

	        // The grid is cleared before any row is added, so an import replaces whatever was
	        // shown.
	        dw_list.Reset();
	        int li_row              = 0;
	        int year                = DateTime.Now.Year;
	        double ll_notemoney     = 0;
	        ls_date                 = "";
	        // Everything needed is now in dt, so the command and connection are released before
	        // the grid loop.
	        oleDbCommand1.Dispose();
	        oleDbConnection1.Close();

	        li_no                   = 0;

	        string res              = "";

	        // Painting is suspended while rows are inserted. It is turned back on at either exit.
	        dw_list.SetRedrawOff();
	        /* 엑셀 첫줄이 승인일인 경우는 CSV 랑 비슷하게 처리*/
	        try {		
		        // li_no is the 1-based position of the row in the sheet. Because HDR=NO, the
		        // sheet's first line is row 1.
		        foreach( DataRow row in dt.Rows){			
			        li_no++;

			        // A header cell "승인일" in the first row switches to layout 2 for the rest of
			        // the file, and that header row itself is skipped.
			        if(li_no == 1 && row[0].ToString().Trim() == "승인일"){ 
				        excelOpenType = 2;
				        continue;
			        }
			        if(excelOpenType == 1){
				        // Layout 1 skips sheet rows 1 through 7, so data starts at row 8.
				        if(li_no < 8){ continue; }
						
				        // InsertRow(1) puts each new row before the current first row, so in this
				        // layout the grid ends up in reverse of the sheet order.
				        li_row              = dw_list.InsertRow(1);
				        res                 = row[0].ToString();
				

				        // 승인일시
				        ls_date             = row[0].ToString().Trim().Replace(" ","");
				        ls_date             = ls_date.Replace("-","").Trim();
				        ls_date             = ls_date.Replace("/","").Trim();
				        ls_date             = ls_date.Replace(".","").Trim();
				        int li_idx          = ls_date.IndexOf("오");
				        int kk2             = ls_date.Length;
				        ls_date             = ls_date.Substring(0,8);
				
				        dw_list.SetItemString(li_row,"notedate",ls_date);
				        li_count++;
             
				        // Column 7 holds the payment kind. "일시불" and "포인트리" are stored as notetype
				        // 3 with monthChk "Y"; any other value is stored as notetype 4.
				        if(row[7].ToString().Trim() =="일시불" || row[7].ToString().Trim() =="포인트리"){
					        dw_list.SetItemDouble(li_row,"notetype",3); 
					        dw_list.SetItemString(li_row,"monthChk","Y"); 
				        }else{
					        dw_list.SetItemDouble(li_row,"notetype",4);  
				        }

				        // The same column 4 text goes to acquaintance, noteMemo or both, depending
				        // on which radio button is checked.
				        if(radioButtonAcquaintance.Checked || radioButtonBoth.Checked){ 
					        dw_list.SetItemString(li_row,"acquaintance", row[4].ToString().Trim());
				        }

				        if(radioButtonNoteMemo.Checked || radioButtonBoth.Checked){ 
					        dw_list.SetItemString(li_row,"noteMemo", row[4].ToString().Trim());
				        }
  			
				        // Thousands separators, "원" and backslashes are removed before
				        // ExtractOnlyNumber, and the result must then convert to a double. For
				        // example, "12,000원" reaches the converter as "12000".
				        ll_notemoney            = Convert.ToDouble(ExtractOnlyNumber(row[5].ToString().Trim().Replace(",","").Replace("원","").Replace("\\","")));

				        // res becomes the raw date cell, "_" and the amount, and this forms the
				        // tail of the sn key set after the branch.
				        res                     = res + "_" + ll_notemoney.ToString();

				        dw_list.SetItemDouble(li_row,"notemoney", ll_notemoney);

				        // For installments, "개월", "할부" and spaces are stripped and the rest is
				        // read as the month count. For example, "3개월" gives paytype 3 and
				        // paymonthtext "0/3"; text that is not numeric falls back to 0 and "0/0".
				        if(row[7].ToString().Trim()!="일시불" && row[7].ToString().Trim() != "포인트리") {								
					        string ls_temp              = row[7].ToString().Replace("개월","").Replace("할부","").Replace(" ","");
					        int nMonth                  = 0;
					        try {
						        nMonth                  = Convert.ToInt32(ls_temp);
					        } catch(Exception e){ nMonth = 0;}
					
					        dw_list.SetItemDouble(li_row,"payposition",0);
					        dw_list.SetItemDouble(li_row,"paytype",nMonth);
					        dw_list.SetItemString(li_row,"paymonthtext","0/" + nMonth.ToString());
				        }else{ 
					        dw_list.SetItemDouble(li_row,"payposition",0);
					        dw_list.SetItemDouble(li_row,"paytype",0);
					        dw_list.SetItemString(li_row,"paymonthtext","일시불");
				        }

			        }else if(excelOpenType == 3){

				        if(li_no < 3 || row[1].ToString().Trim() == ""){ continue; }

                        li_row = dw_list.InsertRow(1);
				        res                 = getNumbersOnly(row[0].ToString()).ToString();

				        //승인일시
				        ls_date             = res;
				        dw_list.SetItemString(li_row,"notedate",ls_date);

				        li_count++;
				        if(row[6].ToString().Trim() =="일시불" || row[6].ToString().Trim() == "포인트리"){
					        dw_list.SetItemDouble(li_row,"notetype",3); 
					        dw_list.SetItemString(li_row,"monthChk","Y"); 
				        }else{
					        dw_list.SetItemDouble(li_row,"notetype",4); 
				        }

				        if(radioButtonAcquaintance.Checked || radioButtonBoth.Checked){
					        dw_list.SetItemString(li_row,"acquaintance", row[4].ToString().Trim());
				        }

				        if(radioButtonNoteMemo.Checked || radioButtonBoth.Checked){ 
					        dw_list.SetItemString(li_row,"noteMemo", row[4].ToString().Trim());
				        }
  			
				        ll_notemoney            = getNumbersOnly(row[5].ToString());
				        res = res + "_" + ll_notemoney.ToString();
				        dw_list.SetItemDouble(li_row,"notemoney", ll_notemoney);

				        if(row[6].ToString().Trim() != "일시불" && row[6].ToString().Trim() != "포인트리") {								
					        string ls_temp              = row[6].ToString().Replace("개월","").Replace("할부","");
					        int nMonth                  = 0;
					        try {
						        nMonth                  = Convert.ToInt32(ls_temp);
					        } catch(Exception e){ nMonth = 0;}
					
					        dw_list.SetItemDouble(li_row,"payposition",0);
					        dw_list.SetItemDouble(li_row,"paytype",nMonth);
					        dw_list.SetItemString(li_row,"paymonthtext","0/" + nMonth.ToString());
				        }else{ 
					        dw_list.SetItemDouble(li_row,"payposition",0);
					        dw_list.SetItemDouble(li_row,"paytype",0);
					        dw_list.SetItemString(li_row,"paymonthtext","일시불");
				        }

			        }else{
				        // Layout 2 (CSV or "승인일" header) keeps only rows whose column 15 is
				        // exactly "정상", and every kept row is filed as a lump sum.
				        if(row[15].ToString() != "정상"){ continue; }
                        // InsertRow(0) appends, so this layout keeps the sheet order.
                        li_row = dw_list.InsertRow(0);

				        // Here res starts as the date cell repeated twice before the amount is
				        // added.
				        res                 = row[0].ToString() + row[0].ToString();

				        // 승인일시
				        ls_date             = row[0].ToString().Trim().Replace(" ","");
				        ls_date             = ls_date.Replace("-","").Trim();
				        ls_date             = ls_date.Replace("/","").Trim();
				        ls_date             = ls_date.Replace(".","").Trim();
				        int li_idx          = ls_date.IndexOf("오");
				        int kk2             = ls_date.Length;
				        // A row whose date cell is blank after stripping is removed again, so it
				        // does not add to li_count. A non-blank date shorter than eight characters
				        // still throws at the Substring below.
				        if(ls_date.Trim() == ""){
                            dw_list.DeleteRow(li_row);
					        continue;
				        }
				        ls_date             = ls_date.Substring(0,8);
				
				        dw_list.SetItemString(li_row,"notedate",ls_date);
				        li_count++;
             
				        dw_list.SetItemDouble(li_row,"notetype",3); 
				        dw_list.SetItemString(li_row,"monthChk","Y"); 

				        if(radioButtonAcquaintance.Checked || radioButtonBoth.Checked){
					        dw_list.SetItemString(li_row,"acquaintance", row[6].ToString().Trim());
				        }

				        if(radioButtonNoteMemo.Checked || radioButtonBoth.Checked){ 
					        dw_list.SetItemString(li_row,"noteMemo", row[6].ToString().Trim());
				        }
  			
				        ll_notemoney            = Convert.ToDouble(row[10].ToString().Trim().Replace(",","").Replace("원","").Replace("\\",""));

				        res                     = res + "_" + ll_notemoney.ToString();

				        dw_list.SetItemDouble(li_row,"notemoney", ll_notemoney);

				        dw_list.SetItemDouble(li_row,"payposition",0);
				        dw_list.SetItemDouble(li_row,"paytype",0);
				        dw_list.SetItemString(li_row,"paymonthtext","일시불");

			        }

			        // Every layout ends by tagging the row with the card captured at entry. sn is
			        // the card id, "_" and res; for example, card 7, date cell "X" and amount
			        // 15000 in layout 1 give "7_X_15000".
			        dw_list.SetItemString(li_row,"cardname",ls_cardname);
			        dw_list.SetItemDouble(li_row, "cardid", li_cardid );

			        dw_list.SetItemString(li_row,"sn",li_cardid.ToString() + "_" + res);
		        }
	        }catch(Exception e){
                comboBoxCard.SelectedIndex = 0;
                dw_list.DeleteRow(li_row);
                dw_list.SetRedrawOn();
		        oleDbConnection1.Close();
		        oleDbConnection2.Close();

		        MessageBox.Show(e.Message , "KB-2");			

		        MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n" +
                                 "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                 "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                 "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", 
                                 "알림", 
                                 MessageBoxButtons.OK, 
                                 MessageBoxIcon.Exclamation
                                );
		        return false;
	        }
	
	        // The card selection is reset only after all rows have been tagged, because the card
	        // id and name were copied into locals at entry.
	        comboBoxCard.SelectedIndex = 0;
	
	        //중복 카드 데이터 제거
	        if (checkBoxDuplicate.Checked) { deletePreviousCardData(); }
        
	        //할부금계산
	        calculPayDate();

	        dw_list.SetRedrawOn();
	        dw_list.Refresh();
	        dw_list.Invalidate();
	
	        if(lb_installments) {
		        MessageBox.Show("국민 카드 승인 내역 엑셀 파일에 할부 자료가 포함이 되어있는데 할부 개월수에 대한 자료가 엑셀 파일에 없어 할부금에 대한 정확한 계산이 되지않았습니다.\r\n\r\n" +
                                 "해당 회차에 대한 금액을 직접 정정 또는 국민카드의 청구 내역 페이지에서 엑셀 파일을 다운로드 받아주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	        }

			// li_count counts only rows that got a date, so skipped header, status and blank-date
			// rows are not included.
			MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);	
			
            oleDbConnection1.Close();
            oleDbConnection2.Close();

            // The temporary files are removed only on this success path; the error path after
            // parsing does not delete them.
            if(tempFile != FileName){ File.Delete(tempFile); }
            File.Delete(fileName); 

	        return true;
        }





        /// <summary>
        /// Imports a comma-separated text file by first rewriting it as an HTML table and then
        /// reading that table through Jet's HTML Import with HDR=YES. Because of HDR=YES, the
        /// file's first line becomes the column names and does not appear in dt. Every imported row
        /// is filed as a lump sum.
        /// </summary>
        private bool getFromKB_Company_Pay(string as_file){
	        string FileName             = as_file;
	        string ls_sql               = "";
	
	        string ls_date              = "";
            string ls_card              = "";

	        int li_cardid               = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
	        string ls_cardname          = comboBoxCard.SelectedItem.ToString();
	
	        string tempFile             = FileName.Replace("xls","htm2").Replace("csv","htm2").Replace("[","((").Replace("]","))");
	        string tempFile2            = FileName.Replace("xls","htm").Replace("csv","htm").Replace("]","))").Replace("[","((");
	        // When the path contains none of "xls", "csv" or brackets, the replaced name equals
	        // the input. Both temporary names are then built by appending ".htm2" and ".htm", so
	        // that the writers below never target the source file.
	        if(tempFile2 == FileName){ tempFile = FileName + ".htm2"; tempFile2 = FileName + ".htm"; }
	    
            bool lb_installments        = false;
            int li_count                = 0;

	        try{  
		        // OpenOrCreate plus SetLength(0) empties any temporary file left from an earlier
		        // run before writing. Any I/O error in this block, such as the source being locked
		        // by another program, is reported as "file is open" and returns false.
		        FileStream F1           = new FileStream(FileName,  FileMode.OpenOrCreate, FileAccess.Read);
		        FileStream F2           = new FileStream(tempFile,  FileMode.OpenOrCreate, FileAccess.Write);
		        FileStream F3           = new FileStream(tempFile2, FileMode.OpenOrCreate, FileAccess.Write);
		        F2.SetLength(0);
		        F3.SetLength(0);

		        // The source is decoded with the system default code page and copied line by line
		        // into tempFile as UTF-16.
		        StreamReader sr         = new StreamReader(F1, System.Text.Encoding.Default);
		        StreamWriter sw1        = new StreamWriter(F2, System.Text.Encoding.Unicode);
		        StreamWriter sw2        = new StreamWriter(F3, System.Text.Encoding.Unicode);

		        sr.BaseStream.Seek(0,SeekOrigin.Begin);
		        sw1.BaseStream.Seek(0,SeekOrigin.Begin);
		        sw2.BaseStream.Seek(0,SeekOrigin.Begin);


		        while(sr.Peek()>-1){
			        ls_date         = sr.ReadLine(); 
			        sw1.WriteLine(ls_date);
		        }

                sr.Close(); 
                sw1.Close();

		        F1.Close(); 
                F2.Close();

		        // tempFile is reread with Encoding.Default, but StreamReader detects the UTF-16
		        // byte-order mark written above, so the text is read back as UTF-16.
		        FileStream F11      = new FileStream(tempFile,  FileMode.OpenOrCreate, FileAccess.Read);
		        StreamReader sr2    = new StreamReader(F11, System.Text.Encoding.Default);

		        sr2.BaseStream.Seek(0,SeekOrigin.Begin);

                sw2.WriteLine("<table>");
		        // Every comma becomes a cell boundary. For example, the line a,b,c is written as
		        // <tr><td>a</td><td>b</td><td>c</td></tr>. Double quotes stay in the cell text,
		        // which is why the field parsing below strips them.
		        while(sr2.Peek()>-1){
			        ls_date         = sr2.ReadLine(); 
			        ls_date         = ls_date.Replace(",", "</td><td>");
                    sw2.WriteLine("<tr><td>" + ls_date +"</td></tr>"); 
		        }
                sw2.WriteLine("</table>");

                sr2.Close(); 
                sw2.Close();

                F11.Close(); 
                F3.Close();

	        }catch(Exception ee){
                MessageBox.Show("해당 엑셀 파일이 열려있습니다2.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오." , "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		        return false;
	        }
	
	

            // The generated tempFile2 is opened, not the source file.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + tempFile2 + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
            try {
	            oleDbConnection1.Open();
            }catch(Exception e){
                comboBoxCard.SelectedIndex = 0;
		        MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n" +
                                 "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                 "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                 "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", 
                                 "알림", 
                                 MessageBoxButtons.OK, 
                                 MessageBoxIcon.Exclamation
                                );
		        return false;
	        }
	
	        // The first table in the generated HTML is the only one written, and it is the one
	        // read here.
	        ls_card = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

	
	        ls_sql = " select * from [" + ls_card + "] ";

	
	        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql,oleDbConnection1);
            DataSet oDs   = new System.Data.DataSet();
	        using (OleDbDataAdapter oda = new OleDbDataAdapter(ls_sql, oleDbConnection1)) {
		        try {
                    oda.Fill(oDs);
                } catch (Exception e) {
			        comboBoxCard.SelectedIndex = 0;
			        MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" +
                                     "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                     "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                     "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", 
                                     "알림", 
                                     MessageBoxButtons.OK, 
                                     MessageBoxIcon.Exclamation
                                    );
			        oleDbConnection1.Close();
			        return false;
		        }
	        }

	        //그리드에 데이터매칭
	        DataTable dt        = oDs.Tables[0];

	        dw_list.Reset();
	        int li_row          = 0;
	        int year            = DateTime.Now.Year;
	        double ll_notemoney = 0;
	        ls_date             = "";
	        oleDbCommand1.Dispose();
	        oleDbConnection1.Close();

            string res          = "";

	        dw_list.SetRedrawOff();
	        try {		
		        foreach( DataRow row in dt.Rows){			
			        // Column 2 holds the date, and rows where it is blank are skipped entirely.
			        if(row[2].ToString().Trim() != ""){
                        li_row              = dw_list.InsertRow(0);
				        res                 = row[0].ToString() + row[2].ToString();

				        // 승인일시
				        ls_date             = row[2].ToString().Replace(" ","");
				        ls_date             = ls_date.Replace("-","").Trim();
				        ls_date             = ls_date.Replace("/","").Trim();
				        ls_date             = ls_date.Replace(".","").Trim();
				        ls_date             = ls_date.Replace("\"","").Trim();
				        ls_date             = ls_date.Trim();

                        if(ls_date.Length > 7){
					        dw_list.SetItemString(li_row,"notedate", ls_date.Substring(0,8));
				        }else{
                            dw_list.SetItemString(li_row,"notedate", "20" + ls_date.Substring(0,6));
				        }
             
				        dw_list.SetItemDouble(li_row,"notetype",3); 
				        dw_list.SetItemString(li_row,"monthChk","Y"); 

				        if(radioButtonAcquaintance.Checked || radioButtonBoth.Checked){ 
					        // A "$" in the amount column marks the row, and "[해외]" is put before
					        // the column 11 text.
					        if(row[8].ToString().Trim().IndexOf("$") >  -1){
						        dw_list.SetItemString(li_row,"acquaintance","[해외]" + row[11].ToString().Replace("\"","").Trim());
					        }else{
						        dw_list.SetItemString(li_row,"acquaintance",row[11].ToString().Replace("\"","").Trim());
					        }
				        }

				        if(radioButtonNoteMemo.Checked || radioButtonBoth.Checked){ 
					        if(row[8].ToString().Trim().IndexOf("$") >-1 ){
						        dw_list.SetItemString(li_row,"noteMemo", "[해외]" + row[11].ToString().Replace("\"","").Trim());
					        }else{
						        dw_list.SetItemString(li_row,"noteMemo",row[11].ToString().Replace("\"","").Trim());
					        }
				        }
  			
                        li_count++;

				        // The amount loses separators, "원", backslashes, quotes and "$". res keeps
				        // the exact value, while the grid gets it rounded by Convert.ToInt32,
				        // which rounds halves to even. For example, "$12.50" gives "_12.5" in res
				        // and a notemoney of 12, while 13.5 would give 14.
				        ll_notemoney = Convert.ToDouble(row[8].ToString().Trim().Replace(",","").Replace("원","").Replace("\\","").Replace("\"","").Replace("$",""));
				        res          = res + "_" + ll_notemoney.ToString();
				        ll_notemoney = Convert.ToInt32(ll_notemoney);

				        dw_list.SetItemDouble(li_row,"notemoney", ll_notemoney);

				        dw_list.SetItemDouble(li_row,"payposition",0);
				        dw_list.SetItemDouble(li_row,"paytype",0);
				        dw_list.SetItemString(li_row,"paymonthtext","일시불");

				        // The flag is set for every imported row, so the installment notice below
				        // is shown whenever at least one row is read.
				        lb_installments =true;


				        // Each row is tagged with the card captured at entry. sn is the card id,
				        // "_", column 0 and column 2 joined, then "_" and the unrounded amount.
				        dw_list.SetItemString(li_row,"cardname",ls_cardname);
				        dw_list.SetItemDouble(li_row, "cardid", li_cardid );

				        dw_list.SetItemString(li_row,"sn",li_cardid.ToString() + "_" + res);
					
			        }
		        }
	        }catch(Exception e){
                // On a parsing error, the row at li_row is removed and painting is restored. Rows
                // inserted earlier stay in the grid, and the title of the first message box is the
                // row index.
                comboBoxCard.SelectedIndex = 0;
		        dw_list.DeleteRow(li_row);
		        dw_list.SetRedrawOn();
		        MessageBox.Show(e.Message ,li_row.ToString());	
		        MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                 "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                 "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                 "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", 
                                 "알림", 
                                 MessageBoxButtons.OK, 
                                 MessageBoxIcon.Exclamation
                                );
				return false;
	        }

	        // The success path shares the same finish as the other readers: reset the card
	        // selection, optionally remove earlier data for the card, then calculate installments
	        // with painting still off.
	        comboBoxCard.SelectedIndex = 0;

	        //중복 카드 데이터 제거
	        if (checkBoxDuplicate.Checked) { deletePreviousCardData(); }
        
	        //할부금계산
	        calculPayDate();

	        dw_list.SetRedrawOn();
	        dw_list.Refresh();
	        dw_list.Invalidate();

	        if(lb_installments){
		        MessageBox.Show("국민 카드 승인 내역 엑셀 파일에 할부 자료가 포함이 되어있는데 할부 개월수에 대한 자료가 엑셀 파일에 없어 할부금에 대한 정확한 계산이 되지않았습니다.\r\n\r\n" +
                                 "해당 회차에 대한 금액을 직접 정정 또는 국민카드의 청구 내역 페이지에서 엑셀 파일을 다운로드 받아주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	        }
	
	        MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	
	        return true;
        }



        /// <summary>
        /// Reads a statement file that Jet can open directly as an HTML table, using HDR=YES, and
        /// fills dw_list. Rows carry their own installment position and count, and total lines and
        /// blank dates are skipped.
        /// </summary>
        private bool getFromKB_Bill(string as_file){
	        string FileName             = as_file;
	        string ls_sql               = "";
	
	        string ls_date              = "";
	        string ls_card              = "";

	        int li_cardid               = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
	        string ls_cardname          = comboBoxCard.SelectedItem.ToString();
	
	        int li_count                = 0;


            // The selected file is opened as is; nothing is converted first.
            oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + as_file + "\";Extended Properties=\"HTML Import;HDR=YES;IMEX=1\"";
            try {
	            oleDbConnection1.Open();
            }catch(Exception e){
                comboBoxCard.SelectedIndex = 0;
		        MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                 "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                 "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                 "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", 
                                 "알림", 
                                 MessageBoxButtons.OK, 
                                 MessageBoxIcon.Exclamation
                                );
		        return false;
	        }
	
	        ls_card = oleDbConnection1.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

	
	        ls_sql = " select * from [" + ls_card + "] ";

	
	        oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_sql,oleDbConnection1);
            DataSet oDs   = new System.Data.DataSet();
	        using (OleDbDataAdapter oda = new OleDbDataAdapter(ls_sql, oleDbConnection1)){
                try {
                    oda.Fill(oDs);
                } catch (Exception e) {
			        comboBoxCard.SelectedIndex = 0;
			        MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n" +
                                     "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                     "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                     "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", 
                                     "알림", 
                                     MessageBoxButtons.OK, 
                                     MessageBoxIcon.Exclamation
                                    );
			        oleDbConnection1.Close();
			        return false;
		        }
	        }

	        //그리드에 데이터매칭
	        DataTable dt        = oDs.Tables[0];

	        dw_list.Reset();
	        int li_row          = 0;
            int year            = DateTime.Now.Year;
	        double ll_notemoney = 0;
	        ls_date             = "";
	        oleDbCommand1.Dispose();
            oleDbConnection1.Close();

            string res          = "";

	        dw_list.SetRedrawOff();
            // no1 counts the data rows after the header. The first of them is skipped, so grid
            // rows start from the file's third table line.
            int no1 = 0;
	        try {
                foreach (DataRow row in dt.Rows){	
                    no1 ++;
                    if(no1 >= 2){
				        res     =   row[0].ToString();																       

				        // 승인일시
				        ls_date =  row[0].ToString().Trim().Replace(" ","");
				        // A date cell containing "계" is passed over and adds no grid row.
				        if(ls_date.IndexOf("계") > -1 ){		
				        }else{ 
					        ls_date = ls_date.Replace("-","").Trim();
					        ls_date = ls_date.Replace("/","").Trim();
					        ls_date = ls_date.Replace(".","").Trim();
					        int li_idx = ls_date.IndexOf("오");
					        // A date that is blank after stripping adds no row. A grid row is
					        // inserted only after this check, so skipped lines leave no empty rows
					        // behind.
					        if(ls_date.Trim() == ""){
						    }else{
							    li_row     = dw_list.InsertRow(0);

							    // The date length rule is the same as in getFromKB_Company_Pay:
							    // eight or more characters keep the first eight, otherwise "20" is
							    // put before the first six.
							    if(ls_date.Length > 7){
								    ls_date = ls_date.Substring(0,8);
							    }else{
                                    ls_date = "20" + ls_date.Substring(0,6);
							    }
							    dw_list.SetItemString(li_row, "notedate", ls_date);

							    li_count++;
             
							    // "현금" in column 3 gives notetype 5. Otherwise, an empty column 7
							    // (installment count) gives 3 and any other value gives 4.
							    // monthChk is "Y" in all three cases.
							    if(row[3].ToString().Trim() == "현금"){
								    dw_list.SetItemDouble(li_row,"notetype", 5); 
								    dw_list.SetItemString(li_row,"monthChk","Y"); 
							    }else if(row[7].ToString().Trim() == ""){
								    dw_list.SetItemDouble(li_row,"notetype",3); 
								    dw_list.SetItemString(li_row,"monthChk","Y"); 
							    }else{
								    dw_list.SetItemDouble(li_row,"notetype",4); 
								    dw_list.SetItemString(li_row,"monthChk","Y"); 
							    }

							    // Column 4 text is cut at "#http" when that marker appears after
							    // the first character. For example, "Shop#http..." is stored as
							    // "Shop".
							    ls_date = row[4].ToString().Trim();

							    int idxe = ls_date.IndexOf("#http");

							    if(idxe > 0){ ls_date = ls_date.Substring(0, idxe);}

							    if(radioButtonAcquaintance.Checked || radioButtonBoth.Checked){ 						
								    dw_list.SetItemString(li_row,"acquaintance", ls_date.Trim());
							    }

							    if(radioButtonNoteMemo.Checked || radioButtonBoth.Checked){ 
								    dw_list.SetItemString(li_row,"noteMemo", ls_date.Trim());
							    }
  			
							    // Both branches read column 9, so the amount never depends on
							    // column 7.
							    if(row[7].ToString().Trim() == "0" || row[7].ToString().Trim() == "") {
								    ll_notemoney = Convert.ToDouble(row[9].ToString().Trim().Replace(",","").Replace("원","").Replace("\\",""));
							    }else{
                                    ll_notemoney = Convert.ToDouble(row[9].ToString().Trim().Replace(",","").Replace("원","").Replace("\\",""));
							    }
							    res =  res + "_" + ll_notemoney.ToString();
  							
							    dw_list.SetItemDouble(li_row,"notemoney", ll_notemoney);

							    // When column 8 is a positive whole number, it is the position,
							    // column 7 is the count, and the text is "position/count", such as
							    // "2/6". A conversion error stores a lump sum instead. A blank or
							    // non-positive column 8 leaves these fields as the grid's
							    // defaults.
							    if(row[8].ToString().Trim() != ""){ 
								    try {
									    if( Convert.ToInt32(row[8]) > 0 ){
										    dw_list.SetItemDouble(li_row,"payposition",Convert.ToInt32(row[8].ToString()));
										    dw_list.SetItemDouble(li_row,"paytype",Convert.ToInt32(row[7].ToString()));
										    dw_list.SetItemString(li_row,"paymonthtext",Convert.ToInt32(row[8]).ToString() + "/" + row[7].ToString());
									    }
								    }catch(Exception e){
									    dw_list.SetItemDouble(li_row,"payposition",0);
									    dw_list.SetItemDouble(li_row,"paytype",0);
									    dw_list.SetItemString(li_row,"paymonthtext","일시불");
								    }
							    }

							    // sn is the card id, "_" and column 0 as read, then "_" and the
							    // amount.
							    dw_list.SetItemString(li_row,"cardname",ls_cardname);
							    dw_list.SetItemDouble(li_row, "cardid", li_cardid );
							    dw_list.SetItemString(li_row,"sn",li_cardid.ToString() + "_" + res);
						    }
					    }
				    }
                }
	        }catch(Exception e){
                // Unlike the other readers, this error path clears every parsed row with Reset, so
                // a failed import leaves the grid empty.
                comboBoxCard.SelectedIndex = 0;
		        // The row being filled and the rows parsed before the error are removed.
		        dw_list.DeleteRow(li_row);
		        dw_list.Reset();
		        dw_list.SetRedrawOn();
		        MessageBox.Show(e.Message);
		        MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n" +
                                 "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n" +
                                 "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n" +
                                 "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", 
                                 "알림", 
                                 MessageBoxButtons.OK, 
                                 MessageBoxIcon.Exclamation
                                );
		        return false;
	        }
	
	        // The success path shares the same finish: reset the card selection, optionally remove
	        // earlier data, calculate installments, then repaint and report li_count.
	        comboBoxCard.SelectedIndex = 0;
	
	        //중복 카드 데이터 제거
	        if (checkBoxDuplicate.Checked) { deletePreviousCardData(); }
        
	        //할부금계산
	        calculPayDate();

	        dw_list.SetRedrawOn();
	        dw_list.Refresh();
	        dw_list.Invalidate();
	
			MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.", "유리트" , MessageBoxButtons.OK, MessageBoxIcon.Exclamation);	
			
	        return true;
        }
    }
}
