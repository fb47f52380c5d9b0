/*
 * Fetches bank transaction lists through an HTTPCApp.HTTPCAppClass object and appends each
 * transaction as a row of dw_list, then lets the user fill the acquaintance column from a pop-up
 * list, dw_client_mini. Each Gather method builds a date range that ends today and asks
 * GetTradeList for the data. It writes the reply to data.xml in the application folder, parses it
 * back, and fills the date, amount, type, balance and memo columns. GatherFirstNext carries on
 * from the key and date that the previous call left in data.xml, so it must follow GatherFirst.
 * The flags ib_retrieve, ib_ready and ib_ieLoaded are shared with the rest of uc_main, and
 * GatherHana raises ib_retrieve while filling rows so the edit and radio handlers hold back.
 * radioButton1 and radioButton2 decide whether transaction text lands in acquaintance or notememo,
 * and they store that choice in lanrerelSetupTable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Xml;

namespace garreDex	
{
	public partial class uc_main : UserControl
	{

		#region 제일은행

		/// <summary>
		/// Returns the number of rows appended to dw_list, or 0 when the reply cannot be loaded as
		/// XML. On success data.xml is left on disk, and GatherFirstNext later reads its K_TrxNum
		/// and K_Date from there.
		/// </summary>
		public int GatherFirst(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			ib_ieLoaded = true;

			string dir = Application.StartupPath;
			
			string strYear = "";
			string strMonth = "";
			string strDay = "";
			
			// End of the range is today as zero-padded strings; for example, day 5 of month 7
			// gives month "07" and day "05".
			DateTime current = DateTime.Now;
			strYear = current.Year.ToString();
			strMonth = current.Month.ToString();
			strDay = current.Day.ToString();
			if(strDay.Length==1)
			{
				strDay = "0" + strDay;
			}
			if(strMonth.Length==1)
			{
				strMonth = "0" + strMonth;
			}
			
			string strYear_old = "";
			string strMonth_old = "";
			string strDay_old = "";
			
			current = DateTime.Now;
			strYear_old = current.Year.ToString();
			strMonth_old = current.Month.ToString();
			strDay_old = current.Day.ToString();
			
			// Start of the range: on the last day of a month it starts on day 1 of that month;
			// otherwise it is the same day one month back. Day 15 of month 7 gives day 15 of month
			// 6, and day 15 of month 1 wraps to month 12 of the previous year.
			if(Convert.ToInt32(strDay_old)==DateTime.DaysInMonth(Convert.ToInt32(strYear_old),Convert.ToInt32(strMonth_old)))
			{
				strDay_old = "1";
			}
			else
			{
				strMonth_old = (Convert.ToInt32(strMonth_old)-1).ToString();
				if(strMonth_old==("0"))
				{
					strMonth_old = "12";
					strYear_old = (Convert.ToInt32(strYear_old)-1).ToString();
				}
			}
			strMonth_old = strMonth_old.ToString();
			strDay_old = strDay_old.ToString();
			
			if(strMonth_old.Length==1)
			{
				strMonth_old = "0" + strMonth_old;
			}
			if(strDay_old.Length==1)
			{
				strDay_old = "0" + strDay_old;
			}

			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			HTTPCApp.HTTPCAppClass objq;
			// If constructing the object throws, it is tried once more; a second exception leaves
			// the method.
			try
			{
				objq = new HTTPCApp.HTTPCAppClass();
			}
			catch
			{
				objq = new HTTPCApp.HTTPCAppClass();
			}
			

			// When the month before is too short for today's day, the start falls back to day 01
			// of the current month. On day 30 of month 3, with month 2 having 28 or 29 days, the
			// range starts on day 01 of month 3.
			if(DateTime.DaysInMonth(Convert.ToInt32(strYear_old),Convert.ToInt32(strMonth_old)) < Convert.ToInt32(strDay_old))
			{
				strMonth_old = strMonth;
				strDay_old = "01";
			}
			
			string total;
			// The last two arguments carry a continuation key and date; both are empty for this
			// first request.
			total = objq.GetTradeList("FST_NEW", strbankno, strpwd, strreg, strYear_old, strMonth_old, strDay_old, strYear, strMonth, strDay, "", "");
			
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			StringBuilder sb = new StringBuilder();
			sb.Append(total);
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			// FileMode.Create truncates data.xml, so each call replaces the previous reply.
			FileStream fs = new FileStream(dir + @"\data.xml", FileMode.Create, FileAccess.Write);
			StreamWriter wr = new StreamWriter(fs);
			string t = sb.ToString();
			// Dropping the encoding declaration lets XmlDocument.Load read the file as the UTF-8
			// that StreamWriter writes by default, instead of by the declared encoding.
			t = t.Replace("encoding=\"EUC-KR\"", "").Replace("\n\n", "");
			t = t.Replace("\n", "\r\n");
			wr.Write(t);
			wr.Close();
			fs.Close();

			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				// A reply that is not well-formed XML ends the run here: the file is deleted, the
				// object is closed, ib_ready is set and 0 is returned, the same result as having
				// no new data.
				xmlDoc.Load(dir + @"\data.xml");
			}
			catch
			{
				objq.Close();
				File.Delete(dir + @"\data.xml");
				
				ib_retrieve = false;
				
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;

				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음2");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				
				ib_ready = true;
				return 0;
			}
			// The record block is taken by position as index 24 among the root's children. Its
			// inner markup must parse on its own as a document with a vector root.
			string s9 = xmlDoc.DocumentElement.ChildNodes[24].InnerXml;
			
			XmlDocument xmlDoc_product = new XmlDocument();
			xmlDoc_product.LoadXml(s9);
			XmlNodeList xmlnode2 = xmlDoc_product.SelectNodes("/vector/data/TI1IBK01_H11101_OUT_REC_01");
			
			string product_name; 
			string product_price; 
			int re;
			int uploadcount = 0;
			string s;
			string s1;
			foreach (XmlNode xNode in xmlnode2)
			{
				// In a DataWindow, InsertRow(0) appends the row after the last one, so
				// transactions keep the reply's order.
				re = dw_list.InsertRow(0);
				dw_list.SetItemDouble(re, "bankID", ii_bankID);
				dw_list.SetItemString(re, "bankName", is_bankName);
				uploadcount++;
				// Each field's value is read from the first attribute of its element.
				s = xNode.SelectSingleNode("TrxDate").Attributes[0].Value;
				product_price = xNode.SelectSingleNode("TrxAmt").Attributes[0].Value;
				product_name = xNode.SelectSingleNode("Summary2").Attributes[0].Value;
				s1 = xNode.SelectSingleNode("TrxAfterBalance ").Attributes[0].Value;
				string s2 = xNode.SelectSingleNode("DepPayPart").Attributes[0].Value;
				
				dw_list.SetItemString(re, "noteDate", s);
				dw_list.SetItemString(re, "o_bankdate", s);
				// Convert.ToInt32 throws on an amount that is not an integer or lies outside the
				// Int32 range; the balance goes through Int64.
				dw_list.SetItemDouble(re, "noteMoney", Convert.ToInt32(product_price));   
				// DepPayPart "1" becomes notetype "1"; any other value becomes "2".
				if(s2.Equals("1"))
				{
					dw_list.SetItemString(re, "notetype", "1");
				}
				else
				{
					dw_list.SetItemString(re, "notetype", "2");
				}
				dw_list.SetItemDouble(re, "o_bankmoney", Convert.ToInt32(product_price));   
				dw_list.SetItemDouble(re, "bankremain", Convert.ToInt64(s1));   
				// The radio choice decides which editable column receives the text, while
				// o_bankmemo always keeps a copy.
				if(radioButton1.Checked)
				{
					dw_list.SetItemString(re, "acquaintance", product_name);
				}
				else
				{
					dw_list.SetItemString(re, "notememo", product_name);
				}
				dw_list.SetItemString(re, "o_bankmemo", product_name);
			}			
			ib_retrieve = false;

			objq.Close();
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			ib_ready = true;
			// An empty record list still returns normally, with an extra status line and a count
			// of 0.
			if(uploadcount==0)
			{
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;
			}
			return uploadcount;
		}
		
		/// <summary>
		/// Returns only the count of this page's rows; counts from recursive pages are not added
		/// in.
		/// </summary>
		public int GatherFirstNext(string strbankno, string strpwd, string strreg, int ninq, int ndat, string as_nextDate)
		{
			ib_ieLoaded = true;

			string dir = Application.StartupPath;
			
			string strYear = "";
			string strMonth = "";
			string strDay = "";
			
			DateTime current = DateTime.Now;
			strYear = current.Year.ToString();
			strMonth = current.Month.ToString();
			strDay = current.Day.ToString();
			
			string myKey = "";
			string myDate = "";
			if(strDay.Length==1)
			{
				strDay = "0" + strDay;
			}
			if(strMonth.Length==1)
			{
				strMonth = "0" + strMonth;
			}
			
			string strYear_old = "";
			string strMonth_old = "";
			string strDay_old = "";
			
			current = DateTime.Now;
			strYear_old = current.Year.ToString();
			strMonth_old = current.Month.ToString();
			strDay_old = current.Day.ToString();
			
			if(Convert.ToInt32(strDay_old)==DateTime.DaysInMonth(Convert.ToInt32(strYear_old),Convert.ToInt32(strMonth_old)))
			{
				strDay_old = "1";
			}
			else
			{
				strMonth_old = (Convert.ToInt32(strMonth_old)-1).ToString();
				if(strMonth_old==("0"))
				{
					strMonth_old = "12";
					strYear_old = (Convert.ToInt32(strYear_old)-1).ToString();
				}
			}
			strMonth_old = strMonth_old.ToString();
			strDay_old = strDay_old.ToString();
			
			if(strMonth_old.Length==1)
			{
				strMonth_old = "0" + strMonth_old;
			}
			if(strDay_old.Length==1)
			{
				strDay_old = "0" + strDay_old;
			}

			// Load is outside any try, so a missing or malformed data.xml from the previous call
			// throws to the caller.
			XmlDocument xmlDoc2 = new XmlDocument();
			xmlDoc2.Load(dir + @"\data.xml");

			myKey = xmlDoc2.SelectSingleNode("TI1IBK01_H11101_OUT/K_TrxNum").Attributes[0].Value.ToString().Trim();
			myDate = xmlDoc2.SelectSingleNode("TI1IBK01_H11101_OUT/K_Date").Attributes[0].Value.ToString().Trim();
			
			// A K_Date of "0" stops the chain with a return of 1, and no request is made.
			if(myDate=="0")
			{
				return 1;
			}
			
			HTTPCApp.HTTPCAppClass objq;
			objq = new HTTPCApp.HTTPCAppClass();

			if(DateTime.DaysInMonth(Convert.ToInt32(strYear_old),Convert.ToInt32(strMonth_old)) < Convert.ToInt32(strDay_old))
			{
				strMonth_old = strMonth;
				strDay_old = "01";
			}
			
			string total;
			// The key and date read from the previous reply tell GetTradeList where to continue.
			total = objq.GetTradeList("FST_NEW_NEXT", strbankno, strpwd, strreg, strYear_old, strMonth_old, strDay_old, strYear, strMonth, strDay, myKey, myDate);
			
			StringBuilder sb = new StringBuilder();
			sb.Append(total);

			string s = sb.ToString();
			// A blank reply returns 0 before the file is written, so data.xml still holds the
			// previous page.
			if (s.Trim() == "")
			{
				ib_retrieve = false;
				return 0;
			}
			
			// The new reply overwrites data.xml and becomes the source of the key and date for the
			// next recursive call.
			FileStream fs = new FileStream(dir + @"\data.xml", FileMode.Create, FileAccess.Write);
			StreamWriter wr = new StreamWriter(fs);
			s = s.Replace("encoding=\"EUC-KR\"", "").Replace("\n\n", "");
			s = s.Replace("\n", "\r\n");
			wr.Write(s);
			wr.Close();
			fs.Close();

			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				xmlDoc.Load(dir + @"\data.xml");
			}
			catch
			{
				objq.Close();
				File.Delete(dir + @"\data.xml");
				
				ib_retrieve = false;
				
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;

				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음2");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				
				ib_ready = true;
				return 0;
			}
			string s9 = xmlDoc.DocumentElement.ChildNodes[24].InnerXml;
			
			XmlDocument xmlDoc_product = new XmlDocument();
			xmlDoc_product.LoadXml(s9);
			XmlNodeList xmlnode2 = xmlDoc_product.SelectNodes("/vector/data/TI1IBK01_H11101_OUT_REC_01");
			
			string product_name; 
			string product_price; 
			int re;
			int uploadcount = 0;
			string s1;
			foreach (XmlNode xNode in xmlnode2)
			{
				re = dw_list.InsertRow(0);
				uploadcount++;
				
				dw_list.SetItemDouble(re, "bankID", ii_bankID);
				dw_list.SetItemString(re, "bankName", is_bankName);
				
				// On continuation pages each value is read from the second attribute of its
				// element rather than the first.
				s = xNode.SelectSingleNode("TrxDate").Attributes[1].Value;
				product_price = xNode.SelectSingleNode("TrxAmt").Attributes[1].Value;
				product_name = xNode.SelectSingleNode("Summary2").Attributes[1].Value;
				s1 = xNode.SelectSingleNode("TrxAfterBalance ").Attributes[1].Value;
				string s2 = xNode.SelectSingleNode("DepPayPart").Attributes[1].Value;
				
				dw_list.SetItemString(re, "noteDate", s);
				dw_list.SetItemString(re, "o_bankdate", s);
				dw_list.SetItemDouble(re, "noteMoney", Convert.ToInt32(product_price));   
				if(s2.Equals("1"))
				{
					dw_list.SetItemString(re, "notetype", "1");
				}
				else
				{
					dw_list.SetItemString(re, "notetype", "2");
				}
				dw_list.SetItemDouble(re, "o_bankmoney", Convert.ToInt32(product_price));   
				dw_list.SetItemDouble(re, "bankremain", Convert.ToInt64(s1));   
				if(radioButton1.Checked)
				{
					dw_list.SetItemString(re, "acquaintance", product_name);
				}
				else
				{
					dw_list.SetItemString(re, "notememo", product_name);
				}
				dw_list.SetItemString(re, "o_bankmemo", product_name);
			}
			ib_retrieve = false;
			// myKey is the key read before this request. Another page is fetched only when that
			// key is not "0" and this page held exactly 50 records. The recursive call reads its
			// key and date from the data.xml just written.
			if(myKey!="0"&&uploadcount==50)
			{
				GatherFirstNext(strbankno, strpwd, strreg, ninq, ndat, s);
			}
			return uploadcount;
		}

		#endregion


		#region 하나은행

		/// <summary>
		/// Unlike GatherFirst, this method converts the raw reply to XML through the object and
		/// reads the fields by child position. It deletes data.xml after a successful parse.
		/// </summary>
		public int GatherHana(string strbankno, string strpwd, string strreg, int ninq, int ndat)
		{
			ib_ieLoaded = true;

			string strYear = "";
			string strMonth = "";
			string strDay = "";
			
			DateTime current = DateTime.Now;
			strYear = current.Year.ToString();
			strMonth = current.Month.ToString();
			strDay = current.Day.ToString();
			if(strDay.Length==1)
			{
				strDay = "0" + strDay;
			}
			if(strMonth.Length==1)
			{
				strMonth = "0" + strMonth;
			}
			
			string strYear_old = "";
			string strMonth_old = "";
			string strDay_old = "";
			
			current = DateTime.Now;
			strYear_old = current.Year.ToString();
			strMonth_old = current.Month.ToString();
			strDay_old = current.Day.ToString();
			
			if(Convert.ToInt32(strDay_old)==DateTime.DaysInMonth(Convert.ToInt32(strYear_old),Convert.ToInt32(strMonth_old)))
			{
				strDay_old = "1";
			}
			else
			{
				strMonth_old = (Convert.ToInt32(strMonth_old)-1).ToString();
				if(strMonth_old==("0"))
				{
					strMonth_old = "12";
					strYear_old = (Convert.ToInt32(strYear_old)-1).ToString();
				}
			}
			strMonth_old = strMonth_old.ToString();
			strDay_old = strDay_old.ToString();
			
			if(strMonth_old.Length==1)
			{
				strMonth_old = "0" + strMonth_old;
			}
			if(strDay_old.Length==1)
			{
				strDay_old = "0" + strDay_old;
			}
			
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 계좌정보 설정");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			string dir = Application.StartupPath;
			
			HTTPCApp.HTTPCAppClass objq;
			objq = new HTTPCApp.HTTPCAppClass();
			objq.SetTitle("유리트");
			objq.SetMsg("하나은행 조회중...");
			if(DateTime.DaysInMonth(Convert.ToInt32(strYear_old),Convert.ToInt32(strMonth_old)) < Convert.ToInt32(strDay_old))
			{
				strMonth_old = strMonth;
				strDay_old = "01";
			}
			string total;
			total = objq.GetTradeList("HANAF", strbankno, strpwd, strreg, strYear_old, strMonth_old, strDay_old, strYear, strMonth, strDay, "", "");
			
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 가져오기 시작");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			StringBuilder sb = new StringBuilder();
			sb.Append(total);
			
			total = sb.ToString();
			// ConvertToXML turns the raw "HANAF" reply into the XML text that is parsed below.
			total = objq.ConvertToXML("HANAF", total);
			
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 거래내역 분석중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			FileStream fs = new FileStream(dir + @"\data.xml", FileMode.Create, FileAccess.Write);
			// Encoding.Unicode writes UTF-16 with a byte order mark, which XmlDocument.Load
			// detects when it reads the file back.
			StreamWriter wr = new StreamWriter(fs,Encoding.Unicode);
			wr.Write(total);
			wr.Close();
			fs.Close();
			
			XmlDocument xmlDoc = new XmlDocument();
			try
			{
				xmlDoc.Load(dir + @"\data.xml");
			}
			catch
			{
				File.Delete(dir + @"\data.xml");
				
				ib_retrieve = false;
				objq.Close();
				
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;

				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;

				ib_ready = true;
				return 0;
			}
			XmlNode mynode = xmlDoc.DocumentElement;
			
			string product_name; 
			string product_price; 
			int re;
			int uploadcount = 0;
			string s;
			string t;
			string d;
			
			// While this is true, dw_list_EditChanged and the radio handlers skip their work, so
			// filling rows does not open the pop-up or write settings.
			ib_retrieve = true;
			try
			{
			for(int i=0;i<mynode.ChildNodes.Count;i++)
			{
				// The root's first child is skipped; every later child becomes one row.
				if(i!=0)
				{
					re = dw_list.InsertRow(0);
					dw_list.SetItemDouble(re, "bankID", ii_bankID);
					dw_list.SetItemString(re, "bankName", is_bankName);
					uploadcount++;
					// Fields are taken by child position: 15 is the date, 14 the amount, 10 the
					// text, 13 the balance and 17 the deposit or payment word.
					s = mynode.ChildNodes[i].ChildNodes[15].InnerText;
					product_price = mynode.ChildNodes[i].ChildNodes[14].InnerText;
					product_name = mynode.ChildNodes[i].ChildNodes[10].InnerText;
					t = mynode.ChildNodes[i].ChildNodes[13].InnerText;
					d = mynode.ChildNodes[i].ChildNodes[17].InnerText;
					// The last character of both amount and balance is always dropped. If an "E"
					// is then at the end, it is dropped too, and a 7-character result not ending
					// in "0" gets a "0" appended. Trace: "1234567EX" becomes "1234567E", then
					// "1234567", then "12345670"; "12345E," becomes "12345" and is left as is.
					product_price = product_price.Substring(0, product_price.Length - 1);
					t = t.Substring(0, t.Length - 1);
					if(product_price.EndsWith("E"))
					{
						product_price = product_price.Substring(0, product_price.Length - 1);
						if(!(product_price.EndsWith("0")) && product_price.Length == 7)
						{
							product_price = product_price + "0";
						}
					}
					if(t.EndsWith("E"))
					{
						t = t.Substring(0, t.Length - 1);
						if(!(t.EndsWith("0")) && t.Length == 7)
						{
							t = t + "0";
						}
					}
					dw_list.SetItemString(re, "noteDate", s);
					dw_list.SetItemString(re, "o_bankdate", s);
					// If the amount does not convert, the exception is ignored and noteMoney stays
					// unset for that row.
					try
					{
						dw_list.SetItemDouble(re, "noteMoney", Convert.ToInt32(product_price));
					}
					catch(Exception)
					{
					}
					// Only the exact word "입금" gives notetype "1"; any other text gives "2".
					if(d=="입금")
					{
						dw_list.SetItemString(re, "notetype", "1");
					}
					else
					{
						dw_list.SetItemString(re, "notetype", "2"); 
					}
					// This conversion has no guard; if it throws, the finally still clears
					// ib_retrieve, but data.xml and the object are left as they are.
					dw_list.SetItemDouble(re, "o_bankmoney", Convert.ToInt32(product_price));
					// A balance that still ends in "E" loses it here; a lone "E" becomes "0" so
					// the Int64 conversion gets a number.
					if(t.EndsWith("E"))
					{
						if(t.Length > 1)
						{
							t = t.Substring(0, t.Length - 1);
						}
						else
						{
							t = "0";
						}
					}
					dw_list.SetItemDouble(re, "bankremain", Convert.ToInt64(t));
					if(radioButton1.Checked)
					{
						dw_list.SetItemString(re, "acquaintance", product_name);
					}
					else
					{
						dw_list.SetItemString(re, "notememo", product_name);
					}
					dw_list.SetItemString(re, "o_bankmemo", product_name);
				}
			}	
			// The file is deleted only after every row converted; the load-failure path deletes it
			// separately.
			File.Delete(dir + @"\data.xml");
			
			}
			finally
			{
				ib_retrieve = false;
			}
			objq.Close();
			ib_retrieve = false;
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장 가져오기 완료");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			ib_ready = true;
			if(uploadcount==0)
			{
				ib_retrieve = false;
				listBoxStatus.Items.Add("[" + is_bankName + "] 통장에 새로 생성된 자료 없음");
				listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
				ib_ready = true;
			}
			return uploadcount;
		}
		
		#endregion

		/// <summary>
		/// Index 0 selects the Excel import type, and any other index selects the online type.
		/// </summary>
		public void setType(int ai_index)
		{
			if(ai_index==0)
			{
				radioButtonTypeExcel.Checked = true;
			}
			else
			{
				radioButtonTypeOnline.Checked = true;
			}
		}
		
		#region 제일은행
		
		/// <summary>
		/// Runs the GatherFirst fetch with is_sn characters 7 through 13 as the registration
		/// argument. is_sn must therefore be at least 13 characters long, or Substring throws.
		/// </summary>
		private void startFirst()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			int ninq = 0;
			int ndat = 2;
			int re = GatherFirst(is_bankAccount, is_bankPassword, is_sn.Substring(6, 7), ninq, ndat);
			// The message box appears only for a negative result, and 0 counts as success.
			if(0 > re)
			{
				MessageBox.Show("제일은행 계좌 정보를 가져오는데 문제가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
		}
		
		#endregion

		#region 하나은행
		
		/// <summary>
		/// Runs the GatherHana fetch with the first six characters of is_sn, so is_sn must hold at
		/// least six.
		/// </summary>
		private void startHana()
		{
			listBoxStatus.Items.Add(" ");
			listBoxStatus.Items.Add("[" + is_bankName + "] 통장의 은행 페이지 접속중");
			listBoxStatus.SelectedIndex = listBoxStatus.Items.Count - 1;
			
			int ninq = 0;
			int ndat = 3;
			int re = GatherHana(is_bankAccount, is_bankPassword, is_sn.Substring(0, 6), ninq, ndat);
			if(0 > re)
			{
				MessageBox.Show("하나은행 계좌 정보를 가져오는데 문제가 있습니다.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
		}
		#endregion


		private void pictureBoxBg_Click(object sender, EventArgs e)
		{
			dw_client_mini.Visible = false;
		}
		
		/// <summary>
		/// Releasing the mouse over the pop-up closes it and copies the selected name into the
		/// current dw_list row. DataWindow rows are 1-based, so a CurrentRow below 1 means nothing
		/// is selected.
		/// </summary>
		private void dataWindowControl1_MouseUp(object sender, MouseEventArgs e)
		{
			dw_client_mini.Visible = false;
			if(dw_client_mini.CurrentRow < 1)
			{
				return;
			}
			string ls_acquaintance = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "acquaintance");
			dw_list.SetItemString(dw_list.CurrentRow, "acquaintance", ls_acquaintance);
		}
		
		#region DataWindow 이벤트
		
		private void dw_list_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			// AcceptText commits the pending edit before the column check, so the key handling
			// works on the stored value.
			dw_list.AcceptText();
			
			if(dw_list.GetColumnName()=="acquaintance")
			{
				// Enter hands off to the pop-up's own key handler, which copies the selected name
				// and hides the list.
				if(e.KeyCode == Keys.Return)
				{
					dw_client_mini_DataWindowKeyDown(sender, e);
				}
				if(e.KeyCode == Keys.Down)
				{
					// Down, PageDown, Up and PageUp move the pop-up selection by 1 or 10 rows,
					// clamped to 1..RowCount. For example, from row 95 of 100, PageDown lands on
					// 100. Nothing moves while the pop-up has no current row.
					int li_currRow = dw_client_mini.CurrentRow;
					if(li_currRow > 0)
					{
						dw_client_mini.SelectRow(li_currRow, false);
						li_currRow++;
						if(li_currRow > dw_client_mini.RowCount)
						{
							li_currRow = dw_client_mini.RowCount;
						}
						dw_client_mini.SetRow(li_currRow);
						dw_client_mini.ScrollToRow(li_currRow);
						dw_client_mini.SelectRow(li_currRow, true);
					}
				}
				if(e.KeyCode == Keys.Next)
				{
					int li_currRow = dw_client_mini.CurrentRow;
					if(li_currRow > 0)
					{
						dw_client_mini.SelectRow(li_currRow, false);
						li_currRow = li_currRow + 10;
						if(li_currRow > dw_client_mini.RowCount)
						{
							li_currRow = dw_client_mini.RowCount;
						}
						dw_client_mini.SetRow(li_currRow);
						dw_client_mini.ScrollToRow(li_currRow);
						dw_client_mini.SelectRow(li_currRow, true);
					}
				}
				if(e.KeyCode == Keys.Up)
				{
					int li_currRow = dw_client_mini.CurrentRow;
					if(li_currRow > 0)
					{
						dw_client_mini.SelectRow(li_currRow, false);
						li_currRow--;
						if(li_currRow < 1)
						{
							li_currRow = 1;
						}
						dw_client_mini.SetRow(li_currRow);
						dw_client_mini.ScrollToRow(li_currRow);
						dw_client_mini.SelectRow(li_currRow, true);
					}
				}
				if(e.KeyCode == Keys.Prior)
				{
					int li_currRow = dw_client_mini.CurrentRow;
					if(li_currRow > 0)
					{
						dw_client_mini.SelectRow(li_currRow, false);
						li_currRow = li_currRow - 10;
						if(li_currRow < 1)
						{
							li_currRow = 1;
						}
						dw_client_mini.SetRow(li_currRow);
						dw_client_mini.ScrollToRow(li_currRow);
						dw_client_mini.SelectRow(li_currRow, true);
					}
				}
			}
		}
		
		/// <summary>
		/// Double-clicking the acquaintance cell reloads the pop-up from the database and then
		/// selects the entry matching the typed text.
		/// </summary>
		private void dw_list_DoubleClick(object sender, EventArgs e)
		{
			dw_list.AcceptText();
			
			if(dw_list.GetColumnName()=="acquaintance")
			{
				dw_client_mini.Visible = true;
				loadAcquaintance();
				searchCompany();
			}
		}

		/// <summary>
		/// Typing reuses the rows already loaded into the pop-up and only searches them; the
		/// database is reloaded by a double-click, not here.
		/// </summary>
		private void dw_list_EditChanged(object sender, Sybase.DataWindow.EditChangedEventArgs e)
		{
			if(ib_retrieve)
			{
				return;
			}
			dw_list.AcceptText();
			
			if(dw_list.GetColumnName()=="acquaintance")
			{
				dw_client_mini.Visible = true;
				searchCompany();
			}
		}
		
		#endregion
		
		/// <summary>
		/// Refills dw_client_mini from acquaintanceTable in name order and positions it beside the
		/// current dw_list row. Any exception while reading is swallowed and leaves the list partly
		/// filled. The connection is closed afterwards either way.
		/// </summary>
		private void loadAcquaintance()
		{
			if(oleDbConnection1.State==ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}
			dw_client_mini.Reset();
			int li_reple;
			
			try
			{
				string sql;
				sql = " select ";
				sql = sql + "\t\ta_id, acquaintance, a_address, a_tel, a_memo ";
				sql = sql + "\tfrom ";
				sql = sql + "\t\tacquaintanceTable ";
				sql = sql + " order by ";
				sql = sql + "\t\tacquaintance asc";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
				
				System.Data.OleDb.OleDbDataReader dr = oleDbCommand1.ExecuteReader();
				
				while(dr.Read())
				{
					li_reple = dw_client_mini.InsertRow(0);
					dw_client_mini.SetItemDouble(li_reple, "a_id", dr.GetInt32(0));
					// GetInt32 and GetString need a non-null value of the matching type. The other
					// three columns go through ToString, which accepts null values.
					dw_client_mini.SetItemString(li_reple, "acquaintance", dr.GetString(1));
					dw_client_mini.SetItemString(li_reple, "a_address", dr[2].ToString());
					dw_client_mini.SetItemString(li_reple, "a_tel", dr[3].ToString());
					dw_client_mini.SetItemString(li_reple, "a_memo", dr[4].ToString());
				}
				dr.Close();
				oleDbCommand1.Dispose();
			}
			catch(Exception e)
			{
				string xxx = e.Message;
			}
			
			oleDbConnection1.Close();
			
			// The pop-up's x is the acquaintance column's x plus 10.
			int li_acquaintanceX = Convert.ToInt32(dw_list.Describe("acquaintance.x")) + 12 - 2;
			int li_firstRowOnPage = Convert.ToInt32(dw_list.Describe("DataWindow.FirstRowOnPage").ToString());
			// y follows the current row's offset from the first visible row. Row 3 with first row
			// 1 gives 233 + 3*24 - 1 = 304. Beyond row 4 the popup height is subtracted instead,
			// so row 10 with first row 5 gives 233 + 5*24 - height.
			int li_acquaintanceY = 233 + (dw_list.CurrentRow - li_firstRowOnPage + 1) * 24 - 1;
			int li_height = dw_client_mini.Height;
			if(dw_list.CurrentRow > 4)
			{
				li_acquaintanceY = 233 + ((dw_list.CurrentRow - li_firstRowOnPage) * 24) - dw_client_mini.Height;
			}
			dw_client_mini.Location = new Point(li_acquaintanceX, li_acquaintanceY);
		}
		
		/// <summary>
		/// Selects the first pop-up entry whose trimmed name starts with the trimmed text in the
		/// current acquaintance cell, or row 1 when none matches. A null cell or an empty pop-up
		/// leaves the selection untouched.
		/// </summary>
		private void searchCompany()
		{
			dw_list.AcceptText();
			
			string ls_searchCompany = " ";
			if(!dw_list.IsItemNull(dw_list.CurrentRow, "acquaintance"))
			{
				ls_searchCompany = dw_list.GetItemString(dw_list.CurrentRow, "acquaintance").Trim();
			}
			else
			{
				return;
			}
			if(dw_client_mini.RowCount==0)
			{
				return;
			}
			
			int li_findRow;
			li_findRow = 1;
			for(int i = 1;i < dw_client_mini.RowCount + 1;i++)
			{
				// All highlights are cleared first so that only the match stays selected.
				dw_client_mini.SelectRow(i, false);
			}
			for(int i = 1;i < dw_client_mini.RowCount + 1;i++)
			{
				if(dw_client_mini.GetItemString(i, "acquaintance").Trim().StartsWith(ls_searchCompany))
				{
					li_findRow = i;
					break;
				}
			}
			if(li_findRow > dw_client_mini.RowCount)
			{
				li_findRow = 1;
			}
			if(dw_client_mini.RowCount > 0)
			{
				dw_client_mini.SetRow(li_findRow);
				dw_client_mini.SelectRow(li_findRow, true);
				dw_client_mini.ScrollToRow(li_findRow);
			}
		}
		
		/// <summary>
		/// Enter closes the pop-up and, when it has rows, writes its current row's name into the
		/// current dw_list row.
		/// </summary>
		private void dw_client_mini_DataWindowKeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				dw_client_mini.Visible = false;
				if(dw_client_mini.RowCount==0)
				{
					return;
				}
				string ls_acquaintance = dw_client_mini.GetItemString(dw_client_mini.CurrentRow, "acquaintance");
				dw_list.SetItemString(dw_list.CurrentRow, "acquaintance", ls_acquaintance);
			}
		}

		/// <summary>
		/// The pop-up is hidden only when ib_moveChk is set. The flag is cleared on every
		/// mouse-down, so one set covers a single click.
		/// </summary>
		private void dw_list_MouseDown(object sender, MouseEventArgs e)
		{
			if(dw_client_mini.Visible)
			{
				if(ib_moveChk)
				{
					dw_client_mini.Visible = false;
				}
			}
			ib_moveChk = false;
		}
		
		/// <summary>
		/// Moves the memo text of every row into acquaintance. Unless a fetch is filling rows, it
		/// stores bankToNoteSetMemo = 0. The UPDATE has no WHERE, so it sets every row of
		/// lanrerelSetupTable.
		/// </summary>
		private void radioButton1_CheckedChanged(object sender, EventArgs e)
		{
			dw_list.AcceptText();
			if(radioButton1.Checked)
			{
				for(int i = 1;i < dw_list.RowCount + 1;i++)
				{
					dw_list.SetItemString(i, "acquaintance", dw_list.GetItemString(i, "notememo"));
					dw_list.SetItemString(i, "notememo", " ");
				}
			}
			
			// Both radio buttons raise CheckedChanged when the choice moves, one for unchecking,
			// and the Checked tests let only the newly checked button act. Row contents move even
			// during a fetch, but the setting is written only outside one.
			if(ib_retrieve)
			{
				return;
			}
			if(radioButton1.Checked)
			{
				if(oleDbConnection1.State==ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}
				
				string sql;
				
				sql = " update ";
				sql = sql + "\t\tlanrerelSetupTable ";
				sql = sql + "\tset ";
				sql = sql + "\t\tbankToNoteSetMemo = 0 ";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				
				oleDbConnection1.Close();
			}
		}
		
		/// <summary>
		/// Mirror of radioButton1_CheckedChanged: it moves each row's acquaintance text into
		/// notememo, leaves " " behind, and stores bankToNoteSetMemo = 1 in every row of
		/// lanrerelSetupTable.
		/// </summary>
		private void radioButton2_CheckedChanged(object sender, EventArgs e)
		{
			dw_list.AcceptText();
			if(radioButton2.Checked)
			{
				for(int i = 1;i < dw_list.RowCount + 1;i++)
				{
					dw_list.SetItemString(i, "notememo", dw_list.GetItemString(i, "acquaintance"));
					dw_list.SetItemString(i, "acquaintance", " ");
				}
			}
			
			if(ib_retrieve)
			{
				return;
			}
			if(radioButton2.Checked)
			{
				if(oleDbConnection1.State==ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}
				
				string sql;
				
				sql = " update ";
				sql = sql + "\t\tlanrerelSetupTable ";
				sql = sql + "\tset ";
				sql = sql + "\t\tbankToNoteSetMemo = 1 ";
				
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				
				oleDbConnection1.Close();
			}
		}

		private void labelHowToBank_Click(object sender, EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Changing the batch type clears the value, its ID and its type, so a value picked for one
		/// type is not kept for another.
		/// </summary>
		private void comboBoxBatchType_SelectedIndexChanged(object sender, EventArgs e)
		{
			textBoxBatchData.Text = "";
			textBoxBatchDataID.Text = "";
			textBoxBatchDataType.Text = "";
		}
		
		/// <summary>
		/// For batch type index 1 the value comes from uc_itemTree1 rather than typing. Focus moves
		/// back to the combo box so the text box is not edited directly.
		/// </summary>
		private void textBoxBatchData_Enter(object sender, EventArgs e)
		{
			if(comboBoxBatchType.SelectedIndex==1)
			{
				ib_textBoxTree = true;
				uc_itemTree1.Visible = true;
				comboBoxBatchType.Focus();
			}
		}

		/// <summary>
		/// Same as the Enter handler, so a mouse click that does not move focus still opens the
		/// tree.
		/// </summary>
		private void textBoxBatchData_MouseDown(object sender, MouseEventArgs e)
		{
			if(comboBoxBatchType.SelectedIndex==1)
			{
				ib_textBoxTree = true;
				uc_itemTree1.Visible = true;
				comboBoxBatchType.Focus();
			}
		}
	}
}
