// Stand-in for the FtpCtrl FTP control and the maker's FTP server. Its "server" is a folder on this
// machine: the environment variable FTPCTRL_ROOT, or <program folder>/homeserver/ftp (the
// HomeServer data folder's ftp/) when unset. Remote paths such as "home/mdbftp/NN/" are folders
// under it; uploads and downloads copy real files.
// Only the members the code calls.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace FtpCtrl
{
	public class FtpCtrl : UserControl
	{
		private bool ib_connect = false;
		private bool ib_passive = false;
		private int ii_status = 0;
		private Label labelStatus = new Label();

		public FtpCtrl()
		{
			labelStatus.Dock = DockStyle.Fill;
			this.Controls.Add(labelStatus);
		}

		private static string root()
		{
			string ls_root = Environment.GetEnvironmentVariable("FTPCTRL_ROOT");
			if (ls_root == null || ls_root == "") ls_root = Path.Combine(Application.StartupPath, "homeserver", "ftp");
			return ls_root;
		}

		private static string local(string as_path)
		{
			return Path.DirectorySeparatorChar == '/' ? as_path.Replace('\\', '/') : as_path;
		}

		private static string remote(string as_dir)
		{
			return Path.Combine(root(), local(as_dir).TrimStart('/', '\\'));
		}

		public void SetPassiveMode(bool ab_passive)
		{
			ib_passive = ab_passive;
		}

		public void ConnectToServer(string as_host, int ai_port, string as_id, string as_pw)
		{
			// a missing folder is a server that cannot be reached: IsConnect() stays false
			ib_connect = Directory.Exists(root());
		}

		public bool IsConnect()
		{
			return ib_connect;
		}

		public void Disconnect()
		{
			ib_connect = false;
		}

		public int getStatus()
		{
			return ii_status;
		}

		public DateTime getFileTime(string as_dir, string as_file)
		{
			string ls_path = Path.Combine(remote(as_dir), as_file);
			if (!ib_connect || !File.Exists(ls_path)) throw new FileNotFoundException("No such remote file", as_dir + as_file);
			return File.GetLastWriteTime(ls_path);
		}

		public void downloadFiles(string as_remoteDir, string as_localDir, ArrayList aal_files)
		{
			transfer(remote(as_remoteDir), local(as_localDir), aal_files);
		}

		public void uploadFiles(string as_remoteDir, string as_localDir, ArrayList aal_files)
		{
			transfer(local(as_localDir), remote(as_remoteDir), aal_files);
		}

		// Copies each named file; a file missing at the source is skipped, as a failed transfer
		// of that file, and while not connected nothing is copied, as a failed transfer of the
		// whole list. The status reaches 100 when the whole list is done.
		private void transfer(string as_from, string as_to, ArrayList aal_files)
		{
			ii_status = 0;
			if (!ib_connect) { ii_status = 100; return; }
			Directory.CreateDirectory(as_to);
			for (int i = 0; i < aal_files.Count; i++)
			{
				string ls_file = aal_files[i].ToString();
				labelStatus.Text = ls_file + " (" + (i + 1) + "/" + aal_files.Count + ")";
				labelStatus.Refresh();
				if (File.Exists(Path.Combine(as_from, ls_file)))
					File.Copy(Path.Combine(as_from, ls_file), Path.Combine(as_to, ls_file), true);
				ii_status = (i + 1) * 100 / aal_files.Count;
			}
			ii_status = 100;
		}
	}
}
