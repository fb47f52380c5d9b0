/*
 * A container control that holds four child panels and shows one of them at a time, picked by a
 * menu index. Index 1 is note input, 2 is tree input, 3 is first status and 99 is sync manager.
 * Each panel is created on first use and added at the same origin, and a switch brings the chosen
 * panel to the front. The control keeps the current day and the user class and passes them to the
 * note input panel. Parents subscribe to its events, which the public helper methods at the end
 * raise.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;



namespace valteRen
{
	/// <summary>
	/// uc_easyNote에 대한 요약 설명입니다.
	/// </summary>
	public class uc_easyNote : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Each child panel stays null until it is first shown, so every use outside its creation
		/// branch checks for null.
		/// </summary>
		private uc_treeInput uc_treeInput1;
		private uc_noteInput uc_noteInput1;
		private uc_firstStatus uc_firstStatus1;
		private uc_syncManager uc_syncManager1;

		/// <summary>
		/// These events are raised only by the fire and Event helper methods, always with this
		/// control as sender and null EventArgs.
		/// </summary>
		public event System.EventHandler makeUCmainStatus;
		public event System.EventHandler goToHopePurpose;
		public event System.EventHandler goToOpenNote;
		public event System.EventHandler setTitle;
		public event System.EventHandler makeUCNoteInputNode;

		/// <summary>
		/// Holds the current day as a yyyyMMdd string. An empty or blank value means it is unset,
		/// and getNowDay then fills it from the clock.
		/// </summary>
		private string is_nowDay = "";

		/// <summary>
		/// Set together by sUD and read back by getA and getB.
		/// </summary>
		private string is_a = "", is_b = "";
		private int ii_menuIndex = 1;
		/// <summary>
		/// The user class is passed to the note input panel when that panel is created, so a value
		/// set earlier still reaches it.
		/// </summary>
		private string is_class = "";

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public uc_easyNote()
		{
			// 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
			InitializeComponent();
		}
		public uc_easyNote(string as_userID, string as_userClass)
		{
			// 이 호출은 Windows.Forms 폼 디자이너에 필요합니다.
			InitializeComponent();
			is_class = as_userClass;
		}
		/// <summary>
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 구성 요소 디자이너에서 생성한 코드 
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent() {
			this.BackColor = System.Drawing.Color.White;
			this.Name = "uc_easyNote";
			this.Size = new System.Drawing.Size(1187, 555);
			this.Load += new System.EventHandler(this.UserControl1_Load);
		}
		#endregion

		/// <summary>
		/// On load the control shows the note input view first.
		/// </summary>
		private void UserControl1_Load(object sender, System.EventArgs e){
			setMenuView(1);
		}

		/// <summary>
		/// An index other than 1, 2, 3 or 99 only records the index and changes no panel.
		/// </summary>
		public void setMenuView(int ai_menuIndex) {
			ii_menuIndex = ai_menuIndex;
			if(ai_menuIndex == 1) {

				if(uc_noteInput1  == null) {
					this.uc_noteInput1 = new uc_noteInput();
					this.uc_noteInput1.BackColor = System.Drawing.Color.White;
					this.uc_noteInput1.ImeMode = ImeMode.Hangul;
					this.uc_noteInput1.Location = new System.Drawing.Point(0, 0);
					this.uc_noteInput1.Name = "uc_noteInput1";
					this.uc_noteInput1.Size = new System.Drawing.Size(1187, 555);
					this.uc_noteInput1.TabIndex = 1;
					this.Controls.Add(this.uc_noteInput1);
					// The user class is set before bank/card and setup data are loaded.
					this.uc_noteInput1.setUserClass(is_class);
					this.uc_noteInput1.loadBankAndCard();
					this.uc_noteInput1.loadSetUp();
				}
				if(uc_treeInput1 != null) {
					this.uc_treeInput1.SendToBack();
				}
				if(is_nowDay.Trim() == "") {
					getNowDay();
				}
				this.uc_noteInput1.setDate(is_nowDay);
				this.uc_noteInput1.setReady();
				// Calls the panel's click handler directly with null arguments to run its
				// day-selection logic without a real click.
				this.uc_noteInput1.labelDaySelected_Click(this, null);
				this.uc_noteInput1.BringToFront();
			} else if(ai_menuIndex == 2) {
				if(uc_treeInput1 == null) {
					this.uc_treeInput1 = new uc_treeInput();
					this.uc_treeInput1.BackColor = System.Drawing.Color.White;
					this.uc_treeInput1.Location = new System.Drawing.Point(0, 0);
					this.uc_treeInput1.Name = "uc_treeInput1";
					this.uc_treeInput1.Size = new System.Drawing.Size(1037, 570);
					this.uc_treeInput1.TabIndex = 0;
					this.Controls.Add(this.uc_treeInput1);
				}
				// The tree panel reloads and rereads notes every time it is shown, not only when
				// it is created.
				uc_treeInput1.reload();
				this.uc_treeInput1.readNote();
				this.uc_treeInput1.BringToFront();
			} else if(ai_menuIndex == 3) {
				if(uc_firstStatus1 == null) {
					uc_firstStatus1 = new uc_firstStatus();
					uc_firstStatus1.BackColor = System.Drawing.Color.White;
					uc_firstStatus1.Location = new System.Drawing.Point(0, 0);
					uc_firstStatus1.Name = "uc_firstStatus1";
					uc_firstStatus1.Size = new System.Drawing.Size(834, 555);
					uc_firstStatus1.TabIndex = 0;
					this.Controls.Add(this.uc_firstStatus1);
				}
				uc_firstStatus1.readData();
				uc_firstStatus1.BringToFront();
			} else if(ai_menuIndex == 99) {
				if(uc_syncManager1 == null) {
					this.uc_syncManager1 = new uc_syncManager();
					this.uc_syncManager1.BackColor = System.Drawing.Color.White;
					this.uc_syncManager1.Location = new System.Drawing.Point(0, 0);
					this.uc_syncManager1.Name = "uc_syncManager1";
					this.uc_syncManager1.Size = new System.Drawing.Size(834, 555);
					this.uc_syncManager1.TabIndex = 0;
					this.Controls.Add(this.uc_syncManager1);
				}
				// The sync manager is only brought to the front. Nothing in it is refreshed.
				uc_syncManager1.BringToFront();
			}
		}
		public void sUD(string as_a, string as_b) {
			is_a = as_a;
			is_b = as_b;
		}
		public string getA() { return is_a; }
		public string getB() { return is_b; }

		public string getNowDay() {
			if(is_nowDay.Trim() == "") {
				// Month is not zero-padded here. With a four-digit year, a single-digit month such
				// as 3 gives 5 characters, so the string is rebuilt as year + "03".
				is_nowDay = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString();
				if(is_nowDay.Length == 5) {
					is_nowDay = DateTime.Now.Year.ToString() + "0" + DateTime.Now.Month.ToString();
				}
				// Days below 10 get a leading zero, so the result is always 8 characters for a
				// four-digit year.
				if(System.DateTime.Now.Day<10){
					is_nowDay = is_nowDay + "0" + System.DateTime.Now.Day.ToString();
				} else {
					is_nowDay = is_nowDay + System.DateTime.Now.Day.ToString();
				}
			}
			return is_nowDay;
		}
		/// <summary>
		/// Sets the day, then shows the note input view.
		/// </summary>
		public void setNowDay(string as_date) {
			is_nowDay = as_date;
			if(uc_treeInput1 != null) {
				uc_treeInput1.SendToBack();
			}
			// On first creation the setup order differs from setMenuView: setup loads before
			// bank/card, and loadDw runs too. setMenuView(1) then sees the panel exists, skips
			// creation and sets the date again.
			if(uc_noteInput1 == null) {
				this.uc_noteInput1 = new uc_noteInput();
				this.uc_noteInput1.BackColor = System.Drawing.Color.White;
				this.uc_noteInput1.ImeMode = ImeMode.Hangul;
				this.uc_noteInput1.Location = new System.Drawing.Point(0, 0);
				this.uc_noteInput1.Name = "uc_noteInput1";
				this.uc_noteInput1.Size = new System.Drawing.Size(1187, 555);
				this.uc_noteInput1.TabIndex = 1;
				this.Controls.Add(this.uc_noteInput1);
				this.uc_noteInput1.setUserClass(is_class);
				this.uc_noteInput1.loadSetUp();
				this.uc_noteInput1.loadBankAndCard();
				this.uc_noteInput1.labelDaySelected_Click(this, null);
				this.uc_noteInput1.loadDw();
				
				this.uc_noteInput1.setDate(is_nowDay);
				ii_menuIndex = 1;
				setMenuView(1);

				return ;
			}
			ii_menuIndex = 1;
			setMenuView(1);
		}
		/// <summary>
		/// Updates the date in existing panels without switching the visible view.
		/// </summary>
		public void reloadStatusByMonthChange(string as_date) {
			is_nowDay = as_date;
			if(uc_noteInput1 != null) {
				uc_noteInput1.setDate(is_nowDay);
			}
			if(uc_treeInput1 != null) {
				uc_treeInput1.reload();
			}
		}

		/// <summary>
		/// Returns false when the note input panel has not been created yet.
		/// </summary>
		public bool checkNoteSave() {
			if(uc_noteInput1 == null) {
				return false;
			}
			return uc_noteInput1.checkNoteSave();
		}
		public void loadBankAndCard() {
			if(uc_noteInput1 != null) {
				uc_noteInput1.loadBankAndCard();
			}
		}
		/// <summary>
		/// Has no effect until the note input panel exists.
		/// </summary>
		public void loadDw() {
			if(uc_noteInput1 != null){
				uc_noteInput1.setInputMode();
				uc_noteInput1.labelDaySelected_Click(this,null);
			}
		}
		public void loadSetUp() {
		}
		public void setUserClass(string as_class) {
			is_class = as_class;
			if(uc_noteInput1 != null) {
				uc_noteInput1.setUserClass(as_class);
			}
		}
		public void startMenu() {
		}
		public void fireMakeUCmainStatusEvent() {
			// The null check skips raising when no handler is subscribed.
			if(makeUCmainStatus != null) {
				makeUCmainStatus(this,null);
			}
		}
		public void goToHopePurposeEvent() {
			if(goToHopePurpose != null) {
				goToHopePurpose(this,null);
			}
		}
		public void goToOpenNoteEvent() {
			if(goToOpenNote != null) {
				goToOpenNote(this,null);
			}
		}
		public void setTitleEvent() {
			if(setTitle != null) {
				setTitle(this,null);
			}
		}
	}
}
