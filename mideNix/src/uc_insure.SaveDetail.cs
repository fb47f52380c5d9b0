/*
 * Saves the edited rows of the insurance payment grid dw_detail to the database. It keeps three
 * things in step: the noteDetail records, the bankDetail account lines those records produce, and
 * the running total itotal in insureTable. Every row is validated before any write, then the rows
 * are walked from last to first, and only rows whose row_status is "I" or "U" cause writes. For an
 * edited row the pay type the note had when loaded (o_paytype) is compared with the new payType,
 * and the linked bankDetail amount is taken back, moved or rebooked, so card payments can be added
 * into an existing settlement line. All SQL runs on the shared oleDbConnection1 through the field
 * oleDbCommand1, which is replaced and disposed for each statement; afterwards the list and detail
 * grids are reloaded with the same list row selected.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing.Text;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace mideNix;

public partial class uc_insure : UserControl
{
	/// <summary>
	/// Expects dw_list to have the insurance being edited as its current row, because its iid and
	/// itreeid tie every note and every itotal update to that insurance. Every detailDate, and
	/// paydate wherever a branch reads it, must be at least eight characters in yyyyMMdd form,
	/// since year, month and day are cut out by position. A shorter string makes Substring throw,
	/// and an impossible date makes the DateTime constructor throw, in both cases after rows
	/// handled earlier may already be written.
	/// </summary>
	private void saveDetail()
	{
		dw_detail.AcceptText();
		// ib_detailSaveChk gates the whole save: when it is false a notice is shown and the method
		// returns before the connection is opened or anything is written. It is set back to false
		// once all rows have been saved.
		if (!ib_detailSaveChk)
		{
			MessageBox.Show("저장할 자료가 없습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return;
		}
		// text holds the SQL of the statement being built; each statement starts it again from
		// scratch.
		string text = "";
		int num = 0;
		int num2 = 0;
		int num3 = 0;
		// num5 holds the noteID of the note being handled. bankDetail lines point back to a note
		// through treeID, and later updates and deletes find them with treeid = noteID.
		long num5 = 0L;
		// num6 stays 0.0 as the value bound for payID and noteEval on inserts; it is switched to
		// 1.0 only while the noteMemoAuto parameter is added and then put back, so the next row
		// again binds 0.
		double num6 = 0.0;
		// Validation pass over grid rows 1 to RowCount before any database work. The first failing
		// row shows a warning and returns, so one bad row means nothing at all is saved. A payType
		// of 2 (account withdrawal) needs a bankid and a payType of 3 (card) needs a cardid. A
		// detailDate must be present and not blank, but its length and digits are not checked
		// here.
		num = 1;
		while (num < dw_detail.RowCount + 1)
		{
			if (dw_detail.GetItemDouble(num, "payType") == 2.0 && dw_detail.IsItemNull(num, "bankid"))
			{
				MessageBox.Show("유형이 통장 출금인데 은행(통장) 을 선택하지 않은 내역이 있습니다.\r\n\r\n확인후 저장을 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (dw_detail.GetItemDouble(num, "payType") == 3.0 && dw_detail.IsItemNull(num, "cardid"))
			{
				MessageBox.Show("유형이 카드일시불인데 카드를 선택하지 않은 내역이 있습니다.\r\n\r\n확인후 저장을 해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (dw_detail.IsItemNull(num, "detailDate") || dw_detail.GetItemString(num, "detailDate").Trim() == "")
			{
				MessageBox.Show("납입 일자를 설정하지 않은 내역이 있습니다.\r\n\r\n확인후 저장해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			num++;
		}
		// Opened only if closed and closed again after the loop; every command below shares this
		// one connection.
		if (oleDbConnection1.State == ConnectionState.Closed)
		{
			oleDbConnection1.Open();
		}
		// num3 is the iid of the selected insurance and the key of every itotal update.
		// Convert.ToInt32 on a double rounds to the nearest integer, ties to even.
		num3 = Convert.ToInt32(dw_list.GetItemDouble(dw_list.CurrentRow, "iid"));
		// num7 ends up as the bankDetailID of a line found by a lookup, or as a negative marker:
		// -99 when the lookup finds nothing, -1 or -2 when paytype2 forces a new line. Any
		// negative value means a new line is inserted; zero or more means that line is added to or
		// reduced.
		int num7 = 0;
		// num8 is scratch for amounts: the rounded money added to a bank line, the old note value
		// taken off one, the balance read back, and finally the change applied to itotal.
		int num8 = 0;
		// num9 is the payID read back from an edited card note and num10 the sum of noteValue over
		// all notes sharing that payID.
		int num9 = 0;
		int num10 = 0;
		int num11 = 0;
		// num12 is the cardid stored on the note before this save, read back when a note leaves or
		// changes its card.
		int num12 = 0;
		// text2 is reused: as the empty memo on inserts, as the text form of a looked-up
		// bankDetailID, and as the memo of a card settlement line. text3 holds the cardMemo read
		// from cardTable.
		string text2 = "";
		string text3 = "";
		// num13, num15 and num11 receive the year, month and day cut from paydate. num14 receives
		// the bankid of a card from cardTable, the account its settlement line is booked to.
		int num13 = 0;
		int num14 = 0;
		int num15 = 0;
		// value is the DateTime built from paydate; it only supplies the weekday of card
		// settlement lines.
		DateTime value;
		// Rows are handled from the last grid row back to the first. Only row_status "I" and "U"
		// lead to writes; rows with any other status are passed over.
		num = dw_detail.RowCount;
		while (num > 0)
		{
			// detailDate is read as yyyyMMdd: characters 0 to 3 give the year, 4 and 5 the month,
			// 6 and 7 the day. The same slices feed the stored fields: Substring(0, 6) is the year
			// and month kept in noteDate, payDate or bankDate, and Substring(6, 2) is the
			// two-digit day kept in the matching Day column.
			int year = Convert.ToInt32(dw_detail.GetItemString(num, "detailDate").Substring(0, 4));
			int month = Convert.ToInt32(dw_detail.GetItemString(num, "detailDate").Substring(4, 2));
			int day = Convert.ToInt32(dw_detail.GetItemString(num, "detailDate").Substring(6, 2));
			// dateTime supplies the weekday on the insert path; the update path builds its own
			// dateTime2 from the same string.
			DateTime dateTime = new DateTime(year, month, day);
			// A new grid row becomes a new noteDetail record and, for account and card payments,
			// also a bankDetail line; itotal then grows by its money.
			if (dw_detail.GetItemString(num, "row_status") == "I")
			{
				text2 = "";
				// Cash-type row (payType 0): only the note is written, and payDate repeats
				// detailDate.
				if (dw_detail.GetItemDouble(num, "payType") == 0.0)
				{
					// OleDb binds parameters by position, not by name. The Parameters.Add calls
					// below must follow the order of the placeholders in the VALUES list;
					// reordering either side shifts values into the wrong columns.
					text = " insert ";
					text += "\tinto noteDetail ";
					text += "\t\t(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, noteMemoAuto, insureID) ";
					text += "\tvalues ";
					text += "\t\t(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @noteMemoAuto, @insureID) ";
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					// nodeID takes itreeid and insureID takes iid from the selected list row;
					// these two values link the note to this insurance.
					oleDbCommand1.Parameters.Add("@nodeID", dw_list.GetItemDouble(dw_list.CurrentRow, "itreeid"));
					// A blank memo is stored as the empty text2, whereas the update branches write
					// a single space for a blank memo.
					if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
					{
						oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailMemo"));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@noteMemo", text2);
					}
					oleDbCommand1.Parameters.Add("@noteDate", dw_detail.GetItemString(num, "detailDate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@noteValue", dw_detail.GetItemDouble(num, "detailmoney"));
					oleDbCommand1.Parameters.Add("@payType", dw_detail.GetItemDouble(num, "payType"));
					oleDbCommand1.Parameters.Add("@payID", num6);
					oleDbCommand1.Parameters.Add("@noteDateDay", dw_detail.GetItemString(num, "detailDate").Substring(6, 2));
					oleDbCommand1.Parameters.Add("@noteEval", num6);
					oleDbCommand1.Parameters.Add("@payDate", dw_detail.GetItemString(num, "detailDate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@payDateDay", dw_detail.GetItemString(num, "detailDate").Substring(6, 2));
					// DayOfWeek.ToString() hands getWeek the English enum name, such as "Monday";
					// the string form of what getWeek returns is stored as noteWeek.
					oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dateTime.DayOfWeek.ToString()).ToString());
					num6 = 1.0;
					oleDbCommand1.Parameters.Add("@noteMemoAuto", num6);
					num6 = 0.0;
					oleDbCommand1.Parameters.Add("@insureID", dw_list.GetItemDouble(dw_list.CurrentRow, "iid"));
					// This insert has no try block. An exception here ends the method, and rows
					// handled earlier stay saved.
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				else if (dw_detail.GetItemDouble(num, "payType") == 2.0)
				{
					text = " insert ";
					text += "\tinto noteDetail ";
					text += "\t\t(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, bankID, noteMemoAuto, insureID) ";
					text += "\tvalues ";
					text += "\t\t(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @bankID, @noteMemoAuto, @insureID) ";
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@nodeID", dw_list.GetItemDouble(dw_list.CurrentRow, "itreeid"));
					if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
					{
						oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailMemo"));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@noteMemo", text2);
					}
					oleDbCommand1.Parameters.Add("@noteDate", dw_detail.GetItemString(num, "detailDate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@noteValue", dw_detail.GetItemDouble(num, "detailmoney"));
					oleDbCommand1.Parameters.Add("@payType", dw_detail.GetItemDouble(num, "payType"));
					oleDbCommand1.Parameters.Add("@payID", num6);
					oleDbCommand1.Parameters.Add("@noteDateDay", dw_detail.GetItemString(num, "detailDate").Substring(6, 2));
					oleDbCommand1.Parameters.Add("@noteEval", num6);
					oleDbCommand1.Parameters.Add("@payDate", dw_detail.GetItemString(num, "detailDate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@payDateDay", dw_detail.GetItemString(num, "detailDate").Substring(6, 2));
					oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dateTime.DayOfWeek.ToString()).ToString());
					// bankID is bound as the text of the double, for example 3 becomes "3"; the
					// bankDetail insert below binds the raw double.
					oleDbCommand1.Parameters.Add("@bankID", dw_detail.GetItemDouble(num, "bankID").ToString());
					num6 = 1.0;
					oleDbCommand1.Parameters.Add("@noteMemoAuto", num6);
					num6 = 0.0;
					oleDbCommand1.Parameters.Add("@insureID", dw_list.GetItemDouble(dw_list.CurrentRow, "iid"));
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
					// The highest noteID in noteDetail is taken as the id of the note just
					// inserted. It becomes treeID of the new bankDetail line, which is how later
					// edits of this note find the line.
					text = " select ";
					text += "\t\tmax(noteID) ";
					text += "\tfrom ";
					text += "\t\tnoteDetail";
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num5 = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					text = " insert ";
					text += "\tinto bankDetail ";
					text += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID) ";
					text += "\tvalues ";
					text += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID) ";
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					// bankType copies payType, so account withdrawal lines carry 2.
					oleDbCommand1.Parameters.Add("@bankID", dw_detail.GetItemDouble(num, "bankid"));
					oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(num, "detaildate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dateTime.DayOfWeek.ToString()).ToString());
					oleDbCommand1.Parameters.Add("@bankMoney", dw_detail.GetItemDouble(num, "detailmoney"));
					oleDbCommand1.Parameters.Add("@bankType", dw_detail.GetItemDouble(num, "payType"));
					// The bank line's memo follows the same rule as the note's: the row memo when
					// not blank, else the empty text2.
					if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
					{
						oleDbCommand1.Parameters.Add("@bankMemo", dw_detail.GetItemString(num, "detailmemo"));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@bankMemo", text2);
					}
					oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(num, "detaildate").Substring(6, 2));
					oleDbCommand1.Parameters.Add("@treeID", num5);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				else if (dw_detail.GetItemDouble(num, "payType") == 3.0)
				{
					text = " insert ";
					text += "\tinto noteDetail ";
					text += "\t\t(nodeID, noteMemo, noteDate, noteValue, payType, payID, noteDateDay, noteEval, payDate, payDateDay, noteWeek, cardid, noteMemoAuto, insureID) ";
					text += "\tvalues ";
					text += "\t\t(@nodeID, @noteMemo, @noteDate, @noteValue, @payType, @payID, @noteDateDay, @noteEval, @payDate, @payDateDay, @noteWeek, @cardid, @noteMemoAuto, @insureID) ";
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@nodeID", dw_list.GetItemDouble(dw_list.CurrentRow, "itreeid"));
					if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
					{
						oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailMemo"));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@noteMemo", text2);
					}
					oleDbCommand1.Parameters.Add("@noteDate", dw_detail.GetItemString(num, "detailDate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@noteValue", dw_detail.GetItemDouble(num, "detailmoney"));
					oleDbCommand1.Parameters.Add("@payType", dw_detail.GetItemDouble(num, "payType"));
					oleDbCommand1.Parameters.Add("@payID", num6);
					oleDbCommand1.Parameters.Add("@noteDateDay", dw_detail.GetItemString(num, "detailDate").Substring(6, 2));
					oleDbCommand1.Parameters.Add("@noteEval", num6);
					oleDbCommand1.Parameters.Add("@payDate", dw_detail.GetItemString(num, "paydate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@payDateDay", dw_detail.GetItemString(num, "paydate").Substring(6, 2));
					oleDbCommand1.Parameters.Add("@noteWeek", getWeek(dateTime.DayOfWeek.ToString()).ToString());
					oleDbCommand1.Parameters.Add("@cardid", dw_detail.GetItemDouble(num, "cardid").ToString());
					num6 = 1.0;
					oleDbCommand1.Parameters.Add("@noteMemoAuto", num6);
					num6 = 0.0;
					oleDbCommand1.Parameters.Add("@insureID", dw_list.GetItemDouble(dw_list.CurrentRow, "iid"));
					// Only this insert is guarded. On failure its message is shown and the code
					// goes on, so the max(noteID) read next returns whatever note is currently
					// highest.
					try
					{
						oleDbCommand1.ExecuteNonQuery();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, "e2msg5");
					}
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tmax(noteID) ";
					text += "\tfrom ";
					text += "\t\tnoteDetail";
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num5 = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					// Looks up the account the card settles from. ExecuteScalar returns null when
					// the card has no cardTable row, and calling ToString on that null throws.
					text = " select ";
					text += "\t\tbankid ";
					text += "\tfrom ";
					text += "\t\tcardTable ";
					text += "\twhere ";
					text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num14 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					// Searches for an existing settlement line of this card on the same paydate.
					// The values are written into the SQL text, not bound. If several rows match,
					// the loop keeps the id of the last one read.
					text = " select ";
					text += "\t\tbankDetailID ";
					text += "\tfrom ";
					text += "\t\tbankDetail ";
					text += "\twhere ";
					text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
					text = text + "\t\tand bankDateDay = '" + dw_detail.GetItemString(num, "paydate").Substring(6, 2) + "'";
					text = text + "\t\tand bankDate = '" + dw_detail.GetItemString(num, "paydate").Substring(0, 6) + "'";
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					OleDbDataReader oleDbDataReader = oleDbCommand1.ExecuteReader();
					text2 = "";
					while (oleDbDataReader.Read())
					{
						text2 = oleDbDataReader.GetInt32(0).ToString();
					}
					oleDbDataReader.Close();
					oleDbCommand1.Dispose();
					// -99 marks that no matching line exists yet.
					if (text2.Trim() == "")
					{
						num7 = -99;
					}
					else
					{
						num7 = Convert.ToInt32(text2);
					}
					if (dw_detail.GetItemDouble(num, "paytype2") == -1.0)
					{
						num7 = -1;
					}
					if (dw_detail.GetItemDouble(num, "paytype2") == -2.0)
					{
						num7 = -2;
					}
					// The card's cardMemo goes into the memo of a new settlement line.
					text = " select ";
					text += "\t\tcardMemo ";
					text += "\tfrom ";
					text += "\t\tcardTable ";
					text += "\twhere ";
					text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					text3 = oleDbCommand1.ExecuteScalar().ToString();
					oleDbCommand1.Dispose();
					// paydate gives the weekday stored in bankWeek of the settlement line, while
					// the note's noteWeek comes from detailDate.
					num13 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(0, 4));
					num15 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(4, 2));
					num11 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(6, 2));
					value = new DateTime(num13, num15, num11);
					// Any negative num7 (-99, -1 or -2) inserts a new settlement line; a found id
					// adds to that line instead.
					if (num7 < 0)
					{
						text = " insert ";
						text += "\tinto bankDetail ";
						text += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ";
						text += "\tvalues ";
						text += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, cardid) ";
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@bankID", num14);
						oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(num, "paydate").Substring(0, 6));
						oleDbCommand1.Parameters.Add("@bankWeek", getWeek(value.DayOfWeek.ToString()).ToString());
						oleDbCommand1.Parameters.Add("@bankMoney", dw_detail.GetItemDouble(num, "detailmoney"));
						// bankType is fixed at 2, the code the account withdrawal lines carry,
						// whatever the note's payType.
						oleDbCommand1.Parameters.Add("@bankType", 2);
						// The memo starts with a bracketed label chosen by paytype2: the debit
						// card label for -1, the check card label for -2, the credit card label
						// for anything else. The cardMemo follows in angle brackets, then a
						// closing word. With paytype2 -2 and a cardMemo of X the memo reads
						// "[체크카드] <X> 결제금".
						if (dw_detail.GetItemDouble(num, "paytype2") == -1.0)
						{
							text2 = "[직불카드]";
						}
						else if (dw_detail.GetItemDouble(num, "paytype2") == -2.0)
						{
							text2 = "[체크카드]";
						}
						else
						{
							text2 = "[신용카드]";
						}
						text2 = text2 + " <" + text3 + "> 결제금";
						oleDbCommand1.Parameters.Add("@bankMemo", text2);
						oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(num, "paydate").Substring(6, 2));
						// Only paytype2 -1 or -2 ties the settlement row to this note through
						// treeID. Any other value stores -1, so the row is not linked to a single
						// note.
						if (dw_detail.GetItemDouble(num, "paytype2") == -1.0 || dw_detail.GetItemDouble(num, "paytype2") == -2.0)
						{
							oleDbCommand1.Parameters.Add("@treeID", num5);
						}
						else
						{
							oleDbCommand1.Parameters.Add("@treeID", -1);
						}
						oleDbCommand1.Parameters.Add("@cardid", dw_detail.GetItemDouble(num, "cardid"));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
						// An existing line absorbs this payment by growing its bankMoney.
						// Convert.ToInt32 rounds first, ties to even, so 1500.5 adds 1500 while
						// the note keeps the unrounded value.
						num8 = Convert.ToInt32(dw_detail.GetItemDouble(num, "detailmoney"));
						text = " update ";
						text += "\t\tbankDetail ";
						text += " set ";
						text = text + "\t\tbankMoney = bankMoney + " + num8.ToString();
						text += "\twhere ";
						text = text + "\t\tbankDetailID = " + num7;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}
				// Runs for every inserted row, whichever branch above ran, including a payType
				// other than 0, 2 or 3 for which no note is written. The money enters the SQL as
				// the double's text.
				text = " update ";
				text += "\t\tinsureTable ";
				text += " set ";
				text = text + "\t\titotal = itotal + " + dw_detail.GetItemDouble(num, "detailmoney").ToString();
				text += " where ";
				text = text + "\t\tiid = " + num3;
				oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
			}
			else if (dw_detail.GetItemString(num, "row_status") == "U")
			{
				// Edited row: num5 is its noteID. The stored noteValue is read before any
				// statement below changes it, so num2 keeps the old amount for the itotal
				// adjustment at the end.
				num5 = (long)dw_detail.GetItemDouble(num, "noteid");
				text = " select ";
				text += "\t\tnoteValue ";
				text += "\tfrom ";
				text += "\t\tnoteDetail ";
				text += "\twhere ";
				text = text + "\t\tnoteid = " + num5;
				oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
				text2 = oleDbCommand1.ExecuteScalar().ToString();
				oleDbCommand1.Dispose();
				// Convert.ToInt32 on the text needs a whole number; a stored value with a decimal
				// part throws FormatException here.
				num2 = Convert.ToInt32(text2);
				int year2 = Convert.ToInt32(dw_detail.GetItemString(num, "detailDate").Substring(0, 4));
				int month2 = Convert.ToInt32(dw_detail.GetItemString(num, "detailDate").Substring(4, 2));
				int day2 = Convert.ToInt32(dw_detail.GetItemString(num, "detailDate").Substring(6, 2));
				// dateTime2 supplies noteWeek, and bankWeek of account lines, in the update
				// branches.
				DateTime dateTime2 = new DateTime(year2, month2, day2);
				num5 = (long)dw_detail.GetItemDouble(num, "noteID");
				// The branch is chosen by the pay type the note had when loaded (o_paytype) and
				// the one chosen now (payType). Old types 0 and 2 are handled here and below; any
				// other old value is treated as a card note whose settlement must first be taken
				// back.
				if (dw_detail.GetItemDouble(num, "o_paytype") == 0.0)
				{
					// Cash stays cash: only the note is rewritten.
					if (dw_detail.GetItemDouble(num, "payType") == 0.0)
					{
						// Every value except the memo is concatenated into the SQL text, with
						// strings inside single quotes. The memo is the only bound parameter, and
						// it is added only when the SET clause contains @noteMemo. A blank memo is
						// written as a single space.
						text = " update ";
						text += "\t\tnoteDetail ";
						text += " set ";
						if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
						{
							text += "\t\tnoteMemo = @noteMemo, ";
						}
						else
						{
							text += "\t\tnoteMemo = ' ', ";
						}
						text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detailDate").Substring(0, 6) + "', ";
						text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailMoney").ToString() + ", ";
						text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "payType").ToString() + ", ";
						text += "\t\tpayID = 0 , ";
						text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detailDate").Substring(6, 2) + "', ";
						text += "\t\tnoteEval = 0, ";
						text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "detailDate").Substring(0, 6) + "', ";
						text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "detailDate").Substring(6, 2) + "', ";
						text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString();
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailMemo"));
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else if (dw_detail.GetItemDouble(num, "payType") == 2.0)
					{
						text = " update ";
						text += "\t\tnoteDetail ";
						text += " set ";
						if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
						{
							text += "\t\tnoteMemo = @noteMemo, ";
						}
						else
						{
							text += "\t\tnoteMemo = ' ', ";
						}
						text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detailDate").Substring(0, 6) + "', ";
						text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailMoney").ToString() + ", ";
						text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "payType").ToString() + ", ";
						text += "\t\tpayID = 0 , ";
						text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detailDate").Substring(6, 2) + "', ";
						text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "detailDate").Substring(0, 6) + "', ";
						text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "detailDate").Substring(6, 2) + "', ";
						text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ", ";
						text = text + "\t\tbankID = " + dw_detail.GetItemDouble(num, "bankid").ToString();
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailMemo"));
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						text = " insert ";
						text += "\tinto bankDetail ";
						text += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeid) ";
						text += "\tvalues ";
						text += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeid) ";
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@bankID", dw_detail.GetItemDouble(num, "bankid"));
						oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(num, "detailDate").Substring(0, 6));
						oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dateTime2.DayOfWeek.ToString()).ToString());
						oleDbCommand1.Parameters.Add("@bankMoney", dw_detail.GetItemDouble(num, "detailMoney"));
						oleDbCommand1.Parameters.Add("@bankType", dw_detail.GetItemDouble(num, "payType"));
						if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@bankMemo", dw_detail.GetItemString(num, "detailMemo"));
						}
						else
						{
							oleDbCommand1.Parameters.Add("@bankMemo", "");
						}
						oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(num, "detailDate").Substring(6, 2));
						// treeid is bound as the noteID's text here, unlike the numeric binding on
						// the insert path.
						oleDbCommand1.Parameters.Add("@treeid", num5.ToString());
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else if (dw_detail.GetItemDouble(num, "payType") == 3.0)
					{
						text = " update ";
						text += "\t\tnoteDetail ";
						text += " set ";
						if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
						{
							text += "\t\tnoteMemo = @noteMemo, ";
						}
						else
						{
							text += "\t\tnoteMemo = ' ', ";
						}
						text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detailDate").Substring(0, 6) + "', ";
						text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailMoney").ToString() + ", ";
						text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "payType").ToString() + ", ";
						text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detailDate").Substring(6, 2) + "', ";
						text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "', ";
						text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "', ";
						text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ", ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString() + ", ";
						text = text + "\t\tpayMonth = " + dw_detail.GetItemDouble(num, "payType2").ToString() + ", ";
						text = text + "\t\tpayPosition = " + dw_detail.GetItemDouble(num, "payPosition").ToString();
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						if (dw_detail.GetItemString(num, "detailMemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailMemo"));
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						// num16 keeps the noteID for the treeID of a new settlement line.
						long num16 = num5;
						text = " select ";
						text += "\t\tbankid ";
						text += "\tfrom ";
						text += "\t\tcardTable ";
						text += "\twhere ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num14 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						text = " select ";
						text += "\t\tcardType ";
						text += " from ";
						text += "\t\tcardTable ";
						text += " where ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						// cardType decides how an existing settlement line is looked for.
						int num17 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						// For cardType 2 one line is shared by all payments of the card on a
						// paydate, found by cardid, bankDate and bankDateDay. For any other
						// cardType the line is the one tied to this note through treeid. Unlike
						// the insert path, paytype2 does not force a new line here.
						if (num17 == 2)
						{
							text = " select ";
							text += "\t\tbankDetailID ";
							text += "\tfrom ";
							text += "\t\tbankDetail ";
							text += "\twhere ";
							text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
							text = text + "\t\tand bankDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "'";
							text = text + "\t\tand bankDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "'";
						}
						else
						{
							text = " select ";
							text += "\t\tbankDetailID ";
							text += "\tfrom ";
							text += "\t\tbankDetail ";
							text += "\twhere ";
							text = text + "\t\ttreeid = " + num5;
						}
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						OleDbDataReader oleDbDataReader2 = oleDbCommand1.ExecuteReader();
						text2 = "";
						while (oleDbDataReader2.Read())
						{
							text2 = oleDbDataReader2.GetInt32(0).ToString();
						}
						oleDbDataReader2.Close();
						oleDbCommand1.Dispose();
						if (text2.Trim() == "")
						{
							num7 = -99;
						}
						else
						{
							num7 = Convert.ToInt32(text2);
						}
						text = " select ";
						text += "\t\tcardMemo ";
						text += "\tfrom ";
						text += "\t\tcardTable ";
						text += "\twhere ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						text3 = oleDbCommand1.ExecuteScalar().ToString();
						oleDbCommand1.Dispose();
						num13 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(0, 4));
						num15 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(4, 2));
						num11 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(6, 2));
						value = new DateTime(num13, num15, num11);
						// Same rule as on the insert path: a negative num7 inserts a line,
						// otherwise the rounded amount is added to the found line.
						if (num7 < 0)
						{
							text = " insert ";
							text += "\tinto bankDetail ";
							text += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ";
							text += "\tvalues ";
							text += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, @cardid) ";
							oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
							oleDbCommand1.Parameters.Add("@bankID", num14);
							oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(num, "payDate").Substring(0, 6));
							oleDbCommand1.Parameters.Add("@bankWeek", getWeek(value.DayOfWeek.ToString()).ToString());
							oleDbCommand1.Parameters.Add("@bankMoney", dw_detail.GetItemDouble(num, "detailmoney"));
							oleDbCommand1.Parameters.Add("@bankType", 2);
							if (dw_detail.GetItemDouble(num, "paytype2") == -1.0)
							{
								text2 = "[직불카드]";
							}
							else if (dw_detail.GetItemDouble(num, "paytype2") == -2.0)
							{
								text2 = "[체크카드]";
							}
							else
							{
								text2 = "[신용카드]";
							}
							text2 = text2 + " <" + text3 + "> 결제금";
							oleDbCommand1.Parameters.Add("@bankMemo", text2);
							oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(num, "payDate").Substring(6, 2));
							if (dw_detail.GetItemDouble(num, "paytype2") == -1.0 || dw_detail.GetItemDouble(num, "paytype2") == -2.0)
							{
								oleDbCommand1.Parameters.Add("@treeID", num16);
							}
							else
							{
								oleDbCommand1.Parameters.Add("@treeID", -1);
							}
							oleDbCommand1.Parameters.Add("@cardid", dw_detail.GetItemDouble(num, "cardid"));
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
						else
						{
							num8 = Convert.ToInt32(dw_detail.GetItemDouble(num, "detailmoney"));
							text = " update ";
							text += "\t\tbankDetail ";
							text += " set ";
							text = text + "\t\tbankMoney = bankMoney + " + num8.ToString();
							text += "\twhere ";
							text = text + "\t\tbankDetailID = " + num7;
							oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}
				}
				else if (dw_detail.GetItemDouble(num, "o_paytype") == 2.0)
				{
					// Account becomes cash. The note's bankID is set to 0, and every bankDetail
					// row whose treeid is this noteID is deleted.
					if (dw_detail.GetItemDouble(num, "paytype") == 0.0)
					{
						text = " update ";
						text += "\t\tnoteDetail ";
						text += " set ";
						if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
						{
							text += "\t\tnoteMemo = @noteMemo, ";
						}
						else
						{
							text += "\t\tnoteMemo = ' ', ";
						}
						text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detaildate").Substring(0, 6) + "', ";
						text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailmoney").ToString() + ", ";
						text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "paytype").ToString() + ", ";
						text += "\t\tpayID = 0 , ";
						text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detaildate").Substring(6, 2) + "', ";
						text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "detaildate").Substring(0, 6) + "', ";
						text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "detaildate").Substring(6, 2) + "', ";
						text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ", ";
						text += "\t\tbankID = 0 ";
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailmemo"));
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						text = " delete ";
						text += "\t\tfrom bankDetail ";
						text += "\twhere ";
						text = text + "\t\ttreeid = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else if (dw_detail.GetItemDouble(num, "paytype") == 2.0)
					{
						text = " update ";
						text += "\t\tnoteDetail ";
						text += " set ";
						if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
						{
							text += "\t\tnoteMemo = @noteMemo, ";
						}
						else
						{
							text += "\t\tnoteMemo = ' ', ";
						}
						text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detaildate").Substring(0, 6) + "', ";
						text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailmoney").ToString() + ", ";
						text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "paytype").ToString() + ", ";
						text += "\t\tpayID = 0 , ";
						text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detaildate").Substring(6, 2) + "', ";
						text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "', ";
						text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "', ";
						text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ", ";
						text = text + "\t\tbankID = " + dw_detail.GetItemDouble(num, "bankid").ToString();
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailmemo"));
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						text = " update ";
						text += "\t\tbankDetail ";
						text += " set ";
						if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
						{
							text += "\t\tbankMemo = @bankMemo, ";
						}
						else
						{
							text += "\t\tbankMemo = ' ', ";
						}
						text = text + "\t\tbankDate = '" + dw_detail.GetItemString(num, "detaildate").Substring(0, 6) + "', ";
						text = text + "\t\tbankMoney = " + dw_detail.GetItemDouble(num, "detailmoney").ToString() + ", ";
						text = text + "\t\tbankType = " + dw_detail.GetItemDouble(num, "paytype").ToString() + ", ";
						text = text + "\t\tbankDateDay = '" + dw_detail.GetItemString(num, "detaildate").Substring(6, 2) + "', ";
						text = text + "\t\tbankWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ",";
						text = text + "\t\tbankid = " + dw_detail.GetItemDouble(num, "bankid").ToString();
						text += "\twhere ";
						text = text + "\t\ttreeid = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@bankMemo", dw_detail.GetItemString(num, "detailmemo"));
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
						text = " update ";
						text += "\t\tnoteDetail ";
						text += " set ";
						if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
						{
							text += "\t\tnoteMemo = @noteMemo, ";
						}
						else
						{
							text += "\t\tnoteMemo = ' ', ";
						}
						text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detaildate").Substring(0, 6) + "', ";
						text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailmoney").ToString() + ", ";
						text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "paytype").ToString() + ", ";
						text += "\t\tpayID = 0 , ";
						text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detaildate").Substring(6, 2) + "', ";
						text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "', ";
						text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "', ";
						text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ", ";
						text += "\t\tbankid = 0, ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString() + ", ";
						text = text + "\t\tpayMonth = " + dw_detail.GetItemDouble(num, "payType2").ToString() + ", ";
						text = text + "\t\tpayPosition = " + dw_detail.GetItemDouble(num, "payPosition").ToString();
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
						{
							oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailmemo"));
						}
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						text = " delete ";
						text += "\t\tfrom bankDetail ";
						text += "\twhere ";
						text = text + "\t\ttreeid = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						// For a card whose cardType is not 2, the treeid search below finds
						// nothing because the line was just deleted. num7 is then -99 and a new
						// line is inserted.
						long num18 = num5;
						text = " select ";
						text += "\t\tbankid ";
						text += "\tfrom ";
						text += "\t\tcardTable ";
						text += "\twhere ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num14 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						text = " select ";
						text += "\t\tcardType ";
						text += " from ";
						text += "\t\tcardTable ";
						text += " where ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						int num19 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						if (num19 == 2)
						{
							text = " select ";
							text += "\t\tbankDetailID ";
							text += "\tfrom ";
							text += "\t\tbankDetail ";
							text += "\twhere ";
							text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
							text = text + "\t\tand bankDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "'";
							text = text + "\t\tand bankDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "'";
						}
						else
						{
							text = " select ";
							text += "\t\tbankDetailID ";
							text += "\tfrom ";
							text += "\t\tbankDetail ";
							text += "\twhere ";
							text = text + "\t\ttreeid = " + num5;
						}
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						OleDbDataReader oleDbDataReader3 = oleDbCommand1.ExecuteReader();
						text2 = "";
						while (oleDbDataReader3.Read())
						{
							text2 = oleDbDataReader3.GetInt32(0).ToString();
						}
						oleDbDataReader3.Close();
						oleDbCommand1.Dispose();
						if (text2.Trim() == "")
						{
							num7 = -99;
						}
						else
						{
							num7 = Convert.ToInt32(text2);
						}
						text = " select ";
						text += "\t\tcardMemo ";
						text += "\tfrom ";
						text += "\t\tcardTable ";
						text += "\twhere ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						text3 = oleDbCommand1.ExecuteScalar().ToString();
						oleDbCommand1.Dispose();
						num13 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(0, 4));
						num15 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(4, 2));
						num11 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(6, 2));
						value = new DateTime(num13, num15, num11);
						if (num7 < 0)
						{
							text = " insert ";
							text += "\tinto bankDetail ";
							text += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ";
							text += "\tvalues ";
							text += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, @cardid) ";
							oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
							oleDbCommand1.Parameters.Add("@bankID", num14);
							oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(num, "payDate").Substring(0, 6));
							oleDbCommand1.Parameters.Add("@bankWeek", getWeek(value.DayOfWeek.ToString()).ToString());
							oleDbCommand1.Parameters.Add("@bankMoney", dw_detail.GetItemDouble(num, "detailmoney"));
							oleDbCommand1.Parameters.Add("@bankType", 2);
							if (dw_detail.GetItemDouble(num, "paytype2") == -1.0)
							{
								text2 = "[직불카드]";
							}
							else if (dw_detail.GetItemDouble(num, "paytype2") == -2.0)
							{
								text2 = "[체크카드]";
							}
							else
							{
								text2 = "[신용카드]";
							}
							text2 = text2 + " <" + text3 + "> 결제금";
							oleDbCommand1.Parameters.Add("@bankMemo", text2);
							oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(num, "payDate").Substring(6, 2));
							if (dw_detail.GetItemDouble(num, "paytype2") == -1.0 || dw_detail.GetItemDouble(num, "paytype2") == -2.0)
							{
								oleDbCommand1.Parameters.Add("@treeID", num18);
							}
							else
							{
								oleDbCommand1.Parameters.Add("@treeID", -1);
							}
							oleDbCommand1.Parameters.Add("@cardid", dw_detail.GetItemDouble(num, "cardid"));
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
						else
						{
							num8 = Convert.ToInt32(dw_detail.GetItemDouble(num, "detailmoney"));
							text = " update ";
							text += "\t\tbankDetail ";
							text += " set ";
							text = text + "\t\tbankMoney = bankMoney + " + num8.ToString();
							text += "\twhere ";
							text = text + "\t\tbankDetailID = " + num7;
							oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}
				}
				else if (dw_detail.GetItemDouble(num, "paytype") == 0.0)
				{
					text = " select ";
					text += "\t\tcardid ";
					text += "\tfrom ";
					text += "\t\tnoteDetail ";
					text += "\twhere ";
					text = text + "\t\tnoteid = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num12 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tbankid ";
					text += "\tfrom ";
					text += "\t\tcardTable ";
					text += "\twhere ";
					text = text + "\t\tcardid = " + num12;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num14 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tpayDate + payDateDay ";
					text += " from ";
					text += "\t\tnoteDetail ";
					text += "\twhere ";
					text = text + "\t\tnoteid = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					oleDbCommand1.ExecuteScalar().ToString().Trim();
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tcardType ";
					text += " from ";
					text += "\t\tcardTable ";
					text += " where ";
					text = text + "\t\tcardid = " + num12;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					int num21 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					// The old line is found with the old card and the original settlement date
					// o_payDate, or through treeid for other card types.
					if (num21 == 2)
					{
						text = " select ";
						text += "\t\tbankDetailID ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\tcardid = " + num12;
						text = text + "\t\tand bankDateDay = '" + dw_detail.GetItemString(num, "o_payDate").Substring(6, 2) + "'";
						text = text + "\t\tand bankDate = '" + dw_detail.GetItemString(num, "o_payDate").Substring(0, 6) + "'";
					}
					else
					{
						text = " select ";
						text += "\t\tbankDetailID ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\ttreeid = " + num5;
					}
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					OleDbDataReader oleDbDataReader4 = oleDbCommand1.ExecuteReader();
					text2 = "";
					while (oleDbDataReader4.Read())
					{
						text2 = oleDbDataReader4.GetInt32(0).ToString();
					}
					oleDbDataReader4.Close();
					oleDbCommand1.Dispose();
					if (text2.Trim() == "")
					{
						num7 = -99;
					}
					else
					{
						num7 = Convert.ToInt32(text2);
					}
					// When no line is found a notice is shown and bankDetail is left as it is; the
					// note is still rewritten below.
					if (num7 == -99)
					{
						MessageBox.Show("카드에서 현금으로 재설정하는데 문제가 있습니다.\r\n\r\n결제 통장의 카드 결제금을 확인해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						// noteValue is still the old amount, because the note has not been
						// rewritten yet. It is taken off the line, and a line left at exactly 0 is
						// deleted. Example: a shared line of 90000 holding this 30000 payment
						// drops to 60000 and stays; a line of 30000 drops to 0 and is removed.
						text = " select ";
						text += "\t\tnoteValue ";
						text += "\tfrom ";
						text += "\t\tnoteDetail ";
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num8 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						text = " update ";
						text += "\t\tbankDetail ";
						text += " set ";
						text = text + "\t\tbankMoney = bankMoney - " + num8.ToString();
						text += "\twhere ";
						text = text + "\t\tbankDetailID = " + num7;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						text = " select ";
						text += "\t\tbankMoney ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\tbankDetailID = " + num7;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num8 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						if (num8 == 0)
						{
							text = " delete ";
							text += "\t\tfrom bankDetail ";
							text += "\twhere ";
							text = text + "\t\tbankDetailID = " + num7;
							oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}
					// The note becomes cash with cardid and bankid cleared. payDate comes from the
					// row's payDate column, not from detaildate as in the cash-to-cash case.
					text = " update ";
					text += "\t\tnoteDetail ";
					text += " set ";
					if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
					{
						text += "\t\tnoteMemo = @noteMemo, ";
					}
					else
					{
						text += "\t\tnoteMemo = ' ', ";
					}
					text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detaildate").Substring(0, 6) + "', ";
					text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailmoney").ToString() + ", ";
					text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "paytype").ToString() + ", ";
					text += "\t\tpayID = 0 , ";
					text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detaildate").Substring(6, 2) + "', ";
					text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "', ";
					text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "', ";
					text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ", ";
					text += "\t\tcardid = 0,  ";
					text += "\t\tbankid = 0 ";
					text += "\twhere ";
					text = text + "\t\tnoteID = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
					{
						oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailmemo"));
					}
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				else if (dw_detail.GetItemDouble(num, "paytype") == 2.0)
				{
					text = " select ";
					text += "\t\tcardid ";
					text += "\tfrom ";
					text += "\t\tnoteDetail ";
					text += "\twhere ";
					text = text + "\t\tnoteid = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num12 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tbankid ";
					text += "\tfrom ";
					text += "\t\tcardTable ";
					text += "\twhere ";
					text = text + "\t\tcardid = " + num12;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num14 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tpayDate + payDateDay ";
					text += " from ";
					text += "\t\tnoteDetail ";
					text += "\twhere ";
					text = text + "\t\tnoteid = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					oleDbCommand1.ExecuteScalar().ToString().Trim();
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tcardType ";
					text += " from ";
					text += "\t\tcardTable ";
					text += " where ";
					text = text + "\t\tcardid = " + num12;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					int num23 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					if (num23 == 2)
					{
						text = " select ";
						text += "\t\tbankDetailID ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\tcardid = " + num12;
						text = text + "\t\tand bankDateDay = '" + dw_detail.GetItemString(num, "o_payDate").Substring(6, 2) + "'";
						text = text + "\t\tand bankDate = '" + dw_detail.GetItemString(num, "o_payDate").Substring(0, 6) + "'";
					}
					else
					{
						text = " select ";
						text += "\t\tbankDetailID ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\ttreeid = " + num5;
					}
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					OleDbDataReader oleDbDataReader5 = oleDbCommand1.ExecuteReader();
					text2 = "";
					while (oleDbDataReader5.Read())
					{
						text2 = oleDbDataReader5.GetInt32(0).ToString();
					}
					oleDbDataReader5.Close();
					oleDbCommand1.Dispose();
					if (text2.Trim() == "")
					{
						num7 = -99;
					}
					else
					{
						num7 = Convert.ToInt32(text2);
					}
					// No line found: only a notice is shown, and the note and the account line are
					// still written below.
					if (num7 == -99)
					{
						MessageBox.Show("카드에서 현금으로 재설정하는데 문제가 있습니다.\r\n\r\n고객센터의 질문/답변 게시판에 글을 올려주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						text = " select ";
						text += "\t\tnoteValue ";
						text += "\tfrom ";
						text += "\t\tnoteDetail ";
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num8 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						text = " update ";
						text += "\t\tbankDetail ";
						text += " set ";
						text = text + "\t\tbankMoney = bankMoney - " + num8.ToString();
						text += "\twhere ";
						text = text + "\t\tbankDetailID = " + num7;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						text = " select ";
						text += "\t\tbankMoney ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\tbankDetailID = " + num7;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num8 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						if (num8 == 0)
						{
							text = " delete ";
							text += "\t\tfrom bankDetail ";
							text += "\twhere ";
							text = text + "\t\tbankDetailID = " + num7;
							oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}
					text = " update ";
					text += "\t\tnoteDetail ";
					text += " set ";
					if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
					{
						text += "\t\tnoteMemo = @noteMemo, ";
					}
					else
					{
						text += "\t\tnoteMemo = ' ', ";
					}
					text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detaildate").Substring(0, 6) + "', ";
					text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailmoney").ToString() + ", ";
					text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "payType").ToString() + ", ";
					text += "\t\tpayID = 0 , ";
					text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detaildate").Substring(6, 2) + "', ";
					text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "', ";
					text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "', ";
					text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ", ";
					text += "\t\tcardid = 0,  ";
					// The note takes the account from the grid and its card is cleared.
					text = text + "\t\tbankid = " + dw_detail.GetItemDouble(num, "bankid").ToString();
					text += "\twhere ";
					text = text + "\t\tnoteID = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
					{
						oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailmemo"));
					}
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
					// The new line's bankDate and bankDateDay come from detaildate, while the
					// note's payDate above came from the payDate column.
					text = " insert ";
					text += "\tinto bankDetail ";
					text += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeid) ";
					text += "\tvalues ";
					text += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeid) ";
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					oleDbCommand1.Parameters.Add("@bankID", dw_detail.GetItemDouble(num, "bankid"));
					oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(num, "detaildate").Substring(0, 6));
					oleDbCommand1.Parameters.Add("@bankWeek", getWeek(dateTime2.DayOfWeek.ToString()).ToString());
					oleDbCommand1.Parameters.Add("@bankMoney", dw_detail.GetItemDouble(num, "detailmoney"));
					oleDbCommand1.Parameters.Add("@bankType", dw_detail.GetItemDouble(num, "paytype"));
					if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
					{
						oleDbCommand1.Parameters.Add("@bankMemo", dw_detail.GetItemString(num, "detailmemo"));
					}
					else
					{
						oleDbCommand1.Parameters.Add("@bankMemo", "");
					}
					oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(num, "detaildate").Substring(6, 2));
					oleDbCommand1.Parameters.Add("@treeid", num5.ToString());
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
				}
				else
				{
					text = " select ";
					text += "\t\tcardid ";
					text += "\tfrom ";
					text += "\t\tnoteDetail ";
					text += "\twhere ";
					text = text + "\t\tnoteid = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num12 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tbankid ";
					text += "\tfrom ";
					text += "\t\tcardTable ";
					text += "\twhere ";
					text = text + "\t\tcardid = " + num12;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num14 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tpayDate + payDateDay ";
					text += " from ";
					text += "\t\tnoteDetail ";
					text += "\twhere ";
					text = text + "\t\tnoteid = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					oleDbCommand1.ExecuteScalar().ToString().Trim();
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tcardType ";
					text += " from ";
					text += "\t\tcardTable ";
					text += " where ";
					// cardType is read for num12, the card stored on the note before this save,
					// which the lookup below also matches on.
					text = text + "\t\tcardid = " + num12;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					int num25 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					if (num25 == 2)
					{
						text = " select ";
						text += "\t\tbankDetailID ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\tcardid = " + num12;
						text = text + "\t\tand bankDateDay = '" + dw_detail.GetItemString(num, "o_payDate").Substring(6, 2) + "'";
						text = text + "\t\tand bankDate = '" + dw_detail.GetItemString(num, "o_payDate").Substring(0, 6) + "'";
					}
					else
					{
						text = " select ";
						text += "\t\tbankDetailID ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\ttreeid = " + num5;
					}
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					OleDbDataReader oleDbDataReader6 = oleDbCommand1.ExecuteReader();
					text2 = "";
					while (oleDbDataReader6.Read())
					{
						text2 = oleDbDataReader6.GetInt32(0).ToString();
					}
					oleDbDataReader6.Close();
					oleDbCommand1.Dispose();
					if (text2.Trim() == "")
					{
						num7 = -99;
					}
					else
					{
						num7 = Convert.ToInt32(text2);
					}
					if (num7 == -99)
					{
						MessageBox.Show("카드에서 현금으로 재설정하는데 문제가 있습니다.\r\n\r\n고객센터의 질문/답변 게시판에 글을 올려주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						text = " select ";
						text += "\t\tnoteValue ";
						text += "\tfrom ";
						text += "\t\tnoteDetail ";
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num5;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num8 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						text = " update ";
						text += "\t\tbankDetail ";
						text += " set ";
						text = text + "\t\tbankMoney = bankMoney - " + num8.ToString();
						text += "\twhere ";
						text = text + "\t\tbankDetailID = " + num7;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
						text = " select ";
						text += "\t\tbankMoney ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\tbankDetailID = " + num7;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num8 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
						oleDbCommand1.Dispose();
						if (num8 == 0)
						{
							text = " delete ";
							text += "\t\tfrom bankDetail ";
							text += "\twhere ";
							text = text + "\t\tbankDetailID = " + num7;
							oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
							oleDbCommand1.ExecuteNonQuery();
							oleDbCommand1.Dispose();
						}
					}
					text = " update ";
					text += "\t\tnoteDetail ";
					text += " set ";
					if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
					{
						text += "\t\tnoteMemo = @noteMemo, ";
					}
					else
					{
						text += "\t\tnoteMemo = ' ', ";
					}
					text = text + "\t\tnoteDate = '" + dw_detail.GetItemString(num, "detaildate").Substring(0, 6) + "', ";
					text = text + "\t\tnoteValue = " + dw_detail.GetItemDouble(num, "detailmoney").ToString() + ", ";
					text = text + "\t\tpayType = " + dw_detail.GetItemDouble(num, "payType").ToString() + ", ";
					text = text + "\t\tnoteDateDay = '" + dw_detail.GetItemString(num, "detaildate").Substring(6, 2) + "', ";
					text = text + "\t\tpayDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "', ";
					text = text + "\t\tpayDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "', ";
					text = text + "\t\tnoteWeek = " + getWeek(dateTime2.DayOfWeek.ToString()).ToString() + ", ";
					text += "\t\tbankid = 0, ";
					text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString() + ", ";
					text = text + "\t\tpayMonth = " + dw_detail.GetItemDouble(num, "payType2").ToString() + ", ";
					text = text + "\t\tpayPosition = " + dw_detail.GetItemDouble(num, "payPosition").ToString();
					text += "\twhere ";
					text = text + "\t\tnoteID = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					if (dw_detail.GetItemString(num, "detailmemo").Trim() != "")
					{
						oleDbCommand1.Parameters.Add("@noteMemo", dw_detail.GetItemString(num, "detailmemo"));
					}
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
					// payID is read back after the rewrite. A negative payID ties this note to a
					// group whose head note has noteID equal to -payID. That head note's noteValue
					// is reset to the sum over all notes carrying the payID, the new amount
					// included. Example: payID -57 with members summing to 120000 sets noteValue
					// of note 57 to 120000. A payID of 0 or more leaves other notes alone.
					num9 = 0;
					text = " select ";
					text += "\t\tpayID ";
					text += "\tfrom ";
					text += "\t\tnoteDetail ";
					text += "\twhere ";
					text = text + "\t\tnoteID = " + num5;
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num9 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString().Trim());
					oleDbCommand1.Dispose();
					if (num9 < 0)
					{
						text = " select ";
						text += "\t\tsum (noteValue) ";
						text += "\tfrom ";
						text += "\t\tnoteDetail ";
						text += "\twhere ";
						text = text + "\t\tpayID = " + num9;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						num10 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString().Trim());
						oleDbCommand1.Dispose();
						num9 = -num9;
						text = " update ";
						text += "\t\tnoteDetail ";
						text += "\tset ";
						text = text + "\t\tnoteValue = " + num10.ToString();
						text += "\twhere ";
						text = text + "\t\tnoteID = " + num9;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					// num26 keeps the noteID for a new line's treeID. The lookups that follow use
					// the new cardid from the grid, whereas the reversal above used num12.
					long num26 = num5;
					text = " select ";
					text += "\t\tbankid ";
					text += "\tfrom ";
					text += "\t\tcardTable ";
					text += "\twhere ";
					text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					num14 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					text = " select ";
					text += "\t\tcardType ";
					text += " from ";
					text += "\t\tcardTable ";
					text += " where ";
					text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					int num27 = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
					oleDbCommand1.Dispose();
					if (num27 == 2)
					{
						text = " select ";
						text += "\t\tbankDetailID ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
						text = text + "\t\tand bankDateDay = '" + dw_detail.GetItemString(num, "payDate").Substring(6, 2) + "'";
						text = text + "\t\tand bankDate = '" + dw_detail.GetItemString(num, "payDate").Substring(0, 6) + "'";
					}
					else
					{
						text = " select ";
						text += "\t\tbankDetailID ";
						text += "\tfrom ";
						text += "\t\tbankDetail ";
						text += "\twhere ";
						text = text + "\t\ttreeid = " + num5;
					}
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					oleDbDataReader6 = oleDbCommand1.ExecuteReader();
					text2 = "";
					while (oleDbDataReader6.Read())
					{
						text2 = oleDbDataReader6.GetInt32(0).ToString();
					}
					oleDbDataReader6.Close();
					oleDbCommand1.Dispose();
					if (text2.Trim() == "")
					{
						num7 = -99;
					}
					else
					{
						num7 = Convert.ToInt32(text2);
					}
					text = " select ";
					text += "\t\tcardMemo ";
					text += "\tfrom ";
					text += "\t\tcardTable ";
					text += "\twhere ";
					text = text + "\t\tcardid = " + dw_detail.GetItemDouble(num, "cardid").ToString();
					oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
					text3 = oleDbCommand1.ExecuteScalar().ToString();
					oleDbCommand1.Dispose();
					num13 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(0, 4));
					num15 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(4, 2));
					num11 = Convert.ToInt32(dw_detail.GetItemString(num, "paydate").Substring(6, 2));
					value = new DateTime(num13, num15, num11);
					// A negative num7 inserts a settlement line on the new card's account;
					// otherwise the rounded amount is added to the found line.
					if (num7 < 0)
					{
						text = " insert ";
						text += "\tinto bankDetail ";
						text += "\t\t(bankID, bankDate, bankWeek, bankMoney, bankType, bankMemo, bankDateDay, treeID, cardid) ";
						text += "\tvalues ";
						text += "\t\t(@bankID, @bankDate, @bankWeek, @bankMoney, @bankType, @bankMemo, @bankDateDay, @treeID, @cardid) ";
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.Parameters.Add("@bankID", num14);
						oleDbCommand1.Parameters.Add("@bankDate", dw_detail.GetItemString(num, "payDate").Substring(0, 6));
						oleDbCommand1.Parameters.Add("@bankWeek", getWeek(value.DayOfWeek.ToString()).ToString());
						oleDbCommand1.Parameters.Add("@bankMoney", dw_detail.GetItemDouble(num, "detailmoney"));
						oleDbCommand1.Parameters.Add("@bankType", 2);
						if (dw_detail.GetItemDouble(num, "paytype2") == -1.0)
						{
							text2 = "[직불카드]";
						}
						else if (dw_detail.GetItemDouble(num, "paytype2") == -2.0)
						{
							text2 = "[체크카드]";
						}
						else
						{
							text2 = "[신용카드]";
						}
						text2 = text2 + " <" + text3 + "> 결제금";
						oleDbCommand1.Parameters.Add("@bankMemo", text2);
						oleDbCommand1.Parameters.Add("@bankDateDay", dw_detail.GetItemString(num, "payDate").Substring(6, 2));
						if (dw_detail.GetItemDouble(num, "paytype2") == -1.0 || dw_detail.GetItemDouble(num, "paytype2") == -2.0)
						{
							oleDbCommand1.Parameters.Add("@treeID", num26);
						}
						else
						{
							oleDbCommand1.Parameters.Add("@treeID", -1);
						}
						oleDbCommand1.Parameters.Add("@cardid", dw_detail.GetItemDouble(num, "cardid"));
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
					else
					{
						num8 = Convert.ToInt32(dw_detail.GetItemDouble(num, "detailmoney"));
						text = " update ";
						text += "\t\tbankDetail ";
						text += " set ";
						text = text + "\t\tbankMoney = bankMoney + " + num8.ToString();
						text += "\twhere ";
						text = text + "\t\tbankDetailID = " + num7;
						oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
						oleDbCommand1.ExecuteNonQuery();
						oleDbCommand1.Dispose();
					}
				}
				// itotal moves by the change in amount: the new detailMoney rounded to an int,
				// minus the old noteValue in num2. Example: 30000 edited to 45000 adds 15000;
				// 45000 edited to 40000 writes itotal + -5000, which subtracts 5000.
				num8 = Convert.ToInt32(dw_detail.GetItemDouble(num, "detailMoney")) - num2;
				text = " update ";
				text += "\t\tinsureTable ";
				text += " set ";
				text = text + "\t\titotal = itotal + " + num8.ToString();
				text += " where ";
				text = text + "\t\tiid = " + num3;
				oleDbCommand1 = new OleDbCommand(text, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				oleDbCommand1.Dispose();
			}
			num--;
		}
		// Reached only when every row went through without an exception; the flag is cleared after
		// the connection closes.
		oleDbConnection1.Close();
		ib_detailSaveChk = false;
		// The selected list row index is saved before readInsureList reloads the list. The
		// selection is then moved from row 1 back to that index, so the same insurance is selected
		// when readDetail reloads the detail grid.
		int currentRow = dw_list.CurrentRow;
		readInsureList();
		dw_list.SelectRow(1, bSelected: false);
		dw_list.SetRow(currentRow);
		dw_list.SelectRow(currentRow, bSelected: true);
		readDetail();
		((uc_main)Parent).setStatus();
		// The completion notice comes last, after the reload and the status refresh.
		MessageBox.Show("저장이 완료되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}
}
