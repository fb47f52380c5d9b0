/*
 * Settings handlers for backup, auto-start, screen lock, loading text and classification reset,
 * each writing one column of lanrerelSetupTable over oleDbConnection1. Every handler follows the
 * same sequence: open the connection if it is closed, build an update command, execute it, dispose
 * it, then close the connection. The flags ib_usbComboxChk and ib_load let code change controls
 * without their change handlers running. USB backup takes two steps: choosing index 0 of
 * comboBoxSetUSB fills listBoxBackUpList and shows panel1, and the value is stored only when
 * labelBackUpApply_Click confirms a drive.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Lanrerel
{
	public partial class FormLanrerelSetup : Form
	{
		/// <summary>
		/// Index 0 of comboBoxSetUSB means "Y" and any other index means "N", stored in the
		/// updateDate column.
		/// </summary>
		private void comboBoxSetUSB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The guard is set while code itself moves the combo back to index 1, so this handler
			// does not prompt or write again.
			if (ib_usbComboxChk)
			{
				return;
			}

			string text = "N";
			string cmdText = "";
			int num = 0;

			if (comboBoxSetUSB.SelectedIndex == 0)
			{
				text = "Y";
			}

			if (text == "Y")
			{
				MessageBox.Show("사용하시려는 USB 메모리 또는 외장 하드를 연결 또는 연결을 확인 후 [확인] 버튼을 클릭해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				// Each logical drive comes back as a root such as "D:\", so appending the folder
				// name gives a path like "D:\LanrerelData".
				string[] logicalDrives = System.IO.Directory.GetLogicalDrives();
				listBoxBackUpList.Items.Clear();

				for (int i = 0; i < logicalDrives.Length; i++)
				{
					// Drives starting with A, B or C are skipped, and only drives for which
					// GetDriveType returns 2 or 3 are kept. For example, with C:\, D:\ and E:\
					// where only D:\ returns 2, the list gets one entry and num ends at 1.
					if (!logicalDrives[i].StartsWith("A") && !logicalDrives[i].StartsWith("B") && !logicalDrives[i].StartsWith("C") && (GetDriveType(logicalDrives[i]) == 2 || GetDriveType(logicalDrives[i]) == 3))
					{
						num++;
						listBoxBackUpList.Items.Add(logicalDrives[i] + @"LanrerelData");
					}
				}

				// When no drive qualifies, the combo is moved back to index 1 under the guard and
				// "N" is stored at once.
				if (num == 0)
				{
					text = "N";
					MessageBox.Show("저장 장치를 찾을 수 없습니다.\r\n\r\nUSB 메모리 또는 외장 하드의 연결 상태를 확인후 다시 설정하여주십시오..", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					ib_usbComboxChk = true;
					comboBoxSetUSB.SelectedIndex = 1;
					ib_usbComboxChk = false;

					if (oleDbConnection1.State == ConnectionState.Closed)
					{
						oleDbConnection1.Open();
					}

					cmdText = " update ";
					cmdText += "\t\tlanrerelSetUpTable ";
					cmdText += " set ";
					cmdText += "\t\tupdateDate = '" + text + "'";

					oleDbCommand1 = new OleDbCommand(cmdText, oleDbConnection1);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
				}
				else
				{
					// With at least one drive listed, nothing is stored yet, and panel1 waits for
					// the apply or cancel label.
					panel1.Visible = true;
				}
			}
			else
			{
				if (oleDbConnection1.State == ConnectionState.Closed)
				{
					oleDbConnection1.Open();
				}

				// The update has no WHERE clause, so it sets updateDate on every row of the table.
				cmdText = " update ";
				cmdText += "\t\tlanrerelSetUpTable ";
				cmdText += " set ";
				cmdText += "\t\tupdateDate = '" + text + "'";

				oleDbCommand1 = new OleDbCommand(cmdText, oleDbConnection1);
				oleDbCommand1.ExecuteNonQuery();
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();

				MessageBox.Show("USB 메모리 또는 외장 하드를 사용하지 않습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			FormTest formTest = new FormTest();
			formTest.Show();
		}

		private void groupBox7_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// ib_load returns early, so setting the checkbox from stored settings does not rewrite the
		/// table or the registry.
		/// </summary>
		private void checkBoxAutoRun_CheckedChanged(object sender, EventArgs e)
		{
			if (ib_load)
			{
				return;
			}

			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			string cmdText;
			if (checkBoxAutoRun.Checked)
			{
				cmdText = " update ";
				cmdText += "\t\tlanrerelSetupTable ";
				cmdText += "\tset ";
				cmdText += "\t\tautoRun = 'Y' ";
				// The registry write runs before the table update. If CreateSubKey or SetValue
				// throws, the autoRun column is left unchanged.
				MessageBox.Show("윈도우 시작시 유리트 가계부가 자동 실행됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// The Run entry points at lanrerel.exe in the startup folder, so it only works if
				// the executable keeps that name.
				RegistryKey registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run");
				string value = Application.StartupPath + @"\lanrerel.exe";
				// The value name must match the one deleted in the unchecked branch.
				registryKey.SetValue("lanrerelHomeAccountNote", value);
			}
			else
			{
				cmdText = " update ";
				cmdText += "\t\tlanrerelSetupTable ";
				cmdText += "\tset ";
				cmdText += "\t\tautoRun = 'N' ";
				RegistryKey registryKey2 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", writable: true);

				// Any exception from the delete is swallowed, such as a value that is missing or a
				// key that could not be opened, so the table is still set to 'N'.
				try
				{
					registryKey2.DeleteValue("lanrerelHomeAccountNote");
				}
				catch (Exception)
				{
				}
			}

			oleDbCommand1 = new OleDbCommand(cmdText, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();
		}

		private void labelBackUpApply_Click(object sender, EventArgs e)
		{
			string value = "";
			string cmdText = "";

			// An empty list means no drive qualified in the combo handler, so the panel is hidden
			// without storing anything.
			if (listBoxBackUpList.Items.Count == 0)
			{
				MessageBox.Show("USB 메모리 또는 외장 하드가 연결되어 있지 않습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				panel1.Visible = false;

				return;
			}

			if (listBoxBackUpList.SelectedIndex < 0)
			{
				MessageBox.Show("백업할 USB 메모리 또는 외장 하드를 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}

			string text = listBoxBackUpList.Items[listBoxBackUpList.SelectedIndex].ToString();

			if (MessageBox.Show(text + " 위치에 유리트가 자동 백업하도록 설정하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				try
				{
					// The LanrerelData folder is created on the chosen drive before "Y" is stored.
					// If creating it or the update fails, the catch shows a message and the
					// setting stays as it was.
					if (!System.IO.Directory.Exists(text))
					{
						System.IO.Directory.CreateDirectory(text);
					}

					value = "Y";

					if (oleDbConnection1.State == ConnectionState.Closed)
					{
						oleDbConnection1.Open();
					}

					cmdText = " update ";
					cmdText += "\t\tlanrerelSetUpTable ";
					cmdText += " set ";
					cmdText += "\t\tupdateDate = '" + value + "'";

					oleDbCommand1 = new OleDbCommand(cmdText, oleDbConnection1);
					oleDbCommand1.ExecuteNonQuery();
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();

					MessageBox.Show(text + " 경로를 기본 백업 위치로 설정하였습니다.\r\n\r\n유리트 종료시 선택하신 저장 장치에 자동 백업됩니다..", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					panel1.Visible = false;
				}
				catch (Exception)
				{
					MessageBox.Show(text + " 위치가 저장 장치로 사용하기에 적합하지 않습니다.\r\n\r\n설정하시려는 위치에 저장 장치를 확인해주십시오.\r\n\r\n또는 다른 위치의 저장 장치를 선택해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					value = "N";
				}
			}
			else
			{
				value = "N";
			}
		}

		/// <summary>
		/// Hides the drive panel and moves the combo to index 1 under the guard, so the "N" branch
		/// of the combo handler does not run and nothing is written here.
		/// </summary>
		private void labelBackUpCancel_Click(object sender, EventArgs e)
		{
			panel1.Visible = false;

			ib_usbComboxChk = true;
			comboBoxSetUSB.SelectedIndex = 1;
			ib_usbComboxChk = false;
		}

		/// <summary>
		/// Stores 'Y' in showMovieGuide; this handler never stores any other value.
		/// </summary>
		private void pictureBoxShowGuide_Click(object sender, EventArgs e)
		{
			string startupPath = Application.StartupPath;
			string cmdText = "";

			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			cmdText = " update ";
			cmdText += "\t\tlanrerelSetupTable ";
			cmdText += "\tset ";
			cmdText += "\t\tshowMovieGuide = 'Y' ";

			oleDbCommand1 = new OleDbCommand(cmdText, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			MessageBox.Show("미니 동영상 가이드가 출력됩니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void groupBox2_Enter(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Accepts whole numbers from 0 to 100 inclusive. "12" stores 12 and "100" is accepted,
		/// while "-1", "101" and "abc" each show a message and return without writing.
		/// </summary>
		private void pictureBoxSetReadyNewCount_Click(object sender, EventArgs e)
		{
			int num = 0;
			string cmdText = "";

			try
			{
				num = Convert.ToInt32(textBoxReadyNewCount.Text.Trim());
			}
			catch (Exception)
			{
				MessageBox.Show("간편 입력 신규 자동 생성의 개수는 숫자로만 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}

			if (num < 0)
			{
				MessageBox.Show("간편 입력 신규 자동 생성의 개수는 0 또는 0 보다 큰 숫자로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}

			if (num > 100)
			{
				MessageBox.Show("간편 입력 신규 자동 생성의 개수는 100 보다 작은 숫자로 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				return;
			}

			if (oleDbConnection1.State == ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			cmdText = " update ";
			cmdText += "\t\tlanrerelSetupTable ";
			cmdText += " set ";
			cmdText += "\t\tautoReadyNewCount = " + num.ToString();

			this.oleDbCommand1 = new OleDbCommand(cmdText, this.oleDbConnection1);
			this.oleDbCommand1.ExecuteNonQuery();
			this.oleDbCommand1.Dispose();
			this.oleDbConnection1.Close();

			MessageBox.Show("간편 입력에서 자동 생성하는 신규 자료의 개수를 " + num.ToString() + " 개로 설정하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void checkBoxLanrerelTree_CheckedChanged(object sender, EventArgs e)
		{
			// Confirmation is asked only when the box becomes checked. Answering No unchecks it,
			// and the resulting second CheckedChanged sees Checked false and does not prompt
			// again.
			if (checkBoxLanrerelTree.Checked && MessageBox.Show("분류 항목을 초기화하시면 수입과 지출 하위 항목들이 모두 삭제됩니다.\r\n\r\n모든 항목을 직접 만드시려는 경우에만 권장하며 그렇지 않은 경우는 분류 항목을 초기화하지 않는 것을 권장드립니다.\r\n\r\n분류 항목 초기화후에 다시 기본 항목들을 생성을 원하시는 경우 아래의 [분류 항목 재생성] 을 클릭하십시오.\r\n\r\n\r\n\r\n정말로 분류 항목도 초기화 영역에 포함시키겠습니까?", "확인", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
			{
				checkBoxLanrerelTree.Checked = false;
			}
		}

		/// <summary>
		/// The reset only happens while checkBoxLanrerelTree is checked, and a click does nothing
		/// otherwise. ib_resetChk chooses between the completion path and the cancel message.
		/// </summary>
		private void pictureBoxResetTree_Click(object sender, EventArgs e)
		{
			if (checkBoxLanrerelTree.Checked)
			{
				if (MessageBox.Show("분류 항목을 초기화하시면 모든 항목이 지워지고, 수입/지출 등의 기본 분류 항목만 남게됩니다.\r\n\r\n분류 항목을 정말 초기화하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					return;
				}

				if (checkBoxLanrerelTree.Checked)
				{
					resetLanrerelTree();
				}

				// ib_resetChk is read only after resetLanrerelTree has run.
				if (ib_resetChk)
				{
					if (MessageBox.Show("지정된 방식으로 초기화가 완료되었습니다.\r\n\r\n초기화에 따른 자료 정리를 위해\r\n\r\n유리트 데이터베이스를 최적화하시겠습니까 ?\r\n\r\n사용자 환경에 따라 몇초 정도 걸릴 수 있습니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						optimizeDB();
						MessageBox.Show("유리트 데이터베이스가 최적화되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}

					// Owner is cast to FormLanrerelMain, so this form must be shown with that
					// owner or the cast throws.
					ib_ucMainStatusChk = true;
					((FormLanrerelMain)Owner).iform_accountMain.setStatus();

					// Errors from resetting the note input tree are shown to the user, while
					// errors from the budget tree reset are swallowed.
					try
					{
						((FormLanrerelMain)Owner).iform_accountMain.resetNoteInputTree();
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}

					try
					{
						((FormLanrerelMain)Owner).iform_accountMain.resetBudgetInputTree();
					}
					catch (Exception)
					{
					}
				}
				else
				{
					MessageBox.Show("초기화를 취소하셨습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
		}

		private void textBoxBackUp_TextChanged(object sender, EventArgs e)
		{
		}

		private void label1_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Open is called without checking State, so the connection must be closed on entry.
		/// </summary>
		private void pictureBoxSetLoadingTitle_Click(object sender, EventArgs e)
		{
			oleDbConnection1.Open();
			string cmdText = " update ";
			cmdText += "\t\tlanrerelSetupTable ";
			cmdText += "\tset ";

			// Blank or whitespace-only text is stored as a single space. Other text goes through a
			// positional "?" parameter, because OleDb matches parameters by order and not by name;
			// the untrimmed Text is what gets stored.
			if (textBoxLoadingTitle.Text.Trim() == "")
			{
				cmdText += "\t\tloadingTitle = ' '";
			}
			else
			{
				cmdText = cmdText + "\t\tloadingTitle = ?";
			}

			oleDbCommand1 = new OleDbCommand(cmdText, oleDbConnection1);
			if (textBoxLoadingTitle.Text.Trim() != "")
			{
				oleDbCommand1.Parameters.AddWithValue("@loadingTitle", textBoxLoadingTitle.Text);
			}
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			((FormLanrerelMain)Owner).iform_accountMain.loadPhotoMemo(2);

			if (textBoxLoadingTitle.Text.Trim() == "")
			{
				MessageBox.Show("로딩시 출력되는 문장을 해제하였습니다.\r\n\r\n로딩시 기본 안내문이 출력됩니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				MessageBox.Show("로딩시 출력되는 문장을 설정하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void pictureBoxSetLockTime_Click(object sender, EventArgs e)
		{
			int num = 0;
			try
			{
				// Convert.ToInt32 accepts surrounding whitespace but throws on empty or
				// non-numeric text. The value is in minutes, with a minimum of 1 and no upper
				// limit: "5" stores lockTime = 5.
				num = Convert.ToInt32(textBoxLockTime.Text);
			}
			catch (Exception)
			{
				MessageBox.Show("잠굼 시간은 분 단위이며, 숫자로 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			if (num < 1)
			{
				MessageBox.Show("잠굼 시간은 분 단위이며, 0 보다 큰 숫자로 입력해주십시오.", "유리트", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}

			oleDbConnection1.Open();

			string cmdText = " update ";
			cmdText += "\t\tlanrerelSetupTable ";
			cmdText += "\tset ";
			cmdText = cmdText + "\t\tlockTime = " + num.ToString();

			oleDbCommand1 = new OleDbCommand(cmdText, oleDbConnection1);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			((FormLanrerelMain)Owner).setTimer();

			MessageBox.Show(num.ToString() + " 분 이상 미사용시 화면이 잠기도록 설정하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		private void pictureBoxSetLockBgImage_Click(object sender, EventArgs e)
		{
			string startupPath = Application.StartupPath;
			string cmdText = "";
			string lockBgImageStr = "";

			if (openFileDialog1.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			// Only the chosen file's full path is stored; the image file itself is not copied.
			// Cancelling the dialog leaves the setting unchanged.
			lockBgImageStr = openFileDialog1.FileName.ToString();

			oleDbConnection1.Open();
			cmdText = " update ";
			cmdText += "\t\tlanrerelSetupTable ";
			cmdText += "\tset ";
			cmdText = cmdText + "\t\tlockBgImage = ?";
			oleDbCommand1 = new OleDbCommand(cmdText, oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@lockBgImage", lockBgImageStr);
			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			MessageBox.Show("자동으로 화면이 잠길때 배경 사진이 변경되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
	}
}
