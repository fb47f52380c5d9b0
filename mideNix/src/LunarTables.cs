// 음력 변환표: the tables that the SolarToLunar/LunarToSolar copies read as _info_* (written once here).
// Usage: this file is compiled into mideNix and linked into each other part that needs it
//   (<Compile Include="../mideNix/src/LunarTables.cs" Link="src/LunarTables.cs" />); the class is internal.
//   A reading class declares the members it reads, pointing here, e.g.
//     static int[,] _info_array = mideNix.LunarTables._info_array;
//     static string[] _info_gan = mideNix.LunarTables._info_gan;   (likewise _gan2, _gee, _gee2, _ddi, _week, _week2)
//   (instance fields, without static, where the code reads them as this._info_*).
// _info_array[y - 1841, m - 1] for lunar years 1841-2043, month m: 1 = 29 days, 2 = 30 days; a month followed by
// its leap month: 3 = 29+29, 4 = 29+30, 5 = 30+29, 6 = 30+30. Filled from KoreanLunisolarCalendar.
// Note: the readers' per-year day sums cover 1841-2043 (2043 - 1841 + 1 years).
// _info_gan/_info_gee (한글) and _info_gan2/_info_gee2 (漢字): stems 갑..계 and branches 자..해, index 0 = 갑/자;
// _info_ddi: the animal (띠) of each branch; _info_week/_info_week2: 일..토 / 日..土, index 0 = Sunday.
using System.Globalization;

namespace mideNix
{
	internal static class LunarTables
	{
		internal static readonly string[] _info_gan = {"갑", "을", "병", "정", "무", "기", "경", "신", "임", "계"};
		internal static readonly string[] _info_gan2 = {"甲", "乙", "丙", "丁", "戊", "己", "庚", "辛", "壬", "癸"};
		internal static readonly string[] _info_gee = {"자", "축", "인", "묘", "진", "사", "오", "미", "신", "유", "술", "해"};
		internal static readonly string[] _info_gee2 = {"子", "丑", "寅", "卯", "辰", "巳", "午", "未", "申", "酉", "戌", "亥"};
		internal static readonly string[] _info_ddi = {"쥐", "소", "호랑이", "토끼", "용", "뱀", "말", "양", "원숭이", "닭", "개", "돼지"};
		internal static readonly string[] _info_week = {"일", "월", "화", "수", "목", "금", "토"};
		internal static readonly string[] _info_week2 = {"日", "月", "火", "水", "木", "金", "土"};
		internal static readonly int[,] _info_array = makeArray();

		static int[,] makeArray()
		{
			KoreanLunisolarCalendar cal = new KoreanLunisolarCalendar();
			int[,] a = new int[2043 - 1841 + 1, 12];
			for (int y = 1841; y <= 2043; y++)
			{
				int leap = cal.GetLeapMonth(y);	// 0, or the position (2-13) of the leap month in the year
				for (int m = 1, i = 0; i < 12; m++, i++)
				{
					int d = cal.GetDaysInMonth(y, m);
					if (m + 1 == leap)
						a[y - 1841, i] = (d == 29 ? 3 : 5) + (cal.GetDaysInMonth(y, ++m) == 29 ? 0 : 1);
					else
						a[y - 1841, i] = d - 28;
				}
			}
			return a;
		}
	}
}
