namespace mideNix
{
	partial class uc_insure
	{
		/// <summary>
		/// Fills the cardid drop-down of dw_detail with visible, active cards in cardOrder. The
		/// connection is opened only if it was closed on entry, and closed again only in that case.
		/// Any exception is swallowed, so the list can stay as it was or be only partly filled.
		/// </summary>
		public void loadCardList()
		{
			Sybase.DataWindow.DataWindowChild dataWindowChild = this.dw_detail.GetChild("cardid");
			bool wasClosed = this.oleDbConnection1.State == System.Data.ConnectionState.Closed;
			if (wasClosed)
			{
				this.oleDbConnection1.Open();
			}
			try
			{
				string cmdText = " select ";
				cmdText += "\t\tcardID, cardMemo, cardType ";
				cmdText += "\tfrom ";
				cmdText += "\t\tcardTable ";
				cmdText += "\twhere ";
				cmdText += "\t\tcardVisible = 1 ";
				cmdText += "\t\tand cardStatus = 'Y' ";
				cmdText += " order by ";
				cmdText += "\t\tcardOrder asc";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(cmdText, this.oleDbConnection1);
				System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
				// Reset runs only after ExecuteReader succeeds, so a failing query leaves the
				// previous entries in place. Clearing here keeps repeated calls from listing the
				// cards twice.
				dataWindowChild.Reset();
				while (oleDbDataReader.Read())
				{
					// InsertRow(0) appends after the last row, so the entries keep the order of
					// the query.
					int row = dataWindowChild.InsertRow(0);
					dataWindowChild.SetItemDouble(row, "cardID", (double)oleDbDataReader.GetInt32(0));
					// Column 1 is cardMemo. It fills the child's cardName column.
					dataWindowChild.SetItemString(row, "cardName", oleDbDataReader.GetString(1));
				}
				bool hasRows = dataWindowChild.RowCount > 0;
				if (hasRows)
				{
					// DataWindow rows are 1-based. An empty list gets no current row.
					dataWindowChild.SetRow(1);
				}
				oleDbDataReader.Close();
				this.oleDbCommand1.Dispose();
			}
			catch (System.Exception ex)
			{
				string message = ex.Message;
			}
			bool wasOpen = !wasClosed;
			if (!wasOpen)
			{
				this.oleDbConnection1.Close();
			}
			this.dw_detail.AcceptText();
			this.dw_detail.Refresh();
		}

		/// <summary>
		/// Fills the bankID drop-down the same way from bankTable in bankOrder. Here the connection
		/// is closed at the end even when it was open on entry.
		/// </summary>
		public void loadBankList()
		{
			Sybase.DataWindow.DataWindowChild dataWindowChild = this.dw_detail.GetChild("bankID");
			bool wasClosed = this.oleDbConnection1.State == System.Data.ConnectionState.Closed;
			if (wasClosed)
			{
				this.oleDbConnection1.Open();
			}
			try
			{
				string cmdText = " select ";
				cmdText += "\t\tbankID, bankName ";
				cmdText += "\tfrom ";
				cmdText += "\t\tbankTable ";
				cmdText += " where ";
				cmdText += "\t\tbankVisible = 1 ";
				cmdText += "\t\tand bankStatus = 'Y' ";
				cmdText += " order by ";
				cmdText += "\t\tbankOrder asc";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(cmdText, this.oleDbConnection1);
				System.Data.OleDb.OleDbDataReader oleDbDataReader = this.oleDbCommand1.ExecuteReader();
				dataWindowChild.Reset();
				while (oleDbDataReader.Read())
				{
					int row = dataWindowChild.InsertRow(0);
					dataWindowChild.SetItemDouble(row, "bankID", (double)oleDbDataReader.GetInt32(0));
					dataWindowChild.SetItemString(row, "bankName", oleDbDataReader.GetString(1));
				}
				bool hasRows = dataWindowChild.RowCount > 0;
				if (hasRows)
				{
					dataWindowChild.SetRow(1);
				}
				oleDbDataReader.Close();
				this.oleDbCommand1.Dispose();
			}
			catch (System.Exception ex)
			{
				string message = ex.Message;
			}
			this.oleDbConnection1.Close();
			this.dw_detail.AcceptText();
			this.dw_detail.Refresh();
		}

		/// <summary>
		/// Returns as_date if it is a working day, otherwise the next later day that is neither a
		/// weekend nor a holiday, as YYYYMMDD. For example, 20240302 (a Saturday) gives 20240304 if
		/// that Monday is not a holiday. as_date must be YYYYMMDD. Shorter text or an impossible
		/// date throws. Each day tried costs one isHoliday call with its own database connection.
		/// </summary>
		private string checkDateByHoliday(string as_date)
		{
			bool searching = true;
			System.DateTime date = new System.DateTime(System.Convert.ToInt32(as_date.Substring(0, 4)), System.Convert.ToInt32(as_date.Substring(4, 2)), System.Convert.ToInt32(as_date.Substring(6, 2)));
			string dateText = "";
			while (searching)
			{
				// Rebuilds YYYYMMDD with a two-digit month and day, the form isHoliday parses.
				dateText = date.Year.ToString();
				bool singleDigitMonth = date.Month < 10;
				if (singleDigitMonth)
				{
					dateText = dateText + "0" + date.Month.ToString();
				}
				else
				{
					dateText += date.Month.ToString();
				}
				bool singleDigitDay = date.Day < 10;
				if (singleDigitDay)
				{
					dateText = dateText + "0" + date.Day.ToString();
				}
				else
				{
					dateText += date.Day.ToString();
				}
				bool isWorkingDay = !this.isHoliday(dateText);
				if (isWorkingDay)
				{
					break;
				}
				date = date.AddDays(1.0);
			}
			return dateText;
		}

		/// <summary>
		/// Saturdays and Sundays count as holidays without a lookup. Other days are looked up in
		/// the calendar database beside the executable, first by solar month and day, then by lunar
		/// month and day. Only a calHoliday of "Y" counts.
		/// </summary>
		private bool isHoliday(string as_date)
		{
			string cmdText = "";
			string value = "";
			string lunarDate = "";
			mideNix.uc_insure.lunar_t lunar = new mideNix.uc_insure.lunar_t();
			bool openedHere = false;
			System.DateTime date = new System.DateTime(System.Convert.ToInt32(as_date.Substring(0, 4)), System.Convert.ToInt32(as_date.Substring(4, 2)), System.Convert.ToInt32(as_date.Substring(6, 2)));
			value = date.DayOfWeek.ToString();
			// DayOfWeek.ToString gives the English names whatever the culture, so this test does
			// not depend on it.
			bool isWeekend = value == "Sunday" || value == "Saturday";
			bool result;
			if (isWeekend)
			{
				result = true;
			}
			else
			{
				// The connection is new on every call, so it is always closed here and openedHere
				// is always true.
				System.Data.OleDb.OleDbConnection oleDbConnection = new System.Data.OleDb.OleDbConnection();
				string startupPath = System.Windows.Forms.Application.StartupPath;
				oleDbConnection.ConnectionString = "Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\"" + startupPath + "\\lanrerelCalendar.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=<DB_PASSWORD>";
				bool isClosed = oleDbConnection.State == System.Data.ConnectionState.Closed;
				if (isClosed)
				{
					openedHere = true;
				}
				bool mustOpen = openedHere;
				if (mustOpen)
				{
					oleDbConnection.Open();
				}
				cmdText = " select ";
				cmdText += "\t\tcalHoliday ";
				cmdText += "\tfrom ";
				cmdText += "\t\tcalendar ";
				cmdText += "\twhere ";
				cmdText += "\t\t(calType = '국경일' or ";
				cmdText += "\t\tcalType = '국가기념일' or ";
				cmdText += "\t\tcalType = '절기' or ";
				cmdText += "\t\tcalType = '명절' ) and";
				cmdText += "\t\tcalKind = '양력' and ";
				cmdText += "\t\tcaldate = ?";
				this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(cmdText, oleDbConnection);
				// The year is replaced with 9999, so a row matches the same month and day in every
				// year. For example, 20240301 queries "99990301".
				this.oleDbCommand1.Parameters.AddWithValue("@caldate", "9999" + as_date.Substring(4, 4));
				try
				{
					// With no matching row ExecuteScalar returns null and ToString throws. The
					// catch turns that, and any database error, into "not a holiday".
					value = this.oleDbCommand1.ExecuteScalar().ToString();
				}
				catch (System.Exception ex)
				{
					string message = ex.Message;
					value = "";
				}
				bool isSolarHoliday = value == "Y";
				if (isSolarHoliday)
				{
					bool closeAfterSolar = openedHere;
					if (closeAfterSolar)
					{
						oleDbConnection.Close();
					}
					result = true;
				}
				else
				{
					// The lunar month and day are padded to MMDD. For example, lunar month 1, day
					// 15 gives "0115" and the query value "99990115". A leap month matches the
					// same MMDD as the regular month, since isyoondal is not read here.
					this.SolarToLunar(System.Convert.ToInt32(as_date.Substring(0, 4)), System.Convert.ToInt32(as_date.Substring(4, 2)), System.Convert.ToInt32(as_date.Substring(6, 2)), ref lunar);
					bool twoDigitMonth = lunar.month > 9;
					if (twoDigitMonth)
					{
						lunarDate = lunar.month.ToString();
					}
					else
					{
						lunarDate = "0" + lunar.month.ToString();
					}
					bool twoDigitDay = lunar.day > 9;
					if (twoDigitDay)
					{
						lunarDate += lunar.day.ToString();
					}
					else
					{
						lunarDate = lunarDate + "0" + lunar.day.ToString();
					}
					cmdText = " select ";
					cmdText += "\t\tcalHoliday ";
					cmdText += "\tfrom ";
					cmdText += "\t\tcalendar ";
					cmdText += "\twhere ";
					cmdText += "\t\t(calType = '국경일' or ";
					cmdText += "\t\tcalType = '국가기념일' or ";
					cmdText += "\t\tcalType = '절기' or ";
					cmdText += "\t\tcalType = '명절' ) and";
					cmdText += "\t\tcalKind = '음력' and ";
					cmdText += "\t\tcaldate = ? ";
					this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(cmdText, oleDbConnection);
					this.oleDbCommand1.Parameters.AddWithValue("@caldate", "9999" + lunarDate);
					try
					{
						value = this.oleDbCommand1.ExecuteScalar().ToString();
					}
					catch (System.Exception ex2)
					{
						string message2 = ex2.Message;
						value = "";
					}
					bool isLunarHoliday = value == "Y";
					if (isLunarHoliday)
					{
						bool closeAfterLunar = openedHere;
						if (closeAfterLunar)
						{
							oleDbConnection.Close();
						}
						result = true;
					}
					else
					{
						bool closeAtEnd = openedHere;
						if (closeAtEnd)
						{
							oleDbConnection.Close();
						}
						result = false;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Sets February in the shared static _info_month for year y: 29 in a leap year, otherwise
		/// 28. For example, 2024 gives 29, 1900 gives 28 and 2000 gives 29. Every caller shares the
		/// table, so it has to be set again before each use.
		/// </summary>
		private static void febdays(int y)
		{
			mideNix.uc_insure._info_month[1] = 28;
			bool notDivisibleByFour = y % 4 != 0;
			if (!notDivisibleByFour)
			{
				bool isCommonCentury = y % 100 == 0 && y % 400 != 0;
				if (!isCommonCentury)
				{
					mideNix.uc_insure._info_month[1] = 29;
				}
			}
		}

		/// <summary>
		/// Converts a Gregorian date into lunar fields. When the year is outside 1841-2043 or the
		/// month or day is invalid, it shows a message, returns false and leaves lunar untouched.
		/// </summary>
		private bool SolarToLunar(int Year, int Month, int Day, ref mideNix.uc_insure.lunar_t lunar)
		{
			bool yearOutOfRange = Year < 1841 || 2043 < Year;
			bool result;
			if (yearOutOfRange)
			{
				System.Windows.Forms.MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.", "알림");
				result = false;
			}
			else
			{
				bool monthOutOfRange = Month < 1 || 12 < Month;
				if (monthOutOfRange)
				{
					System.Windows.Forms.MessageBox.Show("1 ~ 12 사이 월을 입력하세요.", "알림");
					result = false;
				}
				else
				{
					// This must run before the day check and the month sum, because both read
					// February from _info_month.
					mideNix.uc_insure.febdays(Year);
					bool dayOutOfRange = Day < 1 || mideNix.uc_insure._info_month[Month - 1] < Day;
					if (dayOutOfRange)
					{
						System.Windows.Forms.MessageBox.Show("1 ~ " + mideNix.uc_insure._info_month[Month - 1] + " 사이의 날짜를 입력하십시오.", "알림");
						result = false;
					}
					else
					{
						int firstDays = 0;
						int secondDays = 0;
						int monthDays = 0;
						int solarYear = Year;
						int solarMonth = Month;
						int solarDay = Day;
						long baseDays = 672069L;
						// Counts days from the start of year 1 with the Gregorian leap rule, up to
						// Day. The earlier months are added below. For example, 2024-01-01 gives
						// 738886.
						long totalDays = (solarYear - 1) * 365L + (solarYear - 1) / 4 - (solarYear - 1) / 100 + (solarYear - 1) / 400 + solarDay;
						int[] yearDays = new int[solarYear - 1841 + 1];
						bool isLeapMonth = false;
						for (int i = 0; i < solarMonth - 1; i++)
						{
							totalDays += (long)mideNix.uc_insure._info_month[i];
						}
						long remaining = totalDays - baseDays + 1L;
						for (int yearIndex = 0; yearIndex <= solarYear - 1841; yearIndex++)
						{
							yearDays[yearIndex] = 0;
							for (int monthIndex = 0; monthIndex < 12; monthIndex++)
							{
								// Codes 1 and 2 are single months of 29 and 30 days. Codes 3 to 6
								// are a month followed by its leap month: 3 = 29+29, 4 = 29+30, 5
								// = 30+29, 6 = 30+30. A year's length is the sum of its 12 codes.
								switch (this._info_array[yearIndex, monthIndex])
								{
								case 1:
									monthDays = 29;
									break;
								case 2:
									monthDays = 30;
									break;
								case 3:
									monthDays = 58;
									break;
								case 4:
									monthDays = 59;
									break;
								case 5:
									monthDays = 59;
									break;
								case 6:
									monthDays = 60;
									break;
								}
								yearDays[yearIndex] += monthDays;
							}
						}
						int lunarYear = 0;
						// Whole lunar years are removed until remaining falls inside one.
						// lunarYear is then an index counted from 1841.
						while (remaining > (long)yearDays[lunarYear])
						{
							remaining -= (long)yearDays[lunarYear];
							lunarYear++;
						}
						int lunarMonth = 0;
						while (true)
						{
							int monthCode = this._info_array[lunarYear, lunarMonth];
							// For leap-coded months, a day inside the second part sets isLeapMonth
							// and keeps the same month number.
							if (monthCode <= 2)
							{
								monthDays = monthCode + 28;
								if (remaining <= (long)monthDays)
								{
									break;
								}
								remaining -= (long)monthDays;
								lunarMonth++;
							}
							else
							{
								switch (monthCode)
								{
								case 3:
									firstDays = 29;
									secondDays = 29;
									break;
								case 4:
									firstDays = 29;
									secondDays = 30;
									break;
								case 5:
									firstDays = 30;
									secondDays = 29;
									break;
								case 6:
									firstDays = 30;
									secondDays = 30;
									break;
								}
								if (remaining <= (long)firstDays)
								{
									break;
								}
								remaining -= (long)firstDays;
								if (remaining <= (long)secondDays)
								{
									isLeapMonth = true;
									break;
								}
								remaining -= (long)secondDays;
								lunarMonth++;
							}
						}
						lunarYear += 1841;
						lunarMonth++;
						int lunarDay = (Year % 400 == 0 || Year % 100 != 0 || Year % 4 == 0) ? (int)remaining : (int)remaining - 1;
						// For 2024-01-01, totalDays 738886 gives dayOfWeek 1, dayGan 0 and dayGee
						// 0. For a lunarYear of 2024, yearGan is 0 and yearGee is 4.
						int dayOfWeek = (int)totalDays % 7;
						int dayGan = (int)(totalDays + 4L) % 10;
						int dayGee = (int)(totalDays + 2L) % 12;
						int yearGan = (lunarYear + 6) % 10;
						int yearGee = (lunarYear + 8) % 12;
						lunar.day = lunarDay;
						lunar.h_ddi = this._info_ddi[yearGee].ToString();
						lunar.h_day1 = this._info_week[dayOfWeek].ToString();
						lunar.h_day2 = this._info_gan[dayGan].ToString();
						lunar.h_day2 += this._info_gee[dayGee].ToString();
						lunar.h_year = this._info_gan[yearGan].ToString();
						lunar.h_year += this._info_gee[yearGee].ToString();
						lunar.c_day1 = this._info_week2[dayOfWeek].ToString();
						lunar.c_day2 = this._info_gan2[dayGan].ToString();
						lunar.c_day2 += this._info_gee2[dayGee].ToString();
						lunar.c_year = this._info_gan2[yearGan].ToString();
						lunar.c_year += this._info_gee2[yearGee].ToString();
						lunar.isyoondal = isLeapMonth;
						lunar.month = lunarMonth;
						// This uses the solar year, not lunarYear. For example, 2024 gives 4357.
						lunar.year_dangi = solarYear + 2333;
						lunar.year_lunar = lunarYear;
						lunar.dayofweek = dayOfWeek;
						result = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Converts a lunar date to Gregorian. Leaf selects the leap month and is ignored when the
		/// month has none (codes 1 and 2). On invalid input it shows a message and returns false.
		/// solar is written only on success.
		/// </summary>
		private bool LunarToSolar(int Year, int Month, int Day, bool Leaf, ref mideNix.uc_insure.solar_t solar)
		{
			bool yearOutOfRange = Year < 1841 || 2043 < Year;
			if (yearOutOfRange)
			{
				System.Windows.Forms.MessageBox.Show("음력 관련 년도는 1841 ~ 2043 년까지만 지원합니다.", "알림");
				return false;
			}
			bool monthOutOfRange = Month < 1 || 12 < Month;
			if (monthOutOfRange)
			{
				System.Windows.Forms.MessageBox.Show("1 ~ 12 사이의 월을 입력하세요.", "알림");
				return false;
			}
			int monthDays = 0;
			int yearIndex = Year - 1841;
			int monthIndex = Month - 1;
			bool isLeapMonth = false;
			int monthCode = this._info_array[yearIndex, monthIndex];
			bool hasLeapMonth = monthCode > 2;
			if (hasLeapMonth)
			{
				isLeapMonth = Leaf;
			}
			if (isLeapMonth)
			{
				switch (monthCode)
				{
				case 3:
				case 5:
					monthDays = 29;
					break;
				case 4:
				case 6:
					monthDays = 30;
					break;
				}
			}
			else
			{
				switch (monthCode)
				{
				case 1:
				case 3:
				case 4:
					monthDays = 29;
					break;
				case 2:
				case 5:
				case 6:
					monthDays = 30;
					break;
				}
			}
			bool dayOutOfRange = Day < 1 || monthDays < Day;
			if (dayOutOfRange)
			{
				System.Windows.Forms.MessageBox.Show("1 ~ " + monthDays.ToString() + " 사이의 날짜를 입력하십시오.", "알림");
				return false;
			}
			long totalDays = 0L;
			for (int yearRow = 0; yearRow < yearIndex; yearRow++)
			{
				for (int monthColumn = 0; monthColumn < 12; monthColumn++)
				{
					switch (this._info_array[yearRow, monthColumn])
					{
					case 1:
						totalDays += 29L;
						break;
					case 2:
						totalDays += 30L;
						break;
					case 3:
						totalDays += 58L;
						break;
					case 4:
						totalDays += 59L;
						break;
					case 5:
						totalDays += 59L;
						break;
					case 6:
						totalDays += 60L;
						break;
					}
				}
			}
			for (int monthColumn = 0; monthColumn < monthIndex; monthColumn++)
			{
				switch (this._info_array[yearIndex, monthColumn])
				{
				case 1:
					totalDays += 29L;
					break;
				case 2:
					totalDays += 30L;
					break;
				case 3:
					totalDays += 58L;
					break;
				case 4:
					totalDays += 59L;
					break;
				case 5:
					totalDays += 59L;
					break;
				case 6:
					totalDays += 60L;
					break;
				}
			}
			// A leap date comes after the whole regular month, so that month's length is added: 29
			// for codes 3 and 4, 30 for codes 5 and 6.
			if (isLeapMonth)
			{
				switch (monthCode)
				{
				case 3:
				case 4:
					totalDays += 29L;
					break;
				case 5:
				case 6:
					totalDays += 30L;
					break;
				}
			}
			totalDays += Day + 22;
			// Whole Gregorian years are removed starting at 1841. totalDays ends as the 1-based
			// day within solarYear.
			int solarYear = 1840;
			int yearLength;
			while (true)
			{
				solarYear++;
				bool isLeapYear = solarYear % 400 == 0 || (solarYear % 100 != 0 && solarYear % 4 == 0);
				yearLength = isLeapYear ? 366 : 365;
				if (totalDays <= (long)yearLength)
				{
					break;
				}
				totalDays -= (long)yearLength;
			}
			// February is set from the year length: 366 - 337 = 29 and 365 - 337 = 28. This writes
			// the same shared table febdays uses.
			mideNix.uc_insure._info_month[1] = yearLength - 337;
			int solarMonth = 0;
			while (true)
			{
				solarMonth++;
				if (totalDays <= (long)mideNix.uc_insure._info_month[solarMonth - 1])
				{
					break;
				}
				totalDays -= (long)mideNix.uc_insure._info_month[solarMonth - 1];
			}
			int solarDay = (int)totalDays;
			long previousYear = solarYear - 1;
			// This is the same day count as SolarToLunar's totalDays, so dayofweek uses the same 0
			// to 6 scale.
			long dayNumber = previousYear * 365L + previousYear / 4L - previousYear / 100L + previousYear / 400L;
			for (int i = 0; i < solarMonth - 1; i++)
			{
				dayNumber += (long)mideNix.uc_insure._info_month[i];
			}
			dayNumber += solarDay;
			int dayOfWeek = (int)dayNumber % 7;
			solar.year = solarYear;
			solar.month = solarMonth;
			solar.day = solarDay;
			solar.dayofweek = dayOfWeek;
			return true;
		}
	}
}
