/*
 * Builds a plug-in dashboard that fetches an invoice summary from a web service and shows it as an
 * HTML view, with links and menu items that open order pages in the browser. When the control gets
 * a parent it builds the date-range filters. Picking a filter shows its name at once and, after a
 * 1.5 second pause, starts a fetch. A 60 second timer, created on resize and started on
 * activation, also starts fetches. Each fetch runs GetData on the UI thread, DownloadData on a
 * BackgroundWorker, then DataDownloaded, which swaps in a new ShowHtml view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.Drawing;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.IO.Compression;
using System.Timers;
using System.Threading;

using eldefen.Common.PluginLib;
using eldefen.XSitesDesktop.Common;
using eldefen.Common.Library;

namespace eldefen.XSitesDesktop.Plugins.Appraiser
{
    public partial class Dashboard : UserControl, IPlugin, IDisposable
    {
        #region " Class Declarations "

        private class Filter
        {
            /// <summary>
            /// Leaves Default false, so this filter is never preselected by AddFilters.
            /// </summary>
            public Filter(string strText, string strSQLFilter)
            {
                mstrText = strText;
                SQLFilter = strSQLFilter;
            }

            //optional parameters
            public Filter(string strText, string strSQLFilter, bool bDefault)
            {
                mstrText = strText;
                SQLFilter = strSQLFilter;
                Default = bDefault;
            }

            private string mstrText;
            /// <summary>
            /// Read-only so the caption, which GetCurrentFilter matches against lstFilters.Text,
            /// cannot change after construction.
            /// </summary>
            public string Text
            {
                get { return mstrText; }
            }

            public string SQLFilter;
            public bool Default;
        }

        /// <summary>
        /// Lets DataDownloaded re-invoke itself on the UI thread through Control.Invoke.
        /// </summary>
        private delegate void DataDownloadedDelegate(XmlDocument xmlDoc);

        private const string PLUGIN_NAME = "Dashboard";
        /// <summary>
        /// These two names form the request body
        /// &lt;Dashboard&gt;&lt;Filter&gt;clause&lt;/Filter&gt;&lt;/Dashboard&gt; built in
        /// DownloadData.
        /// </summary>
        private const string XML_NODE_DASHBOARD = "Dashboard";
        private const string XML_VALUE_FILTER = "Filter";

        #endregion

        #region " Module Variables "

        private IShell m_oShell;
        private XSDSettings m_oXSDSettings;

        private List<Filter> m_oFilters;
        /// <summary>
        /// Read by DownloadData on a worker thread while the UI thread may replace it through
        /// GetCurrentFilter.
        /// </summary>
        private Filter m_oCurrentFilter;

        /// <summary>
        /// Created in OnResize. With System.Timers.Timer, Elapsed runs on a thread-pool thread,
        /// which is why GetData checks InvokeRequired.
        /// </summary>
        System.Timers.Timer m_tmrDashboardRefresh; // auto refesh timer
        /// <summary>
        /// Created on the first filter change. It delays the fetch so that quick successive
        /// selections cause only one download.
        /// </summary>
        System.Timers.Timer m_tmrDateFilterChanged; // date filter change timer

        #endregion

        #region " Constructors and Destructors "

        public Dashboard()
        {
            InitializeComponent();
        }

        #endregion

        #region " IPlugin Methods "

        /// <summary>
        /// Both timers are created lazily, so each may still be null here.
        /// </summary>
        public void Dispose()
        {
            if (m_oFilters != null) m_oFilters = null;
            if (m_oCurrentFilter != null && m_oCurrentFilter.SQLFilter != null) m_oCurrentFilter.SQLFilter = null;
            if (m_tmrDashboardRefresh != null) m_tmrDashboardRefresh.Dispose();
            if (m_tmrDateFilterChanged != null) m_tmrDateFilterChanged.Dispose();
        }

        public bool CanUnload()
        {
            return true;
        }


        /// <summary>
        /// Assigned by the host. Activated, Deactive, GetData and OpenSecurePage all use it, so it
        /// must be set before they run.
        /// </summary>
        public IShell Shell
        {
            get { return m_oShell; }
            set { m_oShell = value; }
        }

        internal UserData UserData
        {
            // Null when the shell's UserData is not of this plug-in's UserData type.
            get { return m_oShell.UserData as UserData; }
        }

        private List<DynamicMenu> m_lstMenus;

        /// <summary>
        /// The Dashboard menu the shell shows while the plug-in is active: Refresh and the order
        /// pages of the dashboard's links.
        /// </summary>
        public List<DynamicMenu> GetMenuItems()
        {
            // The menu is built on the first call and the same list is returned afterwards.
            if (m_lstMenus == null)
            {
                DevComponents.DotNetBar.ButtonItem oMenu = new DevComponents.DotNetBar.ButtonItem("menuDashboard");
                AddMenuItem(oMenu, "Refresh", delegate { GetData(); });
                // The link handlers ignore their event arguments, so passing null is enough to
                // reuse them here.
                AddMenuItem(oMenu, "Open Orders", delegate { lnkOpenOrders_LinkClicked(this, null); });
                AddMenuItem(oMenu, "New Orders", delegate { lnkNewOrders_LinkClicked(this, null); });
                AddMenuItem(oMenu, "Due Today", delegate { lnkDueToday_LinkClicked(this, null); });
                AddMenuItem(oMenu, "Past Due", delegate { lnkPastDue_LinkClicked(this, null); });
                m_lstMenus = new List<DynamicMenu>();
                m_lstMenus.Add(new DynamicMenu(PLUGIN_NAME, oMenu));
            }
            return m_lstMenus;
        }

        private static void AddMenuItem(DevComponents.DotNetBar.ButtonItem oMenu, string strText, EventHandler oClick)
        {
            // The item name is "mnu" plus the caption without spaces, e.g. "Open Orders" gives
            // "mnuOpenOrders".
            DevComponents.DotNetBar.ButtonItem oItem = new DevComponents.DotNetBar.ButtonItem("mnu" + strText.Replace(" ", ""), strText);
            oItem.Click += oClick;
            oMenu.SubItems.Add(oItem);
        }

        public void CommandLineArgs(string[] args)
        {
        }

        public bool Unload()
        {
            return true;
        }

        public void Activated()
        {
            m_oShell.UpdateStatus(string.Empty);
            m_oShell.UpdateActionProgress(0);

            // The timer is created in OnResize, so this relies on a resize having happened first.
            m_tmrDashboardRefresh.Start();
        }

        public void m_oShell_ShellActionEvent(ShellEventArgs args)
        {
        }

        public void Deactive()
        {
            m_tmrDashboardRefresh.Stop();

        }

        public bool IsDirty
        {
            get { return false; }
        }

        #endregion

        #region " Event Handlers "

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            GetData();
        }

        private void btnRefresh_MouseDown(object sender, MouseEventArgs e)
        {
            btnRefresh.Image = eldefen.XSitesDesktop.Plugins.Appraiser.Properties.Resources.RefreshDown;
        }

        private void btnRefresh_MouseUp(object sender, MouseEventArgs e)
        {
            btnRefresh.Image = eldefen.XSitesDesktop.Plugins.Appraiser.Properties.Resources.Refresh;
        }

        private void lnkOpenOrders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenSecurePage(Properties.Settings.Default.OpenOrders);
        }

        private void lnkNewOrders_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenSecurePage(Properties.Settings.Default.NewOrders);
        }

        private void lnkDueToday_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenSecurePage(Properties.Settings.Default.DueToday);
        }

        private void lnkPastDue_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenSecurePage(Properties.Settings.Default.PastDue);
        }

        /// <summary>
        /// Focuses the list and sends F4 to the focused control.
        /// </summary>
        private void lstFilters_MouseClick(object sender, MouseEventArgs e)
        {
            lstFilters.Focus();
            SendKeys.Send("{F4}");
        }

        private void lstFilters_SelectedValueChanged(object sender, EventArgs e)
        {
            //first show the value to give visual feedback to the user
            GetCurrentFilter();
            SetFilterText();

            // Each change stops and restarts the 1500 ms countdown. Three picks within a second
            // lead to one fetch, 1.5 s after the last pick.
            if (m_tmrDateFilterChanged == null)
            {
                m_tmrDateFilterChanged = new System.Timers.Timer();
                m_tmrDateFilterChanged.Interval = 1500; // debounce in ms
                m_tmrDateFilterChanged.Elapsed += new ElapsedEventHandler(m_tmrDateFilterChanged_Elapsed);
            }
            m_tmrDateFilterChanged.Stop();
            m_tmrDateFilterChanged.Start();
        }

        //called when the data is retreived to ensure that the table is displayed on top of the server stylesheets
        private void DataDownloaded(XmlDocument xmlDoc)
        {
            lblInvoiceAnalysis.Text = string.Empty;
            lblInvoiceAnalysis.Refresh();
            
            // RunWorkerCompleted may arrive on another thread. In that case the call is marshalled
            // to the UI thread and the rest runs there.
            if (btnRefresh.InvokeRequired)
            {
                DataDownloadedDelegate d = new DataDownloadedDelegate(DataDownloaded);
                btnRefresh.Invoke(d, new object[] { xmlDoc });
            }
            else
            {
                ShowHtml oShowHtml = new ShowHtml();
                oShowHtml.Shell = m_oShell;
                oShowHtml.UserData = this.UserData;

                oShowHtml.ShowXML(xmlDoc);
                oShowHtml.Dock = DockStyle.Fill;

                // Only earlier ShowHtml views are collected so they can be disposed after they are
                // removed.
                List<Control> oOldViews = new List<Control>();
                foreach (Control oControl in this.Controls)
                {
                    if (oControl is ShowHtml) oOldViews.Add(oControl);
                }
                // Clear removes every child, including the designer-built labels, list and refresh
                // picture. After the first download only the new view is shown.
                this.Controls.Clear();
                foreach (Control oOldView in oOldViews)
                {
                    oOldView.Dispose();
                }
                this.Controls.Add(oShowHtml);
                oShowHtml.BringToFront();

                DataDownloadFinish();
            }
        }

        private void oBWGetData_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a worker thread. An exception from DownloadData becomes e.Error instead of
            // reaching the UI.
            e.Result = DownloadData((UserData)e.Argument);
        }

        private void oBWGetData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On error nothing is shown, and the previous view stays in place.
            if (e.Error == null)
            {
                DataDownloaded((XmlDocument)e.Result);
            }
        }

        private void oBWResize_DoWork(object sender, DoWorkEventArgs e)
        {
            // GetData marshals itself to the UI thread with a blocking Invoke, so this worker only
            // waits while the real fetch is started.
            GetData();
        }

        private void oBWResize_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Runs on every parent change and rebuilds the filter list each time.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Startup();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Each resize restarts the 60 s countdown. With AutoReset on, refreshes then repeat
            // every 60 s.
            if (m_tmrDashboardRefresh == null)
            { 
                m_tmrDashboardRefresh = new System.Timers.Timer();
                m_tmrDashboardRefresh.Interval = 60000; // ms
                m_tmrDashboardRefresh.Elapsed += new ElapsedEventHandler(m_tmrDashboardRefresh_Elapsed);
            }
            m_tmrDashboardRefresh.Stop();
            m_tmrDashboardRefresh.Start();


        }

        private void m_tmrDashboardRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            GetData();
        }

        private void m_tmrDateFilterChanged_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped so the debounce fires once per burst of selections, not every 1.5 s.
            m_tmrDateFilterChanged.Stop();
            BackgroundWorker oBWResize = new BackgroundWorker();
            oBWResize.DoWork += new DoWorkEventHandler(oBWResize_DoWork);
            oBWResize.RunWorkerCompleted += new RunWorkerCompletedEventHandler(oBWResize_RunWorkerCompleted);

            oBWResize.RunWorkerAsync();
        }

        #endregion

        #region " Private Functions "

        private void AddFilters()
        {
            string strSQL;

            // Clears only the displayed items. Startup supplies a fresh m_oFilters before this
            // runs.
            lstFilters.Items.Clear();

            strSQL = "WHERE";
            strSQL += " D1.SolicitDate2 >= DATEADD(D, -30, '@date') AND ";
            strSQL += " D1.SolicitDate2 <= '@date'";
            m_oFilters.Add(new Filter("Last 30 days", strSQL, true));

            strSQL = "WHERE";
            strSQL += " D1.SolicitDate2 >= DATEADD(D, -60, '@date') AND ";
            strSQL += " D1.SolicitDate2 <= '@date'";
            m_oFilters.Add(new Filter("Last 60 days", strSQL, false));

            strSQL = "WHERE";
            strSQL += " D1.SolicitDate2 >= DATEADD(D, -90, '@date') AND ";
            strSQL += " D1.SolicitDate2 <= '@date'";
            m_oFilters.Add(new Filter("Last 90 days", strSQL, false));

            strSQL = "WHERE ";
            // DATEDIFF from day 0 counts whole years, so the start is January 1 of @date's year.
            // The end is @date itself.
            strSQL += " D1.SolicitDate2 >= DATEADD(yy, DATEDIFF(yy, 0, '@date'), 0) AND ";
            strSQL += " D1.SolicitDate2 <= '@date'";
            m_oFilters.Add(new Filter("Year to Date (YTD)", strSQL, false));

            foreach (Filter oFilter in m_oFilters)
            {
                lstFilters.Items.Add(oFilter.Text);
            }
            //set it to the defulat
            for (int i = 0; i < m_oFilters.Count; i++)
            {
                if (m_oFilters[i].Default)
                {
                    lstFilters.SelectedItem = m_oFilters[i].Text;
                    lstFilters.Text = m_oFilters[i].Text;
                }
            }
        }

        private void DataDownloadFinish()
        {
            // Resets the progress that GetData set to 44.
            m_oShell.UpdateActionProgress(0);
        }

        /// <summary>
        /// The dashboard page for the current filter from the Dashboard service: the filter's
        /// WHERE clause goes with today's date in place of @date.
        /// </summary>
        private XmlDocument DownloadData(UserData oUserData)
        {
            // '@date' becomes today in yyyy-MM-dd form. For "Last 30 days" the clause covers the
            // 30 days before today through today.
            string strFilter = m_oCurrentFilter.SQLFilter.Replace("@date", DateTime.Today.ToString("yyyy-MM-dd"));
            XmlDocument xmlRequest = new XmlDocument();
            xmlRequest.AppendChild(xmlRequest.CreateElement(XML_NODE_DASHBOARD)).AppendChild(xmlRequest.CreateElement(XML_VALUE_FILTER)).InnerText = strFilter;

            Common.WebServices.wsXSDDashboard.XMLResults oResult = WebServicesManager.XSDDashboard(oUserData.Settings.WebSite).GetData(oUserData.UserName, oUserData.Password, xmlRequest.OuterXml);
            // The failure message becomes e.Error in oBWGetData_RunWorkerCompleted.
            if (!oResult.Success)
                throw new Exception(oResult.Error);

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, the loaded XML cannot pull in external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(oResult.Data);
            return xmlDoc;
        }

        private void GetData()
        {
            // Timer and worker threads call this method, so the body is always forced onto the UI
            // thread before any control is touched.
            if (lblStatus.InvokeRequired)
            {
                lblStatus.Invoke(new MethodInvoker(GetData));
            }
            else
            {
                BackgroundWorker oBWGetData;

                lblStatus.Text = "Updating";

                oBWGetData = new BackgroundWorker();
                oBWGetData.DoWork += new DoWorkEventHandler(oBWGetData_DoWork);
                oBWGetData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(oBWGetData_RunWorkerCompleted);

                // UserData is read here on the UI thread and passed to the worker as its argument.
                oBWGetData.RunWorkerAsync(this.UserData);

                m_oShell.UpdateActionProgress(44);
            }
        }

        private void GetCurrentFilter()
        {
            int i = 0;

            // The loop stops one short of the end, so when nothing matches, i ends at Count - 1
            // and the last filter (Year to Date) is chosen. With four filters and the text "Last
            // 60 days", i is 1. An empty filter list would make the index below throw, so
            // AddFilters must run first.
            for (i = 0; i < m_oFilters.Count - 1; i++)
            {
                if (m_oFilters[i].Text == lstFilters.Text)
                {
                    m_oCurrentFilter = m_oFilters[i];
                    break;
                }
            }
            m_oCurrentFilter = m_oFilters[i];
            lstFilters.Text = m_oFilters[i].Text;
        }

        private void SetFilterText()
        {
            SetFilterText(m_oCurrentFilter.Text);
        }

        /// <summary>
        /// Writing lstFilters.Text re-selects the item with that caption.
        /// </summary>
        private void SetFilterText(string strCaption)
        {
            lstFilters.Text = strCaption;
        }

        private void Startup()
        {
            // Each call replaces the settings object and the filter list, so the list does not
            // grow on repeated parent changes.
            m_oXSDSettings = new XSDSettings(PLUGIN_NAME);

            m_oFilters = new List<Filter>();
            AddFilters();
            GetCurrentFilter();
            SetFilterText();
        }

        private void OpenSecurePage(string strURL)
        {
            System.Diagnostics.Process process;
            string strHTML = null;

            try
            {
                // The company's portal page (setting PortalUrl, {0} the company) is fetched only to read the secure key from its HTML.
                string strPortal = string.Format(Properties.Settings.Default.PortalUrl, Uri.EscapeDataString(UserData.CompanyName));
                strHTML = Shell.ServerDownload().RetreiveHTMLData(strPortal, this.UserData, Shell, null, true);

                //get the secure key
                int iPos = strHTML == null ? -1 : strHTML.IndexOf("SECURE_KEY");
                // The key is taken 12 characters after where the marker starts, for 32 characters.
                // With the marker at 200 it is characters 212 to 243, so the HTML must be at least
                // 244 long. Without a marker or a key the method returns silently and opens
                // nothing.
                if (iPos < 0 || strHTML.Length < iPos + 12 + 32)
                {
                    return;
                }
                string secureKey = strHTML.Substring(iPos + 12, 32);

                // The setting's path is appended to the portal address, with its [guid]
                // placeholder replaced by the key.
                strURL = strPortal + strURL.Replace("[guid]", secureKey);

                Shell.UpdateActionProgress(44);

                process = new System.Diagnostics.Process();
                // With UseShellExecute the URL is handed to the system's default handler, normally
                // the browser.
                process.StartInfo.FileName = strURL;
                process.StartInfo.UseShellExecute = true;
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                process.Start();

                Shell.UpdateActionProgress(0);

            }
            catch (Exception ex)
            {
                // Any failure, including a null UserData or a download error, is logged with the
                // URL built so far, and the progress is reset.
                Logging.eLog(Logging.eLogProducts.DESKTOPX, new Exception("Order page " + strURL, ex));
                Shell.UpdateActionProgress(0);
            }
        }
        
        #endregion

    }

}
