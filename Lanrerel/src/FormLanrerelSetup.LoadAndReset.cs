/*
 * Backs a settings window: the Load handler reads stored options from several OLE DB connections
 * into its controls, and the click handlers write changes back, run the selected data resets or
 * rebuild the default category tree. Each query step opens its connection, builds a command in a
 * shared field such as oleDbCommand1, runs it, disposes it and closes the connection before the
 * next step. Flags on the form (ib_usbComboxChk, ib_load, ib_resetChk, ib_ucMainStatusChk) carry
 * state between these steps and the handlers that read them. Handlers that refresh other screens
 * cast Owner to FormLanrerelMain, so the window must be shown with such an owner. Dragging with
 * the left mouse button moves the window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Microsoft.Win32;

namespace Lanrerel
{
    public partial class FormLanrerelSetup : System.Windows.Forms.Form
    {
        private void FormLanrerelSetup_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Records where the press landed in client coordinates; MouseMove subtracts this
            // offset so the grabbed point stays under the cursor while dragging.
            ipt_mousePoint = new Point(e.X, e.Y);
        }

        private void FormLanrerelSetup_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only a left-button drag moves the form; moves with no button or other buttons are
            // ignored.
            if (e.Button == MouseButtons.Left)
            {
                // Screen cursor position minus the grab offset gives the new window corner, e.g.
                // grabbed at (30,10) with the cursor at screen (500,300) moves the form to
                // (470,290).
                int ILeft = MousePosition.X - ipt_mousePoint.X;
                int ITop = MousePosition.Y - ipt_mousePoint.Y;
                SetDesktopLocation(ILeft, ITop);
            }
        }

        private void pictureBoxClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void FormLanrerelSetup_Load(object sender, System.EventArgs e)
        {
            string idtb_sqlCmd;
            string is_photoMemo = "";
            string is_photoLocation = "";
            int ii_skinIndex = 0;
            string is_usb = "";

            // The connection is opened only if closed, so a connection left open by earlier code
            // is reused rather than opened twice.
            if (oleDbConnection1.State == ConnectionState.Closed)
            {
                oleDbConnection1.Open();
            }

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		lastBackup ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		lanrerelSetUpTable ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            // The lastBackup value goes into textBoxUSB; the is_usb local is then reused below for
            // the updateDate flag.
            is_usb = oleDbCommand1.ExecuteScalar().ToString();

            oleDbCommand1.Dispose();

            textBoxUSB.Text = is_usb;

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		updateDate ";
            idtb_sqlCmd += " from ";
            idtb_sqlCmd += "		lanrerelSetUpTable ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            is_usb = oleDbCommand1.ExecuteScalar().ToString();

            oleDbCommand1.Dispose();

            // The flag is held true only while the selection is set from stored data and is
            // cleared right after, so code that checks it can tell this load apart from a user
            // choice.
            ib_usbComboxChk = true;
            // A trimmed "Y" selects the first item; any other value, including an empty one,
            // selects the second.
            if (is_usb.Trim() == "Y")
            {
                comboBoxSetUSB.SelectedIndex = 0;
            }
            else
            {
                comboBoxSetUSB.SelectedIndex = 1;
            }
            ib_usbComboxChk = false;

            oleDbConnection1.Close();

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		lastFtp ";
            idtb_sqlCmd += " from ";
            idtb_sqlCmd += "		lanrerelFtp ";

            // A failure opening the second database or reading lastFtp is shown in a message box
            // and loading carries on with the next query.
            try
            {
                if (oleDbConnection10.State == ConnectionState.Closed)
                {
                    oleDbConnection10.Open();
                }
                oleDbCommand3 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection10);
                textBoxBackUp.Text = oleDbCommand3.ExecuteScalar().ToString();
                oleDbCommand3.Dispose();
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message);
            }
            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		ftp1, ftp2, ftp3, ftp4, ftp5, ftp6, ftp7 ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		lanrerelFtp ";

            oleDbCommand3 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection10);

            System.Data.OleDb.OleDbDataReader oleDbDataReader1 = oleDbCommand3.ExecuteReader();

            // Each row read overwrites the seven boxes, so if the table held several rows the last
            // one would decide; no rows leaves the boxes as they were.
            while (oleDbDataReader1.Read() == true)
            {
                // Column 0 maps to checkBoxFtp1 and so on up to column 6 for checkBoxFtp7; only an
                // exact "Y" checks a box, any other text unchecks it.
                if (oleDbDataReader1.GetString(0) == "Y")
                {
                    checkBoxFtp1.Checked = true;
                }
                else
                {
                    checkBoxFtp1.Checked = false;
                }

                if (oleDbDataReader1.GetString(1) == "Y")
                {
                    checkBoxFtp2.Checked = true;
                }
                else
                {
                    checkBoxFtp2.Checked = false;
                }

                if (oleDbDataReader1.GetString(2) == "Y")
                {
                    checkBoxFtp3.Checked = true;
                }
                else
                {
                    checkBoxFtp3.Checked = false;
                }

                if (oleDbDataReader1.GetString(3) == "Y")
                {
                    checkBoxFtp4.Checked = true;
                }
                else
                {
                    checkBoxFtp4.Checked = false;
                }

                if (oleDbDataReader1.GetString(4) == "Y")
                {
                    checkBoxFtp5.Checked = true;
                }
                else
                {
                    checkBoxFtp5.Checked = false;
                }

                if (oleDbDataReader1.GetString(5) == "Y")
                {
                    checkBoxFtp6.Checked = true;
                }
                else
                {
                    checkBoxFtp6.Checked = false;
                }

                if (oleDbDataReader1.GetString(6) == "Y")
                {
                    checkBoxFtp7.Checked = true;
                }
                else
                {
                    checkBoxFtp7.Checked = false;
                }
            }

            oleDbDataReader1.Close();
            oleDbCommand3.Dispose();

            oleDbConnection10.Close();

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		startSkin ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		skinSetup ";

            oleDbConnection8.Open();

            oleDbCommand2 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection8);

            try
            {
                // A missing row or a value that is not a whole number lands in the catch and falls
                // back to 0, the same as an explicit 0.
                ii_skinIndex = Convert.ToInt32(oleDbCommand2.ExecuteScalar().ToString());
            }
            catch (Exception e2)
            {
                string ErrMsg = e2.Message;
                ii_skinIndex = 0;
            }

            oleDbCommand2.Dispose();

            // Index 0 stands for the built-in main status board skin, which has no skinTable row,
            // so its name is set directly instead of queried.
            if (ii_skinIndex == 0)
            {
                textBoxSkinName.Text = "[기본스킨] 메인 현황판";
            }
            else
            {
                idtb_sqlCmd = " select ";
                idtb_sqlCmd += "		skinName ";
                idtb_sqlCmd += " from ";
                idtb_sqlCmd += "		skinTable ";
                idtb_sqlCmd += " where ";
                // The integer index is concatenated into the SQL, so the where clause can only
                // ever hold digits and a sign.
                idtb_sqlCmd += "		skinIndex = " + ii_skinIndex.ToString();

                oleDbCommand2 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection8);

                try
                {
                    textBoxSkinName.Text = oleDbCommand2.ExecuteScalar().ToString();
                }
                catch (Exception e3)
                {
                    string ErrMsg = e3.Message;
                    // If the lookup fails, for example when no skin has this index, the box gets a
                    // single space rather than an error.
                    textBoxSkinName.Text = " ";
                }

                oleDbCommand2.Dispose();
            }

            oleDbConnection8.Close();

            //자동 로그인 여부 체크

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		autoLogin ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		lanrerelUser ";

            oleDbConnection7.Open();

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection7);

            // The command string variable is reused to hold the query result.
            idtb_sqlCmd = oleDbCommand1.ExecuteScalar().ToString();

            oleDbCommand1.Dispose();

            oleDbConnection7.Close();

            // Only the exact text "1" checks the box; any other value leaves checkBoxAutoLogin in
            // whatever state it already had, it is never unchecked here.
            if (idtb_sqlCmd == "1")
            {
                checkBoxAutoLogin.Checked = true;
            }

            //속성 불러오기

            oleDbConnection1.Open();

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		propertyChcek1, propertyChcek2, propertyChcek3, propertyChcek4, propertyCheck5, propertyCheck6 ";
            idtb_sqlCmd += " from ";
            idtb_sqlCmd += "		lanrerelSetupTable ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbDataReader1 = oleDbCommand1.ExecuteReader();

            while (oleDbDataReader1.Read() == true)
            {
                // The six columns map in order to checkBoxProperty1 through checkBoxProperty6,
                // each checked only by an exact "Y".
                if (oleDbDataReader1.GetString(0) == "Y")
                {
                    checkBoxProperty1.Checked = true;
                }
                else
                {
                    checkBoxProperty1.Checked = false;
                }

                if (oleDbDataReader1.GetString(1) == "Y")
                {
                    checkBoxProperty2.Checked = true;
                }
                else
                {
                    checkBoxProperty2.Checked = false;
                }

                if (oleDbDataReader1.GetString(2) == "Y")
                {
                    checkBoxProperty3.Checked = true;
                }
                else
                {
                    checkBoxProperty3.Checked = false;
                }

                if (oleDbDataReader1.GetString(3) == "Y")
                {
                    checkBoxProperty4.Checked = true;
                }
                else
                {
                    checkBoxProperty4.Checked = false;
                }

                if (oleDbDataReader1.GetString(4) == "Y")
                {
                    checkBoxProperty5.Checked = true;
                }
                else
                {
                    checkBoxProperty5.Checked = false;
                }

                if (oleDbDataReader1.GetString(5) == "Y")
                {
                    checkBoxProperty6.Checked = true;
                }
                else
                {
                    checkBoxProperty6.Checked = false;
                }
            }

            oleDbDataReader1.Close();
            oleDbCommand1.Dispose();

            // ib_load is held true while the fields below are filled from stored values and set
            // false once the loop ends.
            ib_load = true;

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		photoMemo, photoLocation, autoRun, autoReadyNewCount, loadingTitle, lockTime ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		lanrerelSetupTable ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbDataReader1 = oleDbCommand1.ExecuteReader();

            while (oleDbDataReader1.Read() == true)
            {
                // Photo path and memo are kept in locals and only written to their text boxes
                // after ib_load is cleared and the connection closed; with no rows both boxes
                // receive empty strings.
                is_photoLocation = oleDbDataReader1.GetString(1);
                is_photoMemo = oleDbDataReader1.GetString(0);

                // Column 2 drives the auto run box; only "Y" checks it.
                if (oleDbDataReader1.GetString(2) == "Y")
                {
                    checkBoxAutoRun.Checked = true;
                }
                else
                {
                    checkBoxAutoRun.Checked = false;
                }

                // autoReadyNewCount and lockTime are read as 32-bit integers and shown as text;
                // loadingTitle is shown as stored.
                textBoxReadyNewCount.Text = oleDbDataReader1.GetInt32(3).ToString();

                textBoxLoadingTitle.Text = oleDbDataReader1.GetString(4);

                textBoxLockTime.Text = oleDbDataReader1.GetInt32(5).ToString();
            }

            ib_load = false;

            oleDbDataReader1.Close();
            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            textBoxMemo.Text = is_photoMemo;
            textBoxPhoto.Text = is_photoLocation;

            // The owner ID is loaded last through its own open-query-close cycle on
            // oleDbConnection7.
            getOwnerID();
        }

        /// <summary>
        /// Reads ownerID from lanrerelUser over oleDbConnection7 and shows it trimmed in textBox2;
        /// the connection is opened here unconditionally and closed before returning.
        /// </summary>
        private void getOwnerID()
        {
            string idtb_sqlCmd;

            string is_ownerIDTmp = "";

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		ownerID ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		lanrerelUser ";

            oleDbConnection7.Open();

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection7);

            is_ownerIDTmp = oleDbCommand1.ExecuteScalar().ToString();

            oleDbCommand1.Dispose();

            oleDbConnection7.Close();

            textBox2.Text = is_ownerIDTmp.Trim();
        }

        //초기화 실시버튼
        private void pictureBoxReset_Click(object sender, System.EventArgs e)
        {
            // Nothing happens, not even a prompt, unless at least one reset box is checked.
            if ((checkBoxValteRen.Checked == true) || (checkBoxLanrerelBudget.Checked == true) || (checkBoxScheduler.Checked == true) ||
                    (checkBoxPostIt.Checked == true) || (checkBoxGoods.Checked == true) || (checkBoxGoods.Checked == true) || (checkBoxDiary.Checked == true) ||
                    (checkBoxCycleOutput.Checked == true) || (checkBoxCard.Checked == true) || (checkBoxBank.Checked == true))
            {
                // Answering No ends the handler before any reset runs.
                if (MessageBox.Show("초기화를 진행하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }

                // Resets run in this fixed order, each only when its box is checked; the goods box
                // runs resetBook.
                if (checkBoxCycleOutput.Checked == true)
                {
                    resetCycleOutput();
                }

                if (checkBoxValteRen.Checked == true)
                {
                    resetValteRen();
                }

                if (checkBoxLanrerelBudget.Checked == true)
                {
                    // After the budget, card and bank resets, the owner's account screen is
                    // refreshed for that area straight away, so these steps need Owner to be a
                    // FormLanrerelMain.
                    resetBudget();

                    ((FormLanrerelMain)Owner).iform_accountMain.resetBudgetGraph();
                }

                if (checkBoxCard.Checked == true)
                {
                    resetCard();

                    ((FormLanrerelMain)Owner).iform_accountMain.resetCard();
                }

                if (checkBoxBank.Checked == true)
                {
                    resetBank();

                    ((FormLanrerelMain)Owner).iform_accountMain.resetBank();
                }

                if (checkBoxPostIt.Checked == true)
                {
                    resetPostIt();
                }

                if (checkBoxGoods.Checked == true)
                {
                    resetBook();
                }

                if (checkBoxScheduler.Checked == true)
                {
                    resetScheduler();
                }

                if (checkBoxDiary.Checked == true)
                {
                    resetDiary();
                }

                // ib_resetChk is not cleared in this handler, so it holds whatever the last code
                // that set it left; resetLanrerelTree below sets it false when it refuses to run
                // and true when it finishes.
                if (ib_resetChk == true)
                {
                    // Optimizing the database is optional and only offered after a reset judged
                    // successful.
                    if (MessageBox.Show("지정된 방식으로 초기화가 완료되었습니다.\r\n\r\n초기화에 따른 자료 정리를 위해\r\n\r\n유리트 데이터베이스를 최적화하시겠습니까 ?\r\n\r\n사용자 환경에 따라 몇초 정도 걸릴 수 있습니다.", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        optimizeDB();

                        MessageBox.Show("유리트 데이터베이스가 최적화되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    // ib_ucMainStatusChk is set before setStatus is called on the account screen.
                    ib_ucMainStatusChk = true;
                    ((FormLanrerelMain)Owner).iform_accountMain.setStatus();

                    // A failure refreshing the note input tree is shown to the user, while the
                    // same failure for the budget input tree below is caught and dropped silently.
                    try
                    {
                        ((FormLanrerelMain)Owner).iform_accountMain.resetNoteInputTree();
                    }
                    catch (Exception e1)
                    {
                        MessageBox.Show(e1.Message);
                    }

                    try
                    {
                        ((FormLanrerelMain)Owner).iform_accountMain.resetBudgetInputTree();
                    }
                    catch (Exception e1)
                    {
                        string ErrMsg = e1.Message;
                    }

                    // Answering Yes reruns asset setup on the account screen and reloads the bank
                    // and card lists of the easy note form.
                    if (MessageBox.Show("유리트 가계부 간편 자산 설정을 실행하시겠습니까 ?", "알림", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ((FormLanrerelMain)Owner).iform_accountMain.setProperty(true);
                        ((FormLanrerelMain)Owner).iform_easyNote.loadBankAndCard();
                    }
                }
                else
                {
                    // Reached when ib_resetChk is false, reporting that the reset was cancelled.
                    MessageBox.Show("초기화를 취소하셨습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        private void pictureBoxTreeDefault_Click(object sender, System.EventArgs e)
        {
            // The default-tree button calls remakeLanrerelTree.
            remakeLanrerelTree();
        }

        /// <summary>
        /// Rebuilds treeTable with the default category tree, but only when fixedOutput,
        /// budgetTable and noteDetail are all empty; any rows in them make it warn, set ib_resetChk
        /// false, close the connection and return without touching the tree.
        /// </summary>
        private void resetLanrerelTree()
        {
            string idtb_sqlCmd;

            long il_fixedIDCount;
            long il_budgetIDCount;
            long il_noteValueCount;

            long il_max;

            string is_tmpCount;

            oleDbConnection1.Open();

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		count (fixedID) ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		fixedOutput ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            is_tmpCount = oleDbCommand1.ExecuteScalar().ToString();

            // An empty result is treated as a count of 0; the same rule is applied to each of the
            // three counts.
            if (is_tmpCount.Trim() == "")
            {
                il_fixedIDCount = 0;
            }
            else
            {
                il_fixedIDCount = Convert.ToInt64(is_tmpCount);
            }

            // Existing fixed expenses block the reset, since category rows they refer to would be
            // deleted.
            if (il_fixedIDCount > 0)
            {
                oleDbCommand1.Dispose();

                oleDbConnection1.Close();

                // The warning tells the user to reset fixed expenses first and that the category
                // tree will not be reset.
                MessageBox.Show("고정 지출로 설정된 항목들이 존재합니다.\r\n\r\n분류 항목만 초기화를 할경우 고정 지출과의 연동에 문제가 있을 수 있습니다.\r\n\r\n고정 지출을 우선 초기화하셔야 항목을 초기화하실 수 있습니다.\r\n\r\n분류 항목을 초기화하지 않습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                ib_resetChk = false;

                return;
            }

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		count (budgetID) ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		budgetTable ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            is_tmpCount = oleDbCommand1.ExecuteScalar().ToString();

            if (is_tmpCount.Trim() == "")
            {
                il_budgetIDCount = 0;
            }
            else
            {
                il_budgetIDCount = Convert.ToInt64(is_tmpCount);
            }

            // Budget rows block the reset in the same way, and the user is told to reset the
            // budget data first.
            if (il_budgetIDCount > 0)
            {
                oleDbCommand1.Dispose();

                oleDbConnection1.Close();

                ib_resetChk = false;

                MessageBox.Show("가계부 예산 자료들이 존재합니다.\r\n\r\n분류 항목만 초기화를 할경우 가계부 예산과의 연동에 문제가 있을 수 있습니다.\r\n\r\n가계부 예산 자료들을 우선 초기화하셔야 항목을 초기화하실 수 있습니다.\r\n\r\n분류 항목을 초기화하지 않습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		count (noteValue) ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		noteDetail ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            is_tmpCount = oleDbCommand1.ExecuteScalar().ToString();

            if (is_tmpCount.Trim() == "")
            {
                il_noteValueCount = 0;
            }
            else
            {
                il_noteValueCount = Convert.ToInt64(is_tmpCount);
            }

            // Entered note values block the reset as well, and the user is told to reset the
            // entered data first.
            if (il_noteValueCount > 0)
            {
                oleDbCommand1.Dispose();

                oleDbConnection1.Close();

                ib_resetChk = false;

                MessageBox.Show("가계부 입력 자료들이 존재합니다.\r\n\r\n분류 항목만 초기화를 할경우 가계부 입력 자료들의 연동에 문제가 있을 수 있습니다.\r\n\r\n가계부 입력 자료들을 우선 초기화하셔야 항목을 초기화하실 수 있습니다.\r\n\r\n분류 항목을 초기화하지 않습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            oleDbCommand1.Dispose();

            //treeTable 초기화

            idtb_sqlCmd = " delete ";
            idtb_sqlCmd += "		from treeTable ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " insert into treeTable ";
            idtb_sqlCmd += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
            idtb_sqlCmd += " values ";
            // The cash root node has parent 0 and path '0', the form every top-level node uses
            // here.
            idtb_sqlCmd += "		('현금 입출금',' ',0, '통장', 0, '0') ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " insert into treeTable ";
            idtb_sqlCmd += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath, treeChild) ";
            idtb_sqlCmd += " values ";
            // The asset management root uses icon 211 and stores a treeChild value of 2.
            idtb_sqlCmd += "		('자산 관리',' ',211, '자산', 0, '0', 2) ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " select ";
            // The largest treeid is taken as the id of the asset root just inserted, which holds
            // as long as new rows get the highest id, as an autoincrement key gives.
            idtb_sqlCmd += "		max (treeid) ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		treeTable ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            il_max = Convert.ToInt64(oleDbCommand1.ExecuteScalar().ToString());

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " insert into treeTable ";
            idtb_sqlCmd += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
            idtb_sqlCmd += " values ";
            // Child nodes store the parent id and a path of '0_' plus that id, e.g. with il_max 2
            // the path is '0_2'.
            idtb_sqlCmd += "		('자산 설정',' ',9, '자산', " + il_max.ToString() + ", '0_" + il_max.ToString() + "') ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " insert into treeTable ";
            idtb_sqlCmd += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
            idtb_sqlCmd += " values ";
            // The savings node is the second child under the asset root.
            idtb_sqlCmd += "		('적금',' ',5, '자산', " + il_max.ToString() + ", '0_" + il_max.ToString() + "') ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " insert into treeTable ";
            idtb_sqlCmd += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
            idtb_sqlCmd += " values ";
            // The fund node is the third child under the asset root.
            idtb_sqlCmd += "		('펀드',' ',5, '자산', " + il_max.ToString() + ", '0_" + il_max.ToString() + "') ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " insert into treeTable ";
            idtb_sqlCmd += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
            idtb_sqlCmd += " values ";
            // Income and expense are inserted as further top-level nodes with parent 0.
            idtb_sqlCmd += "		('수입',' ',0, '수입', 0, '0') ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            idtb_sqlCmd = " insert into treeTable ";
            idtb_sqlCmd += "		(treeName, treeMemo, treeIcon, treeType, treeParent, treePath) ";
            idtb_sqlCmd += " values ";
            idtb_sqlCmd += "		('지출',' ',0, '지출', 0, '0') ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            // Copying treeid into treeOrder makes the display order follow the insertion order
            // above, for every row of the table.
            idtb_sqlCmd = " update ";
            idtb_sqlCmd += "		treeTable ";
            idtb_sqlCmd += "	set ";
            idtb_sqlCmd += "		treeOrder = treeid ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            // Only a completed rebuild sets ib_resetChk true.
            ib_resetChk = true;
        }

        private void pictureBoxDiaryPassword_Click(object sender, System.EventArgs e)
        {
            string idtb_sqlCmd;
            string is_passwordTmp = "";
            bool ib_check = false;

            // New password and confirmation must match exactly before anything is read or written.
            if (textBoxNewPassword.Text != textBoxNewPasswordConfirm.Text)
            {
                MessageBox.Show("새 암호 설정과 새 암호 확인이 서로 다릅니다.\r\n\r\n암호 확인후 동일하게 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // ib_check records whether this handler opened the connection.
            if (oleDbConnection5.State == ConnectionState.Closed)
            {
                ib_check = true;
            }

            if (ib_check == true)
            {
                oleDbConnection5.Open();
            }

            idtb_sqlCmd = " select ";
            idtb_sqlCmd += "		diaryPassword ";
            idtb_sqlCmd += "	from ";
            idtb_sqlCmd += "		diarySetUp ";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection5);

            try
            {
                // If the read fails, the stored password is treated as a single space, the same as
                // no password.
                is_passwordTmp = oleDbCommand1.ExecuteScalar().ToString();
            }
            catch (Exception e1)
            {
                string ErrMsg = e1.Message;
                is_passwordTmp = " ";
            }

            oleDbCommand1.Dispose();

            // A single space is how an unset password is stored, so it is mapped back to empty
            // text for the comparison; with no password set, the previous-password box must be
            // left empty.
            if (is_passwordTmp == " ")
            {
                is_passwordTmp = "";
            }

            // A wrong previous password closes the connection and stops without saving.
            if (is_passwordTmp != textBoxPreviousPassword.Text)
            {
                oleDbConnection5.Close();

                MessageBox.Show("이전 암호가 틀립니다.\r\n\r\n확인후 다시 입력해주십시오.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            is_passwordTmp = textBoxNewPassword.Text;

            // An empty new password is saved as a single space, which removes the diary lock.
            if (is_passwordTmp == "")
            {
                is_passwordTmp = " ";
            }

            idtb_sqlCmd = " update ";
            idtb_sqlCmd += "		diarySetUp ";
            idtb_sqlCmd += "	set ";
            // OLE DB binds ? placeholders by position, so the single parameter added below fills
            // it whatever its name.
            idtb_sqlCmd += "		diaryPassword = ?";

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection5);
            oleDbCommand1.Parameters.AddWithValue("@diaryPassword", is_passwordTmp);

            try
            {
                // A failed update is shown in a message box and the handler still closes the
                // connection and shows a result message.
                oleDbCommand1.ExecuteNonQuery();
            }
            catch (Exception e2)
            {
                MessageBox.Show(e2.Message);
            }

            oleDbCommand1.Dispose();

            oleDbConnection5.Close();

            // The message reflects the value just saved: a single space means the lock was
            // removed, anything else means a password was set.
            if (is_passwordTmp != " ")
            {
                MessageBox.Show("일기장 암호가 설정되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("비밀 일기장이 해제되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void pictureBoxPhoto_Click(object sender, System.EventArgs e)
        {
            string idtb_sqlCmd;
            string is_imageFile = "";

            // Cancelling the file dialog leaves everything unchanged.
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                is_imageFile = openFileDialog1.FileName.ToString();

                oleDbConnection1.Open();

                idtb_sqlCmd = " update ";
                idtb_sqlCmd += "		lanrerelSetupTable ";
                idtb_sqlCmd += "	set ";
                // With no where clause, every row of lanrerelSetupTable gets the new path; the
                // Load handler reads this table as one settings row.
                idtb_sqlCmd += "		photoLocation = ?";

                oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);
                oleDbCommand1.Parameters.AddWithValue("@photoLocation", is_imageFile);

                oleDbCommand1.ExecuteNonQuery();

                oleDbCommand1.Dispose();

                oleDbConnection1.Close();

                // The text box and the main status board photo are refreshed only after the path
                // is saved.
                textBoxPhoto.Text = is_imageFile;

                ((FormLanrerelMain)Owner).iform_accountMain.loadPhotoMemo(1);

                MessageBox.Show("메인 현황판의 사진이 변경되었습니다.", "알림", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void pictureBoxPhotoText_Click(object sender, System.EventArgs e)
        {
            string idtb_sqlCmd;

            oleDbConnection1.Open();

            idtb_sqlCmd = " update ";
            idtb_sqlCmd += "		lanrerelSetupTable ";
            idtb_sqlCmd += "	set ";

            // A memo that is empty after trimming is stored as a single space written into the
            // SQL, and no parameter is added; otherwise the untrimmed text is bound as the
            // parameter.
            if (textBoxMemo.Text.Trim() == "")
            {
                idtb_sqlCmd += "		photoMemo = ' '";
            }
            else
            {
                idtb_sqlCmd += "		photoMemo = ?";
            }

            oleDbCommand1 = new System.Data.OleDb.OleDbCommand(idtb_sqlCmd, oleDbConnection1);

            // The parameter is added under the same trimmed test that chose the placeholder, so
            // placeholder and parameter always come together.
            if (textBoxMemo.Text.Trim() != "")
            {
                oleDbCommand1.Parameters.AddWithValue("@photoMemo", textBoxMemo.Text);
            }

            oleDbCommand1.ExecuteNonQuery();

            oleDbCommand1.Dispose();

            oleDbConnection1.Close();

            ((FormLanrerelMain)Owner).iform_accountMain.loadPhotoMemo(2);

            // loadPhotoMemo(2) above refreshes the memo on the main screen before this
            // confirmation that the monthly goal was set.
            MessageBox.Show("이번달 목표를 설정하였습니다.", "확인", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
