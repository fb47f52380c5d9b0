/*
 * Saves the single car record held in row 1 of the dw_car_information DataWindow to
 * carInformationTable through oleDbConnection1, in three stages: validate the name, write the
 * record, then reset the form state. The row_status item picks the path: "I" inserts a new car and
 * then adds a fixed set of maintenance check rows to checkTable for it, while any other value
 * updates the existing car by its carid. The duplicate-name query and every later statement reuse
 * the shared oleDbCommand1 field, which is disposed and rebuilt for each statement. The connection
 * is opened here only if it is closed, and it is closed again before each user-visible exit except
 * where an unhandled exception escapes. After a save, makeCarComboList refreshes the car selector.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Drawing.Printing;
using System.Windows.Forms;

using Sybase.DataWindow;

namespace SoldaNix
{
	// 차량 정보 등록 화면
	public partial class FormMain : System.Windows.Forms.Form
	{
		// 차량 정보를 저장한다. <p>
		//
		// 새 차량을 등록하는 경우 이름이 중복으로 되는지 확인하고, 차량 정보를 저장한 다음, 
		// 주유 확인 사항 목록을 생성한다.
		// 이미 있던 차량이 수정되는 경우에는 차량 정보만 수정한다.
		private void saveCarInformation()
		{
			// sql is rebuilt from scratch for each statement, so each block starts with a plain
			// assignment before appending.
			string sql;
			int isNameCount;
			// Holds the non-empty optional text values in the same order their "?" markers are
			// appended to the SQL. OleDb binds "?" markers by position, so this order must match
			// the order of the markers in the text.
			ArrayList values = new ArrayList();

			// Pushes any value still being typed in the DataWindow edit control into its row
			// buffer, so the GetItem calls below read what the user actually entered.
			dw_car_information.AcceptText();

			// 첫번째 단계: 저장하기 전에 차량 정보를 확인한다.
			// 1. 차량이 이름이 입력되었는지 확인한다.
			if (
				dw_car_information.IsItemNull(1, "carregistername") || 
				dw_car_information.GetItemString(1, "carregistername").Trim() == "")
			{
				// A null name or one made only of spaces ends the save here, before the connection
				// is opened. The null test comes first, so Trim is never called on a null string.
				MessageBox.Show("차량 이름을 입력하지 않으셨습니다.\r\n\r\n확인 후 저장하여 주시기 바랍니다.",
					"마이카 차계부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// 차량 이름을 등록하기 전에 요상한 문자를 제거한다.
			dw_car_information.SetItemString(1, "carregistername", dw_car_information.GetItemString(1, "carregistername").Trim().Replace("'", ""));

			// DB가 닫혀있으면 염다.
			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				// The connection is only opened when it is Closed. Any other state, such as
				// already Open, is used as is.
				oleDbConnection1.Open();
			}

			// 2. 차량 이름이 중복되는지 확인한다.
			// 만약 이름이 중복된다면 내용을 변경해 달라고 요청한다
			// 새 차량 등록하기
			if (dw_car_information.GetItemString(1, "row_status") == "I")
			{
				// The new-car check looks for any existing row with the same name. The name is
				// placed between single quotes, which is why apostrophes were stripped from it
				// just above.
				sql = " select ";
				sql = sql + "		carid ";
				sql = sql + " from ";
				sql = sql + "		carInformationTable ";
				sql = sql + "	where ";
				sql = sql + "		carName = '" + dw_car_information.GetItemString(1, "carregistername") + "'";
			}
			// 기존 차량에 대한 정보 수정하기
			else
			{
				// For an edit, the car's own row is excluded, so saving a car under its current
				// name is not treated as a clash.
				sql = " select ";
				sql = sql + "		carid ";
				sql = sql + " from ";
				sql = sql + "		carInformationTable ";
				sql = sql + "	where ";
				sql = sql + "		carName = '" + dw_car_information.GetItemString(1, "carregistername") + "'";
				// GetItemDouble returns a double and ToString renders it into the SQL text; a
				// carid of 3 becomes "3".
				sql = sql + "		and carid <> " + dw_car_information.GetItemDouble(1, "carid").ToString();
			}

			// oleDbCommand1 is a shared field that is replaced here. Each earlier command was
			// disposed before its reference was overwritten.
			oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

			try
			{
				// ExecuteScalar returns the first column of the first matching row, which is a
				// carid rather than a count. For example, a clash with car 12 yields 12. With no
				// match it returns null, so ToString throws and the catch below takes over.
				isNameCount = Convert.ToInt32(oleDbCommand1.ExecuteScalar().ToString());
			}
			catch (Exception e)
			{
				// Any failure of the lookup, including the null result for "no match", is treated
				// as no duplicate.
				isNameCount = 0;
			}

			oleDbCommand1.Dispose();

			// A positive value means another car already uses the name. The connection is closed
			// before the warning, so this early return leaves it as it found a closed one.
			if (isNameCount > 0)
			{
				// Closed before the message box, so the connection is not held open while the
				// dialog waits for the user.
				oleDbConnection1.Close();
				MessageBox.Show("해당 '차계부 등록명'은 이미 등록되어 있습니다.\r\n\r\n확인후 다른 이름으로 저장해주십시오.",
					"마이카 차계부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// 두번째 단계: 차량 정보를 저장한다.
			// 저장은 차량 정보의 등록과 갱신으로 나눌 수 있다.
			// row_status가 "I"이면 새 차량 정보의 등록이다.
			// row_status가 "N"이면 기존 차량 정보의 변경이다.
			string carId;

			// 새 차량 등록하기
			if (dw_car_information.GetItemString(1, "row_status") == "I")
			{
				// 차량 정보를 저장하기
				sql = " insert ";
				// The column list fixes the order of the values that follow: the name, five
				// optional texts, first km, two dates, the money value, then five more optional
				// texts ending with the memo.
				sql = sql + "	into carInformationTable ";
				sql = sql + "		(carName, carOwner, carType, carModel, carMadeYear, carNumber, ";
				sql = sql + "		carFirstKM, carBuyDate, carRegisterDate, ";
				sql = sql + "		carTotalMoney, carInsrCompany, carInsrPartner, carInsrTel, ";
				sql = sql + "		carInsrSpclTel, carInsrExpireDate,carMemo) ";
				// The name is the only text written directly into the SQL as a quoted literal. It
				// was trimmed and had its apostrophes removed earlier.
				sql = sql + "	values ('" + dw_car_information.GetItemString(1, "carregistername") + "'";

				// 차량 소유자 명이 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carowner") || 
					dw_car_information.GetItemString(1, "carowner").Trim() == "")
				{
					// An empty optional field is written as the literal ' ', a single space, and
					// adds nothing to values. The number of "?" markers therefore equals
					// values.Count. For example, an empty owner with kind "SUV" produces ",' ',?"
					// with values holding just "SUV".
					sql = sql + ",' '";
				}
				else
				{
					// A filled field gets a positional marker, and its untrimmed text is queued in
					// values at the same moment, which keeps the marker order and the list order
					// aligned.
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carowner"));
				}

				// 차종에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carkind") || 
					dw_car_information.GetItemString(1, "carkind").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carkind"));
				}

				// 모델에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carmodel") || 
					dw_car_information.GetItemString(1, "carmodel").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carmodel"));
				}

				// 연식에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carmadeyearmonth") || 
					dw_car_information.GetItemString(1, "carmadeyearmonth").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carmadeyearmonth"));
				}

				// 차량번호에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carnumber") || 
					dw_car_information.GetItemString(1, "carnumber").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carnumber"));
				}


				// 첫 주행거
				sql = sql + "," + dw_car_information.GetItemDouble(1, "carfirstkm").ToString();

				// 구매일에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carbuydate") || 
					dw_car_information.GetItemString(1, "carbuydate").Trim() == "")
				{
					// The dates are read with GetItemString and bound as text, so what is stored
					// is the DataWindow's string form of the date.
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carbuydate"));
				}

				// 등록일에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carregisterdate") || 
					dw_car_information.GetItemString(1, "carregisterdate").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carregisterdate"));
				}

				// 자동차 가치를 넣는다.
				sql = sql + "," + dw_car_information.GetItemDouble(1, "cartotalmoney").ToString();

				// 보힙사명에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrcompany") || 
					dw_car_information.GetItemString(1, "carinsrcompany").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carinsrcompany"));
				}

				// 보험담당자 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrpartner") || 
					dw_car_information.GetItemString(1, "carinsrpartner").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carinsrpartner"));
				}

				// 보험담당자 연락처 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrpartnerphone") || 
					dw_car_information.GetItemString(1, "carinsrpartnerphone").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carinsrpartnerphone"));
				}

				// 보험 긴급 연락처 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrquickphone") || 
					dw_car_information.GetItemString(1, "carinsrquickphone").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carinsrquickphone"));
				}

				// 보험 만기일 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrexpiredate") || 
					dw_car_information.GetItemString(1, "carinsrexpiredate").Trim() == "")
				{
					sql = sql + ",' '";
				}
				else
				{
					sql = sql + ",?";
					values.Add(dw_car_information.GetItemString(1, "carinsrexpiredate"));
				}

				// 메모 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carmemo") || 
					dw_car_information.GetItemString(1, "carmemo").Trim() == "")
				{
					// The memo is the last column, so both of its branches also close the values
					// parenthesis.
					sql = sql + ",' ')";
				}
				else
				{
					sql = sql + ",?)";
					values.Add(dw_car_information.GetItemString(1, "carmemo"));
				}

				// The command is created only after the SQL is complete, so every "?" marker is
				// already in the text before parameters are attached.
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				foreach (object value in values)
				{
					// All parameters share the name "?". Only their order matters, and it follows
					// the order of values.Add above.
					oleDbCommand1.Parameters.AddWithValue("?", value);
				}

				// 차량 정보를 입력한다.
				try
				{
					// The insert has to succeed before the id lookup and the check-list rows below
					// can run.
					oleDbCommand1.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					// A failed insert is shown to the user and the save stops here, so no id lookup
					// or check-list insert runs.
					MessageBox.Show(e.Message);
					// Disposes the command and closes the connection before returning, so a failed
					// insert leaves neither open.
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}

				oleDbCommand1.Dispose();

				// 새 차량이 추가된 carid를 가져온다.
				// 해당 차량의 주유 확인 사항을 만들기 위해 carid가 필요하다.
				sql = " select ";
				// The new car's id is taken as the largest carid in the table just after the
				// insert.
				sql = sql + "		max(carid) ";
				sql = sql + " from ";
				sql = sql + "		carInformationTable ";

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				// The result is kept as a string and converted with Convert.ToInt32 for each check
				// row. A result of "7", for example, becomes 7.
				carId = oleDbCommand1.ExecuteScalar().ToString();

				oleDbCommand1.Dispose();

				// 주유 확인 사항 목록(체크 목록)을 만든다.
				// 1. 교환할 것 목록 5000km
				// 2. 엔진오일
				sql = " insert into checkTable ";
				// Each check row carries a type (교환 or 점검), an item name, an interval amount and
				// its unit (km or 년). A new command is built for every one of the 21 items.
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				// The same statement text is repeated for every check item, and only the parameter
				// values differ between blocks.
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				// The parameters are added in the same order as the markers in the VALUES clause.
				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "엔진오일");
				oleDbCommand1.Parameters.Add("@c_amount", 5000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				// The fifth parameter carries the new car's id converted to an int.
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				// Unlike the car insert, these inserts have no try block, so an error here leaves
				// this method through the exception.
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 3. 엔진오일필터
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "엔진오일필터");
				oleDbCommand1.Parameters.Add("@c_amount", 5000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 4. 연료필터
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "연료필터");
				// The amount is read together with the unit, so the fuel filter is 20000 with
				// "km", meaning every 20000 km.
				oleDbCommand1.Parameters.Add("@c_amount", 20000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 5. 타이밍벨트
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "타이밍벨트");
				// With the unit "km", 80000 sets the timing belt interval to 80000 km.
				oleDbCommand1.Parameters.Add("@c_amount", 80000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 6. 디스크삼발이
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "디스크삼발이");
				oleDbCommand1.Parameters.Add("@c_amount", 75000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 7. 에어크리너/엘리먼트 
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "에어크리너/엘리먼트");
				oleDbCommand1.Parameters.Add("@c_amount", 5000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 8. 항균(에어컨)필터 
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "항균(에어컨)필터");
				oleDbCommand1.Parameters.Add("@c_amount", 5000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();
				
				// 9. 점화플러그
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "점화플러그");
				oleDbCommand1.Parameters.Add("@c_amount", 20000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();				

				// 10. 냉각수 
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "점검");
				oleDbCommand1.Parameters.Add("@c_name", "냉각수");
				oleDbCommand1.Parameters.Add("@c_amount", 5000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 11. 배터리
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "점검");
				oleDbCommand1.Parameters.Add("@c_name", "배터리");
				// Paired with the unit "년" below, the battery's 2 means a 2-year interval rather
				// than a distance.
				oleDbCommand1.Parameters.Add("@c_amount", 2);
				oleDbCommand1.Parameters.Add("@c_each", "년");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 12. 점화(고압) 케이블
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "점검");
				oleDbCommand1.Parameters.Add("@c_name", "점화(고압) 케이블");
				oleDbCommand1.Parameters.Add("@c_amount", 30000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 13. 수동변속기 오일
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "점검");
				oleDbCommand1.Parameters.Add("@c_name", "수동변속기 오일");
				oleDbCommand1.Parameters.Add("@c_amount", 40000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 14. 와이퍼블레이드
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "점검");
				oleDbCommand1.Parameters.Add("@c_name", "와이퍼블레이드");
				oleDbCommand1.Parameters.Add("@c_amount", 20000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 15. 자동변속기 오일
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "점검");
				oleDbCommand1.Parameters.Add("@c_name", "자동변속기 오일");
				oleDbCommand1.Parameters.Add("@c_amount", 40000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 16. 타이어위치교환
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "점검");
				oleDbCommand1.Parameters.Add("@c_name", "타이어위치교환");
				oleDbCommand1.Parameters.Add("@c_amount", 10000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 17. 미션오일 (오토)
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "점검");
				oleDbCommand1.Parameters.Add("@c_name", "미션오일 (오토)");
				oleDbCommand1.Parameters.Add("@c_amount", 30000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 18. 부동액
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "부동액");
				// The antifreeze uses the year unit as well, so its 2 means a 2-year interval.
				oleDbCommand1.Parameters.Add("@c_amount", 2);
				oleDbCommand1.Parameters.Add("@c_each", "년");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 19. 타이어
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "타이어");
				// The tires are set to 3 with the unit "년", a 3-year interval.
				oleDbCommand1.Parameters.Add("@c_amount", 3);
				oleDbCommand1.Parameters.Add("@c_each", "년");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 20. 팬벨트
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "팬벨트");
				oleDbCommand1.Parameters.Add("@c_amount", 20000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 21. 브레이크오일
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "브레이크오일");
				oleDbCommand1.Parameters.Add("@c_amount", 5000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();

				// 22. 브레이크패드
				sql = " insert into checkTable ";
				sql = sql + "		(c_type, c_name, c_amount, c_each, carid) ";
				sql = sql + "	values ";
				sql = sql + "		(@c_type, @c_name, @c_amount, @c_each, carid) ";
			
				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				oleDbCommand1.Parameters.Add("@c_type", "교환");
				oleDbCommand1.Parameters.Add("@c_name", "브레이크패드");
				oleDbCommand1.Parameters.Add("@c_amount", 5000);
				oleDbCommand1.Parameters.Add("@c_each", "km");
				oleDbCommand1.Parameters.Add("@carid", Convert.ToInt32(carId));
				
				oleDbCommand1.ExecuteNonQuery();

				oleDbCommand1.Dispose();						
			}
			// 기존 차량의 정보 갱신하기
			else
			{
				// The update path writes every column of the record, not only the ones that
				// changed, so a field cleared in the form overwrites the stored value with a
				// single space.
				sql = " update ";
				sql = sql + "		carInformationTable ";
				sql = sql + "	set ";
				// As in the insert, the name is the only text placed directly into the SQL as a
				// quoted literal. It ends with ", " because more columns follow.
				sql = sql + "		carName = '" + dw_car_information.GetItemString(1, "carregistername") + "', ";

				// 차량 소유자 명이 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carowner") || 
					dw_car_information.GetItemString(1, "carowner").Trim() == "")
				{
					// A blank field is written as the literal ' ' and adds no entry to values, so
					// the markers and values stay one-to-one.
					sql = sql + "		carOwner = ' ', ";
				}
				else
				{
					// The marker and its value are added together to keep the positional binding
					// aligned.
					sql = sql + "		carOwner = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carowner"));
				}

				// 차량 종류가 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carkind") || 
					dw_car_information.GetItemString(1, "carkind").Trim() == "")
				{
					sql = sql + "		carType = ' ', ";
				}
				else
				{
					sql = sql + "		carType = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carkind"));
				}

				// 차량 모델에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carmodel") || 
					dw_car_information.GetItemString(1, "carmodel").Trim() == "")
				{
					sql = sql + "		carModel = ' ', ";
				}
				else
				{
					sql = sql + "		carModel = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carmodel"));
				}

				// 연식에 대해 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carmadeyearmonth") || 
					dw_car_information.GetItemString(1, "carmadeyearmonth").Trim() == "")
				{
					sql = sql + "		carMadeYear = ' ', ";
				}
				else
				{
					sql = sql + "		carMadeYear = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carmadeyearmonth"));
				}

				// 차량번호가 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carnumber") || 
					dw_car_information.GetItemString(1, "carnumber").Trim() == "")
				{
					sql = sql + "		carNumber = ' ', ";
				}
				else
				{
					sql = sql + "		carNumber = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carnumber"));
				}

				// 첫 주행거를 넣는다.
				sql = sql + "		carFirstKM = " + dw_car_information.GetItemDouble(1, "carfirstkm").ToString() + ", ";

				// 구매일이 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carbuydate") || 
					dw_car_information.GetItemString(1, "carbuydate").Trim() == "")
				{
					sql = sql + "		carBuyDate = ' ', ";
				}
				else
				{
					sql = sql + "		carBuyDate = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carbuydate"));
				}

				// 등록일이 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carregisterdate") || 
					dw_car_information.GetItemString(1, "carregisterdate").Trim() == "")
				{
					sql = sql + "		carRegisterDate = ' ', ";
				}
				else
				{
					sql = sql + "		carRegisterDate = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carregisterdate"));
				}

				// 차의 가치를 넣는다.
				sql = sql + "		carTotalMoney = " + dw_car_information.GetItemDouble(1, "cartotalmoney").ToString() + ", ";

				// 보험사가 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrcompany") || 
					dw_car_information.GetItemString(1, "carinsrcompany").Trim() == "")
				{
					sql = sql + "		carInsrCompany = ' ', ";
				}
				else
				{
					sql = sql + "		carInsrCompany = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carinsrcompany"));
				}

				// 보험 담당사가 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrpartner") || 
					dw_car_information.GetItemString(1, "carinsrpartner").Trim() == "")
				{
					sql = sql + "		carInsrPartner = ' ', ";
				}
				else
				{
					sql = sql + "		carInsrPartner = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carinsrpartner"));
				}

				// 보험 담당사 전화번호가 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrpartnerphone") || 
					dw_car_information.GetItemString(1, "carinsrpartnerphone").Trim() == "")
				{
					sql = sql + "		carInsrTel = ' ', ";
				}
				else
				{
					sql = sql + "		carInsrTel = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carinsrpartnerphone"));
				}

				// 보험 긴급 전화번호가 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrquickphone") || 
					dw_car_information.GetItemString(1, "carinsrquickphone").Trim() == "")
				{
					sql = sql + "		carInsrSpclTel = ' ', ";
				}
				else
				{
					sql = sql + "		carInsrSpclTel = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carinsrquickphone"));
				}

				// 보험 만기일이 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carinsrexpiredate") || 
					dw_car_information.GetItemString(1, "carinsrexpiredate").Trim() == "")
				{
					sql = sql + "		carInsrExpireDate = ' ', ";
				}
				else
				{
					sql = sql + "		carInsrExpireDate = ?, ";
					values.Add(dw_car_information.GetItemString(1, "carinsrexpiredate"));
				}

				// 차에 대한 메모가 입력되지 않았으면 공백을 넣는다.
				if (
					dw_car_information.IsItemNull(1, "carmemo") || 
					dw_car_information.GetItemString(1, "carmemo").Trim() == "")
				{
					// carMemo is the last assignment, so both of its branches leave out the
					// trailing comma before the WHERE clause.
					sql = sql + "		carMemo = ' '";
				}
				else
				{
					sql = sql + "		carMemo = ?";
					values.Add(dw_car_information.GetItemString(1, "carmemo"));
				}

				sql = sql + "	where ";
				// The row is selected by its carid from the DataWindow. The numeric values,
				// carFirstKM and carTotalMoney, were also written into the text rather than bound.
				sql = sql + "		carid = " + dw_car_information.GetItemDouble(1, "carid").ToString();

				oleDbCommand1 = new System.Data.OleDb.OleDbCommand(sql, oleDbConnection1);

				// The parameters are bound in the order the SET markers were appended.
				foreach (object value in values)
				{
					oleDbCommand1.Parameters.AddWithValue("?", value);
				}

				try
				{
					// Only this update is wrapped in a try block.
					oleDbCommand1.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					// After the error is shown, execution still continues: the connection is
					// closed, row_status is set to "N" and the saved message appears.
					MessageBox.Show(e.Message);
				}

				oleDbCommand1.Dispose();				
			}

			// Both the insert path and the update path reach this close, so the connection is
			// closed before the form state is reset.
			oleDbConnection1.Close();

			// 세 번째 단계: 상태를 저장되었음으로 넘기기
			if (dw_car_information.GetItemString(1, "row_status") == "I")
			{
				// row_status is read again here, and it is still "I" for a new car because nothing
				// above changes it.
				dw_car_information.Reset();
				// Clears the saved record and adds a fresh empty row 1, so the form is ready for
				// the next new car.
				dw_car_information.InsertRow(1);
				// Marking the fresh row "I" makes the next save take the insert path.
				dw_car_information.SetItemString(1, "row_status", "I");

                // 차량 선택 목록에서 차량 설정 메뉴로 선택
                comboBoxCar.SelectedIndex = 0;

                // 차량 선택 목록을 받아오자				
                makeCarComboList();

                // The new car is not selected automatically. The message asks the user to pick it
                // from the list, which makeCarComboList has just rebuilt.
                MessageBox.Show("새 차량이 등록되었습니다.\r\n\r\n왼쪽의 [차량 선택] 목록에서 차량을 선택해주십시오..",
				"마이카 차계부", MessageBoxButtons.OK, MessageBoxIcon.Warning);				
				
			}
			else
			{
				// Sets the row to "N" so that any later save of this record takes the update path
				// again.
				dw_car_information.SetItemString(1, "row_status", "N");
                // The list is rebuilt so that a renamed car appears under its new name.
                makeCarComboList();
                MessageBox.Show("저장되었습니다.\r\n\r\n[차량 선택] 에서 차량을 선택해주십시오.",
					"마이카 차계부", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Reached after either kind of save, so the delete control is shown in both cases.
			labelCarDelete.Visible = true;
		}
	}
}
