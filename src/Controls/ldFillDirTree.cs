/*
 * Builds a folder tree one level ahead of what is shown. FillDirTreeView adds each logical drive
 * together with its direct subfolders, and AddSubDirectories loads the next level under every
 * child of a node. Paths are rebuilt from the chain of node texts. DirectoryNode's flag records
 * that a node's children already have their own children.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DorsaNor.Controls
{
    public class DirectoryNode : TreeNode
    {
        /// <summary>
        /// Set by AddSubDirectories. AddDirectories does not check it, so running that method again
        /// on the same node adds duplicate children.
        /// </summary>
        public bool SubDirectoriesAdded = false;

        public DirectoryNode(string text) : base(text){}
    }

    public class ldFillDirTree
    {
        //
        // Fill tree view with logical drives
        //
        public void FillDirTreeView(ref TreeView TView)
        {
            foreach (string mDir in Environment.GetLogicalDrives())
            {
                DirectoryNode mDRNode = new DirectoryNode(mDir);
                TView.Nodes.Add(mDRNode);
                AddDirectories(mDRNode);
            }
        }

        //
        // Add directories to a directory node
        //
        public void AddDirectories(TreeNode node)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(GetPathFromNode(node));
                if (directoryInfo.Exists)
                {
                    DirectoryInfo[] subDirectories = directoryInfo.GetDirectories();
                    for (int i = 0; i < subDirectories.Length; i++)
                    {
                        string mName = subDirectories[i].Name.ToUpper();
                        // Names are compared in upper case, so recycle-bin and volume-information
                        // folders are hidden whatever their casing.
                        if (!mName.Equals(".") && !mName.Equals("..") && !mName.Equals("RECYCLE") &&
                            !mName.Equals("RECYCLED") && !mName.Equals("RECYCLER") &&
                            !mName.Equals("SYSTEM VOLUME INFORMATION"))
                        {
                            node.Nodes.Add(new DirectoryNode(subDirectories[i].Name));
                        }
                    }
                }
            }
            catch (IOException e)
            {
                MessageBox.Show(e.ToString());
            }
            catch (Exception e)
            {
                // Folders that refuse access throw an UnauthorizedAccessException, which is not an
                // IOException and so lands here.
                MessageBox.Show(e.ToString());
            }
        }

        //
        // Add subdirectories to a directory node
        //
        public void AddSubDirectories(DirectoryNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                AddDirectories(node.Nodes[i]);
            }
            node.SubDirectoriesAdded = true;
        }

        //
        // Get a path from a node
        //
        public string GetPathFromNode(TreeNode node)
        {
            if (node.Parent == null)
            {
                return node.Text;
            }
            // A drive root C:\ with child Data and grandchild Logs gives C:\Data\Logs.
            return System.IO.Path.Combine(GetPathFromNode(node.Parent), node.Text);
        }
    }
}
