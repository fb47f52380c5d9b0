// Stand-in for the maker's web servers (sign-in, user number, version file, mobile/iPhone sync,
// sync control, boards). A small HTTP server on 127.0.0.1 that the programs reach as their
// proxy (http_proxy=http://127.0.0.1:PORT), so the code's URLs stay as written; the host name in
// a URL is not looked at, only its path. It answers from the data folder:
//   users.txt          one user a line: id password class(B/P) userNumber
//   posts.txt          every form it receives is appended here (time, path, fields)
//   uploads/           files sent in multipart forms (the photo board)
//   ftp/               the FTP server's folder (FtpCtrl's default FTPCTRL_ROOT), made at start
//   any other path     served as a file from the data folder (soldaNixVersion.htm, board/myNote.htm)
// Usage: mono HomeServer.exe PORT DATADIR
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HomeServer
{
	class HomeServer
	{
		static string is_dir;
		static readonly object io_lock = new object();

		static void Main(string[] args)
		{
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: mono HomeServer.exe PORT DATADIR");
				return;
			}
			is_dir = Path.GetFullPath(args[1]).TrimEnd(Path.DirectorySeparatorChar);
			Directory.CreateDirectory(Path.Combine(is_dir, "ftp"));
			TcpListener lo_listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
			lo_listener.Start();
			Console.WriteLine("HomeServer on 127.0.0.1:" + args[0] + ", data in " + is_dir);
			while (true)
			{
				TcpClient lo_client = lo_listener.AcceptTcpClient();
				new Thread(() => serve(lo_client)) { IsBackground = true }.Start();
			}
		}

		static string readLine(Stream ao_stream)
		{
			StringBuilder lsb_line = new StringBuilder();
			int b;
			while ((b = ao_stream.ReadByte()) >= 0 && b != '\n') if (b != '\r') lsb_line.Append((char)b);
			return b < 0 && lsb_line.Length == 0 ? null : lsb_line.ToString();
		}

		static void serve(TcpClient ao_client)
		{
			using (ao_client)
			using (NetworkStream lo_stream = ao_client.GetStream())
			{
				try
				{
					string ls_request = readLine(lo_stream);
					if (ls_request == null) return;
					string[] ls_parts = ls_request.Split(' ');
					Dictionary<string, string> ld_headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
					for (string ls_line = readLine(lo_stream); !string.IsNullOrEmpty(ls_line); ls_line = readLine(lo_stream))
					{
						int li_colon = ls_line.IndexOf(':');
						if (li_colon > 0) ld_headers[ls_line.Substring(0, li_colon).Trim()] = ls_line.Substring(li_colon + 1).Trim();
					}
					string ls_value;
					if (ld_headers.TryGetValue("Expect", out ls_value) && ls_value.ToLower() == "100-continue")
						lo_stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"), 0, 25);
					byte[] lb_body = new byte[ld_headers.TryGetValue("Content-Length", out ls_value) ? int.Parse(ls_value) : 0];
					for (int li_read = 0, n; li_read < lb_body.Length && (n = lo_stream.Read(lb_body, li_read, lb_body.Length - li_read)) > 0; li_read += n) ;
					// A proxy request names the whole URL; a direct one only the path.
					string ls_target = ls_parts[1];
					string ls_path = ls_target.StartsWith("http://") ? new Uri(ls_target).AbsolutePath : ls_target.Split('?')[0];
					string ls_query = ls_target.IndexOf('?') >= 0 ? ls_target.Substring(ls_target.IndexOf('?') + 1) : "";
					Dictionary<string, string> ld_form = parseForm(ls_query);
					if (ld_headers.TryGetValue("Content-Type", out ls_value) && ls_value.StartsWith("multipart/form-data"))
						parseMultipart(lb_body, ls_value.Substring(ls_value.IndexOf("boundary=") + 9).Trim('"'), ld_form);
					else
						foreach (KeyValuePair<string, string> lo_pair in parseForm(Encoding.UTF8.GetString(lb_body))) ld_form[lo_pair.Key] = lo_pair.Value;
					int li_status = 200;
					byte[] lb_answer = answer(ls_parts[0], ls_path, ld_form, ref li_status);
					Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + ls_parts[0] + " " + ls_target + " -> " + li_status);
					string ls_type = ls_path.EndsWith(".htm") || ls_path.EndsWith(".html") || ls_path.EndsWith(".php") ? "text/html; charset=utf-8" : "application/octet-stream";
					byte[] lb_head = Encoding.ASCII.GetBytes("HTTP/1.1 " + li_status + (li_status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: " + ls_type + "\r\nContent-Length: " + lb_answer.Length + "\r\nConnection: close\r\n\r\n");
					lo_stream.Write(lb_head, 0, lb_head.Length);
					lo_stream.Write(lb_answer, 0, lb_answer.Length);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e.Message);
				}
			}
		}

		// Fields split at '&' and '='; %XX bytes are decoded as UTF-8 (the programs' default
		// encoding under Mono) and a '+' is a space, as a web server reads a form.
		static Dictionary<string, string> parseForm(string as_body)
		{
			Dictionary<string, string> ld_form = new Dictionary<string, string>();
			foreach (string ls_pair in as_body.Split('&'))
			{
				if (ls_pair == "") continue;
				int li_eq = ls_pair.IndexOf('=');
				string ls_key = li_eq < 0 ? ls_pair : ls_pair.Substring(0, li_eq);
				ld_form[unescape(ls_key)] = li_eq < 0 ? "" : unescape(ls_pair.Substring(li_eq + 1));
			}
			return ld_form;
		}

		static string unescape(string as_text)
		{
			List<byte> lb_bytes = new List<byte>();
			for (int i = 0; i < as_text.Length; i++)
			{
				int li_hex;
				if (as_text[i] == '%' && i + 2 < as_text.Length && int.TryParse(as_text.Substring(i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out li_hex))
				{
					lb_bytes.Add((byte)li_hex);
					i += 2;
				}
				else if (as_text[i] == '+') lb_bytes.Add((byte)' ');
				else lb_bytes.AddRange(Encoding.UTF8.GetBytes(as_text[i].ToString()));
			}
			return Encoding.UTF8.GetString(lb_bytes.ToArray());
		}

		// Text parts become fields; a file part is saved under uploads/ and its field holds the
		// saved name.
		static void parseMultipart(byte[] ab_body, string as_boundary, Dictionary<string, string> ad_form)
		{
			string ls_body = Encoding.GetEncoding("ISO-8859-1").GetString(ab_body);
			foreach (string ls_part in ls_body.Split(new string[] { "--" + as_boundary }, StringSplitOptions.None))
			{
				int li_headEnd = ls_part.IndexOf("\r\n\r\n");
				if (li_headEnd < 0) continue;
				string ls_head = ls_part.Substring(0, li_headEnd);
				string ls_data = ls_part.Substring(li_headEnd + 4);
				if (ls_data.EndsWith("\r\n")) ls_data = ls_data.Substring(0, ls_data.Length - 2);
				byte[] lb_data = Encoding.GetEncoding("ISO-8859-1").GetBytes(ls_data);
				string ls_name = attribute(ls_head, "name"), ls_file = attribute(ls_head, "filename");
				if (ls_file == null)
				{
					ad_form[ls_name] = Encoding.UTF8.GetString(lb_data);
					continue;
				}
				ls_file = Path.GetFileName(Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-1").GetBytes(ls_file)).Replace('\\', '/'));
				if (ls_file != "")
				{
					ls_file = DateTime.Now.ToString("yyyyMMddHHmmss_") + ls_file;
					Directory.CreateDirectory(Path.Combine(is_dir, "uploads"));
					File.WriteAllBytes(Path.Combine(is_dir, "uploads", ls_file), lb_data);
				}
				ad_form[ls_name] = ls_file;
			}
		}

		static string attribute(string as_head, string as_name)
		{
			int li_pos = as_head.IndexOf("; " + as_name + "=\"");
			if (li_pos < 0) return null;
			li_pos += as_name.Length + 4;
			return as_head.Substring(li_pos, as_head.IndexOf('"', li_pos) - li_pos);
		}

		// users.txt: "id password class userNumber" a line; blank lines and lines starting with
		// '#' are skipped.
		static string[] findUser(string as_id)
		{
			foreach (string ls_line in File.ReadAllLines(Path.Combine(is_dir, "users.txt")))
			{
				string[] ls_user = ls_line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (ls_user.Length >= 4 && !ls_user[0].StartsWith("#") && ls_user[0] == as_id) return ls_user;
			}
			return null;
		}

		static byte[] answer(string as_method, string as_path, Dictionary<string, string> ad_form, ref int ai_status)
		{
			string ls_name = as_path.Substring(as_path.LastIndexOf('/') + 1);
			string ls_id, ls_pw;
			ad_form.TryGetValue("user_id", out ls_id);
			ad_form.TryGetValue("user_pw", out ls_pw);
			string[] ls_user = ls_id == null ? null : findUser(ls_id);
			switch (ls_name)
			{
				// "<class>_<code>:<userNumber>#"; the code is the user's id.
				case "requestLogin.php":
					return text(ls_user == null ? "no_id" : ls_user[1] != ls_pw ? "no_pw" : ls_user[2] + "_" + ls_user[0] + ":" + ls_user[3] + "#");
				case "requestID.php":
					return text(ls_user == null ? "no_id" : ls_user[0] + ":" + ls_user[3] + "#");
				case "getUserNumber.php":
					return text(ls_user == null ? "no_id" : ls_user[1] != ls_pw ? "no_pw" : ls_user[3] + "#");
			}
			if (as_method == "POST")
			{
				StringBuilder lsb_line = new StringBuilder(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + as_path);
				foreach (KeyValuePair<string, string> lo_pair in ad_form)
					lsb_line.Append("\t" + lo_pair.Key + "=" + lo_pair.Value.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t"));
				lock (io_lock) File.AppendAllText(Path.Combine(is_dir, "posts.txt"), lsb_line.ToString() + "\n", new UTF8Encoding(false));
				return text("<html><body>OK</body></html>");
			}
			string ls_file = Path.GetFullPath(Path.Combine(is_dir, as_path.TrimStart('/')));
			if (ls_file.StartsWith(is_dir + Path.DirectorySeparatorChar) && File.Exists(ls_file)) return File.ReadAllBytes(ls_file);
			ai_status = 404;
			return text("<html><body>Not Found</body></html>");
		}

		static byte[] text(string as_text)
		{
			return Encoding.UTF8.GetBytes(as_text);
		}
	}
}
