using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

using eldefen.Common.Controls;
using eldefen.Common.Library;
using eldefen.Common.PluginLib;

using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Library;
using Mercury.Library.Controls;
using static Mercury.Library.VendorManagement;

using Mercury.Orders;
using Mercury.Orders.Controls;

using Mercury.PowerViews.Orders.Properties;

namespace Mercury.PowerViews.Orders
{
    public partial class Orders : UserControl, IPlugin, IDisposable
    {
        #region Constants

        // Message Sender Source ID Constants
        public const int MN_SOURCEID = 22;

        #endregion

        #region Enums

        /// <summary>
        /// The signature matches PollOrderStatusEventHandler, so Invoke can pass the event's sender
        /// and args straight through.
        /// </summary>
        delegate void PollOrderStatusCallback(object sender, PollOrderStatusEventArgs e);         

        #endregion

        #region Data

        bool firstRun = true;
        int _PageSize = 50;
        int _TotalPages = 1;
        int _CurrentPage = 1;
        int _SortBy;
        int _IsAscending;

        SettingsManager m_oSettingsManager;

        MercUser m_oUser;
        MercOrders m_oOrders;
        MercOrder m_oCurrentOrder;

        DataView m_dvOrders;

        ColumnLayout m_oColumnLayout;

        AdvancedSearch m_frmAdvancedSearch;
        SearchSettings m_searchSettings;
        SearchProperties m_searchProperties;

        IShell m_oShell;
        List<DynamicMenu> m_oMenuItems;
        bool m_bIsDirty;

        Dictionary<string, Image> m_dictClientLogos;
        Image m_imgTransparent;
        Dictionary<string, int> ColumnSortDict;
        #endregion

        #region Constructors

        public Orders()
        {
            InitializeComponent();

            // The export and deliver menus are built once, here. Plugins configured later appear
            // only in a new instance.
            LoadExportList();
            // ColumnSortDict must exist before any column header click.
            CreateColumnSortDict();
            // Create Shell Alerts
            m_oShell = new Shell();
            m_oShell.ShellActionEvent += new ShellActionEvent(Shell_ShellActionEvent);
        }
        #endregion

        #region Private Properties

        MercOrder SelectedOrder
        {
            get
            {
                DataGridViewSelectedRowCollection oRows = this.dgvOrders.SelectedRows;

                // Exactly one selected row is required; a multi-selection yields null here.
                if (oRows.Count == 1 && oRows[0] != null)
                {
                    return ((CGridRow)oRows[0]).DataRowObject as MercOrder;
                }

                return null;
            }
        }

        List<MercOrder> SelectedOrders
        {
            get
            {
                List<MercOrder> oOrders = new List<MercOrder>();
                DataGridViewSelectedRowCollection oRows = this.dgvOrders.SelectedRows;

                foreach (DataGridViewRow oRow in oRows)
                {
                    // Each row's order, as SelectedOrder reads it; rows without one add null entries.
                    oOrders.Add(((CGridRow)oRow).DataRowObject as MercOrder);
                }

                // An empty selection returns null rather than an empty list, so callers must check
                // for null before using Count.
                if (oOrders.Count > 0)
                {
                    return oOrders;
                }

                return null;
            }
        }

        bool OrderIsSelected(bool bVerbose)
        {
            // This is true only for exactly one selected row holding a MercOrder. With bVerbose,
            // zero or several rows show a message, but a single row without an order shows none.
            if (this.SelectedOrder != null)
            {
                return true;
            }

            if (bVerbose)
            {
                DataGridViewSelectedRowCollection oRows = this.dgvOrders.SelectedRows;

                if (oRows.Count == 0)
                {
                    MessageBox.Show("Please select an order.");
                }
                if (oRows.Count > 1)
                {
                    MessageBox.Show("Only one order may be selected.");
                }
            }

            return false;
        }
        #endregion

        #region Private Methods

        void CreateMenuItems()
        {
            DynamicMenu oParentItem;

            // Orders Menu
            oParentItem = new DynamicMenu("mnuPOrders", "&Orders", -1);

            m_oMenuItems = new List<DynamicMenu>();
            m_oMenuItems.Add(oParentItem);
            m_oMenuItems.Add(CreateRebuildCacheMenuItem());
        }

        DynamicMenu CreateRebuildCacheMenuItem()
        {
            DynamicMenu oMenuItem = new DynamicMenu("mnuPOrdersRebuildCache", "Rebuild &Cache", -1, "mnuPOrders");

            // Event Handler for when the Rebuild Cache menu item is clicked
            oMenuItem.MenuItem.Click += (sender, e) =>
                {
                    try
                    {
                        // The wait cursor is restored in finally even if RebuildCache throws.
                        // m_oOrders must already be set when this is clicked.
                        this.Cursor = Cursors.WaitCursor;

                        m_oOrders.RebuildCache();
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                };

            return oMenuItem;
        }

        /// <summary>
        /// Calls all necessary methods for initialization
        /// </summary>
        void Init()
        {
            // m_oUser must be set before this runs, because GetUserGridState and InitializeOrders
            // both read it. Folders are loaded last, after the orders.
            GetUserGridState();
            InitializeOrders();
            GetFolderInformation();
        }

        /// <summary>
        /// Get orders from the database
        /// </summary>
        /// <returns></returns>
        bool GetOrderInfo()
        {
            return this.GetOrderInfo(null, false, -1, -1);
        }

        /// <summary>
        /// Get the folder and group information from the database
        /// </summary>
        void GetFolderInformation()
        {
            ftFolders.LoadData();
            ftFolders.SelectTopNode();
            ftFolders.Focus();
        }

        bool GetOrderInfo(string strSearch, bool bLoadFolders, int FolderID, int pageNumber)
        {
            bool bSuccess = false;

            this.m_searchProperties = null;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                IDictionary<string, Object> searchCriteria = null;
                // A null term means no criteria. Any other string, including an empty one, is
                // matched against all four fields at once.
                if (strSearch != null)
                {
                    searchCriteria = new Dictionary<string, Object>();
                    searchCriteria.Add("CustomerName", strSearch);
                    searchCriteria.Add("DepartmentName", strSearch);
                    searchCriteria.Add("CustomerPO", strSearch);
                    searchCriteria.Add("CountyName", strSearch);
                }

                // The preview pane is cleared on every load, including timer refreshes, and stays
                // empty until a selection change sets it again.
                this.orderPreviewPane.Clear();
                m_dvOrders = null;
                // _TotalPages is overwritten through the out parameter on every load.
                // CheckButtonEnabled and NavigatePaging below read the new value, so they must
                // stay after this call.
                m_dvOrders = m_oOrders.GetPagedOrdersView(searchCriteria, FolderID, pageNumber, _PageSize, out _TotalPages);
                bSuccess = m_oOrders.OrdersLoaded;
                ftFolders.LoadData();
                SetColumnSortOrder();
                CheckButtonEnabled();
                // Passing false keeps NavigatePaging from calling RefreshOrders and re-entering
                // this method. A pageNumber of -1, as passed by the parameterless overload, is
                // clamped to page 1 there.
                NavigatePaging(pageNumber, false);
            }
            catch (Exception e)
            {
                GlobalUtilities.ShowMessage(e);
                Debug.WriteLine(e.Message);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // The finally block reloads the folder tree and reselects its top node even when
                // the load failed.
                this.GetFolderInformation();
            }

            return bSuccess;
        }        

        /// <summary>
        /// Rebuild the cache
        /// </summary>
        void RebuildCache()
        {
            m_oOrders.RebuildCache();
        }

        /// <summary>
        /// Initializes the orders collection and loads up the order data
        /// </summary>
        void InitializeOrders()
        {
            // New instance of MercOrders
            m_oOrders = new MercOrders(m_oUser);
            // Handlers are attached before the first load so events raised during it are handled.
            m_oOrders.ManagedDialogEvent += new ManagedDialogEventHandler(m_oOrders_ManagedDialogEvent);
            m_oOrders.PollOrdersStatusEvent += new PollOrderStatusEventHandler(m_oOrders_PollOrdersStatusEvent);

            // Load orders from the database
            GetOrderInfo();
            // Logos start loading only after the first order load.
            LoadClientLogos();
        }

        void GetUserGridState()
        {
            FileActions.ExecuteProcedure(@"dbo.up_Users_GridState_Get_By_UserId",
                 new FileActionsParameter("UserId", m_oUser.UserID));
        }

        void SetUserGridState()
        {
            FileActions.ExecuteProcedure(@"dbo.up_Users_GridState_Set_By_UserId",
                new FileActionsParameter("UserId", m_oUser.UserID));
        }
        
        void UpdatePreviewPane()
        {
            if (this.orderPreviewPane.Order != null)
            {
                // Get the currently-selected order
                this.orderPreviewPane.BeginSetOrder(this.SelectedOrder, (o, orderSet) =>
                    {
                        if (orderSet)
                        {
                            // Get the client logo
                            this.orderPreviewPane.ClientLogo = PreviewPane.GetClientLogo(
                                this.SelectedOrder.ClientName, this.m_dictClientLogos, this.m_imgTransparent);
                        }
                    }, null);
            }
        }

        /// <summary>
        /// Gets the latest orders
        /// </summary>
        void RefreshCurrentFolder()
        {
            // This calls the folder handler directly with a null sender, so a refresh also clears
            // the status text in lblFind.
            ftFolders_AfterFolderSelected(null, new FolderTree.FolderTreeEventsArgs(ftFolders.CurrentNode));
        }

        /// <summary>
        /// Gets the latest orders
        /// </summary>
        void RefreshOrders()
        {
            GetOrderInfo();
        }

        void RefreshOrders(FolderTree.FolderTreeNode ftNode, bool bLoadFolders)
        {
            string FolderPath = string.Empty;

            if(ftNode != null)
            {
                FolderPath = ftNode.Path;
            }

            // With no node the path stays string.Empty rather than null, so GetOrderInfo still
            // builds criteria, with empty values, and uses folder ID -1. The folder path is passed
            // as the search term, and the current page is kept.
            GetOrderInfo(FolderPath, bLoadFolders, ftNode != null ? ftNode.ID : -1, _CurrentPage);
        }

        /// <summary>
        /// Adds the Deleted status to the selected order (Restore sets again the status it replaced).
        /// </summary>
        void DeleteOrder()
        {
            if (this.OrderIsSelected(true))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    new MercOrderStatus(this.SelectedOrder).Add(this.m_oUser.RecordID, Library.Constants.OrderStatusCodes.Deleted, this.ftFolders.StatusReportingNumber);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

                this.Refresh();
                this.RefreshCurrentFolder();
            }
        }

        void ShowOrderDetails(MercOrder oOrder)
        {

            if (oOrder != null)
            {
                // Only paths ending in .ORD, in any letter case, go through vendor handling.
                // Anything else is opened by the shell's default handler.
                if (oOrder.Path.EndsWith(".ORD", StringComparison.OrdinalIgnoreCase))
                {
                    // Orders without a vendor are opened by the shell from the desktop import
                    // folder, by OrderFile name.
                    if (oOrder.VendorName == null || oOrder.VendorName == string.Empty)
                    {
                        string desk = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                        Process.Start(Path.Combine(Path.Combine(desk, "mercury/delivery/import"), oOrder.OrderFile));
                        return;
                    }

                    try
                    {
                        this.Cursor = Cursors.WaitCursor;

                        // m_oOrders_ManagedDialogEvent does not run during the open, and finally
                        // reattaches it whatever happens.
                        m_oOrders.ManagedDialogEvent -= m_oOrders_ManagedDialogEvent;

                        Library.vsFormats vsFormat = GlobalUtilities.GetVendorSoftwareFormat(oOrder.VendorName);

                        if (vsFormat == vsFormats.PDF)
                        {
                            decimal recordId = oOrder.RecordID;
                            // The order is replaced by the one AddPdfOrder returns only when
                            // VendorOrderDocNumber parses as a decimal. SingleOrDefault gives null
                            // for no orders and throws for more than one.
                            if(decimal.TryParse(oOrder.VendorOrderDocNumber, out recordId))
                                oOrder = m_oOrders.AddPdfOrder(recordId, this.m_oUser.AgencyID, oOrder.VendorName).Orders.SingleOrDefault();

                            MercOrders.OpenOrderPDF(oOrder);

                        }
                        else
                        {
                            Library.GlobalUtilities.OpenFile(oOrder, m_oOrders, vsFormat);
                        }
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;

                        m_oOrders.ManagedDialogEvent += new ManagedDialogEventHandler(m_oOrders_ManagedDialogEvent);
                    }
                }
                else
                {
                    Process.Start(oOrder.Path);
                }
            }
        }

#if ORDER_FILES
        void EditColumnLayout()
        {
            ColumnLayout olayout = new ColumnLayout(m_oColumnLayout, dgvOrders.Columns);
            olayout.ShowDialog(this);
            this.ftFolders_AfterFolderSelected(null, new FolderTree.FolderTreeEventsArgs(this.ftFolders.CurrentNode));
        }
#endif

        /// <summary>
        /// Searches orders
        /// </summary>
        /// <param name="searchProperties">search properties</param>
        void SearchOrders(SearchProperties searchProperties)
        {
            this.m_searchProperties = searchProperties;

            this.dgvOrders.Clear();

            this.GetOrderInfo(this.m_searchProperties.SearchTerm, false, -1, 1);
        }


        /// <summary>
        /// Searches the orders
        /// </summary>
        /// <param name="strSearchTerm">search term</param>
        /// <param name="bAdvancedSearch">whether this is an advanced search</param>
        void StartSearch(string strSearchTerm, bool bAdvancedSearch)
        {
            IDictionary<string, object> criteria = new Dictionary<string, object>();
            criteria.Add("CustomerName", strSearchTerm);

            ftFolders.LoadData(null);
            // Any range other than these two throws.
            switch (this.GetSearchRange())
            {
                case SearchRange.AllFolders:
                    ftFolders.LoadData(strSearchTerm);
                    break;
                case SearchRange.CurrentFolder:
                    m_oOrders.GetFilterdData(m_oOrders.DefaultView, criteria);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("Invalid Search Range");
            }

            // Data is fetched only if no orders have been loaded yet.
            if (m_oOrders.OrdersLoaded == false)
                m_oOrders.GetData();

            SearchModes searchMode = this.GetSearchMode();
            IDictionary<string, DataView> searchResults = m_oOrders.Search(strSearchTerm, bAdvancedSearch, searchMode, this.m_searchProperties, this.m_searchSettings != null ? this.m_searchSettings.SearchFields : Settings.SearchFields);
        }

        void ClearSearch()
        {
            this.m_searchProperties = null;
            if (ftFolders != null)
            {
                this.ftFolders_AfterFolderSelected(null, new FolderTree.FolderTreeEventsArgs(this.ftFolders.CurrentNode));                
            }
        }

        /// <summary>
        /// Cancels searching
        /// </summary>
        void CancelSearch()
        {
            // This reloads page 1 with no criteria and no folder filter.
            this.GetOrderInfo(null, false, -1, 1);
        }


        /// <summary>
        /// Finds and selects the row corresponding to the specified order
        /// </summary>
        /// <param name="oOrder">order</param>
        void SelectOrderRow(MercOrder oOrder)
        {
            for (var nRow = 0; nRow < this.dgvOrders.Rows.Count; nRow++)
            {
                DataGridViewRow oDataGridViewRow = this.dgvOrders.Rows[nRow];

                // A null order deselects every row. If several rows match, the last one becomes
                // the current cell. Values are compared as strings, so Cells[0] must hold the long
                // order ID.
                oDataGridViewRow.Selected = (oOrder != null && oDataGridViewRow.Cells[0].Value.ToString() == oOrder.LongOrderID);

                if (oDataGridViewRow.Selected)
                {
                    this.dgvOrders.CurrentCell = oDataGridViewRow.Cells[0];
                }
            }
        }


        /// <summary>
        /// Opens the specified ORD file
        /// </summary>
        /// <param name="strFileName">file name</param>
#if ORDER_FILES
        void OpenORDFile(string strFileName)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                m_oOrders.ManagedDialogEvent -= m_oOrders_ManagedDialogEvent;
                MercOrder oOrder = MercOrders.GetOrder(strFileName);

                Library.GlobalUtilities.OpenFile(oOrder, m_oOrders);
            }
            finally
            {
                this.Cursor = Cursors.Default;

                m_oOrders.ManagedDialogEvent += new ManagedDialogEventHandler(m_oOrders_ManagedDialogEvent);
            }
        }
#endif


        /// <summary>
        /// Loads the client logos
        /// </summary>
        void LoadClientLogos()
        {
            try
            {
                this.m_dictClientLogos = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);
                this.m_imgTransparent = GlobalUtilities.GetEmbeddedImage("Images/transparent.gif");

                // The logo dictionary is filled on a separate thread after this method returns, so
                // early lookups may run before a logo has been added. The comparer matches client
                // names regardless of case. The catch covers only the setup done on this thread.
                new System.Threading.Thread(() => PreviewPane.LoadClientLogos(m_dictClientLogos, "Images/ClientLogos")).Start();
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.ToString());
            }
        }

        void LoadExportList()
        {
            AvailablePlugin defaultAvailablePlugin = GetDefaultAvailablePlugin();
            // The default plugin is added first with " (Default)" appended, and the loop below
            // skips it through IsDefaultDeliveryPlugin.
            if (defaultAvailablePlugin != null)
            {
                DevComponents.DotNetBar.ButtonItem oDefaultButtonItem = new DevComponents.DotNetBar.ButtonItem();
                oDefaultButtonItem.Name = defaultAvailablePlugin.Name;
                oDefaultButtonItem.Text = defaultAvailablePlugin.Name + " (Default)";
                oDefaultButtonItem.Tag = defaultAvailablePlugin;
                oDefaultButtonItem.Click += MenuItem_Click;
                biDeliver.SubItems.Add(oDefaultButtonItem);
            }
            List<AvailablePlugin> availablePlugins = null;
            if ((availablePlugins = Configuration.GetAvailableExportPlugins()) != null)
            {
                foreach (AvailablePlugin availablePlugin in availablePlugins)
                {
                    if (!availablePlugin.IsDefaultDeliveryPlugin)
                    {
                        if (!string.IsNullOrEmpty(availablePlugin.MenuName))
                        {
                            // A deliver entry is skipped when one with the same Name already
                            // exists; export entries below have no such check.
                            if (!biDeliver.SubItems.ContainsKey(availablePlugin.Name))
                            {
                                DevComponents.DotNetBar.ButtonItem oButtonItem = new DevComponents.DotNetBar.ButtonItem();
                                oButtonItem.Name = availablePlugin.Name;
                                oButtonItem.Text = availablePlugin.MenuName;
                                oButtonItem.Tag = availablePlugin;
                                oButtonItem.Click += MenuItem_Click;
                                biDeliver.SubItems.Add(oButtonItem);
                            }
                        }
                        if (!string.IsNullOrEmpty(availablePlugin.ExportLabel))
                        {
                            DevComponents.DotNetBar.ButtonItem oButtonItem = new DevComponents.DotNetBar.ButtonItem();
                            oButtonItem.Name = availablePlugin.Name;
                            oButtonItem.Text = availablePlugin.ExportLabel;
                            oButtonItem.Tag = availablePlugin;
                            oButtonItem.Click += new EventHandler(ExportTo);
                            biExport.SubItems.Add(oButtonItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the status
        /// </summary>
        /// <param name="strStatus">The status to be set</param>
        void SetStatus(string strStatus = "")
        {
            this.lblFind.Text = strStatus;
        }
               
        /// <summary>
        /// Sets the statebase of the buttons
        /// </summary>
        void SetButtonState()
        {
            // Without a single selected order, Add Status, Delete, Restore and Complete are hidden
            // as well as disabled. Print and Deliver are only disabled, and Update Client is
            // hidden but never disabled.
            bool bOrderSelected = this.OrderIsSelected(false);

            this.biAddStatus.Enabled = bOrderSelected;
            this.biAddStatus.Visible = bOrderSelected;
            this.biUpdateClient.Visible = bOrderSelected;

            this.biDelete.Enabled = bOrderSelected;
            this.biDelete.Visible = bOrderSelected;

            this.biRestore.Enabled = bOrderSelected;

            this.biRestore.Visible = bOrderSelected;

            this.biComplete.Enabled = bOrderSelected;
            this.biComplete.Visible = bOrderSelected;

            this.biPrint.Enabled = bOrderSelected;
            this.biDeliver.Enabled = bOrderSelected;
        }
        #endregion

        #region Event Handlers

        void Orders_Resize(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Called after the user makes some change to the folder
        /// </summary>
        void ftFolders_AfterFolderSelected(object sender, FolderTree.FolderTreeEventsArgs e)
        {
            this.RefreshOrders(e.Node, false);
            this.SetStatus();
        }

        void biRefresh_Click(object sender, EventArgs e)
        {
            this.RefreshCurrentFolder();
        }

        void biAcknowledge_Click(object sender, EventArgs e)
        {
        }

        void biAddStatus_Click(object sender, EventArgs e)
        {
            if (this.OrderIsSelected(true))
            {
                bool bContinue = true;
                MercOrderStatus oStatus = null;

                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    oStatus = new MercOrderStatus(this.SelectedOrder);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
                // For an unassigned order a message is shown in lblFind and the refresh is
                // skipped.
                if (oStatus.StatusBy == "Unassigned")
                {
                    this.SetStatus("You are not authorized to modify this order's status.  Use the 'Available Orders' folder to be assigned this order.");
                    bContinue = false;
                }

                if (bContinue)
                {
                    oStatus.ShowAddStatus(this, this.m_oUser.RecordID, this.SelectedOrder.StatusReportingNumber);
                    this.Refresh();
                    this.RefreshCurrentFolder();
                }
            }
        }

        void biComplete_Click(object sender, EventArgs e)
        {
            if (this.OrderIsSelected(true))
            {
                bool bContinue = true;
                MercOrderStatus oStatus = null;

                try
                {
                    string strStatusCode = "820";

                    this.Cursor = Cursors.WaitCursor;

                    oStatus = new MercOrderStatus(this.SelectedOrder);
                    if (oStatus.StatusBy == "Unassigned")
                    {
                        this.SetStatus("You are not authorized to modify this order's status.  Use the 'Available Orders' folder to be assigned this order.");
                        bContinue = false;
                    }

                    // A status is added only when the order isn't unassigned; as for Add Status, the
                    // refresh is skipped for an unassigned order, so its message stays in lblFind.
                    if (bContinue)
                    {
                        oStatus.Add(this.m_oUser.RecordID, strStatusCode, this.SelectedOrder.StatusReportingNumber);
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

                if (bContinue)
                {
                    this.Refresh();
                    this.RefreshCurrentFolder();
                }
            }
        }

        void biUpdateClient_Click(object sender, EventArgs e)
        {
            if (this.OrderIsSelected(true))
            {
                var oDialog = new eldefen.Mercury.Orders.SelectAgencyDialog(this.m_oUser.AgencyID, this.SelectedOrder.NEAKey);

                // When the dialog has no agency to pick, it isn't shown and the update proceeds;
                // otherwise only OK proceeds.
                if (oDialog.ShowsSelectAgency == false
                    || oDialog.ShowDialog(this) == DialogResult.OK)
                {
                    var oOrders = this.SelectedOrders;
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;

                        foreach (var oOrder in oOrders)
                        {
                            // Each order's new key is derived from its own current NEAKey.
                            var newNEAKey = oDialog.GetSelectedNEAKey(oOrder.NEAKey);
                            oOrder.UpdateClientId(this.m_oUser.RecordID, newNEAKey);
                        }
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }

                    this.RefreshCurrentFolder();
                }
            }
        }

        void biDelete_Click(object sender, EventArgs e)
        {
            this.DeleteOrder();
        }

        void biRestore_Click(object sender, EventArgs e)
        {
            if (this.OrderIsSelected(true))
            {
                MercOrderStatus oStatus = null;

                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    oStatus = new MercOrderStatus(this.SelectedOrder);
                    // Restore is recorded with the Deleted status code and the Restore action,
                    // using the current folder's StatusReportingNumber rather than the order's.
                    oStatus.Add(this.m_oUser.RecordID, Library.Constants.OrderStatusCodes.Deleted, this.ftFolders.StatusReportingNumber, MercOrderStatus.StatusActions.Restore);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

                this.Refresh();
                this.RefreshCurrentFolder();
            }
        }

        void biAdvancedSearch_Click(object sender, EventArgs e)
        {
            // A disposed form is replaced, and an open one only gets focus.
            if (m_frmAdvancedSearch == null || m_frmAdvancedSearch.IsDisposed)
            {
                // create & display the dialog
                m_frmAdvancedSearch = new AdvancedSearch(m_searchSettings.SearchFields);
                m_frmAdvancedSearch.AdvancedSearchEvent += new AdvancedSearch.AdvancedSearchEventHandler(m_frmAdvancedSearch_AdvancedSearchEvent);

                m_frmAdvancedSearch.Show();
            }
            else
            {
                // return focus to the dialog
                m_frmAdvancedSearch.Select();
            }
        }

        void m_frmAdvancedSearch_AdvancedSearchEvent(object sender, AdvancedSearchEventArgs e)
        {            
            this.SearchOrders(e.SearchProperties);
        }

        void m_frmAdvancedSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
            m_frmAdvancedSearch = null;
        }

        void biClearSearch_Click(object sender, EventArgs e)
        {
            this.ClearSearch();
        }

        void searchOrders_OnSearchButtonClicked(object sender, SearchButtonEventArgs e)
        {
            // ClearSearch already reloads the current folder, so every search click loads orders
            // once before the search itself.
            ClearSearch();
            // Column names are compared upper-cased, so any letter case matches. An empty term
            // with a column other than CONTAINING runs no search.
            if (e.SelColumn.ToUpper().Equals("CONTAINING") && e.SearchText == "")
            {
                RefreshCurrentFolder();
            }
            else if(e.SearchText != "")
            {
                if (e.SelColumn.ToUpper().Equals("CLIENT"))
                {
                    // Client, department and PO searches append "%" to the term, while CONTAINING
                    // passes it unchanged. Other column names do nothing.
                    this.GetOrderInfo(e.SearchText + "%", false, -1, 1);
                }
                else if (e.SelColumn.ToUpper().Equals("DEPARTMENT"))
                {
                    this.GetOrderInfo(e.SearchText + "%", false, -1, 1);
                }
                else if (e.SelColumn.ToUpper().Equals("PO NUMBER"))
                {
                    this.GetOrderInfo(e.SearchText + "%", false, -1, 1);
                }
                else if (e.SelColumn.ToUpper().Equals("CONTAINING"))
                {
                    this.GetOrderInfo(e.SearchText, false, -1, 1);
                }
            }
        }

        void dgvOrders_DataSourceChanged(object sender, EventArgs e)
        {
            // Refresh, Export and Print are hidden while the grid has no rows.
            bool bEnabled = this.dgvOrders.Rows.Count > 0;

            this.biRefresh.Visible = bEnabled;
            this.biExport.Visible = bEnabled;
            this.biPrint.Visible = bEnabled;

            // Verify that a row is still selected
            if (this.dgvOrders.SelectedRows.Count == 0)
            {
                // Attempt to select the first row, which is a no-op if there
                // are no rows in the grid.
                this.SelectOrderRow(this.SelectedOrder);
            }

            this.SetButtonState();
        }

        private void dgvOrders_SelectionChanged(object sender, EventArgs e)
        {
            if (this.firstRun)
            {
                DataGridView dgv = (DataGridView)sender;
                if (dgv.DataSource != null)
                {
                    firstRun = false;
                }
            }

            // Only the first order for which BeginSetOrder returns true is previewed, and the
            // empty error callback ignores load failures.
            foreach (DataGridViewRow row in dgvOrders.SelectedRows)
            {
                MercOrder oOrder = ((CGridRow)row).DataRowObject as MercOrder;

                if (oOrder != null)
                {
                    if (this.orderPreviewPane.BeginSetOrder(oOrder,
                        (o, orderSet) => this.orderPreviewPane.ClientLogo = PreviewPane.GetClientLogo(oOrder.ClientName, this.m_dictClientLogos, this.m_imgTransparent),
                        (o, exc) =>
                        {
                        }
                        ))
                    {
                        break;
                    }
                }
            }

            this.SetButtonState();
        }

        private void CheckButtonEnabled()
        {
            // The paging arrows and page labels are hidden unless there is more than one page.
            this.pbNext.Enabled = this._CurrentPage < this._TotalPages;
            this.pbNext.Visible = (this._TotalPages > 1);

            this.pbPrevious.Enabled = this._CurrentPage > 1;
            this.pbPrevious.Visible = (this._TotalPages > 1);

            this.lblTotalPages.Text = "of " + this._TotalPages.ToString() + "  ";
            this.lblTotalPages.Visible = (this._TotalPages > 1);

            this.lblCurrentPage.Visible = (this._TotalPages > 1);
        }

        void dgvOrders_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (this.OrderIsSelected(false))
            {
                MercOrder order = this.SelectedOrder;
                if (order != null)
                {
                    this.ShowOrderDetails(order);
                }
            }
        }

        void dgvOrders_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex > -1 && dgvOrders.Rows[e.RowIndex].IsNewRow == false)
            {
                eldefen.Common.Controls.CGridRow row = (eldefen.Common.Controls.CGridRow)dgvOrders.Rows[e.RowIndex];
                DataRow dataRow = row.GetRow as DataRow;

                if (row != null && e.ColumnIndex > -1 && dataRow != null)
                {
                    int in_Out;
                    Object oValue;
                    string str_Value;

                    // The grid column index is used as the DataRow column index, so grid columns
                    // must stay in the same order as the row's columns.
                    oValue = dataRow[e.ColumnIndex];

                    // Every cell whose underlying value parses as an int has its display text
                    // replaced by GetColumnStatus, and non-numeric values are shown unchanged. An
                    // exception here is shown in a message box once for each formatted cell.
                    if (oValue != null && int.TryParse(oValue.ToString(), out in_Out))
                    {
                        try
                        {
                            // Programmatic sort mode stops the grid from sorting rows itself on a
                            // header click. Ordering comes from the reload in
                            // dgvOrders_ColumnHeaderMouseClick.
                            dgvOrders.Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.Programmatic;
                            str_Value = TypeDescriptorCom.GetColumnStatus(int.Parse(oValue.ToString()));
                            e.Value = str_Value;
                        }
                        catch (Exception oError)
                        {
                            MessageBox.Show(oError.Message.ToString());
                        }
                    }

                }
            }
        }

        void dgvOrders_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                MercOrder oOrder = this.SelectedOrder;

                if (oOrder != null)
                {
                    this.ShowOrderDetails(oOrder);
                }
            }
        }

        void m_oOrders_ManagedDialogEvent(object sender, ManagedDialogEventArgs e)
        {
        }

        void m_oOrders_PollOrdersStatusEvent(object sender, PollOrderStatusEventArgs e)
        {
            // If a new order has been added, refresh the grid
            if (this.dgvOrders.IsHandleCreated)
            {
                // The poll event can arrive off the UI thread. Invoke runs the delegate on the UI
                // thread and blocks the caller until it returns. Invoke needs a created window
                // handle and throws without one, hence the check.
                this.Invoke(new PollOrderStatusCallback(delegate(object s, PollOrderStatusEventArgs args)
                {
                    // The status text is updated only when GetData reports success.
                    if (this.dgvOrders.GetData())
                    {                        
                        this.SetStatus(args.StatusText);
                        // A new client's folder and the counts follow the orders polling found.
                        this.ftFolders.LoadData(this.ftFolders.Search);
                    }
                }), sender, e);
            }
        }


        /// <summary>
        /// Called when the timer tick event occurs
        /// </summary>
        void timerRefreshOrders_Tick(object sender, EventArgs e)
        {
            // Each tick reloads the current page of the current folder, which also clears the
            // preview pane.
            this.RefreshCurrentFolder();
        }

        /// <summary>
        /// Called when a key on the search textbox is being pressed
        /// </summary>
        void search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.CancelSearch();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    // A blank or whitespace-only term reloads page 1 without criteria instead of
                    // searching.
                    if (string.IsNullOrWhiteSpace(txtSearch.Text))
                        this.CancelSearch();
                    else
                        this.StartSearch(this.txtSearch.Text, false);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Called when the magnifying glass is clicked
        /// </summary>
        void picSearch_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSearch.Text))
                this.CancelSearch();
            else
                this.StartSearch(this.txtSearch.Text, false);
        }

        /// <summary>
        /// Called when the Configure Search gear is clicked
        /// </summary>
        void picSearchConfigure_Click(object sender, EventArgs e)
        {
            // Only one settings window exists at a time: a disposed one is recreated and an open
            // one is brought to front.
            if (this.m_searchSettings == null
                || this.m_searchSettings.IsDisposed)
            {
                this.m_searchSettings = new SearchSettings();
                this.m_searchSettings.SelectedIndexChanged += new EventHandler(cboSearchInField_SelectedIndexChanged);
                
                this.m_searchSettings.Show(this.ParentForm);
            }
            else
            {
                this.m_searchSettings.BringToFront();
            }
        }

        void cboSearchInField_SelectedIndexChanged(object sender, EventArgs e)
        {
            Settings.Save();
        }

        void cboSearchPlaced_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 is not stored, but the settings are still saved.
            if (cboSearchPlaced.SelectedIndex > -1)
                Settings.SearchSettingsModeIndex = this.cboSearchPlaced.SelectedIndex;

            Settings.Save();
        }

        void MenuItem_Click(object sender, EventArgs e)
        {
            DevComponents.DotNetBar.ButtonItem oButtonItem = (DevComponents.DotNetBar.ButtonItem)sender;
            // The Tag cast throws if the Tag holds another type; a null Tag does nothing.
            AvailablePlugin oAvailablePlugin = (AvailablePlugin)oButtonItem.Tag;
            if (oAvailablePlugin != null)
            {
                if (oAvailablePlugin.RequiresPlugin)
                {
                    // Only the first entry of RequirePluginSoftwareMap is checked, converted to an
                    // int.
                    if (_VendorSoftwares.HasVendorSoftware((Convert.ToInt32(oAvailablePlugin.RequirePluginSoftwareMap[0]))))
                    {
                        Deliver(oAvailablePlugin);
                    }
                    else
                    {
                        MessageBox.Show("You do not have the necessary software required to access the "+oAvailablePlugin.Name+".", "Required Software", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    Deliver(oAvailablePlugin);
                }
            }
        }

        void biDeliver_Click(object sender, EventArgs e)
        {
            if (OrderIsSelected(false))
            {
                if (SelectedOrders.Count > 1)
                {
                    MessageBox.Show("Only one order is allowed for deliver at a time");
                    return;
                }
                else
                {
                    try
                    {
                        // With no default plugin configured, the click does nothing.
                        AvailablePlugin defaultPlugin = GetDefaultAvailablePlugin();
                        if (defaultPlugin != null)
                            DeliverSelectedOrder(defaultPlugin);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        void biPrint_Click(object sender, EventArgs e)
        {
            PrintSelectedOrder();
        }

        void biExport_Click(object sender, EventArgs e)
        {
            this.ExportTo(sender, e);
        }

        private void dgvOrders_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) 
        {
            DataGridView dgv = (DataGridView)sender;
            if (dgv != null && this.m_dvOrders != null && dgv.Tag != null)
            {
                // The key comes from the grid's Tag, not from the clicked column, and must match a
                // ColumnSortDict key exactly. A missing key throws KeyNotFoundException.
                int nColumn = ColumnSortDict[dgv.Tag.ToString()];

                // Repeated clicks cycle the sort. The first click sets the column with
                // _IsAscending 0, the second sets _IsAscending to 1, and the third resets to
                // column 1 with 0.
                if (nColumn == this._SortBy)
                {
                    if (this._IsAscending == 0)
                    {
                        this._IsAscending = 1;
                    }
                    else
                    {
                        this._SortBy = 1;
                        this._IsAscending = 0;
                    }                   
                }
                else
                {
                    this._SortBy = nColumn;
                    this._IsAscending = 0;
                }               
            }

            // The reload runs even when the click changed no sort state.
            this.RefreshOrders();
        }
        private void lblLink_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender.Equals(this.lblFirstLink))
                {
                    this.NavigatePaging(1, true);
                }
                else if (sender.Equals(this.lblSecondLink))
                {
                    this.NavigatePaging(int.Parse(this.lblSecondLink.Text), true);
                }
                else if (sender.Equals(this.lblThirdLink))
                {
                    this.NavigatePaging(int.Parse(this.lblThirdLink.Text), true);
                }
            }
        }
        private void pbFirst_Click(object sender, EventArgs e)
        {
            this.NavigatePaging(1, true);
        }
        private void pbPrevious_Click(object sender, EventArgs e)
        {
            this.NavigatePaging(this._CurrentPage - 1, true);
        }
        private void pbNext_Click(object sender, EventArgs e)
        {
            this.NavigatePaging(this._CurrentPage + 1, true);
        }
        private void pbLast_Click(object sender, EventArgs e)
        {
            this.NavigatePaging(this._TotalPages, true);
        }
        private void pbFirst_MouseHover(object sender, EventArgs e)
        {
            this.ttSearchOptions.SetToolTip(this.pbFirst, "First Page");
        }
        private void pbPrevious_MouseHover(object sender, EventArgs e)
        {
            this.ttSearchOptions.SetToolTip(this.pbPrevious, "Previous Page");
        }
        private void pbNext_MouseHover(object sender, EventArgs e)
        {
            this.ttSearchOptions.SetToolTip(this.pbNext, "Next Page");
        }
        private void pbLast_MouseHover(object sender, EventArgs e)
        {
            this.ttSearchOptions.SetToolTip(this.pbLast, "Last Page");
        }
        private void NavigatePaging(int PageToNavigateTo, bool LoadOrders = true)
        {
            // The requested page is clamped to 1..TotalPages, lower bound first. When _TotalPages
            // is 0 the second clamp leaves _CurrentPage at 0. The previous and next arrows rely on
            // this clamp to stop at the ends.
            this._CurrentPage = PageToNavigateTo;
            if (this._CurrentPage < 1)
            {
                this._CurrentPage = 1;
            }
            int TotalPages = this._TotalPages;
            if (this._CurrentPage > TotalPages)
            {
                this._CurrentPage = TotalPages;
            }
            // Every link and arrow starts hidden or disabled, and the branches below turn on only
            // what applies to the current block.
            this.lblFirstLink.Visible = false;
            this.pbFirst.Enabled = false;
            this.lblSecondLink.Visible = false;
            this.pbPrevious.Enabled = false;
            this.lblThirdLink.Visible = false;
            this.pbNext.Enabled = false;
            this.pbLast.Enabled = false;
            // Pages are shown in blocks that start at blockStart = floor(page / 11) * 10 + 1.
            // lblSecondLink shows blockStart and lblThirdLink shows blockStart + 1. Pages 1–10 give 1, pages
            // 11–21 give 11, and pages 22–32 give 21. For example, page 25 gives floor(2.27) * 10
            // + 1 = 21, so the links read 21 and 22.
            decimal blockStart = (decimal)Math.Floor((double)((decimal)this._CurrentPage / 11m)) * 10m + 1m;
            this.lblSecondLink.Text = blockStart.ToString();
            this.lblThirdLink.Text = (blockStart + 1m).ToString();
            this.lblPagingNumber.Text = "of " + TotalPages.ToString();
            if (TotalPages == 1)
            {
                this.lblSecondLink.Visible = true;
                this.lblSecondLink.Enabled = false;
                this.lblSecondLink.BackColor = Color.LightGray;
            }
            else if (blockStart > 1m)
            {
                this.lblFirstLink.Visible = true;
                this.pbFirst.Enabled = true;
                this.lblSecondLink.Visible = true;
                this.lblSecondLink.Enabled = true;
                this.lblSecondLink.BackColor = SystemColors.Window;
                this.pbPrevious.Enabled = true;
                // blockStart has no fractional digits, so its string equals the page number's string
                // exactly when the values are equal, e.g. "11" and "11".
                if (blockStart.ToString() == this._CurrentPage.ToString())
                {
                    this.lblSecondLink.BackColor = Color.LightGray;
                    this.lblSecondLink.Enabled = false;
                }
                if ((blockStart + 1m).ToString() == this._CurrentPage.ToString())
                {
                    this.lblThirdLink.Visible = true;
                    this.lblThirdLink.Enabled = false;
                    this.lblThirdLink.BackColor = Color.LightGray;
                }
                else if (TotalPages > 2 && blockStart + 1m > (decimal)this._CurrentPage)
                {
                    this.lblThirdLink.Visible = true;
                    this.lblThirdLink.Enabled = true;
                    this.lblThirdLink.BackColor = SystemColors.Window;
                    this.pbPrevious.Enabled = true;
                    this.pbFirst.Enabled = true;
                }
            }
            else
            {
                this.lblSecondLink.Visible = true;
                this.lblSecondLink.Enabled = true;
                this.lblSecondLink.BackColor = SystemColors.Window;
                if (TotalPages > 1)
                {
                    this.lblThirdLink.Visible = true;
                    this.lblThirdLink.Enabled = true;
                    this.lblThirdLink.BackColor = SystemColors.Window;
                    if (blockStart.ToString() == this._CurrentPage.ToString())
                    {
                        this.lblSecondLink.BackColor = Color.LightGray;
                        this.lblSecondLink.Enabled = false;
                    }
                    if ((blockStart + 1m).ToString() == this._CurrentPage.ToString())
                    {
                        this.lblThirdLink.BackColor = Color.LightGray;
                        this.lblThirdLink.Enabled = false;
                    }
                }
                if (TotalPages > 2)
                {
                    this.lblFirstLink.Visible = true;
                    this.lblFirstLink.Enabled = true;
                    this.lblFirstLink.BackColor = SystemColors.Window;
                    this.pbNext.Enabled = true;
                    this.pbLast.Enabled = true;
                }
            }
            // GetOrderInfo calls this with LoadOrders false. Passing true from there would call
            // RefreshOrders, which calls GetOrderInfo again without end. The reload asks for the
            // current folder's page just set.
            if (LoadOrders)
            {
                this.RefreshOrders(this.ftFolders.CurrentNode, false);
            }

            // This runs last, so its pbNext and pbPrevious states and visibility override the ones
            // set above.
            this.CheckButtonEnabled();
        }

        #endregion       

        #region IPlugin Members

        public IShell Shell
        {
            get { return this.m_oShell; }

            // The setter ignores its value, so the host cannot replace the Shell created in the
            // constructor.
            set 
            { 
            }
        }

        public List<DynamicMenu> GetMenuItems()
        {
            // Each call builds new menu items and a new list, with new click handlers.
            this.CreateMenuItems();

            return this.m_oMenuItems;
        }

        public void CommandLineArgs(string[] args)
        {
        }

        public void Activated()
        {
        }

        public void Deactive()
        {
        }

        public bool IsDirty
        {
            get { return false; }
        }

        public bool CanUnload()
        {
            return true;
        }

        public bool Unload()
        {
            return true;
        }

        #endregion

        #region Export and Delivery

#if ORDER_FILES
        private void ExportOrderToFile(VendorSoftware vs)
        {
            Thread vt = new Thread((ThreadStart)(() =>
            {
                var sFile = new SaveFileDialog();

                if (sFile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.ExportOrder(vs);

                    File.Copy(DeliveryStrings.DESKTOP_PATH + @"\" + vs.Software + @"\" + this.SelectedOrder.OrderFile, sFile.FileName);
                    
                    Directory.Delete(DeliveryStrings.DESKTOP_PATH + @"\" + vs.Software, true);

                    MessageBox.Show("Your order has successfully been exported.");
                }


            }));

            vt.SetApartmentState(ApartmentState.STA);
            vt.Start();
        }

#endif
        void ExportTo(object sender, EventArgs e)
        {
            List<VendorSoftware> SelectedVS = new List<VendorSoftware>();
            DevComponents.DotNetBar.ButtonItem eobj = sender as DevComponents.DotNetBar.ButtonItem;
            DevComponents.DotNetBar.ButtonItem obj = eobj;
            if (obj != null)
            {
                PrintSettings PS = new PrintSettings();
                // The button's Name is the plugin name set in LoadExportList. When biExport itself
                // is clicked, its own name "biExport" is passed.
                PS.SelectedSoftware = obj.Name;

                if (this.SelectedOrder != null && this.SelectedOrder.VendorName != null)
                    PS.CurrentVendorSoftware = this.SelectedOrder.VendorName;
                else
                    PS.CurrentVendorSoftware = obj.Name;

                PS.FetchmodeVendorSoftwaresForOrders(ref SelectedVS);
                if (SelectedVS.Count > 0)
                {
                    if (PS.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        List<Thread> t = new List<Thread>();

                        if (PS.chkListView.SelectedItems.Count > 0)
                        {
                            foreach (ListViewItem it in PS.chkListView.SelectedItems)
                            {
                                var SVS = _VendorSoftwares.GetSoftwareByName(it.Text);
                                if (SVS != null)
                                {
                                    // The default software is exported on the calling thread.
                                    // Every other selected software gets its own STA thread,
                                    // started at once and never joined, so this method returns
                                    // before those exports finish. STA is needed because
                                    // ExportOrder may show a modal form.
                                    if (SVS.Software == VendorSoftware.DefaultSofware)
                                    {
                                        ExportOrder(SVS);
                                    }
                                    else
                                    {
                                        // SVS is declared inside the loop body, so each thread's
                                        // lambda captures its own software rather than the last
                                        // one.
                                        t.Add(new Thread(() => this.ExportOrder(SVS)));
                                        t.LastOrDefault().SetApartmentState(ApartmentState.STA);
                                        t.LastOrDefault().Start();
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("You must select a Vendor Software to export to, or go to your profile page to add some users.", "Error");
                            return;
                        }

                    }
                }
                else
                {
                    MessageBox.Show("No Softwares available for requested operation;", "Error");
                }


            }
        }

        void ExportOrder(VendorSoftware vs)
        {
            VendorSoftware oVendorSoftware = vs;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The dialog handler is detached while the order opens and exports, and finally
                // reattaches it even when a step throws.
                m_oOrders.ManagedDialogEvent -= m_oOrders_ManagedDialogEvent;

                MercOrder oOrder = this.SelectedOrder;             
                // The path is read before OpenFile and Export run, so the file deleted below is
                // the one that was selected.
                string ordFile = oOrder.Path;

                Library.GlobalUtilities.OpenFile(oOrder, m_oOrders);

                //If a vendor software is defined for
                //the order, use it.  Otherwise perform
                //some legacy behavior which allows the
                //user to select a vendor software format
                //after the .ord file has been opened in Mercury.

                if (oVendorSoftware != null)
                {
                    oOrder.Export(oVendorSoftware.RecordID);
                }
                else
                {
                    Library.VendorManagement.ExportOrderForm frm = new Library.VendorManagement.ExportOrderForm();

                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // The legacy branch reads the first selected row directly and throws if
                        // nothing is selected.
                        MercOrder oCurrentOrder = (MercOrder)this.dgvOrders.SelectedRows[0].DataBoundItem;

                        oCurrentOrder.Export(frm.VendorSoftware.RecordID);
                    }
                }

                //Delete the current order file before
                //importing our exported files:
                if (ordFile != null && File.Exists(ordFile))
                    File.Delete(ordFile);

                ImportOrders io = new ImportOrders(this.m_oUser, Library.Constants.OrderSources.Legacy, true);
                io.Browse(regex.PATTERNS.ORDER_FILE_EXT);
                io.Import();
            }
            finally
            {
                this.Cursor = Cursors.Default;

                m_oOrders.ManagedDialogEvent += new ManagedDialogEventHandler(m_oOrders_ManagedDialogEvent);
            }

        }

        void PrintSelectedOrder()
        {
            if (this.OrderIsSelected(true))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    MercOrder oOrder = this.SelectedOrder;

                    MercOrders.OpenOrderPDF(oOrder);

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }
        void Deliver(AvailablePlugin sourcePlugin)
        {
            if (OrderIsSelected(false))
            {
                if (SelectedOrders.Count > 1)
                {
                    MessageBox.Show("Only one order is allowed for deliver at a time");
                    return;
                }
                else
                {
                    try
                    {
                        DeliverSelectedOrder(sourcePlugin);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        void DeliverSelectedOrder(AvailablePlugin sourcePlugin)
        {
            // Both arguments are passed by ref, so DeliveryCore can reassign m_oUser and
            // sourcePlugin.
            DeliveryCore core = new DeliveryCore(ref sourcePlugin, ref m_oUser);
            core.DeliveryCompleted += Core_DeliveryCompleted;
            core.DeliveryException += GlobalUtilities.Core_DeliveryException;
            core.Deliver(SelectedOrders);
        }

        void Core_DeliveryCompleted(object sender, EventArgs e)
        {
            var t = sender as DeliveryCore;
            if (t != null)
                t.DeliveryCompleted -= Core_DeliveryCompleted;

            // The delivery date is written to whichever order is selected when the event fires.
            if (!SelectedOrder.IsDelivered)
            {
                try
                {
                    SelectedOrder.UpdateDeliveryDate(m_oUser.RecordID);
                }
                catch (Exception)
                {
                    // currently not considered enough of an error to warrant
                    // disrupting the user.
                }
            }
        }

        void DeliverOrder(AvailablePlugin sourcePlugin, MercOrder oOrder)
        {
            DeliveryCore core = new DeliveryCore(ref sourcePlugin, ref m_oUser);
            core.DeliveryCompleted += Core_DeliveryCompleted;
            core.DeliveryException += GlobalUtilities.Core_DeliveryException;
            core.Deliver(oOrder);
        }

        VendorSoftware GetDefaultVendorSoftware()
        {
            foreach (var vs in VendorSoftware.GetVendorSoftwaresForOrders())
            {
                if (vs.OrderDefault)
                {
                    return vs;
                }
            }
            return null;
        }

        AvailablePlugin GetDefaultAvailablePlugin()
        {
            return (Configuration.GetDefaultAvailablePlugin() as AvailablePlugin);
        }

        SearchModes GetSearchMode()
        {
            return this.rbSearchStartsWith.Checked ? SearchModes.StartsWith : SearchModes.Contains;
        }

        SearchRange GetSearchRange()
        {
            return this.searchRange;
        }

        private void CreateColumnSortDict()
        {
            // Keys use the default case-sensitive comparer, so the mixed-case keys below match
            // only Tags written the same way. The indices do not follow insertion order; COUNTY
            // maps to 10.
            this.ColumnSortDict = new Dictionary<String, int>();

            this.ColumnSortDict.Add("ID", 0);
            this.ColumnSortDict.Add("CLIENT NAME", 1);
            this.ColumnSortDict.Add("FILE NAME", 2);
            this.ColumnSortDict.Add("P.O.", 3);
            this.ColumnSortDict.Add("COUNTY", 10);
            this.ColumnSortDict.Add("IN STATUS", 4);
            this.ColumnSortDict.Add("DELIVERY DATE", 5);

            this.ColumnSortDict.Add("Message Number", 6);
            this.ColumnSortDict.Add("Department Name", 7);
            this.ColumnSortDict.Add("Message Status", 8);
            this.ColumnSortDict.Add("Message Status Date", 9);
        }

        #endregion

    }
}
