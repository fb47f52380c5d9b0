/*
 * Imports card statement files into the dw_list DataWindow grid, with one method for each of three
 * export layouts. Each method reads the selected card's id and name from the two combo boxes and
 * opens the file through the shared oleDbConnection1. It fills a DataSet and maps rows to grid
 * rows carrying a date, a type code, an amount and a composite sn key. On success it resets the
 * card combo to index 0, optionally runs deletePreviousCardData, runs calculPayDate and redraws
 * the grid. The first two methods handle HTML-formatted exports and the third handles Excel
 * workbooks; each returns false after showing a message when reading fails.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using Microsoft.Win32;
using SHDocVw;
using System.Data.OleDb;
using System.IO;
using System.Data;
using System.Data.SqlTypes;
using System.Data.Common;
using System.Text;
using System.Resources;
using Sybase.DataWindow;

namespace mideNix
{
	public partial class uc_autoCard : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Imports an HTML-formatted export: rows whose second column holds a timestamp containing
		/// "오전" or "오후" become grid rows, gathered from every table the HTML Import provider lists
		/// except the first entry.
		/// </summary>
		private bool getFromKEB_Pay(string as_file)
		{ 
			string ls_file=as_file;
			string ls_sql="";
			string ls_table_name="";

			string ls_note_memo="";
			double ld_tax=0;
			// The id is taken from comboBoxCardID at comboBoxCard's selected index, so the two
			// combo boxes must hold parallel lists; both id and name must be read before the combo
			// is reset to index 0 at the end.
			int li_id=Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());		    
			string ls_name=comboBoxCard.SelectedItem.ToString();

			int li_count=0;

			// Derives a sibling .htm path: every "xls" becomes "htm" and square brackets become
			// doubled parentheses, e.g. C:\card[1].xls gives C:\card((1)).htm; a path with neither
			// gets ".htm" appended.
			string ls_filehtm=ls_file.Replace("xls","htm").Replace("[", "((").Replace("]", "))");
			if(ls_filehtm==ls_file) ls_filehtm=ls_file + ".htm";
			string ls_line="";
			bool lbol_start=false;
			//htm 파일 감소
			try
			{
				// Copies lines from the first one containing "<TABLE style=" through the first
				// "</table>" after it; the start marker is matched in upper case and the end
				// marker in lower case.
				FileStream ofstm=new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
				FileStream wfstm=new FileStream(ls_filehtm, FileMode.OpenOrCreate, FileAccess.Write);
				StreamReader msreader=new StreamReader(ofstm, Encoding.Default);
				StreamWriter mswriter=new StreamWriter(wfstm, Encoding.Default);
				msreader.BaseStream.Seek(0, SeekOrigin.Begin);
				mswriter.BaseStream.Seek(0, SeekOrigin.Begin);	    
				while(msreader.Peek() > -1)
				{
					ls_line=msreader.ReadLine();
					if(ls_line.IndexOf("<TABLE style=")>-1)
					{
						lbol_start=true;
					}
					if(lbol_start)
					{
						mswriter.WriteLine(ls_line);
					}
					if(ls_line.IndexOf("</table>")>-1)
					{
						if(lbol_start)
						{
							break;
						}
					}
				}
				msreader.Close();
				mswriter.Close();
				ofstm.Close();
				wfstm.Close();
			}
			catch(Exception ex)
			{
				// Any failure while copying deletes the .htm path and reports the source as open
				// in Excel, whatever the actual cause.
				File.Delete(ls_filehtm);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}
			
			// This connection opens the original file path, not the .htm copy; HDR=NO keeps header
			// rows as data, which is why the "사용일시" row is skipped below, and IMEX=1 reads mixed
			// columns as text.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";

			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception ex)
			{
				comboBoxCard.SelectedIndex=0;
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}
			DataTable tableAllName;
			// The loop starts at index 1, so the first table in this schema list is never read.
			tableAllName = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			// The grid is cleared once before the loop, so rows from all tables accumulate in it.
			dw_list.Reset();
			int ll_write_count=0;
			for(int li_tablecount=1; li_tablecount<tableAllName.Rows.Count; li_tablecount++)
			{
				ls_table_name=tableAllName.Rows[li_tablecount]["Table_Name"].ToString();
				// Closing brackets in the table name are doubled so the name stays inside the
				// bracketed identifier.
				ls_sql=" select * from [" + ls_table_name.Replace("]", "]]") + "] ";
				oleDbCommand1=new OleDbCommand(ls_sql, oleDbConnection1);
		      
				DataSet dataset = new DataSet();
				using(OleDbDataAdapter adpt = new OleDbDataAdapter(ls_sql, oleDbConnection1))
				{
					try
					{
						adpt.Fill(dataset);
					}
					catch(Exception ex)
					{
						comboBoxCard.SelectedIndex=0;
						MessageBox.Show(ex.Message);
						MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
						oleDbConnection1.Close();
						return false;
					}
				}        
				DataTable datatable = dataset.Tables[0];
				int ll_row=0;
				string ls_month=DateTime.Now.Year.ToString();
				double ld_amount=0;
				ls_sql="";
				string ls_sn="";
				lbol_start=false;
				// Redraw stays off while rows are inserted; the row-loop catch and the normal end
				// turn it back on.
				dw_list.SetRedrawOff();
				try
				{
					foreach(DataRow row in datatable.Rows)
					{
						ll_write_count++;
						// With HDR=NO the header row arrives as data and is skipped here.
						if(row[1].ToString().Trim()=="사용일시")
						{
							continue;
						}
						// Only rows with "오전" or "오후" at position 8 or later in the second column
						// count; e.g. "2015.03.07 오후 1:23" has it at 11 and is taken.
						if(row[1].ToString().Trim().IndexOf("오전")>=8
							|| row[1].ToString().Trim().IndexOf("오후")>=8)
						{
							// InsertRow(0) appends a row after the last one and returns its
							// number, which every SetItem call below uses.
							ll_row=dw_list.InsertRow(0);
							// The third column (index 2) goes to acquaintance, noteMemo or both,
							// depending on which radio button is checked.
							if(radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
							{
								dw_list.SetItemString(ll_row, "acquaintance", row[2].ToString().Trim());
							}
							if(radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
							{
								dw_list.SetItemString(ll_row, "noteMemo", row[2].ToString().Trim());
							}
							// Removes separators and spaces from the timestamp; this stripped text
							// starts the memo key later used in sn.
							ls_sn=row[1].ToString().Replace(".","").Replace("/","").Replace("-","").Replace(" ","");
							ls_sn.Trim();
							ls_note_memo=ls_sn;
							ls_sn.Replace(" ","");
							// A four-digit year puts "오" at index 8, e.g. "20150307오후1:23" gives
							// "20150307"; a two-digit year puts it at 6, e.g. "150307오후1:23", so
							// "20" is prefixed to the first six characters.
							if(ls_sn.IndexOf("오")>6)
							{
								ls_sn=ls_sn.Substring(0,8);
							}
							else{
								ls_sn="20"+ls_sn.Substring(0,6);
							}
							li_count++;
							dw_list.SetItemString(ll_row,"notedate", ls_sn);
							// Column index 6 holds the payment kind: "일반" maps to notetype 3, "할부"
							// to 4 and "인출" to 5; any other value leaves notetype and monthChk
							// unset.
							if(row[6].ToString().Trim()=="일반")
							{
								dw_list.SetItemDouble(ll_row,"notetype", 3);
								dw_list.SetItemString(ll_row,"monthChk", "Y");
							}
							else if(row[6].ToString().Trim()=="할부")
							{
								dw_list.SetItemDouble(ll_row,"notetype", 4);
								dw_list.SetItemString(ll_row,"monthChk", "Y");
							}
							else if(row[6].ToString().Trim()=="인출")
							{
								dw_list.SetItemDouble(ll_row,"notetype", 5);
								dw_list.SetItemString(ll_row,"monthChk", "Y");
							}
							// Commas, "원" and backslashes are stripped before conversion; text
							// that is still not a number throws and ends the whole import through
							// the catch below.
							ld_amount=Convert.ToDouble(row[4].ToString().Trim().Replace(",","").Replace("원","").Replace("\\",""));
							// Appending the amount extends the key, e.g. "20150307오후1:23_15000".
							ls_note_memo=ls_note_memo + "_" + ld_amount.ToString();
							dw_list.SetItemDouble(ll_row,"notemoney", ld_amount);
							// ld_tax is never changed from 0, so installment rows get paytype and
							// payposition 0 and the month text "0/0".
							if(row[6].ToString().Trim()=="할부")
							{
								dw_list.SetItemDouble(ll_row,"paytype", ld_tax);
								dw_list.SetItemDouble(ll_row,"payposition", ld_tax);
								dw_list.SetItemString(ll_row, "paymonthtext", "0/0");
							}
							dw_list.SetItemString(ll_row,"cardname", ls_name);
							dw_list.SetItemDouble(ll_row,"cardid", li_id);
							// sn prefixes the card id, e.g. "12_20150307오후1:23_15000".
							dw_list.SetItemString(ll_row,"sn", li_id.ToString() + "_" + ls_note_memo);
						}
					}
				}
				catch(Exception ex)
				{
					// Any exception in the row loop resets the card selection, restores redraw,
					// shows the raw exception text and a general message, closes the connection
					// and returns false.
					comboBoxCard.SelectedIndex=0;
					dw_list.SetRedrawOn();
					MessageBox.Show(ex.Message);
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return false;
				}
			}
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			// After all tables are read the combo returns to index 0, then optional duplicate
			// removal and pay-date calculation run over the whole grid before redraw is restored,
			// so the refresh shows their results.
			comboBoxCard.SelectedIndex=0;
			if(checkBoxDuplicate.Checked)
			{
				deletePreviousCardData();
			}
			calculPayDate();
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();
			// li_count counts only rows that passed the timestamp test, not header or skipped
			// rows.
			MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.","가계부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			return true;
		}
		/// <summary>
		/// Imports another HTML layout: a section of the file is copied to the .htm path and read
		/// through HTML Import, and every row after the first becomes a grid row, with the type in
		/// column index 5 and the amount in index 3.
		/// </summary>
		private bool getFromKEB_Pay2(string as_file)
		{ 
			string ls_file=as_file;
			string ls_sql="";
			string ls_table_name="";

			string ls_note_memo="";
			double ld_tax=0;
			int li_id=Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());		    
			string ls_name=comboBoxCard.SelectedItem.ToString();

			int li_count=0;

			string ls_filehtm=ls_file.Replace("xls","htm").Replace("[", "((").Replace("]", "))");
			if(ls_filehtm==ls_file) ls_filehtm=ls_file + ".htm";
			string ls_line="";
			bool lbol_start=false;
			int li_table=0;
			//htm 파일 감소
			try
			{
				FileStream ofstm=new FileStream(ls_file, FileMode.OpenOrCreate, FileAccess.Read);
				FileStream wfstm=new FileStream(ls_filehtm, FileMode.OpenOrCreate, FileAccess.Write);
				StreamReader msreader=new StreamReader(ofstm, Encoding.Default);
				StreamWriter mswriter=new StreamWriter(wfstm, Encoding.Default);
				msreader.BaseStream.Seek(0, SeekOrigin.Begin);
				mswriter.BaseStream.Seek(0, SeekOrigin.Begin);	    
				while(msreader.Peek() > -1)
				{
					ls_line=msreader.ReadLine();
					// Lines containing "<col width" are never written to the copy.
					if(ls_line.IndexOf("<col width")>-1)
					{
						continue;
					}
					// li_table counts matching openings; writing starts at the second one
					// (li_table is 1 when it appears) and stops at the first "</table>" once a
					// third opening has been counted, e.g. openings 1, 2, 3 then "</table>" ends
					// the copy after writing that line.
					if(ls_line.IndexOf("<table cellpadding='0'")>-1)
					{
						if(li_table==1)
						{
							lbol_start=true;
						}
						li_table++;
					}
					if(lbol_start)
					{
						mswriter.WriteLine(ls_line);
					}
					if(ls_line.IndexOf("</table>")>-1)
					{
						if(li_table>2)
						{
							if(lbol_start)
							{
								break;
							}
						}
					}
				}
				msreader.Close();
				mswriter.Close();
				ofstm.Close();
				wfstm.Close();
			}
			catch(Exception ex)
			{
				File.Delete(ls_filehtm);
				MessageBox.Show("해당 엑셀 파일이 열려있습니다.\r\n\r\n해당 엑셀 파일을 닫은 후 다시 읽어주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}
			
			// This connection opens the trimmed .htm copy rather than the original file.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_filehtm + "\";Extended Properties=\"HTML Import;HDR=NO;IMEX=1\"";

			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception ex)
			{
				comboBoxCard.SelectedIndex=0;
				MessageBox.Show(ex.Message);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}
			DataTable tableAllName;
			tableAllName = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			// Only the first table in the schema list is read.
			ls_table_name=tableAllName.Rows[0]["Table_Name"].ToString();
			ls_sql=" select * from [" + ls_table_name.Replace("]", "]]") + "] ";
			oleDbCommand1=new OleDbCommand(ls_sql, oleDbConnection1);
		      
			DataSet dataset2 = new DataSet();
			using(OleDbDataAdapter adpt = new OleDbDataAdapter(ls_sql, oleDbConnection1))
			{
				try
				{
					adpt.Fill(dataset2);
				}
				catch(Exception ex)
				{
					comboBoxCard.SelectedIndex=0;
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return false;
				}
			}        
			DataTable datatable2 = dataset2.Tables[0];
			dw_list.Reset();
			int ll_row=0;
			string ls_month=DateTime.Now.Year.ToString();
			double ld_amount=0;
			ls_sql="";
			string ls_sn="";
			
			// The connection is closed before the rows are walked because the DataTable already
			// holds the data.
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			lbol_start=false;
			li_table=0;
			int li_cnt=0;
			dw_list.SetRedrawOff();
			try
			{
				foreach(DataRow row in datatable2.Rows)
				{
					li_cnt++;
					// Only the first row is skipped; no other row is filtered, so a date text
					// shorter than eight characters throws in Substring and aborts the import.
					if(li_cnt>=2)
					{
						ll_row=dw_list.InsertRow(0);
						if(radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
						{
							dw_list.SetItemString(ll_row, "acquaintance", row[2].ToString().Trim());
						}
						if(radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
						{
							dw_list.SetItemString(ll_row, "noteMemo", row[2].ToString().Trim());
						}
						ls_sn=row[1].ToString().Replace(".","").Replace("/","").Replace("-","");
						ls_note_memo=ls_sn;
						// The first eight characters after removing ".", "/" and "-" are the date,
						// e.g. "2015.03.07 13:23" gives "20150307"; spaces stay in the memo key.
						dw_list.SetItemString(ll_row,"notedate", ls_sn.Substring(0,8));
						li_count++;
						if(row[5].ToString().Trim()=="일반")
						{
							dw_list.SetItemDouble(ll_row,"notetype", 3);
							dw_list.SetItemString(ll_row,"monthChk", "Y");
						}
						else if(row[5].ToString().Trim()=="할부")
						{
							dw_list.SetItemDouble(ll_row,"notetype", 4);
							dw_list.SetItemString(ll_row,"monthChk", "Y");
						}
						else if(row[5].ToString().Trim()=="인출")
						{
							dw_list.SetItemDouble(ll_row,"notetype", 5);
							dw_list.SetItemString(ll_row,"monthChk", "Y");
						}
						ld_amount=Convert.ToDouble(row[3].ToString().Trim().Replace(",","").Replace("원","").Replace("\\",""));
						ls_note_memo=ls_note_memo + "_" + ld_amount.ToString();
						dw_list.SetItemDouble(ll_row,"notemoney", ld_amount);
						if(row[5].ToString().Trim()=="할부")
						{
							dw_list.SetItemDouble(ll_row,"paytype", ld_tax);
							dw_list.SetItemDouble(ll_row,"payposition", ld_tax);
							dw_list.SetItemString(ll_row, "paymonthtext", "0/0");
						}
						dw_list.SetItemString(ll_row,"cardname", ls_name);
						dw_list.SetItemDouble(ll_row,"cardid", li_id);
						dw_list.SetItemString(ll_row,"sn", li_id.ToString() + "_" + ls_note_memo);
					}
				}
			}
			catch(Exception ex)
			{
				comboBoxCard.SelectedIndex=0;
				// The catch removes row ll_row, the most recently inserted row, before restoring
				// redraw and reporting.
				dw_list.DeleteRow(ll_row);
				dw_list.SetRedrawOn();
				MessageBox.Show(ex.Message);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}
			comboBoxCard.SelectedIndex=0;
			if(checkBoxDuplicate.Checked)
			{
				deletePreviousCardData();
			}
			calculPayDate();
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();
			MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.","가계부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			return true;
		}
		/// <summary>
		/// Reads an Excel workbook. It tries Jet with Excel 8.0 first, then ACE with Excel 8.0,
		/// then ACE with Excel 12.0 Xml. All three strings use HDR=NO, so the row counting below
		/// starts at the same sheet row under each provider.
		/// </summary>
		private bool getFromKEB_Pay3(string as_file)
		{ 
			string ls_file=as_file;
			string ls_sql="";
			string ls_table_name="";

			string ls_note_memo="";
			double ld_tax=0;
			int li_id=Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());		    
			string ls_name=comboBoxCard.SelectedItem.ToString();

			int li_count=0;

			// Jet with Excel 8.0 is always tried first; the ACE strings are used only if it fails
			// to open.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;Imex=1;HDR=NO\"";

			try
			{
				oleDbConnection1.Open();
			}
			catch(Exception ex)
			{
				oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";

				try
				{
					oleDbConnection1.Open();
				}
				catch(Exception exx)
				{
					// The Excel 12.0 Xml string is tried only when the ACE error text contains "외부
					// 테이블 형식"; an error containing "12.0" instead launches
					// AccessDatabaseEngine.exe from the application folder, ignoring a launch
					// failure, and then shows the update message.
					if(exx.Message.IndexOf("외부 테이블 형식") > -1)
					{
						oleDbConnection1.ConnectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=\"" + ls_file + "\";Extended Properties=\"Excel 12.0 Xml;IMEX=1;HDR=NO;\"";

						try
						{
							oleDbConnection1.Open();
						}
						catch(Exception exxx)
						{

						}
					}
					else if(exx.Message.IndexOf("12.0") > -1)
					{
						oleDbConnection1.Close();
						string p1 = Application.StartupPath + "\\AccessDatabaseEngine.exe";
						try
						{
							Process.Start(p1); 						
						}
						catch(Exception exA)
						{

						}						
						MessageBox.Show( "[확인] 을 누르시면 엑셀 드라이버를 업데이트합니다." + "\r\n" + "\r\n" +
							"업데이트를 완료 후 다시 엑셀 불러오기를 해주십시오.", "엑셀 업데이트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}

					// If none of the attempts left the connection open, the card combo is reset
					// and the method gives up without a further message.
					if(oleDbConnection1.State != ConnectionState.Open)
					{
						comboBoxCard.SelectedIndex = 0;
						return false;
					}
				}				
			}
			DataTable tableAllName;
			tableAllName = oleDbConnection1.GetOleDbSchemaTable(System.Data.OleDb.OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
			// Only the first sheet in the schema list is read.
			ls_table_name=tableAllName.Rows[0]["Table_Name"].ToString();
			ls_sql=" select * from [" + ls_table_name.Replace("]", "]]") + "] ";
			oleDbCommand1=new OleDbCommand(ls_sql, oleDbConnection1);
		      
			DataSet dataset = new DataSet();
			using(OleDbDataAdapter adpt = new OleDbDataAdapter(ls_sql, oleDbConnection1))
			{
				try
				{
					adpt.Fill(dataset);
				}
				catch(Exception ex)
				{
					comboBoxCard.SelectedIndex=0;
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					oleDbConnection1.Close();
					return false;
				}
			}        
			DataTable datatable = dataset.Tables[0];
			dw_list.Reset();
			int ll_row=0;
			string ls_month=DateTime.Now.Year.ToString();
			double ld_amount=0;
			ls_sql="";
			string ls_sn="";
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
			int li_cnt=0;
			bool lbol_start=false;
			dw_list.SetRedrawOff();
			try
			{
				foreach(DataRow row in datatable.Rows)
				{
					li_cnt++;
					// The first six sheet rows are skipped; from the seventh on, rows are read in
					// pairs, so rows 7 and 8 form one entry, rows 9 and 10 the next, and so on.
					if(li_cnt>=7)
					{
						// The first row of a pair inserts the grid row, fills acquaintance or
						// noteMemo from column index 2 and counts the entry; lbol_start records
						// that the pair's second row is still due.
						if(lbol_start==false)
						{
							ll_row=dw_list.InsertRow(0);
							lbol_start=true;
							if(radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
							{
								dw_list.SetItemString(ll_row, "acquaintance", row[2].ToString().Trim());
							}
							if(radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
							{
								dw_list.SetItemString(ll_row, "noteMemo", row[2].ToString().Trim());
							}
							li_count++;
						}
						else{
							// The second row of the pair completes the same grid row with date,
							// type, amount and sn; a trailing unpaired row leaves an entry with
							// only its name fields set.
							lbol_start=false;
							ls_sn=row[1].ToString().Replace(".","").Replace("/","").Replace("-","");
							ls_note_memo=ls_sn;
							// The date carries a two-digit year, e.g. "15.03.07" becomes "150307"
							// and then "20150307".
							ls_sn="20" + ls_sn.Substring(0,6);
							dw_list.SetItemString(ll_row,"notedate", ls_sn);
							if(row[5].ToString().Trim()=="일반")
							{
								dw_list.SetItemDouble(ll_row,"notetype", 3);
								dw_list.SetItemString(ll_row,"monthChk", "Y");
							}
							else if(row[5].ToString().Trim()=="할부")
							{
								dw_list.SetItemDouble(ll_row,"notetype", 4);
								dw_list.SetItemString(ll_row,"monthChk", "Y");
							}
							else if(row[5].ToString().Trim()=="인출")
							{
								dw_list.SetItemDouble(ll_row,"notetype", 5);
								dw_list.SetItemString(ll_row,"monthChk", "Y");
							}
							ld_amount=Convert.ToDouble(row[3].ToString().Trim().Replace(",","").Replace("원","").Replace("\\",""));
							ls_note_memo=ls_note_memo + "_" + ld_amount.ToString();
							dw_list.SetItemDouble(ll_row,"notemoney", ld_amount);
							if(row[5].ToString().Trim()=="할부")
							{
								dw_list.SetItemDouble(ll_row,"paytype", ld_tax);
								dw_list.SetItemDouble(ll_row,"payposition", ld_tax);
								dw_list.SetItemString(ll_row, "paymonthtext", "0/0");
							}
							dw_list.SetItemString(ll_row,"cardname", ls_name);
							dw_list.SetItemDouble(ll_row,"cardid", li_id);
							dw_list.SetItemString(ll_row,"sn", li_id.ToString() + "_" + ls_note_memo);
						}
					}
				}
			}
			catch(Exception ex)
			{
				comboBoxCard.SelectedIndex=0;
				// The catch removes row ll_row, the last inserted row, which may be the first half
				// of an unfinished pair.
				dw_list.DeleteRow(ll_row);
				dw_list.SetRedrawOn();
				MessageBox.Show(ex.Message);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다.\r\n\r\n[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오.\r\n\r\n또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오.\r\n\r\n엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return false;
			}
			comboBoxCard.SelectedIndex=0;
			if(checkBoxDuplicate.Checked)
			{
				deletePreviousCardData();
			}
			calculPayDate();
			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate();
			MessageBox.Show(li_count.ToString() + " 건의 자료를 엑셀 파일에서 불러왔습니다.\r\n\r\n[분류 항목] 등 내용을 편집 후 저장해주십시오.","가계부",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
			return true;
		}

    }
}
