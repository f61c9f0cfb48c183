using System.Data;
using eldefen.Common.Controls;
using eldefen.Common.PluginLib;
using Mercury.Library;

namespace Mercury.PowerViews.Orders
{
    /// <summary>
    /// What the orders view reads and calls and its file lacks: where searches look, the binding of the
    /// grid to the orders loaded (in the sort chosen), and its start when the shell says who signed in.
    /// </summary>
    public partial class Orders
    {
        /// <summary>Where a search looks; nothing on the view changes it.</summary>
        SearchRange searchRange = SearchRange.AllFolders;

        /// <summary>
        /// Shows the orders loaded (m_dvOrders) in the grid, sorted by the column _SortBy (descending
        /// while _IsAscending is 0). Its rows are CGridRows; the column holding each row's order is hidden.
        /// </summary>
        void SetColumnSortOrder()
        {
            if (m_dvOrders == null)
                return;
            if (!(this.dgvOrders.RowTemplate is CGridRow))
            {
                // The designer's placeholder columns give way to the orders' own, in their order; the
                // list of orders takes no new rows (an empty new row would hold a pending order in the view).
                this.dgvOrders.Columns.Clear();
                this.dgvOrders.AllowUserToAddRows = false;
                this.dgvOrders.AutoGenerateColumns = true;
                this.dgvOrders.RowTemplate = new CGridRow();
            }
            DataColumnCollection columns = m_dvOrders.Table.Columns;
            if (_SortBy >= 0 && _SortBy < columns.Count)
                m_dvOrders.Sort = "[" + columns[_SortBy].ColumnName + "]" + (_IsAscending == 1 ? " ASC" : " DESC");
            TypeDescriptorCom.Register(m_dvOrders.Table);
            this.dgvOrders.DataSource = m_dvOrders;
            if (this.dgvOrders.Columns.Contains(CGridRow.ObjectColumnName))
                this.dgvOrders.Columns[CGridRow.ObjectColumnName].Visible = false;
        }

        /// <summary>On the shell's LOGIN event (Data1: the user) the view, unless closed, loads that user's folders and orders.</summary>
        void Shell_ShellActionEvent(ShellEventArgs args)
        {
            if (args.Name == eldefen.Common.PluginLib.Shell.LOGIN && args.Data1 is MercUser && !IsDisposed)
            {
                m_oUser = (MercUser)args.Data1;
                _VendorSoftwares = new VendorManagement(m_oUser);
                ftFolders.User = m_oUser;
                // The folders' counts of a search are of what the grid's search finds (its mode and fields).
                ftFolders.SearchFilter = (term, table) => MercOrdersSearch.Filter(table, term, GetSearchMode(),
                    MercOrdersSearch.Fields(m_searchSettings != null ? m_searchSettings.SearchFields : Settings.SearchFields));
                Init();
            }
        }
    }
}
