// Example host of the Export Options dialog in folder-tree mode: it builds the folder tree of one
// scanned source file, opens the dialog on it, and prints what a host reads once the dialog closes.
using System;
using System.Windows.Forms;
using ExportModule;
using TORTEZA.SysMessagingItems;
using static ExportModule.Settings;
using static ExportModule.Settings.Common;

namespace FolderTreeHost
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            ExportOptionView objView = new ExportOptionView(true);
            objView.ShowFolderSelTreeView(BuildFolderTree().Nodes, new ImageList());
            Application.Run(objView);

            Console.WriteLine("Export canceled: " + objView.ExportCanceled);
            Console.WriteLine("Export as: " + ExportOptionView.ExpAs);
            Console.WriteLine("Destination: " + GeneralSettings.m_strDestinationFolderPath);
            if (GeneralSettings.m_TreeNodeView != null)
            {
                PrintCheckedFolders(GeneralSettings.m_TreeNodeView.Nodes);
            }
        }

        /// <summary>
        /// One source file holding the mailboxes Alice and Bob, each with an Inbox and Sent Items.
        /// A mailbox's reader ID is its name in lower case; a mapping CSV names mailboxes by it.
        /// </summary>
        public static TreeView BuildFolderTree()
        {
            const string strFile = "Sample.pst";
            TreeView objTree = new TreeView();
            TreeNode objFileNode = objTree.Nodes.Add(strFile);
            objFileNode.Tag = new NodeInfo { Nodetype = NodeType.FileNode, FilePath = strFile };
            foreach (string strMailbox in new[] { "Alice", "Bob" })
            {
                TreeNode objMailboxNode = objFileNode.Nodes.Add(strMailbox);
                objMailboxNode.Tag = new NodeInfo { Nodetype = NodeType.Mailbox, FilePath = strFile };
                foreach (string strFolder in new[] { "Inbox", "Sent Items" })
                {
                    Folder objFolder = new Folder();
                    objFolder.m_strMailboxName = strMailbox;
                    objFolder.m_objFolderID.m_objMailboxId.m_strReaderID = strMailbox.ToLower();
                    objFolder.m_objFolderID.m_objMailboxId.m_strMailboxID = strMailbox;
                    objMailboxNode.Nodes.Add(strFolder).Tag = new NodeInfo { Nodetype = NodeType.Folder, FilePath = strFile, Fldr = objFolder };
                }
            }
            return objTree;
        }

        private static void PrintCheckedFolders(TreeNodeCollection p_Nodes)
        {
            foreach (TreeNode objNode in p_Nodes)
            {
                if (objNode.Checked && objNode.Nodes.Count == 0)
                {
                    Console.WriteLine("Checked folder: " + objNode.FullPath);
                }
                PrintCheckedFolders(objNode.Nodes);
            }
        }
    }
}
