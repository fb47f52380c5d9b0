/*
 * Manages the category tree of a household ledger stored in a Jet/Access database. It renames and
 * deletes categories from menu commands, loads tree levels on demand from treeTable, and finds
 * nodes by index paths. Each tree node is matched to its database row by getSelectedNodeID, which
 * walks the selected node's FullPath one segment at a time and looks each name up under the
 * previous segment's ID. Nodes whose stored treeChild count is positive get a placeholder child,
 * so the view shows an expander before the real children are loaded. All methods share the
 * oleDbConnection1 and oleDbCommand1 fields, and most close the connection when they finish.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace valteRen
{
	public partial class uc_treeInput : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Renames a category or changes its icon, type or memo. Reserved names are refused first.
		/// The current row is then loaded into the dialog, a name already used by another favorite
		/// is refused, and after that both the view and the row are updated.
		/// </summary>
		private void menuItemModify_Click(object sender, System.EventArgs e)
		{
			string ls_tmp;

			string ls_memo="";
			string ls_type="";
			int li_index=0;

			long ll_nodeID=0;

			bool lb_close=false;

			// These checks compare only the visible text, so any node with one of these names is
			// blocked, whatever its depth.
			if(treeView1.SelectedNode.Text=="유리트 가계부")
			{
				MessageBox.Show("현재 선택된 항목은 최상위 항목입니다.\r\n\r\n최상위 항목의 이름은 변경할 수 없습니다.","알림");
				return ;
			}
			else if(treeView1.SelectedNode.Text=="수입")
			{
				MessageBox.Show("수입 항목의 이름은 변경할 수 없습니다.","알림");
				return ;
			}
			else if(treeView1.SelectedNode.Text=="지출")
			{
				MessageBox.Show("지출 항목의 이름은 변경할 수 없습니다.","알림");
				return ;
			}
			else if(treeView1.SelectedNode.Text=="현금 입출금")
			{
				MessageBox.Show("현금 입출금 항목의 이름은 변경할 수 없습니다.","알림");
				return ;
			}
			else if(treeView1.SelectedNode.Text=="자산 관리")
			{
				MessageBox.Show("[자산 관리] 항목의 이름은 변경할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}
			else if(treeView1.SelectedNode.Text=="자산 설정")
			{
				MessageBox.Show("[자산 설정] 항목의 이름은 변경할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}
			else if(treeView1.SelectedNode.Text=="적금")
			{
				MessageBox.Show("[적금] 항목의 이름은 변경할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}
			else if(treeView1.SelectedNode.Text=="펀드")
			{
				MessageBox.Show("[펀드] 항목의 이름은 변경할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}

			// Returns 0 when no path segment matched a row. The stored ID depends on the node's
			// current text, so it must be resolved before the rename below.
			ll_nodeID=getSelectedNodeID();

			if(ll_nodeID==0)
			{
				MessageBox.Show("왼쪽의 분류 항목 목록에서 원하시는 항목을 우선 선택해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}

			mideNix.FormTreeViewSetName setForm=new mideNix.FormTreeViewSetName(is_storageLocation);

			if(oleDbConnection1.State==ConnectionState.Closed)
			{
				lb_close=true;
			}

			if(lb_close==true)
			{
				oleDbConnection1.Open();
			}

			ls_tmp= " select ";
			ls_tmp+="		treeMemo, treeType, treeIcon ";
			ls_tmp+="	from ";
			ls_tmp+="		treeTable ";
			ls_tmp+=" where ";
			ls_tmp+="		treeId = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			OleDbDataReader dr=oleDbCommand1.ExecuteReader();

			// If no row matches, the empty and zero defaults are passed to the dialog; if several
			// rows match, the last one wins.
			while(dr.Read())
			{
				ls_memo=dr.GetString(0);
				ls_type=dr.GetString(1);
				li_index=dr.GetInt32(2);
			}

			dr.Close();
			oleDbCommand1.Dispose();

			setForm.setItem(treeView1.SelectedNode.Text,ls_memo,ls_type,li_index);

			setForm.ShowDialog();

			// Nothing is written unless the dialog reports a change.
			if(setForm.checkModified()==false)
			{
				return;
			}

			// Only favorites (treeFavorite = 'Y') are checked, and the node itself is excluded, so
			// keeping the same name passes this check.
			ls_tmp="	select ";
			ls_tmp+="		count (treeID) ";
			ls_tmp+="	from ";
			ls_tmp+="		treeTable ";
			ls_tmp+="	where ";
			ls_tmp+="		treeFavorite = 'Y' ";
			ls_tmp+="		and treeName = ?";
			ls_tmp+="		and treeID <> "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);
			// Concatenating with "" turns a null name into an empty string before it is bound.
			oleDbCommand1.Parameters.AddWithValue("@treeName",setForm.getName()+"");

			dr=oleDbCommand1.ExecuteReader();

			while(dr.Read())
			{
				if(dr.GetInt32(0)>0)
				{
					MessageBox.Show("변경하려는 이름이 자주 사용하는 항목에 설정된 다른 항목과 이름이 중복됩니다.\r\n\r\n다른 이름으로 설정해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
					dr.Close();
					oleDbCommand1.Dispose();
					oleDbConnection1.Close();
					return;
				}
			}

			dr.Close();
			oleDbCommand1.Dispose();

			// The view is updated before the row. The later treeSelect call resolves the ID from
			// the new text, so that lookup only works once the update below has run.
			treeView1.SelectedNode.Text=setForm.getName();
			treeView1.SelectedNode.ImageIndex=setForm.getIndex();
			treeView1.SelectedNode.SelectedImageIndex=setForm.getIndex();

			TreeNode childTreeNode=new TreeNode(setForm.getName(),setForm.getIndex(),setForm.getIndex());

			ls_tmp= " update ";
			ls_tmp+="		treeTable ";
			ls_tmp+="	set ";
			// Besides the edited fields, the row is marked with 'U' in n_share.
			ls_tmp+="		n_share = 'U',";
			ls_tmp+="		treeName = ?,";
			ls_tmp+="		treeType = ?,";
			ls_tmp+="		treeMemo = ?,";
			ls_tmp+="		treeIcon = "+setForm.getIndex();
			ls_tmp+=" where ";
			ls_tmp+="		treeID = "+ll_nodeID.ToString();
		
			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);
			oleDbCommand1.Parameters.AddWithValue("@treeName",setForm.getName()+"");
			oleDbCommand1.Parameters.AddWithValue("@treeType",setForm.getTreeType()+"");
			oleDbCommand1.Parameters.AddWithValue("@treeMemo",setForm.getMemo()+"");
			// ExecuteScalar runs the UPDATE here and its return value is ignored.
			oleDbCommand1.ExecuteScalar();

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();

			// Re-resolves il_selectedNode using the renamed path.
			treeSelect();
		}

		/// <summary>
		/// Deletes a leaf category only after it passes a series of guards: root, loaded children,
		/// reserved names, user confirmation, top-level row, and use in fixed expenses, insurance,
		/// loans or ledger entries. It then removes dependent rows, decrements the parent's child
		/// count, and logs the ID in deletedNoteID.
		/// </summary>
		private void menuItemDelete_Click(object sender, System.EventArgs e)
		{
			string ls_tmp;

			long ll_nodeID=0;
			long ll_nodeParent=0;

			bool lb_close=false;

			ll_nodeID=getSelectedNodeID();

			if(ll_nodeID==0)
			{
				MessageBox.Show("현재 선택된 항목은 최상위 항목입니다.\r\n\r\n최상위 항목은 삭제할 수 없는 항목입니다.\r\n\r\n최하위 항목부터 삭제해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}

			// Nodes.Count counts view nodes, so a parent that was never expanded is still blocked
			// by its placeholder child.
			if(treeView1.SelectedNode.Nodes.Count>0)
			{
				MessageBox.Show("삭제 하려는 항목에 하위 항목이 존재합니다.\r\n\r\n하위 항목을 우선 삭제하십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return ;
			}

			if(treeView1.SelectedNode.Text=="자산 관리")
			{
				MessageBox.Show("[자산 관리] 항목은 삭제할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			else if(treeView1.SelectedNode.Text=="자산 설정")
			{
				MessageBox.Show("[자산 설정] 항목은 삭제할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			else if(treeView1.SelectedNode.Text=="적금")
			{
				MessageBox.Show("[적금] 항목은 삭제할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}
			else if(treeView1.SelectedNode.Text=="펀드")
			{
				MessageBox.Show("[펀드] 항목은 삭제할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				return;
			}

			if(MessageBox.Show("현재 선택된 분류 항목인 ["+treeView1.SelectedNode.Text+"] 항목을 정말로 삭제하시겠습니까 ?","알림",MessageBoxButtons.YesNo,
				MessageBoxIcon.Question)==DialogResult.No)
			{
				return;
			}

			if(oleDbConnection1.State==ConnectionState.Closed)
			{
				lb_close=true;
			}

			if(lb_close==true)
			{
				oleDbConnection1.Open();
			}

			ls_tmp= " select ";
			ls_tmp+="		treeParent ";
			ls_tmp+="	from ";
			ls_tmp+="		treeTable ";
			ls_tmp+=" where ";
			ls_tmp+="		treeID = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			// A treeParent of "0" marks a top-level category row.
			if(oleDbCommand1.ExecuteScalar().ToString()=="0")
			{
				MessageBox.Show("최상위 항목인 현금 입출금, 수입, 지출은 삭제할 수 없습니다.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return ;
			}

			oleDbCommand1.Dispose();

			ls_tmp= " select ";
			ls_tmp+="		count (*) ";
			ls_tmp+="	from ";
			ls_tmp+="		fixedOutput ";
			ls_tmp+="	where ";
			ls_tmp+="		treeid = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			string cnt=oleDbCommand1.ExecuteScalar().ToString();
			
			oleDbCommand1.Dispose();
			
			// The count is accepted only when it is "0" or empty after trimming; any other value
			// blocks the delete.
			if(cnt.Trim() !="0" && cnt.Trim() !="")
			{
				MessageBox.Show("삭제 하려는 항목이 [고정 지출 관리] 에서 사용되고 있습니다.\n\r\n[고정 지출 관리] 에서 먼저 정정해주십시오.",
					"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}

			ls_tmp= " select ";
			ls_tmp+="		count (*) ";
			ls_tmp+="	from ";
			ls_tmp+="		insuretable ";
			ls_tmp+="	where ";
			ls_tmp+="		itreeid = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			cnt=oleDbCommand1.ExecuteScalar().ToString();
			
			oleDbCommand1.Dispose();
			
			if(cnt.Trim() !="0" && cnt.Trim() !="")
			{
				MessageBox.Show("삭제 하려는 항목이 [보험 관리] 에서 사용되고 있습니다.\n\r\n[보험 관리] 에서 먼저 정정해주십시오.",
					"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}

			// Loans are kept in a separate database file in the application startup folder, so
			// they need their own connection. It is closed before the count is checked.
			System.Data.OleDb.OleDbConnection oleDbConnection3=new OleDbConnection();
			string ls_path=Application.StartupPath;
			
			oleDbConnection3.ConnectionString="Provider=\"Microsoft.Jet.OLEDB.4.0\";Data Source=\""+ls_path+"\\lanrerelLoan.mdb\";User ID=Admin;Jet OLEDB:DataBase Password=YOUR_DB_PASSWORD";

			oleDbConnection3.Open();

			ls_tmp= " select ";
			ls_tmp+="		count (*) ";
			ls_tmp+="	from ";
			ls_tmp+="		loanList ";
			ls_tmp+="	where ";
			ls_tmp+="		loanTree = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection3);

			cnt=oleDbCommand1.ExecuteScalar().ToString();
			
			oleDbCommand1.Dispose();

			oleDbConnection3.Close();
			
			if(cnt.Trim() !="0" && cnt.Trim() !="")
			{
				MessageBox.Show("삭제 하려는 항목이 [대출 관리] 에서 사용되고 있습니다.\n\r\n[대출 관리] 에서 먼저 정정해주십시오.",
					"알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}

			ls_tmp= " select ";
			ls_tmp+="		count (noteValue) ";
			ls_tmp+="	from ";
			ls_tmp+="		noteDetail ";
			ls_tmp+="	where ";
			ls_tmp+="		nodeID = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			cnt=oleDbCommand1.ExecuteScalar().ToString();

			// count(noteValue) skips rows whose noteValue is null. Such rows do not block the
			// delete, and the DELETE below removes them.
			if(cnt.Trim() !="" && Convert.ToInt32(cnt)>0)
			{
				MessageBox.Show("삭제 하려는 항목에 가계부 입력 자료들이 존재합니다.\r\n\r\n가계부 자료를 먼저 삭제해주십시오.","알림",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				oleDbCommand1.Dispose();
				oleDbConnection1.Close();
				return;
			}
			
			oleDbCommand1.Dispose();

			ls_tmp= " delete ";
			ls_tmp+="		from noteDetail ";
			ls_tmp+="	where ";
			ls_tmp+="		nodeID = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			
			// The (int) cast unboxes the scalar, so it requires treeParent to come back as an
			// Int32.
			ls_tmp="select ";
			ls_tmp+="		treeParent ";
			ls_tmp+="from ";
			ls_tmp+="		treeTable ";
			ls_tmp+="where ";
			ls_tmp+="		treeID = "+ll_nodeID.ToString();
			
			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);
			
			ll_nodeParent=(int)oleDbCommand1.ExecuteScalar();
			oleDbCommand1.Dispose();
			
			ls_tmp= " update ";
			ls_tmp+="		treeTable ";
			ls_tmp+="	set ";
			// Keeps the parent's treeChild in step with its rows. Once it reaches 0, the parent
			// gets no placeholder child the next time its level is loaded.
			ls_tmp+="		treeChild = treeChild - 1";
			ls_tmp+=" where ";
			ls_tmp+="		treeID = "+ll_nodeParent.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();
			
			ls_tmp= " delete ";
			ls_tmp+="		from treeTable ";
			ls_tmp+="	where ";
			ls_tmp+="		treeID = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			ls_tmp= " delete ";
			ls_tmp+="		from budgetTable ";
			ls_tmp+="	where ";
			ls_tmp+="		treeID = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();			

			ls_tmp= " delete ";
			ls_tmp+="		from budgetList ";
			ls_tmp+="	where ";
			ls_tmp+="		treeID = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();			
			
			ls_tmp= " delete ";
			ls_tmp+="		from bankDetail ";
			ls_tmp+="	where ";
			ls_tmp+="		treeID = "+ll_nodeID.ToString();

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();

			// Records the removed ID together with the tag 'treeTable'.
			ls_tmp= " insert into deletedNoteID ";
			ls_tmp+="		(noteID, chk) ";
			ls_tmp+="	values ";
			ls_tmp+="		("+ll_nodeID.ToString()+", 'treeTable') ";

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			oleDbCommand1.ExecuteNonQuery();
			oleDbCommand1.Dispose();			

			oleDbConnection1.Close();

			// The view changes only after every database step has succeeded. The cast requires
			// this control's parent to be a uc_easyNote.
			treeView1.Nodes.Remove(treeView1.SelectedNode);
			treeSelect();
			loadListView();

			((uc_easyNote)this.Parent).fireMakeUCmainStatusEvent();
		}

		/// <summary>
		/// Removes the view node at an index path such as "1_0_", where every index ends with '_'.
		/// For "1_0_" the loop reads 1 (from 0 to pos 1), then 0 (from 2 to pos 3), and stops at
		/// position 4, the string length. The root and every node stepped into before the last one
		/// must be expanded, otherwise the method returns without removing anything. An empty path
		/// leaves treeTmp on the root node.
		/// </summary>
		public void deleteSelectedTreeNode(string as_nodeIndex)
		{
			int li_from=0;
			int pos=0;
			int li_index=0;

			TreeNode treeTmp=treeView1.Nodes[0];

			if(!treeTmp.IsExpanded)
			{
				return ;
			}

			while(li_from<as_nodeIndex.Length)
			{
				pos=as_nodeIndex.IndexOf("_",li_from);

				li_index=Convert.ToInt32(as_nodeIndex.Substring(li_from,pos-li_from));

				if(!treeTmp.IsExpanded)
				{
					return ;
				}

				treeTmp=treeTmp.Nodes[li_index];

				li_from=pos+1;
			}

			treeView1.Nodes.Remove(treeTmp);
			treeSelect();
		}

		/// <summary>
		/// Walks the same '_'-terminated index path as deleteSelectedTreeNode. It appends a new
		/// node that copies only the text and image indexes of atree_tmp, not its children.
		/// </summary>
		public void addTreeNode(string as_nodeIndex,System.Windows.Forms.TreeNode atree_tmp)
		{
			int li_from=0;
			int pos=0;
			int li_index=0;

			TreeNode treeTmp=treeView1.Nodes[0];

			TreeNode ltree_tmp=new TreeNode(atree_tmp.Text,atree_tmp.ImageIndex,atree_tmp.SelectedImageIndex);

			if(!treeTmp.IsExpanded)
			{
				return ;
			}

			while(li_from<as_nodeIndex.Length)
			{
				pos=as_nodeIndex.IndexOf("_",li_from);

				li_index=Convert.ToInt32(as_nodeIndex.Substring(li_from,pos-li_from));

				if(!treeTmp.IsExpanded)
				{
					return ;
				}

				treeTmp=treeTmp.Nodes[li_index];

				li_from=pos+1;
			}
			treeTmp.Nodes.Add(ltree_tmp);
		}

		/// <summary>
		/// Adds the top-level rows (treeParent = 0), in treeOrder order, under the single root view
		/// node, then expands the root.
		/// </summary>
		public void expandRootNode()
		{
			string ls_tmp;

			TreeNode subNode;

			bool lb_close=false;

			int i=0;

			ls_tmp= " select ";
			ls_tmp+="		treeName, treeIcon, treeChild ";
			ls_tmp+="	from ";
			ls_tmp+="		treeTable ";
			ls_tmp+=" where ";
			ls_tmp+="		treeParent = 0";
			ls_tmp+="	order by ";
			ls_tmp+="		treeOrder asc ";

			if(oleDbConnection1.State==ConnectionState.Closed)
			{
				lb_close=true;
			}

			if(lb_close)
			{
				oleDbConnection1.Open();
			}

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			try
			{
				OleDbDataReader dr=oleDbCommand1.ExecuteReader();

				while(dr.Read())
				{			
					// A positive treeChild gets a placeholder child named "add" plus the row
					// number, so the node shows an expander before its children are read.
					if(dr.GetInt32(2)>0)
					{
						subNode=new TreeNode(dr.GetString(0),dr.GetInt32(1),dr.GetInt32(1));
						subNode.Nodes.Add("add"+i);
					}
					else
					{
						subNode=new TreeNode(dr.GetString(0),dr.GetInt32(1),dr.GetInt32(1));
					}

					treeView1.Nodes[0].Nodes.Add(subNode);

					i++;
				}
				dr.Close();
			}
			catch(Exception e)
			{
				string ii=e.Message;
			}

			oleDbCommand1.Dispose();
			// The connection is closed here even if it was already open on entry.
			oleDbConnection1.Close();

			treeView1.Nodes[0].Expand();
		}

		/// <summary>
		/// Rebuilds the node named "지출" among the root's children from its treeTable row, then
		/// expands it, selects the root and shows the notice label.
		/// </summary>
		public void expandOutputNode2()
		{
			int li_num=3;
			string ls_tmp="";
			TreeNode subNode=new TreeNode();

			// Checks the first four children in order and falls back to index 3 if none matches.
			// For example, a match at index 1 reads only Nodes[0] and Nodes[1].
			if(treeView1.Nodes[0].Nodes[0].Text=="지출")
			{
				li_num=0;
			}
			else if(treeView1.Nodes[0].Nodes[1].Text=="지출")
			{
				li_num=1;
			}
			else if(treeView1.Nodes[0].Nodes[2].Text=="지출")
			{
				li_num=2;
			}
			else if(treeView1.Nodes[0].Nodes[3].Text=="지출")
			{
				li_num=3;
			}

			treeView1.Nodes[0].Nodes[li_num].Nodes.Clear();

			ls_tmp= " select ";
			ls_tmp+="		treeName, treeIcon, treeChild ";
			ls_tmp+="	from ";
			ls_tmp+="		treeTable ";
			ls_tmp+=" where ";
			ls_tmp+="		treeParent = 0";
			ls_tmp+="		and treename = '지출' ";
			ls_tmp+="	order by ";
			ls_tmp+="		treeOrder asc ";

			if(oleDbConnection1.State==ConnectionState.Closed)
			{
				oleDbConnection1.Open();
			}

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			try
			{
				OleDbDataReader dr=oleDbCommand1.ExecuteReader();

				while(dr.Read())
				{				
					if(dr.GetInt32(2)>0)
					{
						subNode=new TreeNode(dr.GetString(0),dr.GetInt32(1),dr.GetInt32(1));
						subNode.Nodes.Add("add"+li_num.ToString());
					}
					else
					{
						subNode=new TreeNode(dr.GetString(0),dr.GetInt32(1),dr.GetInt32(1));
					}

					// Replaces the node at the same index, so the sibling order is kept and the
					// new node carries a fresh placeholder.
					treeView1.Nodes[0].Nodes.RemoveAt(li_num);
					treeView1.Nodes[0].Nodes.Insert(li_num,subNode);
				}
				dr.Close();
			}
			catch(Exception e)
			{
				string ii=e.Message;
			}

			oleDbCommand1.Dispose();
			oleDbConnection1.Close();


			treeView1.Nodes[0].Nodes[li_num].Expand();

			treeView1.SelectedNode=treeView1.Nodes[0];

			labelNotice.Text="최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
			labelNotice.BringToFront();
		}

		/// <summary>
		/// Uses the same lookup as expandOutputNode2 to find the "지출" node. It expands that node
		/// without reloading anything, then selects the root and shows the notice.
		/// </summary>
		public void expandOutputNode()
		{
			int li_num=3;

			if(treeView1.Nodes[0].Nodes[0].Text=="지출")
			{
				li_num=0;
			}
			else if(treeView1.Nodes[0].Nodes[1].Text=="지출")
			{
				li_num=1;
			}
			else if(treeView1.Nodes[0].Nodes[2].Text=="지출")
			{
				li_num=2;
			}
			else if(treeView1.Nodes[0].Nodes[3].Text=="지출")
			{
				li_num=3;
			}

			if(!treeView1.Nodes[0].Nodes[li_num].IsExpanded)
			{
				treeView1.Nodes[0].Nodes[li_num].Expand();
			}
			else
			{
				treeView1.Nodes[0].Nodes[li_num].Expand();
				treeView1.Nodes[0].Nodes[li_num].Expand();
			}

			treeView1.SelectedNode=treeView1.Nodes[0];

			labelNotice.Text="최하위 분류 항목 또는 자주 사용하는 분류 항목을 선택해주세요.";
			labelNotice.BringToFront();
		}

		/// <summary>
		/// Splits the selected FullPath on '\' and looks up each segment by name under the previous
		/// segment's treeID, starting from parent 0. It returns the last matched ID. For "A\B"
		/// (length 3): the first pass reads "A" and moves li_from to 2; the second pass finds no
		/// further '\', uses the full length, reads "B", and ends the loop. As side effects it sets
		/// ii_treeChild and is_treePath from the last matching row.
		/// </summary>
		private long getSelectedNodeID()
		{
			string ls_tmp;
			string ls_tmp2;

			int li_from=0;

			int li_parent=0;

			int pos=0;

			bool lb_close=false;

			if(oleDbConnection1.State==ConnectionState.Closed)
			{
				lb_close=true;
			}

			if(lb_close==true)
			{
				oleDbConnection1.Open();
			}

			ii_treeChild=1;

			do
			{				
				pos=treeView1.SelectedNode.FullPath.IndexOf("\\",li_from);

				if(pos<0)
				{
					pos=treeView1.SelectedNode.FullPath.Length;
				}

				// In list-view mode, every segment is replaced by the first selected list item's
				// text, so the same name is looked up at each level.
				if(ib_listView==true)
				{
					ls_tmp2=listView1.SelectedItems[0].Text;
				}
				else
				{
					ls_tmp2=treeView1.SelectedNode.FullPath.Substring(li_from,pos-li_from);
				}
				pos++;

				li_from=pos;

				ls_tmp= " select ";
				ls_tmp+="		treeID, treeChild, treePath ";
				ls_tmp+=" from ";
				ls_tmp+="		treeTable ";
				ls_tmp+="	where ";
				ls_tmp+="		treeParent = "+li_parent.ToString();
				ls_tmp+="		and treeName = ?";

				oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);
				oleDbCommand1.Parameters.AddWithValue("@treeName",ls_tmp2+"");

				OleDbDataReader dr=oleDbCommand1.ExecuteReader();

				// Reset before each lookup. A segment with no row leaves ii_treeChild at 0 while
				// li_parent keeps the previous ID.
				ii_treeChild=0;

				while(dr.Read())
				{					
					li_parent=dr.GetInt32(0);
					ii_treeChild=dr.GetInt32(1);
					is_treePath=dr.GetString(2);
				}

				dr.Close();
				oleDbCommand1.Dispose();

			}while(pos<treeView1.SelectedNode.FullPath.Length);

			// Closes the connection only if this method opened it, so callers that hold it open
			// keep it open.
			if(lb_close==true)
			{
				oleDbConnection1.Close();

			}

			return li_parent;
		}

		/// <summary>
		/// Loads the selected node's children from treeTable in treeOrder order. It does nothing if
		/// the node is already expanded, unless ab_expand forces a reload.
		/// </summary>
		private void treeExpand(bool ab_expand)
		{
			if(treeView1.SelectedNode.IsExpanded && !ab_expand)
			{
				return ;
			}

			long ll_nodeID;

			string ls_alert="";
			string ls_tmp;
			string ls_tmp2;
			TreeNode subNode;
			double ld_tmp=0;

			bool lb_close=false;
			
			ll_nodeID=getSelectedNodeID();


			ls_tmp= " select ";
			ls_tmp+="		treeName, treeIcon, treeChild, treeID ";
			ls_tmp+="	from ";
			ls_tmp+="		treeTable ";
			ls_tmp+=" where ";
			ls_tmp+="		treeParent = "+ll_nodeID.ToString();
			ls_tmp+="	order by ";
			ls_tmp+="		treeOrder asc ";

			if(oleDbConnection1.State==ConnectionState.Closed)
			{
				lb_close=true;
			}

			if(lb_close==true)
			{
				oleDbConnection1.Open();
			}

			oleDbCommand1=new OleDbCommand(ls_tmp,oleDbConnection1);

			OleDbDataReader dr=oleDbCommand1.ExecuteReader();

			// Clears the placeholder or any stale children before the rows are added again.
			treeView1.SelectedNode.Nodes.Clear();

			while(dr.Read())
			{
				ls_tmp2=Convert.ToInt64(ld_tmp.ToString()).ToString("n");
				ls_alert=ls_tmp2.Length.ToString();

				ls_tmp2=ls_tmp2.Trim();

				subNode=new TreeNode(dr.GetString(0),dr.GetInt32(1),dr.GetInt32(1));

				if(dr.GetInt32(2)>0)
				{
					// The placeholder is named "add~" plus the child's name, so the grandchildren
					// load only when this child is expanded.
					subNode.Nodes.Add("add~"+dr.GetString(0));
				}
			
				treeView1.SelectedNode.Nodes.Add(subNode);
			}
	
			dr.Close();
			oleDbCommand1.Dispose();
			// Closes the connection even when it was open on entry.
			oleDbConnection1.Close();
		}

		/// <summary>
		/// Loads the top level once per control, guarded by ib_isExpanded, then stores the selected
		/// node's database ID in il_selectedNode.
		/// </summary>
		private void treeSelect()
		{
			if(ib_isExpanded==false)
			{
				ib_isExpanded=true;
				expandRootNode();
			}
			
			long ll_nodeID=getSelectedNodeID();

			il_selectedNode=ll_nodeID;			
		}

		/// <summary>
		/// Builds the index path used by deleteSelectedTreeNode and addTreeNode. It climbs from the
		/// selection and prepends "index_" at each level until it reaches the root-named node,
		/// whose own index is not included. A node at root.Nodes[2].Nodes[1] gives "2_1_", and the
		/// root itself gives "". The selection must lie under a node with that name, because
		/// otherwise Parent eventually returns null.
		/// </summary>
		private string getSelectedTreeIndex()
		{
			string ls_tmp="";

			bool lb_tmp=true;

			TreeNode treeTmp=treeView1.SelectedNode;

			while(lb_tmp)
			{
				if(treeTmp.Text=="유리트 가계부")
				{
					break;
				}
			
				ls_tmp=treeTmp.Index.ToString()+"_"+ls_tmp;

				treeTmp=treeTmp.Parent;
			}

			return ls_tmp;
		}
	}
}
