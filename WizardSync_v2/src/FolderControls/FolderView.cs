using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SyncHelper.Objects;

namespace WizardSync_v2.FolderControls
{
	/// <summary>
	/// The folder tree of a scanned plan: each folder and file with its size and date, and one
	/// status column per location ("Item0", "Item1", ...). The view "Updates" keeps only items
	/// with updates, "New" only items with new files; anything else shows all.
	/// </summary>
	public class FolderView : UserControl
	{
		private TreeView tv_Folders = new TreeView();
		private List<string> arr_Columns = new List<string>();

		public FolderView()
		{
			tv_Folders.Dock = DockStyle.Fill;
			tv_Folders.BorderStyle = BorderStyle.None;
			tv_Folders.Font = new Font("Consolas", 8.25f);
			Controls.Add(tv_Folders);
		}

		public void ClearDataColumns()
		{
			arr_Columns.Clear();
		}

		public void AddColumn(string str_Key, string str_Header)
		{
			arr_Columns.Add(str_Header);
		}

		public void CollapseAll()
		{
			tv_Folders.CollapseAll();
		}

		public void ExpandAll()
		{
			tv_Folders.ExpandAll();
		}

		public void LoadFolderView(SortedDictionary<string, FolderItem> arr_Folders, string str_View, SyncHelper.SyncPlan obj_Plan)
		{
			Dictionary<FolderItem, TreeNode> arr_Nodes = new Dictionary<FolderItem, TreeNode>();
			tv_Folders.BeginUpdate();
			tv_Folders.Nodes.Clear();

			// The keys are relative paths in sorted order, so a parent comes before its children.
			foreach (FolderItem obj_Folder in arr_Folders.Values)
			{
				TreeNode obj_Node = new TreeNode(ItemText(obj_Folder.Name, obj_Folder.Size, obj_Folder.Date, obj_Folder.StatusList));
				obj_Node.Tag = obj_Folder;
				arr_Nodes[obj_Folder] = obj_Node;
				FolderItem obj_Parent = obj_Folder.Parent as FolderItem;
				if (obj_Parent != null && arr_Nodes.ContainsKey(obj_Parent))
					arr_Nodes[obj_Parent].Nodes.Add(obj_Node);
				else
					tv_Folders.Nodes.Add(obj_Node);

				foreach (FileItem obj_File in obj_Folder.Files)
				{
					if (IsInView(obj_File.StatusList, str_View))
					{
						string str_Name = obj_File.RelativePath.Substring(obj_File.RelativePath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
						obj_Node.Nodes.Add(new TreeNode(ItemText(str_Name, obj_File.Size, obj_File.Date, obj_File.StatusList)));
					}
				}
			}

			// A filtered view drops the folders that hold nothing in view.
			if (str_View == "Updates" || str_View == "New")
			{
				for (int i = tv_Folders.Nodes.Count - 1; i >= 0; i--)
					Prune(tv_Folders.Nodes[i], str_View);
			}

			if (tv_Folders.Nodes.Count > 0)
				tv_Folders.Nodes[0].Expand();
			tv_Folders.EndUpdate();
		}

		private static void Prune(TreeNode obj_Node, string str_View)
		{
			for (int i = obj_Node.Nodes.Count - 1; i >= 0; i--)
				Prune(obj_Node.Nodes[i], str_View);
			FolderItem obj_Folder = obj_Node.Tag as FolderItem;
			if (obj_Folder != null && obj_Node.Nodes.Count == 0 && !IsInView(obj_Folder.StatusList, str_View))
				obj_Node.Remove();
		}

		private static bool IsInView(List<StatusDetail> arr_Status, string str_View)
		{
			if (str_View != "Updates" && str_View != "New")
				return true;
			string str_Word = str_View == "New" ? "New" : "Update";
			foreach (StatusDetail obj_Status in arr_Status)
			{
				if (obj_Status.Status.Contains(str_Word))
					return true;
			}
			return false;
		}

		private string ItemText(string str_Name, long lng_Size, DateTime dt_Date, List<StatusDetail> arr_Status)
		{
			string str_Text = str_Name + "   " + SyncHelper.Utilities.Globals.GETtxtSize(lng_Size) +
				(dt_Date == DateTime.MinValue ? "" : "   " + dt_Date.ToString("g"));
			for (int i = 0; i < arr_Columns.Count && i < arr_Status.Count; i++)
			{
				str_Text += "   | " + arr_Columns[i] + ": " + arr_Status[i].Status;
			}
			return str_Text;
		}
	}
}
