/*
 * Builds and lazily fills a WinForms folder-picker tree. CreateTree clears the given TreeView,
 * then fills it with one of three things: network computers and their shares, a "My Computer" node
 * holding the desktop and each drive, or a single node for a given root. EnumerateDirectory is
 * called later on a node to swap its placeholder child for real subfolders. Each expandable node
 * carries its full path in Tag and one empty child as a placeholder, and EnumerateDirectory relies
 * on both. Image indexes refer to an image list the caller attaches to the TreeView.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Windows.Forms;
using NetInventory;
using SyncHelper;
using SyncHelper.Utilities;

namespace WizardSync_v2.Utilities
{
    public class FileExplorer
    {
        public FileExplorer()
        {
            
        }

        

       

        /// <summary>
        /// Returns a new empty list, so the second loop in the network branch of CreateTree has no
        /// entries to add.
        /// </summary>
        private List<DirectoryEntry> GetComputersOnNetwork()
        {
            List<DirectoryEntry> computerEntries = new List<DirectoryEntry>();
            return computerEntries;
        }

        /// <summary>
        /// Name "Network" selects the network view whatever Root holds. Otherwise an empty Root
        /// gives the local view, and any other Root gives one node titled Name. Only the local
        /// branch sets status to true, and only once a drive is added, so the other two branches
        /// return false even when nodes were added. Any exception also yields false.
        /// </summary>
        public bool CreateTree(TreeView treeView, string  Root, string Name)
        {
            bool status = false;
            try
            {
                treeView.Nodes.Clear();
                
                if (Name == "Network")
                {
                    NetworkBrowser netBrowser = new NetworkBrowser();
                    ArrayList computers = netBrowser.getNetworkComputers(); //this lists it by workgroup/domain
                    List<DirectoryEntry> computerEntries = GetComputersOnNetwork();
                    // Records computer names already shown so the second source cannot add a
                    // duplicate node for the same machine.
                    List<string> added = new List<string>();
                    for (int x = 0; x < computers.Count; x++)
                    {
                        TreeNode thisNode = new TreeNode(computers[x].ToString(), 6, 6);
                        added.Add(computers[x].ToString());
                        TreeNode subNode;
                        // This list the shares so you know what you can select. 
                        ShareCollection shi = new ShareCollection(computers[x].ToString());

                        foreach (Share theShare in shi)
                        {
                            subNode = new TreeNode(theShare.NetName, 5, 5);
                            // Tag holds the share's UNC path, e.g. computer "PC1" with share
                            // "Docs" gives \\PC1\Docs, which EnumerateDirectory later lists.
                            subNode.Tag = @"\\" + computers[x].ToString() + @"\" + theShare.NetName;
                            // The empty child makes the tree show an expand glyph before any
                            // folders are read, and EnumerateDirectory removes it on expansion.
                            subNode.Nodes.Add("");
                            thisNode.Nodes.Add(subNode);
                        }
                        treeView.Nodes.Add(thisNode);
                    }
                    foreach (var entry in computerEntries)
                    {
                        // Skips machines already added from the NetworkBrowser list.
                        if (!added.Contains(entry.Name))
                        {
                            TreeNode thisNode = new TreeNode(entry.Name, 6, 6);
                            added.Add(entry.Name);
                            ShareCollection shares = new ShareCollection(entry.Name);

                            foreach (Share theShare in shares)
                            {
                                TreeNode subNode = new TreeNode(theShare.NetName, 5, 5);
                                subNode.Tag = @"\\" + entry.Name + @"\" + theShare.NetName;
                                subNode.Nodes.Add("");
                                thisNode.Nodes.Add(subNode);
                            }
                            treeView.Nodes.Add(thisNode);
                        }
                    }
                }
                else
                {
                    if (Root == "")
                    {
                        TreeNode myComputer = new TreeNode("My Computer", 4, 4);
                        treeView.Nodes.Add(myComputer);

                        TreeNode thisNode = new TreeNode();
                        thisNode.ImageIndex = 9;
                        thisNode.SelectedImageIndex = 9;
                        thisNode.Text = "Desktop";
                        thisNode.Nodes.Add("");
                        // The desktop node is tagged with its real folder path so it can be
                        // expanded like any drive.
                        thisNode.Tag = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                        myComputer.Nodes.Add(thisNode);

                        DriveInfo[] myDrives = DriveInfo.GetDrives();
                        foreach (DriveInfo drive in myDrives)
                        {
                            // Drive types other than the four checked below keep the node's
                            // default image index.
                            thisNode = new TreeNode();
                            if (drive.DriveType == DriveType.CDRom)
                            {
                                thisNode.ImageIndex = 7;
                                thisNode.SelectedImageIndex = 7;
                            }
                            else if (drive.DriveType == DriveType.Fixed)
                            {
                                thisNode.ImageIndex = 0;
                                thisNode.SelectedImageIndex = 0;
                            }
                            else if (drive.DriveType == DriveType.Network)
                            {
                                thisNode.ImageIndex = 5;
                                thisNode.SelectedImageIndex = 5;
                            }
                            else if (drive.DriveType == DriveType.Removable)
                            {
                                thisNode.ImageIndex = 8;
                                thisNode.SelectedImageIndex = 8;
                            }
                            // Reading VolumeLabel throws when a drive is not ready, such as an
                            // empty CD drive, so the catch falls back to the raw name, e.g. "D:\".
                            try
                            {
                                if (drive.VolumeLabel == "")
                                {
                                    if (drive.DriveType == DriveType.Removable)
                                    {
                                        // "E:\" becomes "Removable Drive (E:)" once its backslash
                                        // is stripped.
                                        thisNode.Text = "Removable Drive (" + drive.Name.Replace("\\", "") + ")";
                                    }
                                    else
                                    {
                                        // Unlabelled non-removable drives take their display name
                                        // from NetworkHelper.GetUNCPath of the drive root.
                                        thisNode.Text = NetworkHelper.GetUNCPath(drive.Name) + " (" + drive.Name.Replace("\\", "") + ")";
                                    }
                                }
                                else
                                {
                                    thisNode.Text = drive.VolumeLabel + " (" + drive.Name.Replace("\\", "") + ")";
                                }
                            }
                            catch
                            {
                                
                                thisNode.Text = drive.Name;
                            }
                        
                            thisNode.Nodes.Add("");
                            thisNode.Tag = drive.Name;
                            myComputer.Nodes.Add(thisNode);
                            // Set inside the loop, so status stays false when GetDrives returns no
                            // drives.
                            status = true;
                        }
                    }
                    else
                    {
                        TreeNode thisNode = new TreeNode();
                        thisNode.Text = Name;
                        thisNode.Tag = Root;
                        thisNode.Nodes.Add("");
                        treeView.Nodes.Add(thisNode);
                    }
                }
                // Expands the first top-level node so its children show without a click.
                if (treeView.Nodes.Count > 0)
                {
                    treeView.Nodes[0].Expand();
                }
            }
            catch(Exception)
            {
                status = false;
            }
            return status;
        }

        /// <summary>
        /// Expects a node whose first child is the placeholder and whose Tag is a path, and should
        /// be called once per node, when it is first expanded. The node passed in is returned with
        /// its subfolders added. Errors are swallowed, so a failing listing returns the node
        /// unchanged or emptied.
        /// </summary>
        public TreeNode EnumerateDirectory(TreeNode parentNode)
        {
            try
            {
                // Tag must hold a full path; it is listed ending in one separator, so a root such as
                // "/" is not doubled into a UNC-looking "//".
                DirectoryInfo allDirs = new DirectoryInfo(parentNode.Tag.ToString().TrimEnd('\\', '/') + @"\");
                // The placeholder is removed before listing, so if GetDirectories throws, the node
                // is left with no children and no expand glyph.
                parentNode.Nodes[0].Remove();
                DirectoryInfo[] subDir = allDirs.GetDirectories();
                foreach (DirectoryInfo dir in subDir)
                {
                    // A folder whose own subfolders cannot be read, for example when access is
                    // denied, is left out of the tree rather than aborting the whole listing.
                    try
                    {
                        TreeNode node = new TreeNode();
                        node.Text = dir.Name;
                        node.Tag = dir.FullName;
                        // Only folders that have subfolders get a placeholder, so leaf folders
                        // show no expand glyph.
                        if (dir.GetDirectories().Length > 0)
                        {
                            node.Nodes.Add("");
                        }
                        parentNode.Nodes.Add(node);
                    }
                    catch
                    {
                    }
                    
                }
            }
            catch (Exception)
            {
            }
            return parentNode;
        }
    }
}
