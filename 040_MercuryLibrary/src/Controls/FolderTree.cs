using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Mercury.Library.MercuryDesktopSvc;

namespace Mercury.Library.Controls
{
    /// <summary>
    /// The order folders of a Mercury user: "All Orders" at the top and a folder for each client
    /// with orders, each with its number of orders. A folder's Path is the client it narrows the
    /// orders to (empty for All Orders); its ID is the status type it keeps (-1: all).
    /// AfterFolderSelected is raised when the user selects a folder (not when the code does).
    /// </summary>
    public class FolderTree : UserControl
    {
        public const string ALL_ORDERS = "All Orders";

        public class FolderTreeNode : TreeNode
        {
            public FolderTreeNode(string strPath, int nID)
            {
                Path = strPath;
                ID = nID;
            }

            public string Path { get; private set; }
            public int ID { get; private set; }
        }

        public class FolderTreeEventsArgs : EventArgs
        {
            public FolderTreeEventsArgs(FolderTreeNode oNode)
            {
                Node = oNode;
            }

            public FolderTreeNode Node { get; private set; }
        }

        readonly TreeView m_tvFolders = new TreeView { Dock = DockStyle.Fill, HideSelection = false };

        public event EventHandler<FolderTreeEventsArgs> AfterFolderSelected;

        public FolderTree()
        {
            Controls.Add(m_tvFolders);
            m_tvFolders.AfterSelect += (sender, e) =>
            {
                if (e.Action != TreeViewAction.Unknown && AfterFolderSelected != null)
                    AfterFolderSelected(this, new FolderTreeEventsArgs(e.Node as FolderTreeNode));
            };
        }

        /// <summary>The user whose orders the folders hold.</summary>
        public MercUser User { get; set; }

        /// <summary>The folder selected; null before the folders are loaded.</summary>
        public FolderTreeNode CurrentNode
        {
            get { return m_tvFolders.SelectedNode as FolderTreeNode; }
        }

        /// <summary>The folders and their counts of the user's orders.</summary>
        public void LoadData()
        {
            LoadData(null);
        }

        /// <summary>
        /// The folders and their counts; with a search term, the counts are of the orders holding it
        /// (in any of their texts). Folders already shown stay (the selection with them).
        /// </summary>
        public void LoadData(string strSearch)
        {
            List<DataRow> rows = new List<DataRow>();
            if (User != null)
            {
                OrdersReturn oReturn = WebServices._MercuryDesktopSvc_Mercury().GetOrders(User.UserName, User.Password, "", "", 0, 1, 0, 0, "", 0, 0);
                if (oReturn.Successful && oReturn.Orders != null)
                    rows = oReturn.Orders.Rows.Cast<DataRow>().Where(r => string.IsNullOrEmpty(strSearch)
                        || r.ItemArray.OfType<string>().Any(s => s.IndexOf(strSearch, StringComparison.OrdinalIgnoreCase) >= 0)).ToList();
            }

            m_tvFolders.BeginUpdate();
            FolderTreeNode oTop = m_tvFolders.Nodes.Count > 0 ? (FolderTreeNode)m_tvFolders.Nodes[0] : null;
            if (oTop == null)
            {
                oTop = new FolderTreeNode("", -1);
                m_tvFolders.Nodes.Add(oTop);
            }
            oTop.Text = (string.IsNullOrEmpty(strSearch) ? ALL_ORDERS : ALL_ORDERS + " with \"" + strSearch + "\"") + " (" + rows.Count + ")";

            var clients = rows.GroupBy(r => Convert.ToString(r.Table.Columns.Contains("CLIENTCOMPANY") ? r["CLIENTCOMPANY"] : ""))
                .Where(g => g.Key.Length > 0).OrderBy(g => g.Key).ToList();
            foreach (FolderTreeNode oNode in oTop.Nodes.Cast<FolderTreeNode>().Where(n => !clients.Any(g => g.Key == n.Path)).ToList())
                oTop.Nodes.Remove(oNode);
            for (int i = 0; i < clients.Count; i++)
            {
                FolderTreeNode oNode = oTop.Nodes.Cast<FolderTreeNode>().FirstOrDefault(n => n.Path == clients[i].Key);
                if (oNode == null)
                    oTop.Nodes.Insert(i, oNode = new FolderTreeNode(clients[i].Key, -1));
                oNode.Text = clients[i].Key + " (" + clients[i].Count() + ")";
            }
            oTop.Expand();
            m_tvFolders.EndUpdate();
        }

        /// <summary>Selects All Orders.</summary>
        public void SelectTopNode()
        {
            if (m_tvFolders.Nodes.Count > 0)
                m_tvFolders.SelectedNode = m_tvFolders.Nodes[0];
        }
    }
}
