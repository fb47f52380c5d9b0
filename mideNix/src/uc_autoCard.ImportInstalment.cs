/*
 * Handles card transaction import on the user control. loadCardData fills three parallel combo
 * boxes (card name, company label, card ID), where index 0 is a placeholder.
 * labelRegisterCardData_Click reads the selected index from those combos, sets is_card and
 * ii_cardID, picks a per-company file reader, and then calls checkCardDivideMonth. For installment
 * cards, checkCardDivideMonth splits each purchase row into monthly rows whose pay dates skip
 * weekends and calendar holidays. Most methods reuse the oleDbCommand1 field and open
 * oleDbConnection2 only when it is closed; the tree picker handlers write the chosen category
 * either into the current dw_list row or into the batch text boxes.
 */
#pragma warning disable SYSLIB0011, S112, S2259, S2583, S2589, S3457, S3626, S4487

using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Data.OleDb;
using Excel = Microsoft.Office.Interop.Excel;
using Sybase.DataWindow;

namespace mideNix
{
	public partial class uc_autoCard : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Each move sets ib_moveChk, clears ib_focusChk and unprotects the notedate, notetree and
		/// paydate columns, even when the pointer has not moved. F8 is sent and the pending edit
		/// committed at most once per 500 ms. For example, with idt_clickTime at 0, moves at 200 ms
		/// and 450 ms do nothing more, and a move at 600 ms fires and restarts the window.
		/// </summary>
		private void dw_list_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			ib_moveChk = true;
			ib_focusChk = false;

			dw_list.Modify("notedate.protect = '0'");
			dw_list.Modify("notetree.protect = '0'");
			dw_list.Modify("paydate.protect = '0'");

			// A MouseMove raised again at the same point returns here, so it never refreshes
			// idt_clickTime.
			if (ip_nowMousePosition == e.Location)
			{
				return;
			}

			ip_nowMousePosition = e.Location;

			var ts = DateTime.Now.Subtract(idt_clickTime);
			double DiffTime = ts.TotalMilliseconds;
			if (DiffTime > 500)
			{
				SendKeys.Send("{F8}");

				dw_list.AcceptText();

				idt_clickTime = DateTime.Now;
			}
		}

		// Fetches the full treename from the DB tree.
		private string getFullTreePath(long ai_treeID)
		{
			string ls_sql;
			string ls_treeName = "";

			// The method walks up the parent chain one query per level, prepending each treeName
			// with ⇒, until treeParent is 0. For example, ID 12 named B with parent 5, and 5 named
			// A with parent 0, gives "A⇒B".
			string ls_From = ai_treeID.ToString();
			string ls_type;
			int li_From;
			bool oleDbChk = false;
			// The connection is opened only if it was closed, but it is closed at the end of the
			// method either way.
			if (oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				oleDbChk = true;
			}
			else
			{
				oleDbChk = false;
			}

			try
			{
				if (oleDbChk)
				{
					oleDbConnection2.Open();
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "e2");
			}

			// The long ID goes through text to Int32, so an ID beyond the Int32 range throws
			// OverflowException here.
			li_From = Convert.ToInt32(ls_From);
			ls_type = "지출";

			ls_treeName = "";
			while (li_From != 0)
			{
				ls_sql = " select ";
				ls_sql += "		treeParent, treeName, treeType ";
				ls_sql += "	from ";
				ls_sql += "		treeTable ";
				ls_sql += " where ";
				ls_sql += "		treeID = " + li_From.ToString() + ""; // ID
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
				OleDbDataReader objResult = oleDbCommand1.ExecuteReader();

				// A missing ID ends the walk and replaces the whole path with a placeholder
				// message. If the very first ID is missing, ls_type keeps its initial expense
				// value, so that message is returned instead of "-1".
				if (!objResult.HasRows)
				{
					li_From = 0;
					ls_treeName = " [삭제된 항목] 항목 정리가 필요합니다!";
					objResult.Close();
				}
				else
				{
					while (objResult.Read())
					{
						if (ls_treeName.Trim().Length > 0)
						{
							ls_treeName = objResult.GetString(1) + "⇒" + ls_treeName;
						}
						else
						{
							ls_treeName = objResult.GetString(1);
						}

						// The parent becomes the next ID to look up, and 0 ends the outer loop.
						li_From = objResult.GetInt32(0);
						ls_type = objResult.GetString(2);
					}
				}

				objResult.Close();
			}

			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			// ls_type is overwritten at every level, so only the root's treeType decides whether
			// the path is accepted.
			if (ls_type != "지출")
			{
				MessageBox.Show("카드 거래 가져오기는 지출 분류 항목으로만 등록할 수 있습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return "-1";
			}

			return ls_treeName;

		}

		private void uc_itemTree1_VisibleChanged(object sender, System.EventArgs e)
		{
			string ls_treeName = "";
			int li_treeTableID = 0;
			string ls_type = "";
			string ls_type2 = "";

			// Work is done only when the picker is hidden. Showing the picker just resets its
			// tree.
			if (uc_itemTree1.Visible == false)
			{
				// A picker that closed without applying cancels any pending batch assignment.
				if (uc_itemTree1.getApplied() == false)
				{
					ib_textBoxTree = false;
					return;
				}

				li_treeTableID = Convert.ToInt32(uc_itemTree1.getSelectedNode());
				ls_treeName = getFullTreePath(li_treeTableID);
				if (ls_treeName == "-1")
				{
					ib_textBoxTree = false;
					return;
				}

				ls_type = uc_itemTree1.getSelecetedNodeName();
				// ls_type2 is the root's name: the text before the first ⇒, or the whole path when
				// the node has no parent. For "A⇒B" it is "A".
				int li_pos = ls_treeName.IndexOf("⇒", 0);
				if (li_pos < 0)
				{
					li_pos = ls_treeName.Length;
				}
				ls_type2 = ls_treeName.Substring(0, li_pos);

				// In batch mode the choice fills the three batch text boxes instead of the current
				// row. An income root is rejected before they are filled.
				if (ib_textBoxTree)
				{
					if (ls_type2 == "수입")
					{
						MessageBox.Show("카드 거래 가져오기는 지출 또는 자산관리 분류 항목만 지정 가능합니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						ib_textBoxTree = false;
						return;
					}

					textBoxBatchData.Text = ls_type;
					textBoxBatchDataID.Text = li_treeTableID.ToString();
					textBoxBatchDataType.Text = ls_type2;
					ib_textBoxTree = false;
					return;
				}

				// 거래 항목 유형과 분류 항목 유형 비교하여, 올바르지 않으면 되돌려준다.
				if (ls_type2 == "수입")
				{
					if (dw_list.GetItemString(dw_list.CurrentRow, "notetype") == "2")
					{
						MessageBox.Show("[통장 출금] 유형일때 [수입] 분류 항목으로 설정할 수 없습니다", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);

						return;
					}
				}
				else
				{
					if (ls_type2 == "지출")
					{
						if (dw_list.GetItemString(dw_list.CurrentRow, "notetype") == "1")
						{
							MessageBox.Show("[통장 입금] 유형일때 [지출] 분류 항목으로 설정할 수 없습니다", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);

							return;
						}
					}
				}

				// The tree ID, the selected node's name and savechk "Y" are written to the current
				// row, and AcceptText commits them. Focus then stays on the notememo column.
				dw_list.Focus();
				dw_list.SetColumn("notememo");
				dw_list.SetRow(dw_list.CurrentRow);
				dw_list.SetItemDouble(dw_list.CurrentRow, "treeid", li_treeTableID);
				dw_list.SetItemString(dw_list.CurrentRow, "notetree", ls_type);
				dw_list.SetItemString(dw_list.CurrentRow, "savechk", "Y");
				dw_list.AcceptText();
				dw_list.Focus();
				dw_list.SetColumn("notememo");
				dw_list.AcceptText();


				dw_list.SetColumn("notememo");
				dw_list.AcceptText();
			}
			else
			{
				uc_itemTree1.resetTree();
			}
		}

		private void uc_itemTree1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The grab point is stored in the picker's own coordinates, so the move handler can
			// drag the control by that same point.
			ipt_mousePoint = new System.Drawing.Point(e.X, e.Y);
		}

		private void uc_itemTree1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				int x, y;

				// e is relative to the picker, which moves with the mouse. The difference from the
				// grab point is therefore the drag step, and adding it to Location keeps the
				// pointer on the grabbed spot.
				x = e.X - ipt_mousePoint.X;
				y = e.Y - ipt_mousePoint.Y;

				uc_itemTree1.Location = new Point(uc_itemTree1.Location.X + x, uc_itemTree1.Location.Y + y);
			}
		}

		private void uc_autoCard_Load(object sender, EventArgs e)
		{
		}
		public void loadCardData()
		{
			// dw_client_mini is moved off-screen and later hidden while the card lists are
			// rebuilt.
			dw_client_mini.Location = new System.Drawing.Point(5000, 5000);
			string ls_sql = "";

			comboBoxCard.Items.Clear();
			comboBoxCardCompany.Items.Clear();
			comboBoxCardID.Items.Clear();

			// The three combos are filled in step, with a placeholder at index 0. Index i in each
			// list then describes the same card, which is what labelRegisterCardData_Click and
			// getFromAllAt rely on.
			comboBoxCard.Items.Add("[신용/체크 카드 목록]");
			comboBoxCardCompany.Items.Add(" ");
			comboBoxCardID.Items.Add("0");

			if (oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}

			// Only cards with cardStatus 'Y' and cardVisible 1 are listed, in cardOrder order.
			ls_sql = " select ";
			ls_sql += "		cardid, cardmemo, cardCompany, cardType ";
			ls_sql += "	from ";
			ls_sql += "		cardTable ";
			ls_sql += "	where ";
			ls_sql += "		cardStatus = 'Y' ";
			ls_sql += "		and cardVisible = 1 ";
			ls_sql += "	order by ";
			ls_sql += "		cardOrder asc ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
			OleDbDataReader objResult = oleDbCommand1.ExecuteReader();
			while (objResult.Read())
			{
				comboBoxCard.Items.Add(objResult.GetString(1));
				comboBoxCardID.Items.Add(objResult.GetInt32(0).ToString());

				// A cardType of 9 gets one fixed company label no matter what its cardCompany is.
				// Otherwise cardCompany codes 0 to 20 map to display labels, which the click
				// handler later matches by prefix.
				if (objResult.GetInt32(3) == 9)
				{
					comboBoxCardCompany.Items.Add("올앳카드");
				}
				else
				{
					if (objResult.GetInt32(2) == 0)
					{
						comboBoxCardCompany.Items.Add("비씨카드");
					}
					else if (objResult.GetInt32(2) == 1)
					{
						comboBoxCardCompany.Items.Add("국민카드");
					}
					else if (objResult.GetInt32(2) == 2)
					{
						comboBoxCardCompany.Items.Add("신한(엘지)카드");
					}
					else if (objResult.GetInt32(2) == 3)
					{
						comboBoxCardCompany.Items.Add("경남비씨");
					}
					else if (objResult.GetInt32(2) == 4)
					{
						comboBoxCardCompany.Items.Add("기업비씨");
					}
					else if (objResult.GetInt32(2) == 5)
					{
						comboBoxCardCompany.Items.Add("농협카드");
					}
					else if (objResult.GetInt32(2) == 6)
					{
						comboBoxCardCompany.Items.Add("다이너스");
					}
					else if (objResult.GetInt32(2) == 7)
					{
						comboBoxCardCompany.Items.Add("대구비씨");
					}
					else if (objResult.GetInt32(2) == 8)
					{
						comboBoxCardCompany.Items.Add("롯데카드");
					}
					else if (objResult.GetInt32(2) == 9)
					{
						comboBoxCardCompany.Items.Add("부산비씨");
					}
					else if (objResult.GetInt32(2) == 10)
					{
						comboBoxCardCompany.Items.Add("삼성카드");
					}
					else if (objResult.GetInt32(2) == 11)
					{
						comboBoxCardCompany.Items.Add("씨티카드");
					}
					else if (objResult.GetInt32(2) == 12)
					{
						comboBoxCardCompany.Items.Add("신한카드");
					}
					else if (objResult.GetInt32(2) == 13)
					{
						comboBoxCardCompany.Items.Add("외환카드");
					}
					else if (objResult.GetInt32(2) == 14)
					{
						comboBoxCardCompany.Items.Add("우리카드");
					}
					else if (objResult.GetInt32(2) == 15)
					{
						comboBoxCardCompany.Items.Add("제일비씨");
					}
					else if (objResult.GetInt32(2) == 16)
					{
						comboBoxCardCompany.Items.Add("신한(조흥)카드");
					}
					else if (objResult.GetInt32(2) == 17)
					{
						comboBoxCardCompany.Items.Add("하나카드");
					}
					else if (objResult.GetInt32(2) == 18)
					{
						comboBoxCardCompany.Items.Add("현대카드");
					}
					else if (objResult.GetInt32(2) == 19)
					{
						comboBoxCardCompany.Items.Add("백화점카드");
					}
					else if (objResult.GetInt32(2) == 20)
					{
						comboBoxCardCompany.Items.Add("비자카드");
					}
				}
			}

			// The reader, command and connection are all released before the placeholder is
			// selected.
			objResult.Close();
			oleDbCommand1.Dispose();
			oleDbConnection2.Close();

			comboBoxCard.SelectedIndex = 0;

			dw_client_mini.Visible = false;
		}

		private void labelRegisterCardData_Click(object sender, EventArgs e)
		{
			// timer1 runs for the whole import. Every exit path below stops it and calls
			// aniMoveReset.
			timer1.Start();

			bool loadChk = true;
			int li_index = comboBoxCard.SelectedIndex;


			// Index 0 is the placeholder entry, so nothing is imported until a real card is
			// picked.
			if (li_index == 0)
			{
				timer1.Stop();
				aniMoveReset();

				MessageBox.Show("[신용/체크 카드 목록] 에서 카드를 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			dw_list.Reset();
			checkBoxSelectAll.Checked = false;
			// is_card and ii_cardID are read from the same index of the parallel combos.
			// checkCardDivideMonth and the readers' error messages depend on them.
			is_card = comboBoxCardCompany.Items[li_index].ToString();
			ii_cardID = Convert.ToInt32(comboBoxCardID.Items[li_index].ToString());

			// The branch order matters. Labels that start with the Shinhan prefix go to
			// getFromShinhan before the check for the BC substring, and labels that contain it
			// anywhere go to getFromBC. The two Hana-family prefixes share getFromHana.
			if (is_card.StartsWith("삼성"))
			{
				loadChk = getFromSamsung();
			}
			else if (is_card.StartsWith("우리"))
			{
				loadChk = getFromWoori();
			}
			else if (is_card.StartsWith("농협"))
			{
				loadChk = getFromNH();
			}
			else if (is_card.StartsWith("롯데"))
			{
				loadChk = getFromLotte();
			}
			else if (is_card.StartsWith("엘지") || is_card.StartsWith("신한"))
			{
				loadChk = getFromShinhan();
			}
			else if (is_card.IndexOf("비씨") > -1)
			{
				loadChk = getFromBC();
			}
			else if (is_card.StartsWith("씨티"))
			{
				loadChk = getFromCity();
			}
			else if (is_card.StartsWith("현대"))
			{
				loadChk = getFromHyundai();
			}
			else if (is_card.StartsWith("국민"))
			{
				loadChk = getFromKB();
			}
			else if (is_card.StartsWith("외환"))
			{
				loadChk = getFromHana();
			}
			else if (is_card.StartsWith("하나"))
			{
				loadChk = getFromHana();
			}
			else if (is_card.StartsWith("올앳"))
			{
				loadChk = getFromAllAt();
			}
			else
			{
				// An unsupported company leaves loadChk true. The list was just reset, so the
				// empty-file warning below is shown as well.
				MessageBox.Show("고객센터로 문의주시면 빠른 시간내로 지원해드리겠습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// The installment split runs after every branch, including failed or cancelled loads.
			// It only acts on rows with paytype 2 or more.
			checkCardDivideMonth();


			for (int m = 1; m < (dw_list.RowCount) + (1); m++)
			{
				dw_list.SelectRow(m, false);
			}

			// A successful load that produced no rows gets a warning, whose wording depends on
			// whether duplicate removal was on.
			if (loadChk && dw_list.RowCount == 0)
			{
				if (checkBoxDuplicate.Checked)
				{
					MessageBox.Show("엑셀 파일에서 중복 제거를 확인하였습니다." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "중복 제거된 엑셀 파일에 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show("엑셀 파일에 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
			timer1.Stop();
			aniMoveReset();
		}

		private string checkDateByHoliday(string as_date)
		{
			bool isCheck = true;
			// as_date must be yyyyMMdd and a real calendar date, or the DateTime constructor
			// throws. The date moves forward one day at a time until isHoliday is false, so month
			// and year ends are handled by AddDays. For example, 20240106 (Saturday) goes to
			// 20240107 (Sunday) and returns 20240108 if that Monday is not in the calendar.
			DateTime dtTime = new DateTime(
				Convert.ToInt32(as_date.Substring(0, 4)),
				Convert.ToInt32(as_date.Substring(4, 2)),
				Convert.ToInt32(as_date.Substring(6, 2))
				);

			string ls_date = "";
			while (isCheck)
			{
				// The date is rebuilt with zero padding on each pass, so the result has the same
				// yyyyMMdd form as the input.
				ls_date = dtTime.Year.ToString();
				if (dtTime.Month < 10)
				{
					ls_date += "0" + dtTime.Month.ToString();
				}
				else
				{
					ls_date += dtTime.Month.ToString();
				}

				if (dtTime.Day < 10)
				{
					ls_date += "0" + dtTime.Day.ToString();
				}
				else
				{
					ls_date += dtTime.Day.ToString();
				}

				if (isHoliday(ls_date))
				{
					dtTime = dtTime.AddDays(1d);
				}
				else
				{
					break;
				}
			}

			return ls_date;
		}

		/// <summary>
		/// Weekends are answered without touching the database. Otherwise a new connection to
		/// lanrerelCalendar.mdb in the startup folder is made on every call, so it is always closed
		/// on entry and oleDbChk is always true.
		/// </summary>
		private bool isHoliday(string as_date)
		{
			string sql;
			string ls_holidayTmp = "";
			string ls_holiday;
			lunar_t stLunar = new lunar_t();

			bool oleDbChk = false;

			DateTime dtTime = new DateTime(
				Convert.ToInt32(as_date.Substring(0, 4)),
				Convert.ToInt32(as_date.Substring(4, 2)),
				Convert.ToInt32(as_date.Substring(6, 2))
				);

			// DayOfWeek.ToString gives the English enum name whatever the culture, so these
			// literal comparisons hold.
			ls_holidayTmp = dtTime.DayOfWeek.ToString();
			if (ls_holidayTmp == "Sunday" || ls_holidayTmp == "Saturday")
			{
				return true;
			}

			OleDbConnection oleDbCon = new OleDbConnection();
			string runPath = Application.StartupPath;
			oleDbCon.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";" +
										"Data Source=\"" + runPath + "\\lanrerelCalendar.mdb\";" +
										"User ID=Admin;" +
										"Jet OLEDB:DataBase Password=<db-password>";

			if (oleDbCon.State == ConnectionState.Closed)
			{
				oleDbChk = true;
			}
			else
			{
				oleDbChk = false;
			}

			if (oleDbChk)
			{
				oleDbCon.Open();
			}

			sql = " select ";
			sql += "		calHoliday ";
			sql += "	from ";
			sql += "		calendar ";
			sql += "	where ";
			sql += "		(calType = '국경일' or ";
			sql += "		calType = '국가기념일' or ";
			sql += "		calType = '절기' or ";
			sql += "		calType = '명절' ) and";
			sql += "		calKind = '양력' and ";
			// Solar entries are stored with year 9999, so a date matches a holiday by month and
			// day in any year.
			sql += "		caldate = '9999" + as_date.Substring(4, 4) + "'";
			oleDbCommand1 = new OleDbCommand(sql, oleDbCon);

			try
			{
				// ExecuteScalar returns null when no row matches, and the ToString on it throws.
				// The catch turns that into "", which means not a holiday.
				ls_holidayTmp = oleDbCommand1.ExecuteScalar().ToString();
			}
			catch (Exception e)
			{
				_ = e.Message;
				ls_holidayTmp = "";
			}

			if (ls_holidayTmp == "Y")
			{
				if (oleDbChk)
				{
					oleDbCon.Close();
				}
				return true;
			}
			else
			{
				// 음력 계산
				SolarToLunar(
					Convert.ToInt32(as_date.Substring(0, 4)),
					Convert.ToInt32(as_date.Substring(4, 2)),
					Convert.ToInt32(as_date.Substring(6, 2)),
					ref stLunar);

				if (stLunar.month > 9)
				{
					ls_holiday = stLunar.month.ToString();
				}
				else
				{
					ls_holiday = "0" + stLunar.month.ToString();
				}

				if (stLunar.day > 9)
				{
					ls_holiday += stLunar.day.ToString();
				}
				else
				{
					ls_holiday += "0" + stLunar.day.ToString();
				}


				sql = " select ";
				sql += "		calHoliday ";
				sql += "	from ";
				sql += "		calendar ";
				sql += "	where ";
				sql += "		(calType = '국경일' or ";
				sql += "		calType = '국가기념일' or ";
				sql += "		calType = '절기' or ";
				sql += "		calType = '명절' ) and";
				sql += "		calKind = '음력' and ";
				sql += "		caldate = '9999" + ls_holiday + "' ";

				oleDbCommand1 = new OleDbCommand(sql, oleDbCon);

				try
				{
					ls_holidayTmp = oleDbCommand1.ExecuteScalar().ToString();
				}
				catch (Exception e)
				{
					_ = e.Message;
					ls_holidayTmp = "";
				}

				if (ls_holidayTmp == "Y")
				{
					if (oleDbChk)
					{
						oleDbCon.Close();
					}
					return true;
				}
			}
			// The per-call connection is closed on every path that gets this far.
			if (oleDbChk)
			{
				oleDbCon.Close();
			}
			return false;
		}

		// 할부 계산
		private void checkCardDivideMonth()
		{
			string ls_sql = "";
			string ls_date = "";
			int li_index;
			int li_col = 0;
			long ll_balDay = 0;
			long ll_year = 0;
			long ll_month = 0;
			long ll_day = 0;
			long ll_balType = 0;

			if (oleDbConnection2.State == System.Data.ConnectionState.Closed)
			{
				oleDbConnection2.Open();
			}

			// The card is taken from ii_cardID, which labelRegisterCardData_Click sets just before
			// calling this method.
			li_index = ii_cardID;

			ls_sql = " select ";
			ls_sql += "		cardType ";
			ls_sql += "	from ";
			ls_sql += "		cardTable ";
			ls_sql += "	where ";
			ls_sql += "		cardid = " + li_index.ToString() + "";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
			// Only cards whose cardType reads "2" are split. Any other card closes the connection
			// and returns with its rows untouched.
			if (oleDbCommand1.ExecuteScalar().ToString() != "2")
			{
				oleDbCommand1.Dispose();
				oleDbConnection2.Close();
				return;
			}
			oleDbCommand1.Dispose();

			for (int row = 1; row < (dw_list.RowCount) + (1); row++)
			{
				// Rows with paytype below 2 (single payment) and rows whose payposition is already
				// set are skipped. The second check makes the copies inserted below skip
				// themselves as the loop reaches them.
				if (dw_list.GetItemDouble(row, "paytype") < 2)
				{
					continue;
				}
				if (dw_list.GetItemDouble(row, "payposition") != 0)
				{
					continue;
				}
				int li_paytype = Convert.ToInt32(dw_list.GetItemDouble(row, "paytype"));
				Convert.ToInt64(dw_list.GetItemDouble(row, "notemoney"));

				if (li_paytype < 1)
				{
					continue;					// 일시불계산
				}

				// Integer division gives each installment's amount. For example, 100000 over 3
				// gives 33333, and the remainder is corrected after the copies are made.
				long ll_oldMoney = Convert.ToInt64(dw_list.GetItemDouble(row, "notemoney"));
				long ll_money = Convert.ToInt64(ll_oldMoney / li_paytype);
				dw_list.SetItemDouble(row, "notemoney", ll_money);
				dw_list.SetItemDouble(row, "payposition", 1d);
				dw_list.SetItemDouble(row, "paytype", li_paytype);
				dw_list.SetItemString(row, "paymonthtext", "1 / " + li_paytype);


				// Get the card settings.
				ls_sql = " select ";
				ls_sql += "		cardPayDay, cardDateFrom, cardDateTo, cardCompany ";
				ls_sql += "	from ";
				ls_sql += "		cardTable ";
				ls_sql += "	where ";
				ls_sql += "		cardid = " + li_index.ToString() + "";
				oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection2);
				OleDbDataReader objResult = oleDbCommand1.ExecuteReader();
				while (objResult.Read())
				{
					// Settings are read again for every split row. The pay day comes from
					// cardPayDay, ll_balDay from characters 1 to 2 of cardDateFrom, and ll_balType
					// from the first character of cardDateTo.
					ll_day = Convert.ToInt32(objResult.GetString(0));						// 결제일
					ll_balDay = Convert.ToInt64(objResult.GetString(1).Substring(1, 2));	// 매출기준일
					Convert.ToInt64(objResult.GetString(2).Substring(1, 2));
					ll_balType = Convert.ToInt32(objResult.GetString(2).Substring(0, 1));
				}
				objResult.Close();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();

				ll_year = Convert.ToInt32(dw_list.GetItemString(row, "notedate").Substring(0, 4));
				ll_month = Convert.ToInt32(dw_list.GetItemString(row, "notedate").Substring(4, 2));
				li_col = Convert.ToInt32(dw_list.GetItemString(row, "notedate").Substring(6, 2));


				// The first pay month is the purchase month plus 0, 1 or 2, chosen by ll_balDay,
				// the purchase day and ll_balType. For example, a purchase on 20240315 with
				// ll_balDay 14 and ll_balType 1 takes the first branch and adds 2, giving May.
				if (ll_balDay > 1)	// 당월은 전월로 간주하고 계산
				{
					if (li_col >= ll_balDay)
					{
						if (ll_balType == 0)
						{
							ll_month = ll_month + 2;
						}
						else if (ll_balType == 1)
						{
							ll_month = ll_month + 2;
						}
						else
						{
							ll_month++;
						}
					}
					else
					{
						if (ll_balType == 0)
						{
							ll_month = ll_month + 2;
						}
						else if (ll_balType == 1)
						{
							ll_month++;
						}
					}
				}
				else
				{
					if (ll_balType == 0)
					{
						ll_month = ll_month + 2;
					}
					else if (ll_balType == 1)
					{
						ll_month++;
					}
				}

				// At most 2 is added to month 12, so 13 and 14 are the only overflow values and
				// wrap into the next year.
				if (ll_month == 13)
				{
					ll_month = 1;
					ll_year++;
				}
				if (ll_month == 14)
				{
					ll_month = 2;
					ll_year++;
				}

				ls_date = ll_year.ToString();
				if (ll_month < 10)
				{
					ls_date += "0" + ll_month.ToString();
				}
				else
				{
					ls_date += ll_month.ToString();
				}

				// The card's pay day is used as-is. A day that the target month lacks, such as 31
				// in a 30-day month, makes checkDateByHoliday throw.
				if (ll_day < 10)
				{
					ls_date += "0" + ll_day.ToString();
				}
				else
				{
					ls_date += ll_day.ToString();
				}

				// 공휴일 검사 ( 토,일, 국경일, 명절 검사 )
				ls_date = checkDateByHoliday(ls_date);

				
				dw_list.SetItemString(row, "paydate", ls_date);

				// ib_copyChk is set while rows are copied and cleared after the whole pass.
				ib_copyChk = true;
				int li_row = row;
				int li_newrow;
				li_newrow = li_row;
				for (int li_count = 2; li_count < (li_paytype) + (1); li_count++)
				{
					// Each copy of the original row is inserted at the original position, pushing
					// the earlier rows down, and li_row follows the original. For 3 installments,
					// the rows end up in the order "3 / 3", "2 / 3", "1 / 3".
					dw_list.RowsCopy(li_row, li_row, DataBuffer.Primary, dw_list, li_newrow,
							DataBuffer.Primary);
					li_row++;
					dw_list.SetItemDouble(li_newrow, "payposition", li_count);
					dw_list.SetItemDouble(li_newrow, "paytype", li_paytype);
					dw_list.SetItemString(li_newrow, "paymonthtext", li_count.ToString() + " / " + li_paytype);

					// Later installments go forward one month from the unshifted first month with
					// the same pay day. A holiday shift in one month does not carry into the next.
					ll_month++;

					if (ll_month == 13)
					{
						ll_month = 1;
						ll_year++;
					}
					if (ll_month == 14)
					{
						ll_month = 2;
						ll_year++;
					}

					ls_date = ll_year.ToString();
					if (ll_month < 10)
					{
						ls_date += "0" + ll_month.ToString();
					}
					else
					{
						ls_date += ll_month.ToString();
					}

					if (ll_day < 10)
					{
						ls_date += "0" + ll_day.ToString();
					}
					else
					{
						ls_date += ll_day.ToString();
					}

					ls_date = checkDateByHoliday(ls_date);
					dw_list.SetItemString(li_newrow, "paydate", ls_date);

				}

				// The original row, which is position 1 and tracked by li_row, absorbs the
				// remainder. With 100000 over 3 it becomes 100000 - 33333*2 = 33334.
				if ((ll_money * li_paytype) != ll_oldMoney)
				{
					ll_money = ll_oldMoney - (ll_money * (li_paytype - 1));
					dw_list.SetItemDouble(li_row, "notemoney", ll_money);
				}
			}

			oleDbConnection2.Close();

			for (int m = 1; m < (dw_list.RowCount) + (1); m++)
			{
				dw_list.SelectRow(m, false);
			}
			ib_copyChk = false;
			dw_list.Focus();
		}

		// ALLAT카드
		private bool getFromAllAt()
		{
			// A cancelled file dialog returns false with nothing loaded.
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}

			string fileName = openFileDialog1.FileName;
			String ls_sql = "";
			String ls_tableName = "";

			// The card ID and name are taken from the parallel combos at the current selection,
			// before the selection is reset to 0 further down.
			int li_index = Convert.ToInt32(comboBoxCardID.Items[comboBoxCard.SelectedIndex].ToString());
			string cardMemo = comboBoxCard.SelectedItem.ToString();

			// The temporary HTML path replaces "xls" anywhere in the path and turns brackets into
			// double parentheses. For example, "a[1].xls" becomes "a((1)).htm", and a name without
			// "xls" such as "data.csv" becomes "data.csv.htm".
			string fileName2 = fileName.Replace("xls", "htm").Replace("[", "((").Replace("]", "))");
			if (fileName2 == fileName)
			{
				fileName2 = fileName + ".htm";
			}

			bool dataChk = false;

			try
			{
				FileStream fs_in = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
				FileStream fs_out = new FileStream(fileName2, FileMode.OpenOrCreate, FileAccess.Write);
				StreamReader sr = new StreamReader(fs_in, Encoding.Default);
				StreamWriter sw = new StreamWriter(fs_out, Encoding.Default);
				sr.BaseStream.Seek(0, SeekOrigin.Begin);
				sw.BaseStream.Seek(0, SeekOrigin.Begin);
				int li_tableCount = 0;

				// Only the fifth table is copied. Copying starts at the line where the fifth
				// "<table" is counted, skips lines containing "<!--", and stops after the first
				// "</table>" line seen while copying.
				while (sr.Peek() > -1)
				{
					ls_sql = sr.ReadLine();
					if (ls_sql.IndexOf("<table") > -1)
					{
						li_tableCount++;
					}

					if (li_tableCount == 5)
					{
						dataChk = true;
					}

					if (dataChk)
					{
						if (ls_sql.IndexOf("<!--") > -1)
						{
							continue;
						}
						sw.WriteLine(ls_sql);
					}

					if (ls_sql.IndexOf("</table>") > -1)
					{
						if (dataChk)
						{
							break;
						}
					}
				}

				sr.Close();
				sw.Close();
				fs_in.Close();
				fs_out.Close();
			}
			catch (Exception)
			{
				if (fileName2 != fileName)
				{
					File.Delete(fileName2);
				}
				MessageBox.Show("해당 엑셀 파일이 열려있습니다." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "해당 엑셀 파일을 닫은 후 다시 읽어주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// The Jet HTML Import driver reads the trimmed file. HDR=NO keeps the first row as
			// data, and IMEX=1 reads mixed columns as text.
			oleDbConnection1.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
						"Data Source=\"" + fileName2 + "\";" +
						"Extended Properties=\"HTML Import;" +
						"HDR=NO;" +
						"IMEX=1\"";

			try
			{
				oleDbConnection1.Open();
			}
			catch (Exception)
			{
				comboBoxCard.SelectedIndex = 0;
				File.Delete(fileName2);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다1." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// The first table listed in the schema is the one imported.
			ls_tableName = oleDbConnection1.GetOleDbSchemaTable(
					OleDbSchemaGuid.Tables,
					new object[] { null, null, null, "TABLE" }).Rows[0]["Table_Name"].ToString();

			ls_sql = " select * from [" + ls_tableName + "] ";

			oleDbCommand1 = new OleDbCommand(ls_sql, oleDbConnection1);
			DataSet dsExcel = new DataSet();

			using (OleDbDataAdapter da = new OleDbDataAdapter(ls_sql, oleDbConnection1))
			{
				try
				{
					da.Fill(dsExcel);
				}
				catch (Exception)
				{
					comboBoxCard.SelectedIndex = 0;
					MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다2." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					File.Delete(fileName2);
					oleDbConnection1.Close();
					return false;
				}
			}

			DataTable myDataTable = dsExcel.Tables[0];

			dw_list.Reset();
			int li_row = 0;
			double ldb_money = 0;
			ls_sql = "";

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			dataChk = false;

			string sn = "";

			dw_list.SetRedrawOff();

			try
			{
				foreach (DataRow row in myDataTable.Rows)
				{
					li_row = 0;
					// The date cell is stripped of spaces, dots, dashes and slashes, so
					// "2024.03.15" becomes "20240315". Blank rows, the header row labelled with
					// the date heading, and rows whose second cell is the top-up label are
					// skipped.
					ls_sql = row[0].ToString().Trim().Replace(" ", "").Replace(".", "");

					ls_sql = ls_sql.Replace("-", "").Replace("/", "").Trim();
					if (ls_sql.Trim() == "")
					{
						continue;
					}
					if (ls_sql.Trim() == "날짜")
					{
						continue;
					}
					if (row[1].ToString().Trim() == "충전")
					{
						continue;
					}

					// InsertRow(0) appends the row at the end of the list.
					li_row = dw_list.InsertRow(0);

					sn = ls_sql + row[0].ToString();

					dw_list.SetItemString(li_row, "notedate", ls_sql);
					dw_list.SetItemString(li_row, "paydate", ls_sql);
					// These rows get paytype 1 and payposition 0, so checkCardDivideMonth leaves
					// them as they are.
					dw_list.SetItemDouble(li_row, "notetype", 6);
					dw_list.SetItemString(li_row, "monthChk", "Y");
					// The third cell goes to acquaintance, noteMemo or both, depending on the
					// radio buttons.
					if (radioButtonAcquaintance.Checked || radioButtonBoth.Checked)
					{
						dw_list.SetItemString(li_row, "acquaintance", row[2].ToString().Trim());
					}
					if (radioButtonNoteMemo.Checked || radioButtonBoth.Checked)
					{
						dw_list.SetItemString(li_row, "noteMemo", row[2].ToString().Trim());
					}
					// Commas, parentheses, the won sign and backslashes are removed before
					// parsing. "(12,000원)" gives 12000, and a blank cell gives 0.
					if (row[4].ToString().Trim() != "")
					{
						ldb_money = Convert.ToDouble(row[4].ToString().Trim().Replace(",", "").Replace("(", "").Replace(")", "").Replace("원", "").Replace("\\", ""));
					}
					else
					{
						ldb_money = 0;
					}

					sn = sn + "_" + ldb_money.ToString();

					dw_list.SetItemDouble(li_row, "notemoney", ldb_money);
					dw_list.SetItemString(li_row, "paymonthtext", "충전");
					dw_list.SetItemDouble(li_row, "paytype", 1);
					dw_list.SetItemDouble(li_row, "payposition", 0);
					dw_list.SetItemString(li_row, "cardname", cardMemo);
					dw_list.SetItemDouble(li_row, "cardid", li_index);
					// The sn key is the card ID, the cleaned date, the raw date cell and the
					// amount. Card 7, "2024.03.15" and 12000 give "7_202403152024.03.15_12000".
					dw_list.SetItemString(li_row, "sn", li_index.ToString() + "_" + sn);
				}
			}
			catch (Exception)
			{
				comboBoxCard.SelectedIndex = 0;
				// On a parse error only the row being filled is removed. Rows added before it stay
				// in the list.
				if (li_row > 0)
				{
					dw_list.DeleteRow(li_row);
				}
				dw_list.SetRedrawOn();
				File.Delete(fileName2);
				MessageBox.Show("지정하신 엑셀 파일을 여는데 문제가 있습니다3." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "[" + is_card + "] 사의 엑셀 파일이 맞는지 확인해주십시오." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "또는 해당 파일이 엑셀에서 열려있다면 엑셀을 닫아주십시오." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "엑셀 파일 읽는 것이 원활하지 않다면 고객센터로 문의해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// The selection goes back to the placeholder after a successful read, as it does on
			// each error path.
			comboBoxCard.SelectedIndex = 0;

			// 중복 제거
			if (checkBoxDuplicate.Checked)
			{
				deletePreviousCardData();
			}


			// 결제일 계산
			calculPayDate();


			dw_list.SetRedrawOn();
			dw_list.Refresh();
			dw_list.Invalidate(false);

			// The temporary HTML file is deleted once the rows are in the list.
			File.Delete(fileName2);

			MessageBox.Show("엑셀 파일을 불러왔습니다." + (char)(13) + (char)(10) + (char)(13) + (char)(10) + "[분류 항목] 등 내용을 편집 후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

			return true;
		}
		private bool getFromHana()
		{
			// A cancelled dialog returns false, and otherwise the chosen path is passed to
			// getFromHana_Person, whose result is returned.
			if (openFileDialog1.ShowDialog() == DialogResult.Cancel)
			{
				return false;
			}

			string fileName = openFileDialog1.FileName;

			return getFromHana_Person(fileName);
		}
	}
}
