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
        /// The row filter of the orders view's search for a term on the orders' table (its mode and fields), which
        /// the counts of a search follow.
        /// </summary>
        public Func<string, DataTable, string> SearchFilter { get; set; }

        /// <summary>The search term the counts were last loaded with (null: none).</summary>
        public string Search { get; private set; }

        /// <summary>The status type of the folder selected, which a status is reported under (-1: all).</summary>
        public int StatusReportingNumber
        {
            get { return CurrentNode != null ? CurrentNode.ID : -1; }
        }

        /// <summary>
        /// The folders and their counts; with a search term, the counts are of the orders the view's search
        /// finds (SearchFilter). Folders already shown stay (the selection with them).
        /// </summary>
        public void LoadData(string strSearch)
        {
            Search = strSearch;
            List<DataRow> rows = new List<DataRow>();
            if (User != null)
            {
                OrdersReturn oReturn = WebServices._MercuryDesktopSvc_Mercury().GetOrders(User.UserName, User.Password, "", "", 0, 1, 0, 0, "", 0, 0);
                if (oReturn.Successful && oReturn.Orders != null)
                    rows = (string.IsNullOrEmpty(strSearch) || SearchFilter == null ? oReturn.Orders.DefaultView
                        : new DataView(oReturn.Orders, SearchFilter(strSearch, oReturn.Orders), "", DataViewRowState.CurrentRows)).Cast<DataRowView>().Select(v => v.Row).ToList();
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
