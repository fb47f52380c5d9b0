// Stand-in for Excel automation (Microsoft.Office.Interop.Excel). Workbooks.OpenText reads a
// delimited text file (UTF-16 with a byte order mark, UTF-8, else code page 949) into cells (tab,
// semicolon, comma, space or another character, with the text qualifier); Workbook.SaveAs writes
// those cells as a real .xlsx workbook (numbers as numbers, other text as strings), whatever the
// file name says. Only the members the code calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Security;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlPlatform { xlMacintosh = 1, xlWindows = 2, xlMSDOS = 3 }
	public enum XlTextParsingType { xlDelimited = 1, xlFixedWidth = 2 }
	public enum XlTextQualifier { xlTextQualifierDoubleQuote = 1, xlTextQualifierNone = -4142, xlTextQualifierSingleQuote = 2 }
	public enum XlFileFormat { xlWorkbookNormal = -4143, xlOpenXMLWorkbook = 51, xlCSV = 6 }
	public enum XlSaveAsAccessMode { xlExclusive = 3, xlNoChange = 1, xlShared = 2 }

	public class ApplicationClass
	{
		private Workbooks io_workbooks = new Workbooks();

		public Workbooks Workbooks { get { return io_workbooks; } }

		public Workbook ActiveWorkbook { get { return io_workbooks.active; } }

		public void Quit()
		{
			io_workbooks.active = null;
		}
	}

	public class Workbooks
	{
		internal Workbook active;

		private static bool isTrue(object ao_value)
		{
			return ao_value is bool && (bool)ao_value;
		}

		/// <summary>
		/// DataType, Origin, FieldInfo, DecimalSeparator and ThousandsSeparator are ignored in this
		/// stub, which splits every file as delimited text with its encoding guessed from the
		/// bytes; Excel parses xlFixedWidth files by column widths and uses Origin to choose the
		/// platform or code page.
		/// </summary>
		public void OpenText(string Filename, object Origin, object StartRow, object DataType, XlTextQualifier TextQualifier, object ConsecutiveDelimiter, object Tab, object Semicolon, object Comma, object Space, object Other, object OtherChar, object FieldInfo, object TextVisualLayout, object DecimalSeparator, object ThousandsSeparator, object TrailingMinusNumbers, object Local)
		{
			string ls_delims = (isTrue(Tab) ? "\t" : "") + (isTrue(Semicolon) ? ";" : "") + (isTrue(Comma) ? "," : "") + (isTrue(Space) ? " " : "") + (isTrue(Other) && OtherChar is string ? (string)OtherChar : "");
			char lc_quote = TextQualifier == XlTextQualifier.xlTextQualifierDoubleQuote ? '"' : TextQualifier == XlTextQualifier.xlTextQualifierSingleQuote ? '\'' : '\0';
			byte[] lb_file = File.ReadAllBytes(Filename);
			string ls_text;
			if (lb_file.Length > 1 && (lb_file[0] == 0xFF && lb_file[1] == 0xFE || lb_file[0] == 0xFE && lb_file[1] == 0xFF))
				ls_text = new StreamReader(new MemoryStream(lb_file), true).ReadToEnd();
			else
				try { ls_text = new UTF8Encoding(false, true).GetString(lb_file); }
				catch (DecoderFallbackException) { ls_text = Encoding.GetEncoding(949).GetString(lb_file); }
			Workbook lo_book = new Workbook();
			string[] ls_lines = ls_text.TrimStart('\uFEFF').Replace("\r\n", "\n").Split('\n');
			int li_start = StartRow is int ? (int)StartRow - 1 : 0;
			for (int i = li_start; i < ls_lines.Length; i++)
			{
				if (i == ls_lines.Length - 1 && ls_lines[i] == "") break;
				List<string> lo_cells = new List<string>();
				StringBuilder lsb_cell = new StringBuilder();
				bool lb_quoted = false;
				string ls_line = ls_lines[i];
				for (int j = 0; j < ls_line.Length; j++)
				{
					char c = ls_line[j];
					if (lc_quote != '\0' && c == lc_quote)
					{
						if (lb_quoted && j + 1 < ls_line.Length && ls_line[j + 1] == lc_quote) { lsb_cell.Append(c); j++; }
						else lb_quoted = !lb_quoted;
					}
					else if (!lb_quoted && ls_delims.IndexOf(c) >= 0)
					{
						if (isTrue(ConsecutiveDelimiter) && lsb_cell.Length == 0 && j > 0 && ls_delims.IndexOf(ls_line[j - 1]) >= 0) continue;
						lo_cells.Add(lsb_cell.ToString());
						lsb_cell.Length = 0;
					}
					else lsb_cell.Append(c);
				}
				lo_cells.Add(lsb_cell.ToString());
				lo_book.rows.Add(lo_cells);
			}
			active = lo_book;
		}
	}

	public class Workbook
	{
		internal List<List<string>> rows = new List<List<string>>();

		private static string column(int ai_index)
		{
			string ls_name = "";
			for (ai_index++; ai_index > 0; ai_index = (ai_index - 1) / 26) ls_name = (char)('A' + (ai_index - 1) % 26) + ls_name;
			return ls_name;
		}

		private static void entry(ZipArchive ao_zip, string as_name, string as_text)
		{
			using (StreamWriter lo_writer = new StreamWriter(ao_zip.CreateEntry(as_name).Open(), new UTF8Encoding(false))) lo_writer.Write(as_text);
		}

		/// <summary>
		/// FileFormat and Password are ignored here, unlike Excel, which writes the format that
		/// FileFormat names and protects the file with Password.
		/// </summary>
		public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
		{
			StringBuilder lsb_sheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
			for (int r = 0; r < rows.Count; r++)
			{
				lsb_sheet.Append("<row r=\"" + (r + 1) + "\">");
				for (int c = 0; c < rows[r].Count; c++)
				{
					string ls_value = rows[r][c], ls_ref = column(c) + (r + 1);
					double ld_number;
					if (ls_value == "") continue;
					if (double.TryParse(ls_value, NumberStyles.Number, CultureInfo.InvariantCulture, out ld_number))
						lsb_sheet.Append("<c r=\"" + ls_ref + "\"><v>" + ld_number.ToString("R", CultureInfo.InvariantCulture) + "</v></c>");
					else
						lsb_sheet.Append("<c r=\"" + ls_ref + "\" t=\"inlineStr\"><is><t xml:space=\"preserve\">" + SecurityElement.Escape(ls_value) + "</t></is></c>");
				}
				lsb_sheet.Append("</row>");
			}
			lsb_sheet.Append("</sheetData></worksheet>");
			string ls_file = Filename.ToString();
			if (File.Exists(ls_file)) File.Delete(ls_file);
			using (ZipArchive lo_zip = ZipFile.Open(ls_file, ZipArchiveMode.Create))
			{
				entry(lo_zip, "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
				entry(lo_zip, "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
				entry(lo_zip, "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
				entry(lo_zip, "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
				entry(lo_zip, "xl/worksheets/sheet1.xml", lsb_sheet.ToString());
			}
		}

		/// <summary>
		/// SaveChanges is ignored and the rows are simply dropped, whereas Excel saves the workbook
		/// first when SaveChanges is true.
		/// </summary>
		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			rows = new List<List<string>>();
		}
	}
}
