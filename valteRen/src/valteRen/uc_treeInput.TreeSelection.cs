/*
 * Handles selection in a category tree and a favourites list, and computes the settlement date
 * range used to filter note records. Selecting a tree node first runs checkSave. It then decides
 * whether the node can show records: either ii_treeChild is zero, or a count query finds matching
 * noteDetail rows. If so it loads them with readNote; otherwise it shows a guidance notice with
 * the graph and status. Favourite flags are stored as 'Y' or 'N' in treeTable.treeFavorite: they
 * are read on right-click to set the menu check, toggled by the menu item and listed by
 * loadListView. makeSettleDays turns the stored settle start day and the current date into
 * yyyyMMdd bounds, which reload displays and the count query uses. Every query opens the shared
 * OleDb connection if it is closed and closes it afterwards.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Data.OleDb;
using System.Windows;



using mideNix;

using System.Data;



namespace valteRen
{
       public partial class uc_treeInput : System.Windows.Forms.UserControl
        {

		  /// <summary>
		  /// Runs after a tree node is selected. It saves pending edits, refreshes the selection
		  /// state and shows a waiting window when the leading path segment changes. It then either
		  /// loads notes or raises the notice. At the end is_treeFullPath takes the new
		  /// is_treePath, so the next selection is compared against this one.
		  /// </summary>
		  private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		  {
			    // Records that the waiting window was shown, so the same flag decides whether to
			    // close it at the end.
			    bool lb_process=false;
			    string ls_reqEval="";
			    FormBlankWindow w_blank=new FormBlankWindow();

			    // Marks the selection as coming from the tree; listView1_SelectedIndexChanged sets
			    // this flag to true for favourites.
			    ib_listView=false;
			    this.checkSave();
			    this.treeSelect();

			    // A node id of zero keeps the previous is_selectedItem, which labelSubNotice may
			    // still display below.
			    if(this.getSelectedNodeID()!=0) this.is_selectedItem=this.treeView1.SelectedNode.Text;
			    // is_treeFullPath is the previous selection's path. "0" always shows the window. A
			    // three-character path compares 3 characters with the new path, and any other
			    // length compares 4. Example: previous "101" and new "1023" compare "101" with
			    // "102", which differ, so the window shows.
			    if(this.is_treeFullPath=="0")
			    {
				    lb_process=true;
				    this.labelNotice.Text="최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
				    this.labelNotice.BringToFront();
			    }
			    else if(this.is_treeFullPath.Length==3)
			    {
				    ls_reqEval=this.is_treeFullPath.Substring(0,3);
				    if(this.is_treePath!="0")
				    {
					    if(ls_reqEval!=this.is_treePath.Substring(0,3))
					    {
						    lb_process=true;
					    }
				    }
			    }
			    else
			    {
				    ls_reqEval=this.is_treeFullPath.Substring(0,4);
				    if(this.is_treePath!="0")
				    {
					    if(ls_reqEval!=this.is_treePath.Substring(0,4))
					    {
						    lb_process=true;
					    }
				    }
			    }
            
			    // The window stays up while the grid is reset and notes or the notice are
			    // prepared, and is closed near the end of this method.
			    if(lb_process)
			    {
				    w_blank.Show();
			    }

			    // Clears the note grid before either branch, so a node without records leaves it
			    // empty.
			    this.dw_list.Reset();

			    // A node whose child count is zero loads its notes directly, with no count query.
			    if(this.ii_treeChild==0)
			    {
				    this.labelNotice.SendToBack();
				    this.readNote();
			    }
			    else
			    {
				    // A node with children still shows notes if at least one noteDetail row is
				    // attached to its own treeID within the active date window.
				    int li_child=0;
				    if(this.oleDbConnection1.State==System.Data.ConnectionState.Closed) this.oleDbConnection1.Open();
				
				    ls_reqEval="";
				    ls_reqEval +=" select ";
				    ls_reqEval +="		count(*) ";
				    ls_reqEval +="	from ";
				    ls_reqEval +="		treeTable tt, noteDetail nd";
				    ls_reqEval +="	where ";
				    ls_reqEval +="		tt.treeID = "+this.il_selectedNode.ToString();
				    ls_reqEval +="		and tt.treeID = nd.nodeID ";

				    // With the "dw_noteinput2" grid only rows with payid zero or below are
				    // counted.
				    if(this.dw_list.DataWindowObject=="dw_noteinput2") ls_reqEval +="		and nd.payid <= 0 ";

				    // ii_readMonth selects the window: 1 uses the settle range, 2 starts one month
				    // before the settle start, and 3 covers the whole current year; any other
				    // value adds no date filter. ii_noteInputStandard 0 filters on the note date
				    // columns and any other value on the pay date columns. The two columns are
				    // concatenated and compared as text against yyyyMMdd bounds.
				    if(this.ii_readMonth==1)
				    {
					    if(this.ii_noteInputStandard==0)
					    {
						    ls_reqEval +="		and nd.noteDate + nd.noteDateDay between '"+this.is_settleStartDay+"' and '"+this.is_settleToDay+"'";
					    }
					    else
					    {
						    ls_reqEval +="		and nd.payDate + nd.payDateDay between '"+this.is_settleStartDay+"' and '"+this.is_settleToDay+"'";
					    }
				    }
				    else if(this.ii_readMonth==2)
				    {
					    int li_year,li_month,li_day;
					    string ls_lastMonth;

					    // Example: a start of 20240331 gives month 2, and the day is clamped from
					    // 31 to 29, producing 20240229. A January start such as 20240115 rolls
					    // back to 20231215.
					    li_year=Convert.ToInt32(this.is_settleStartDay.Substring(0,4));
					    li_month=Convert.ToInt32(this.is_settleStartDay.Substring(4,2));
					    li_day=Convert.ToInt32(this.is_settleStartDay.Substring(6,2));
					    li_month -=1;
					    if(li_month==0)
					    {
						    li_month=12;
						    li_year -=1;
					    }

					    if(DateTime.DaysInMonth(li_year,li_month)<li_day) li_day=DateTime.DaysInMonth(li_year,li_month);
					    ls_lastMonth=li_year.ToString();

					    if(li_month>9) ls_lastMonth +=li_month.ToString();
					    else ls_lastMonth +="0"+li_month.ToString();

					    if(li_day>9) ls_lastMonth +=li_day.ToString();
					    else ls_lastMonth +="0"+li_day.ToString();


					    if(this.ii_noteInputStandard==0)
					    {
						    ls_reqEval +="		and nd.noteDate + nd.noteDateDay between '"+ls_lastMonth+"' and '"+this.is_settleToDay+"'";
					    }
					    else
					    {
						    ls_reqEval +="		and nd.payDate + nd.payDateDay between '"+ls_lastMonth+"' and '"+this.is_settleToDay+"'";
					    }
				    }
				    else if(this.ii_readMonth==3)
				    {
					    // In a text comparison the "0000" and "9999" suffixes bracket every MMdd
					    // of the year; for example 20240000 to 20249999.
					    int li_year=DateTime.Now.Year;
					    if(this.ii_noteInputStandard==0)
					    {
						    ls_reqEval +="		and nd.noteDate + nd.noteDateDay between '"+li_year.ToString()+"0000' and '"+li_year.ToString()+"9999'";
					    }
					    else
					    {
						    ls_reqEval +="		and nd.payDate + nd.payDateDay between '"+li_year.ToString()+"0000' and '"+li_year.ToString()+"9999'";
					    }
				    }

				    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_reqEval, this.oleDbConnection1);
				    try
				    {
					    // A query error or a null scalar lands in the catch and counts as zero,
					    // which sends the node to the notice branch.
					    li_child=Convert.ToInt32(this.oleDbCommand1.ExecuteScalar().ToString());

				    }
				    catch(Exception)
				    {
					    li_child=0;
				    }

				    // Reached whether or not the query succeeded, because the catch swallows the
				    // error.
				    this.oleDbCommand1.Dispose();
				    this.oleDbConnection1.Close();
				
				    if(li_child >0)
				    {
					    this.labelNotice.SendToBack();
					    this.readNote();
				    }
				    else
				    {
					    // With no records, the node is expanded, the notice, guide, graph and
					    // status are refreshed, and labelSubNotice shows the selected item's name
					    // with the node's selected image.
					    this.treeView1.SelectedNode.Expand();
					    this.labelNotice.Text="최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
					    this.labelNotice.BringToFront();
					    this.showEvalGuide();
					    this.showGraph();
					    this.showStatus();
					    this.labelSubNotice.Text="      ["+this.is_selectedItem+"]"+" 의 하위 항목에서 입력이 가능합니다.";
					    this.labelSubNotice.ImageIndex=this.treeView1.SelectedNode.SelectedImageIndex;
					    this.labelSubNotice.Visible=true;
				    }
        

			    }



			    // A node id of zero ends on the notice whichever branch ran above.
			    if(this.il_selectedNode==0)
			    {
				    this.labelNotice.Text="최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
				    this.labelNotice.BringToFront();
			    }
			    if(lb_process)
			    {
				    w_blank.Close();
			    }

			    this.treeView1.Focus();
			    // Becomes the baseline path compared at the start of the next selection.
			    this.is_treeFullPath=this.is_treePath;
		    }

		    private void radioButtonPreviousMonth_CheckedChanged(object sender, System.EventArgs e)
		    {
            
		    }

		    /// <summary>
		    /// Saves pending edits on every mouse press. A right press on a node also selects that
		    /// node and sets the favourite menu check from treeFavorite, so menuItemFavorite_Click
		    /// toggles from the stored state.
		    /// </summary>
		    private void treeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		    {
			    this.checkSave();
			    bool lb_open=false;

			    if(e.Button==MouseButtons.Right)
			    {
				    // A right press on empty space leaves the selection and the menu check
				    // unchanged.
				    if(this.treeView1.GetNodeAt(e.X,e.Y)==null)return;
				
				    string ls_req;
				    long ll_selectedID;
				    this.treeView1.SelectedNode=this.treeView1.GetNodeAt(e.X,e.Y);
				
				    ll_selectedID=this.getSelectedNodeID();
				    // lb_open only decides whether to open; the connection is closed afterwards
				    // either way.
				    if(this.oleDbConnection1.State==System.Data.ConnectionState.Closed) lb_open=true;
				    if(lb_open) this.oleDbConnection1.Open();

				    ls_req="";
				    ls_req +=" select ";
				    ls_req +="		treeFavorite ";
				    ls_req +="	from ";
				    ls_req +="		treeTable ";
				    ls_req +="	where ";
				    ls_req +="		treeID = "+ll_selectedID.ToString();

				    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_req, this.oleDbConnection1);
				    // Any value other than the string "Y", including null or DBNull, unchecks the
				    // item.
				    if((this.oleDbCommand1.ExecuteScalar() as string)=="Y")
				    {
					    this.menuItemFavorite.Checked=true;
				    }
				    else
				    {
					    this.menuItemFavorite.Checked=false;
				    }

				    this.oleDbCommand1.Dispose();
				    this.oleDbConnection1.Close();	
			    }

		    }

		    /// <summary>
		    /// Before a node expands, edits are saved and the node becomes the selected node before
		    /// treeExpand(false) runs; the favourites list is then rebuilt.
		    /// </summary>
		    private void treeView1_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		    {

			    this.checkSave();
			    this.treeView1.SelectedNode=e.Node;
			    this.treeExpand(false);
			    this.loadListView();
            
		    }

		    /// <summary>
		    /// Each DataWindow gets the library file in the startup folder before its object is
		    /// assigned. The tree, graph, settings and scroll state are then prepared, the
		    /// tree-down picture handler runs as if clicked, and timer1 starts.
		    /// </summary>
		    private void uc_treeInput_Load(object sender, System.EventArgs e)
		    {
			    string ls_startup=System.Windows.Forms.Application.StartupPath;

			    this.dw_client_mini.Visible=false;

			    this.dw_graph.LibraryList=ls_startup+"\\yuritdw.pbl";
			    this.dw_list.LibraryList=ls_startup+"\\yuritdw.pbl";
			    this.dw_bankList.LibraryList=ls_startup+"\\yuritdw.pbl";
			    this.dw_graph.DataWindowObject="dw_month_stastics";
			    this.dw_list.DataWindowObject="dw_noteinput";
			    this.dw_bankList.DataWindowObject="dw_bankmoneylist";

			    this.dw_client_mini.LibraryList=ls_startup+"\\yuritdw.pbl";
			    this.dw_client_mini.DataWindowObject="dddw_acquaintance";

			    this.expandRootNode();
			    this.showGraph();
			    this.loadSetUp();
			    this.clearTreeScroll();
			    this.pictureBoxTreeDown_Click(sender,e);
			    this.timer1.Start();
			    this.uc_itemTree1.setNoteChk(true);


			    this.labelNotice.Text="최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
			    this.labelNotice.BringToFront();

		    }

            
		    /// <summary>
		    /// Only acts when the first root node already has children. It appends a 70-character
		    /// child and removes it at once. GetNodeCount(false) counts direct children only, so
		    /// li_childCnt is exactly the index the added node received.
		    /// </summary>
		    private void clearTreeScroll()
		    {
			    if(this.treeView1.Nodes[0].Nodes.Count>0)
			    {
				    int li_childCnt=this.treeView1.Nodes[0].GetNodeCount(false);
				    this.treeView1.Nodes[0].Nodes.Add("1234567890123456789012345678901234567890123456789012345678901234567890");
				    this.treeView1.Nodes[0].Nodes.RemoveAt(li_childCnt);
			    }

		    }

		    /// <summary>
		    /// Flips treeFavorite for the selected node between 'Y' and 'N' according to the menu's
		    /// current check, flips the check to match, and rebuilds the favourites list.
		    /// </summary>
		    private void menuItemFavorite_Click(object sender, System.EventArgs e)
		    {

			    string ls_req;
			    long ll_selectedId;
			    bool lb_open=false;
			    ls_req=this.treeView1.SelectedNode.Text;

			    // A name already in the favourites list is refused when it is being added.
			    if(!this.menuItemFavorite.Checked && this.listView1.Items.Cast<ListViewItem>().Any(li => li.Text == ls_req))
			    {
				
				    MessageBox.Show("자주 사용하는 항목에 같은 이름이 존재합니다.\r\n\r\n"+
					    "탐색기에서 다른 이름으로 변경후 자주 사용하는 항목으로 설정하십시오.","알림",MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				    return;
			    }

			    // getSelectedNodeID supplies the key; the node text is used only for the
			    // duplicate-name test above.
			    ll_selectedId=this.getSelectedNodeID();
			    if(this.oleDbConnection1.State==System.Data.ConnectionState.Closed) lb_open=true;
			    if(lb_open) this.oleDbConnection1.Open();
			    // Checked means the node is currently a favourite, so this click removes it.
			    if(this.menuItemFavorite.Checked)
			    {
				    this.menuItemFavorite.Checked=false;
				    ls_req=" update ";
				    ls_req +="		treeTable ";
				    ls_req +=" set ";
				    ls_req +="		treeFavorite = 'N' ";
				    ls_req +=" where ";
				    ls_req +="		treeID = "+ll_selectedId.ToString();
			    }
			    else
			    {
				    this.menuItemFavorite.Checked=true;
				    ls_req=" update ";
				    ls_req +="		treeTable ";
				    ls_req +=" set ";
				    ls_req +="		treeFavorite = 'Y' ";
				    ls_req +=" where ";
				    ls_req +="		treeID = "+ll_selectedId.ToString();

			    }
			    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_req, this.oleDbConnection1);
			    this.oleDbCommand1.ExecuteNonQuery();
			    this.oleDbCommand1.Dispose();
			    this.oleDbConnection1.Close();

			    // Rebuilding the list makes the new flag visible; favourites are later looked up
			    // by the names shown there.
			    this.loadListView();
            
		    }

		    //즐겨찾기 리스트 불러오기
		    private void loadListView()
		    {
			    string ls_SQL;
			    bool lb_open=false;

			    // Rebuilds listView1 from every treeTable row flagged 'Y', using treeName as the
			    // text and treeIcon as the image index.
			    this.listView1.Items.Clear();

			    if(this.oleDbConnection1.State==System.Data.ConnectionState.Closed) lb_open=true;
			    if(lb_open)this.oleDbConnection1.Open();

			    ls_SQL=" select ";
			    ls_SQL +="		treeName, treeIcon ";
			    ls_SQL +=" from ";
			    ls_SQL +="		treeTable ";
			    ls_SQL +=" where ";
			    ls_SQL +="		treeFavorite = 'Y'";

			    this.oleDbCommand1=new OleDbCommand(ls_SQL,this.oleDbConnection1);
			    OleDbDataReader dr=this.oleDbCommand1.ExecuteReader();
			    while(dr.Read())
			    {
				    // An icon value of -1 falls back to image 0.
				    if(dr.GetInt32(1)==-1)
				    {
					    this.listView1.Items.Add(dr.GetString(0),0);
				    }
				    else
				    {
					    this.listView1.Items.Add(dr.GetString(0),dr.GetInt32(1));
				    }
			    }
			    dr.Close();
			    this.oleDbCommand1.Dispose();
			    this.oleDbConnection1.Close();

		    }

		    private void menuItemFavorite_Popup(object sender, System.EventArgs e)
		    {
            
		    }

		    private void treeView1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		    {
            
		    }

		    /// <summary>
		    /// Selecting a favourite finds its treeID and treeChild by name among the 'Y' rows and
		    /// stores them in il_selectedNode and ii_treeChild. It then loads notes directly,
		    /// without the count check the tree path makes.
		    /// </summary>
		    private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		    {
			    string ls_req;
			    bool lb_process=false;

			    this.checkSave();

			    // Deselection also raises this event with no selected items; after saving, it
			    // returns here.
			    if(this.listView1.SelectedItems.Count<1)return;
			    this.labelNotice.SendToBack();



			    this.is_selectedItem=this.listView1.SelectedItems[0].Text;
			    if(this.oleDbConnection1.State==System.Data.ConnectionState.Closed) lb_process=true;
			    if(lb_process) this.oleDbConnection1.Open();
                
			    ls_req=" select ";
			    ls_req +="		treeID, treeChild ";
			    ls_req +="	from ";
			    ls_req +="		treeTable ";
			    ls_req +="	where ";
			    ls_req +="		treeFavorite = 'Y'";
			    // OleDb binds the ? placeholder by position, so the name given to the parameter
			    // below has no effect; only the order of parameters matters.
			    ls_req +="		and treeName = ?";


			    this.oleDbCommand1 = new System.Data.OleDb.OleDbCommand(ls_req, this.oleDbConnection1);
			    this.oleDbCommand1.Parameters.AddWithValue("@treeName", this.listView1.SelectedItems[0].Text);
			    OleDbDataReader dr=this.oleDbCommand1.ExecuteReader();
			    // If several favourites share a name, the last row read wins. If none match, the
			    // previous node id and child count remain. menuItemFavorite_Click refuses to add a
			    // name already present in listView1.
			    while(dr.Read())
			    {
				    this.il_selectedNode=dr.GetInt32(0);
				    this.ii_treeChild=dr.GetInt32(1);
			    }

			    this.oleDbCommand1.Dispose();
			    this.oleDbConnection1.Close();
            
			    // Marks the selection as coming from the favourites list, the counterpart of the
			    // reset in treeView1_AfterSelect.
			    this.ib_listView=true;
			    FormBlankWindow lform_waiting=new FormBlankWindow();
			    lform_waiting.Show();
            
			    this.dw_list.Reset();
			    this.readNote();
			    lform_waiting.Close();
            



            
		    }

            /// <summary>
            /// Falls back to January 1 of the current year when the parent is not a uc_easyNote or
            /// its call fails, so the result is always an eight digit yyyyMMdd string.
            /// </summary>
            private string getNowDay()
            {
                string ls_reqDay = "";

                try
                {
                    ls_reqDay = ((uc_easyNote)this.Parent).getNowDay();

                }
                catch (Exception)
                {
                    ls_reqDay = System.DateTime.Now.Year.ToString() + "0101";

                }

                return ls_reqDay;
            }

		    /// <summary>
		    /// Recomputes the settle range, refreshes the graph and status, and shows the range as
		    /// MM/dd ~ MM/dd after a prefix chosen by ii_standard. Example: 20240315 to 20240414
		    /// shows "03/15 ~ 04/14".
		    /// </summary>
		    public void reload()
		    {
			    this.makeSettleDays();
			    this.showGraph();
			    this.showStatus();
			    if(this.ii_standard==0)
			    {
				    this.labelStandard.Text="[내역일 기준] "+this.is_settleStartDay.Substring(4,2)+"/"+this.is_settleStartDay.Substring(6,2)+" ~ "+this.is_settleToDay.Substring(4,2)+"/"+this.is_settleToDay.Substring(6,2);
			    
			    }
			    else
			    {
				    this.labelStandard.Text="[결제일 기준] "+this.is_settleStartDay.Substring(4,2)+"/"+this.is_settleStartDay.Substring(6,2)+" ~ "+this.is_settleToDay.Substring(4,2)+"/"+this.is_settleToDay.Substring(6,2);
			    
			    }
		    }

		    public void makeSettleDays()
		    {
			    int li_settleday=1;
			    bool lb_open=false;
			    int li_year,li_month,li_day,li_last;
			    string ls_settleday="";
			    string ls_reqEval="";
			    string ls_currentday="";
                // A yyyyMMdd string; every branch below slices it at positions 0, 4 and 6.
                ls_currentday = this.getNowDay();
			    

			    if(this.oleDbConnection1.State==ConnectionState.Closed) this.oleDbConnection1.Open();
			    ls_reqEval ="";
			    ls_reqEval +=" select ";
			    ls_reqEval +="		settleStartDay ";
			    ls_reqEval +="	from ";
			    ls_reqEval +="		lanrerelSetUpTable ";


			    this.oleDbCommand1=new OleDbCommand(ls_reqEval,this.oleDbConnection1);
			    // Uses the first row's settleStartDay. A null scalar would make ToString throw, so
			    // the setup table must contain a row.
			    ls_settleday=this.oleDbCommand1.ExecuteScalar().ToString();

			    this.oleDbCommand1.Dispose();
			    this.oleDbConnection1.Close();
			    // This one non-numeric value maps to 32, the end-of-month case. Any other
			    // non-numeric text makes Convert.ToInt32 throw.
			    if(ls_settleday=="말")
			    {
				    li_settleday=32;
			    }
			    else
			    {
				    li_settleday=Convert.ToInt32(ls_settleday);
			    }

			    // A settle day of 1 gives the calendar month. Example: 20240215 gives 20240201 to
			    // 20240229.
			    if(li_settleday==1)
			    {
				    li_year=Convert.ToInt32(ls_currentday.Substring(0,4));
				    li_month=Convert.ToInt32(ls_currentday.Substring(4,2));
				    li_last=DateTime.DaysInMonth(Convert.ToInt32(ls_currentday.Substring(0,4)),li_month);


				    this.is_fromSettleDay=li_year.ToString();
				    if(li_month<10) this.is_fromSettleDay +="0"+li_month.ToString()+"01";
				    else this.is_fromSettleDay +=li_month.ToString()+"01";


				    this.is_toSettleDay=li_year.ToString();
				    if(li_month<10)
				    {
					    this.is_toSettleDay +="0"+li_month.ToString();
					    if(li_last<10) this.is_toSettleDay +="0"+li_last.ToString();
					    else this.is_toSettleDay +=li_last.ToString();
				    
				    }
				    else
				    {
					    this.is_toSettleDay +=li_month.ToString();
					    if(li_last<10) this.is_toSettleDay +="0"+li_last.ToString();
					    else this.is_toSettleDay +=li_last.ToString();
				    }
				    
			    }
			    //말고정을 제외한 정상적인 결제일
			    else if(li_settleday<16)
			    {
				    // Days 2 to 15 exist in every month, so no clamping is needed. On or after the
				    // settle day, the window runs from this month's settle day to the day before
				    // it next month; earlier, it starts last month. Example with settle day 10:
				    // 20241220 gives 20241210 to 20250109.
				    if(Convert.ToInt32(ls_currentday.Substring(6,2))>=li_settleday)
				    {
					    li_year=Convert.ToInt32(ls_currentday.Substring(0,4));
					    li_month=Convert.ToInt32(ls_currentday.Substring(4,2));


					    this.is_fromSettleDay=li_year.ToString();
					    if(li_month<10)
					    {
						    this.is_fromSettleDay +="0"+li_month.ToString();
						    if(li_settleday<10)this.is_fromSettleDay +="0"+li_settleday.ToString();
						    else this.is_fromSettleDay +=li_settleday.ToString();
					    
					    }
					    else
					    {
						    this.is_fromSettleDay +=li_month.ToString();
						    if(li_settleday<10)this.is_fromSettleDay +="0"+li_settleday.ToString();
						    else this.is_fromSettleDay +=li_settleday.ToString();
					    }
					    


					    li_month+=1;
					    if(li_month>12)
					    {
						    li_year++;
						    li_month=1;
					    }

					    li_day=li_settleday-1;
					    this.is_toSettleDay=li_year.ToString();
					    if(li_month<10)
					    {
						    this.is_toSettleDay +="0"+li_month.ToString();
						    if(li_day<10)this.is_toSettleDay +="0"+li_day.ToString();
						    else this.is_toSettleDay +=li_day.ToString();
					    
					    }
					    else
					    {
						    this.is_toSettleDay +=li_month.ToString();
						    if(li_day<10)this.is_toSettleDay +="0"+li_day.ToString();
						    else this.is_toSettleDay +=li_day.ToString();
					    }
					    

				    }
				    else
				    {
					    // Example with settle day 10: 20240105 gives a to-day of 20240109, and the
					    // month rolls back across the year to a from-day of 20231210.
					    li_year=Convert.ToInt32(ls_currentday.Substring(0,4));
					    li_month=Convert.ToInt32(ls_currentday.Substring(4,2));


					    li_day=li_settleday-1;
					    this.is_toSettleDay=li_year.ToString();
					    if(li_month<10)
					    {
						    this.is_toSettleDay +="0"+li_month.ToString();
						    if(li_day<10)this.is_toSettleDay +="0"+li_day.ToString();
						    else this.is_toSettleDay +=li_day.ToString();
					    
					    }
					    else
					    {
						    this.is_toSettleDay +=li_month.ToString();
						    if(li_day<10)this.is_toSettleDay +="0"+li_day.ToString();
						    else this.is_toSettleDay +=li_day.ToString();
					    }



					    li_month-=1;
					    if(li_month==0)
					    {
						    li_year--;
						    li_month=12;
					    }

					    li_day=li_settleday;
					    this.is_fromSettleDay=li_year.ToString();
					    if(li_month<10)
					    {
						    this.is_fromSettleDay +="0"+li_month.ToString();
						    if(li_day<10)this.is_fromSettleDay +="0"+li_day.ToString();
						    else this.is_fromSettleDay +=li_day.ToString();
					    
					    }
					    else
					    {
						    this.is_fromSettleDay +=li_month.ToString();
						    if(li_day<10)this.is_fromSettleDay +="0"+li_day.ToString();
						    else this.is_fromSettleDay +=li_day.ToString();
					    }
				    }
			    }
			    else if(li_settleday<32)
			    {
				    // For 16 to 31 both bounds are clamped to month length. Example with settle
				    // day 31 and 20240315: the to-day is 20240330, and February 2024 has 29 days,
				    // so the from-day is 20240229.
				    if(Convert.ToInt32(ls_currentday.Substring(6,2))<li_settleday)
				    {
					    li_year=Convert.ToInt32(ls_currentday.Substring(0,4));
					    li_month=Convert.ToInt32(ls_currentday.Substring(4,2));
					    li_day=li_settleday-1;
					    if(DateTime.DaysInMonth(li_year,li_month)<li_day) li_day=DateTime.DaysInMonth(li_year,li_month);


					    this.is_toSettleDay=li_year.ToString();
					    if(li_month<10)
					    {
						    this.is_toSettleDay +="0"+li_month.ToString();
						    if(li_day<10) this.is_toSettleDay +="0"+li_day.ToString();
						    else this.is_toSettleDay +=li_day.ToString();
					    }
					    else
					    {
						    this.is_toSettleDay +=li_month.ToString();
						    if(li_day<10) this.is_toSettleDay +="0"+li_day.ToString();
						    else this.is_toSettleDay +=li_day.ToString();

					    }

					    li_month-=1;
					    if(li_month==0)
					    {
						    li_month=12;
						    li_year-=1;
					    }
					    li_last=DateTime.DaysInMonth(li_year,li_month);
					    if(li_settleday>li_last)li_settleday=li_last;

					    this.is_fromSettleDay=li_year.ToString();
					    if(li_month<10)
					    {
						    this.is_fromSettleDay +="0"+li_month.ToString();
						    if(li_settleday<10) this.is_fromSettleDay +="0"+li_settleday.ToString();
						    else this.is_fromSettleDay +=li_settleday.ToString();
					    }
					    else
					    {
						    this.is_fromSettleDay +=li_month.ToString();
						    if(li_settleday<10) this.is_fromSettleDay +="0"+li_settleday.ToString();
						    else this.is_fromSettleDay +=li_settleday.ToString();
					    }
					    
				    }
				    else
				    {
					    // Example with settle day 30 and 20240130: the from-day is 20240130, and
					    // day 29 fits February 2024, so the to-day is 20240229.
					    li_year=Convert.ToInt32(ls_currentday.Substring(0,4));
					    li_month=Convert.ToInt32(ls_currentday.Substring(4,2));
					    li_last=DateTime.DaysInMonth(li_year,li_month);
					    if(li_settleday>li_last)li_settleday=li_last;


					    this.is_fromSettleDay=li_year.ToString();
					    if(li_month<10)
					    {
						    this.is_fromSettleDay +="0"+li_month.ToString();
						    if(li_settleday<10) this.is_fromSettleDay +="0"+li_settleday.ToString();
						    else this.is_fromSettleDay +=li_settleday.ToString();
					    }
					    else
					    {
						    this.is_fromSettleDay +=li_month.ToString();
						    if(li_settleday<10) this.is_fromSettleDay +="0"+li_settleday.ToString();
						    else this.is_fromSettleDay +=li_settleday.ToString();
					    }
					    


					    li_day=li_settleday-1;
					    li_month+=1;
					    if(li_month>12)
					    {
						    li_month=1;
						    li_year+=1;
					    }

					    if(DateTime.DaysInMonth(li_year,li_month)<li_day) li_day = DateTime.DaysInMonth(li_year,li_month);


					    this.is_toSettleDay=li_year.ToString();
					    if(li_month<10)
					    {
						    this.is_toSettleDay +="0"+li_month.ToString();
						    if(li_day<10) this.is_toSettleDay +="0"+li_day.ToString();
						    else this.is_toSettleDay +=li_day.ToString();
					    }
					    else
					    {
						    this.is_toSettleDay +=li_month.ToString();
						    if(li_day<10) this.is_toSettleDay +="0"+li_day.ToString();
						    else this.is_toSettleDay +=li_day.ToString();

					    }
				    }
			    }
			    else
			    {
				    //말고정
				    li_year=Convert.ToInt32(ls_currentday.Substring(0,4));
				    // For the end-of-month case the from-day is the last day of the previous month
				    // and the to-day is one day before the last day of the current month. Example:
				    // 20240315 gives 20240229 to 20240330.
				    li_month=Convert.ToInt32(ls_currentday.Substring(4,2));
				    li_last=DateTime.DaysInMonth(li_year,li_month);
				    li_month-=1;
				    if(li_month==0)
				    {
					    li_month=12;
					    li_year-=1;
				    }
				    li_last=DateTime.DaysInMonth(li_year,li_month);

				    this.is_fromSettleDay=li_year.ToString();
				    if(li_month<10)
				    {
					    this.is_fromSettleDay +="0"+li_month.ToString();
					    if(li_last<10) this.is_fromSettleDay +="0"+li_last.ToString();
					    else this.is_fromSettleDay +=li_last.ToString();
					    
				    }
				    else
				    {
					    this.is_fromSettleDay +=li_month.ToString();
					    if(li_last<10) this.is_fromSettleDay +="0"+li_last.ToString();
					    else this.is_fromSettleDay +=li_last.ToString();
					
				    }


				    
				    li_year=Convert.ToInt32(ls_currentday.Substring(0,4));
				    li_month=Convert.ToInt32(ls_currentday.Substring(4,2));
				    li_last=DateTime.DaysInMonth(li_year,li_month)-1;
				    this.is_toSettleDay=li_year.ToString();
				    if(li_month<10)
				    {
					    this.is_toSettleDay +="0"+li_month.ToString();
					    if(li_last<10) this.is_toSettleDay +="0"+li_last.ToString();
					    else this.is_toSettleDay +=li_last.ToString();
				    }
				    else
				    {
					    this.is_toSettleDay +=li_month.ToString();
					    if(li_last<10) this.is_toSettleDay +="0"+li_last.ToString();
					    else this.is_toSettleDay +=li_last.ToString();
				    }
			    }


			    // These fields feed the date filter in treeView1_AfterSelect and the label in
			    // reload.
			    this.is_settleStartDay=this.is_fromSettleDay;
			    this.is_settleToDay=this.is_toSettleDay;
		    }


        }
}
