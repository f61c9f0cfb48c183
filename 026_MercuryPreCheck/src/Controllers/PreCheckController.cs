using eldefen.Common.Library;
using Mercury.DeliveryPlugin;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Library;
using Mercury.Orders;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Mercury.PreCheck.Controllers
{
    /// <summary>
    /// Controller for the pre-check delivery plugin.
    /// </summary>
    public partial class PreCheckController : IDeliveryPluginHost, IPrecheckPluginHost
    {
        #region Fields

        /// <summary>
        /// This is the messenger whose RunReview event is handled by m_oMessenger_RunReview and
        /// whose Refresh is requested by RequestRefresh.
        /// </summary>
        private PrecheckMessaging m_oMessenger;
        /// <summary>
        /// This is the backing store for GetStateItem, SetStateItem and RemoveStateItem. Keys are
        /// strings and values are untyped, so each reader must ask for the type the writer stored.
        /// </summary>
        private Dictionary<string, object> m_state;
        /// <summary>
        /// This holds the directory made by CreateTemporaryDirectory.
        /// </summary>
        private string m_strTemporaryDirectory;
        private string m_strSourceXmlPath;
        /// <summary>
        /// This is kept alongside DestinationPluginConfig, which exposes the destination plugin
        /// configuration to callers.
        /// </summary>
        private PluginConfiguration m_destinationPluginConfig;
        /// <summary>
        /// PluginController hands this field out directly, so it is null until LoadPluginController
        /// has set it.
        /// </summary>
        private PrecheckPluginController m_precheckPluginController;
        /// <summary>
        /// This is the ordered list of wizard pages. GetNextPageInfo gives back an index and a page
        /// from it when moving forward.
        /// </summary>
        private List<PrecheckPage> m_pages;
        /// <summary>
        /// This is the wizard page currently on screen. SwapPages receives both the current page
        /// and the new page so it can move from one to the other.
        /// </summary>
        private PrecheckPage m_currentPage;
        private MercOrder m_selectedOrder;
        /// <summary>
        /// This flag marks a close that was started by ForceCloseWithoutCancelConfirmation, as
        /// opposed to a user cancel.
        /// </summary>
        bool m_bForcedCloseInProgress;
        #endregion

        #region Events

        /// <summary>
        /// Delegate for <see cref="ChangePage">ChangePage</see> event
        /// </summary>
                private EventHandler m_ChangePage;
public event EventHandler ChangePage
        {
                        [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                m_ChangePage += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                m_ChangePage -= value;
            }
        }

        /// <summary>
        /// Delegate for <see cref="StateItemChanged">StateItemChanged</see> event.
        /// </summary>
                private EventHandler<StateItemChangedEventArgs> m_StateItemChanged;
public event EventHandler<StateItemChangedEventArgs> StateItemChanged
        {
                        [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                m_StateItemChanged += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                m_StateItemChanged -= value;
            }
        }

        /// <summary>
        /// Event that is raised when the <see cref="PreCheckController">PreCheckController</see>
        /// has finished its operation - that is the user
        /// has finished the pre-check.
        /// </summary>
                private EventHandler m_PreCheckFinished;
public event EventHandler PreCheckFinished
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                m_PreCheckFinished += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                m_PreCheckFinished -= value;
            }
        }

        /// <summary>
        /// Event the is raised when the <see cref="PreCheckController">PreCheckController</see> 
        /// is closing.
        /// </summary>
                private EventHandler m_PreCheckClose;
public event EventHandler PreCheckClose
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                m_PreCheckClose += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                m_PreCheckClose -= value;
            }
        }

        /// <summary>
        /// Event that is raised when the <see cref="PreCheckController">PreCheckController</see>
        /// makes a refresh request.
        /// </summary>
                private EventHandler m_PreCheckRefresh;
public event EventHandler PreCheckRefresh
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                m_PreCheckRefresh += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                m_PreCheckRefresh -= value;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// This is internal, so only this assembly can read or set which product launched the
        /// pre-check.
        /// </summary>
        internal eldefen.Common.Library.ProductInfo.Applications CallingProduct { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        public int ApplicationIdentifier { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        public string ThirdPartySourceName { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        public AvailablePlugin DestinationPlugin { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// The private setter means the destination plugin code can only be set from inside this
        /// class, such as in the constructor that takes it.
        /// </summary>
        public string DestinationPluginCode { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }

        public IWin32Window OwnerWindow { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        public MercOrders MercOrders { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]internal set; }

        /// <summary>
        /// This is an auto-property and does not read m_strSourceXmlPath, so the two can hold
        /// different values.
        /// </summary>
        internal string SourceXmlPath { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// This is an auto-property and does not read m_strTemporaryDirectory, so the two can hold
        /// different values.
        /// </summary>
        internal string TemporaryDirectory { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }

        /// <summary>
        /// Gets the path of the directory that contains the XAP.
        /// </summary>
        /// <param name="hostPath">The identifier of the path to obtain.</param>
        /// <returns>The full path to the directory that contains the desired path.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetHostPath(HostPath hostPath)
        {
            string strPath;
            return m_hostPaths.TryGetValue(hostPath, out strPath) ? strPath : null;
        }
        private readonly Dictionary<HostPath, string> m_hostPaths = new Dictionary<HostPath, string>();

        /// <summary>
        /// This is read-only. The plugin controller can only be replaced through
        /// LoadPluginController.
        /// </summary>
        public PrecheckPluginController PluginController
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // This returns the field itself, so callers share the instance the host holds.
                return m_precheckPluginController;
            }
        }

        /// <summary>
        /// Sets the path GetHostPath gives for the HostPath.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetHostPath(HostPath hostPath, string strPath)
        {
            m_hostPaths[hostPath] = strPath;
        }

        /// <summary>
        /// Gets a value indicating whether or not to show cancel confirmation upon exit.
        /// </summary>
        public bool IsCancelConfirmationRequired { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]private set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Mercury.PreCheck.Controllers.PreCheckController">PreCheckController</see>
        /// class.
        /// </summary>
        /// <param name="strDestinationPluginCode">The destination plugin code.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreCheckController(string strDestinationPluginCode)
        {
            DestinationPluginCode = strDestinationPluginCode;
            m_state = new Dictionary<string, object>();
            m_pages = new List<PrecheckPage>();
            AddendaFiles = new List<AddendaFile>();
            IsCancelConfirmationRequired = true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// This is virtual so derived controllers can react to state changes. An override should
        /// call base to keep any raising done here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnStateItemChanged(StateItemChangedEventArgs e)
        {
            m_StateItemChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Raises the Refresh event of the current <see cref="PrecheckMessaging">PrecheckMessanging</see>
        /// object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestRefresh()
        {
            OnPreCheckRefresh();
        }

        /// <summary>
        /// Handles the RunReview event of <see cref="PrecheckMessaging">PrecheckMessanging</see> 
        /// object.
        /// </summary>
        /// <param name="sender">The parameter is not used.</param>
        /// <param name="e">The parameter is not used.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void m_oMessenger_RunReview(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Raises the <see cref="PreCheckRefresh">PreCheckRefresh</see> event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPreCheckRefresh()
        {
            m_PreCheckRefresh?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Creates random directory in the temporary directory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateTemporaryDirectory()
        {
            m_strTemporaryDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(m_strTemporaryDirectory);
            TemporaryDirectory = m_strTemporaryDirectory;
            SetHostPath(HostPath.TemporaryDirectory, m_strTemporaryDirectory);
        }

        /// <summary>
        /// Loads the DelvieryPluginController that implements the IPrecheckPluginHost interface from
        /// the dll that the configuration file points to.
        /// </summary>
        /// <returns>
        /// True when the <see cref="PrecheckPluginController">PrecheckPluginController</see> 
        /// is loaded successfully, false otherwise.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool LoadPluginController()
        {
            // The destination plug-in among the available plug-ins (AvailablePlugins.xml), its
            // configuration, and its pre-check pages made from the plug-in's assembly for this host.
            AvailablePluginConfiguration available = AvailablePluginConfiguration.Load(AvailablePluginsPath ?? AvailablePluginConfiguration.AvailablePluginsXmlPath, false);
            DestinationPlugin = available == null ? null : available.FindPluginByCode(DestinationPluginCode);
            if (DestinationPlugin == null)
                return false;
            m_destinationPluginConfig = PluginConfiguration.FromAvailablePlugin(DestinationPlugin);
            m_precheckPluginController = new PrecheckPluginController(this);
            m_pages.Clear();
            string strAssemblyPath = Path.Combine(Path.GetDirectoryName(DestinationPlugin.AvailablePluginsPath), DestinationPlugin.AssemblyPath);
            foreach (PluginPageConfiguration pageConfig in (m_destinationPluginConfig.PrecheckPages ?? new PluginPrecheckPageConfigurationCollection()).OrderBy(p => p.Index))
            {
                string strPath = String.IsNullOrEmpty(pageConfig.AssemblyPath) ? strAssemblyPath : Path.Combine(Path.GetDirectoryName(strAssemblyPath), Path.GetFileName(pageConfig.AssemblyPath.Replace('\\', '/')));
                Type pageType = System.Reflection.Assembly.LoadFrom(strPath).GetType(pageConfig.TypeName, true);
                PrecheckPluginPageBase page = (PrecheckPluginPageBase)Activator.CreateInstance(pageType, (IPrecheckPluginHost)this);
                page.Index = pageConfig.Index;
                page.Name = pageConfig.Name;
                m_precheckPluginController.Pages.Add(page);
                m_pages.Add(new PrecheckPage { Index = pageConfig.Index, Name = pageConfig.Name, IsEnabled = true });
            }
            return m_pages.Count > 0;
        }

        /// <summary>
        /// The AvailablePlugins.xml the destination plug-in is looked up in; null for the
        /// delivery's own (AvailablePluginConfiguration.AvailablePluginsXmlPath).
        /// </summary>
        public string AvailablePluginsPath { get; set; }

        /// <summary>
        /// Gets a generic item from the State dictionary.
        /// </summary>
        /// <typeparam name="T">The type of the item to obtain.</typeparam>
        /// <param name="strKey">The key of the generic item to obtain.</param>
        /// <returns>A generic object containing the data for the key.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetStateItem<T>(string strKey)
        {
            object item;
            return m_state.TryGetValue(strKey, out item) && item is T ? (T)item : default(T);
        }

        /// <summary>
        /// Sets a generic item from the State dictionary.
        /// </summary>
        /// <typeparam name="T">The type of the item to set.</typeparam>
        /// <param name="strKey">The key of the generic item to set.</param>
        /// <param name="item">The item to set the generic item to.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetStateItem<T>(string strKey, T item)
        {
            StateItemChangeType changeType = m_state.ContainsKey(strKey) ? StateItemChangeType.Changed : StateItemChangeType.Added;
            m_state[strKey] = item;
            OnStateItemChanged(new StateItemChangedEventArgs(strKey, changeType, item));
        }

        /// <summary>
        /// Closes the Pre-Check dialog without requesting cancel confirmation.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ForceCloseWithoutCancelConfirmation()
        {
            m_bForcedCloseInProgress = true;
            DisableCancelConfirmation();
            OnWizardClose(EventArgs.Empty);
        }

        /// <summary>
        /// Gets the merc order selected in the data grid.
        /// </summary>
        /// <returns>
        /// A <see cref="MercOrder">MercOrder</see> object containing 
        /// the initial order information.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MercOrder GetSelectedOrder()
        {
            return m_selectedOrder;
        }

        /// <summary>
        /// Sets the active page in the Pre-Check window to the first pag
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ActivateFirstPage()
        {
            PrecheckPage first = m_pages.FirstOrDefault(p => p.IsEnabled);
            if (first != null)
                SwapPages(GetCurrentPage(), GetPage(first), m_currentPage, first);
        }

        /// <summary>
        /// Returns the current page
        /// </summary>
        /// <returns>The current page</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrecheckPluginPageBase GetCurrentPage()
        {
            return GetPage(m_currentPage);
        }

        /// <summary>
        /// Navigates to the next available page.
        /// </summary>
        /// <returns>True when the navigate checks pass.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool NavigateForward()
        {
            // The first step opens the pre-check on the report (refused when its checks fail);
            // after it, the current page must let the user on before the next page is shown.
            if (m_currentPage == null)
            {
                if (!InitiatePrecheckTransaction())
                    return false;
                ActivateFirstPage();
                return m_currentPage != null;
            }
            if (!GetCurrentPage().NavigateForward())
                return false;
            Navigate();
            return true;
        }

        /// <summary>
        /// Both the plugin pages and the wizard pages are passed in, so the outgoing and incoming
        /// views can be handled as a pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SwapPages(PrecheckPluginPageBase currentPluginPage, PrecheckPluginPageBase newPluginPage, PrecheckPage currentWizardPage, PrecheckPage newWizardPage)
        {
            m_currentPage = newWizardPage;
            m_ChangePage?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The three out values describe the target page. They are only meaningful when the method
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool GetNextPageInfo(out int index, out PrecheckPage page, out PrecheckPluginPageBase newPage)
        {
            // Index 0 and null pages mean there is no next page.
            index = m_pages.FindIndex(p => p.IsEnabled && m_pages.IndexOf(p) > m_pages.IndexOf(m_currentPage));
            page = index < 0 ? null : m_pages[index];
            newPage = GetPage(page);
            if (index < 0)
                index = 0;
            return page != null;
        }

        /// <summary>
        /// This maps a wizard page entry to the plugin page that shows it (by index); null for no
        /// page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PrecheckPluginPageBase GetPage(PrecheckPage wizardPage)
        {
            return wizardPage == null || m_precheckPluginController == null ? null : m_precheckPluginController.Pages.FirstOrDefault(p => p.Index == wizardPage.Index);
        }

        /// <summary>
        /// Navigates to the <see cref="PrecheckPage">wizard page</see> while raising its navigation
        /// events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Navigate()
        {
            int index;
            PrecheckPage page;
            PrecheckPluginPageBase newPage;
            if (GetNextPageInfo(out index, out page, out newPage))
                SwapPages(GetCurrentPage(), newPage, m_currentPage, page);
            else
            {
                // past the last page: the pre-check is complete, recorded on its order
                DisableCancelConfirmation();
                DeliveryPluginUtility.RecordPreCheckComplete(this);
                m_PreCheckFinished?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// This is virtual so subclasses can hook the close. It is separate from OnPreCheckRefresh
        /// and the close events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnWizardClose(EventArgs e)
        {
            m_PreCheckClose?.Invoke(this, e);
        }

        /// <summary>
        /// Opens the pre-check on the source report: it must be a report the pre-check can read,
        /// with a major form, and its file number (the major form's FILENUMBER) must be one of the
        /// user's orders on Mercury, which becomes the selected order. Else false, with the reason
        /// in RefusalReason.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool InitiatePrecheckTransaction()
        {
            TotalXmlData data;
            try
            {
                data = GetXmlData(SourceXmlPath);
            }
            catch (Exception ex)
            {
                RefusalReason = String.Format("The report {0} cannot be read: {1}", SourceXmlPath, ex.Message);
                return false;
            }
            if (data.MajorForm == null)
            {
                RefusalReason = String.Format("The report {0} has no major form to pre-check.", SourceXmlPath);
                return false;
            }
            string strFileNumber = data.MajorForm.TryGetFieldValue("FILENUMBER");
            try
            {
                MercOrders.SearchByReferenceFileNumber(strFileNumber, 0, false);
            }
            catch (Exception ex)
            {
                RefusalReason = "Mercury refused the order search: " + ex.Message;
                return false;
            }
            if (String.IsNullOrEmpty(strFileNumber) || MercOrders.Count == 0)
            {
                RefusalReason = String.Format("No Mercury order has the report's file number '{0}'.", strFileNumber);
                return false;
            }
            SetSelectedOrder(MercOrders[0], false);
            // the order the pre-check is recorded on: the first of the file number's orders
            DeliveryPluginUtility.Orders = MercOrders;
            View.TrackingData.ReferenceFileNumber = strFileNumber;
            View.TrackingData.ReportSequenceNumber = 1;
            View.TrackingData.DeliveryReportInfo.OrderIdentifier = MercOrders[0].OrderID;
            SetStateItem(DeliveryPluginStateKeys.OrderNumber, strFileNumber);
            SetHostPath(HostPath.SourceXml, SourceXmlPath);
            return true;
        }

        /// <summary>
        /// Why the pre-check refused the report (InitiatePrecheckTransaction); null when it did not.
        /// </summary>
        public string RefusalReason { get; private set; }

        /// <summary>
        /// Stops the pre-check running under this controller (asks it to cancel and close).
        /// </summary>
        public void StopExecution()
        {
            RequestCancel();
        }

        /// <summary>
        /// Sets a value indicating whether to show a prompt confirming a cancel request exit
        /// events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnableCancelConfirmation()
        {
            IsCancelConfirmationRequired = true;
        }

        /// <summary>
        /// Sets a value indicating whether to show a prompt confirming a cancel request exit
        /// events.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DisableCancelConfirmation()
        {
            IsCancelConfirmationRequired = false;
        }

        /// <summary>
        /// As written, this is always false, whatever the destination plugin is.
        /// </summary>
        public bool ThirdPartyDelivery
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// As written, this is always false.
        /// </summary>
        public bool XmlOnlyDelivery
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The destination plug-in's name; null before LoadPluginController has found it.
        /// </summary>
        public string PluginName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return DestinationPlugin?.Name;
            }
        }

        /// <summary>
        /// The destination plug-in's configuration, loaded by LoadPluginController.
        /// </summary>
        public PluginConfiguration DestinationPluginConfig
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_destinationPluginConfig;
            }
        }

        /// <summary>
        /// Requests cancel and exit on the <see cref="PrecheckPluginController">Precheck Plugin Controller</see>
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestCancel()
        {
            OnWizardClose(EventArgs.Empty);
        }

        /// <summary>
        /// Updates the specified page's state.
        /// </summary>
        /// <param name="strPageName">The page to update.</param>
        /// <param name="bEnabled">
        /// True if the plugin is to be enabled, false 
        /// otherwise.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePageEnabled(string strPageName, bool bEnabled)
        {
        }

        /// <summary>
        /// Updates the specified page's state.
        /// </summary>
        /// <param name="strPageName">The page to update.</param>
        /// <param name="bEnabled">
        /// True if the plugin is to be enabled, false 
        /// otherwise.
        /// </param>
        /// <param name="bDeactivateDestinationPage">Description not provided.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdatePageEnabled(string strPageName, bool bEnabled, bool bDeactivateDestinationPage)
        {
        }

        /// <summary>
        /// Returns true if a given page Name is enabled
        /// </summary>
        /// <param name="strPageName">The given page name</param>
        /// <returns>True is the page is enabled, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsPageEnabled(string strPageName)
        {
            return false;
        }

        /// <summary>
        /// Raises the <see cref="DeliveryPluginEvent">DeliveryPluginEvent</see> event which
        /// is caught by plugins to update the Pre-Check
        /// state.
        /// </summary>
        /// <param name="sender">The object that is raising the event.</param>
        /// <param name="e">
        /// A <see cref="Mercury.DeliveryPlugin.Common.DeliveryPluginEventArgs">
        /// DeliveryPluginEventArgs</see> class containing
        /// a flag and any relevant data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RaiseDeliveryPluginEvent(object sender, DeliveryPluginEventArgs e)
        {
        }

        /// <summary>
         /// Raises the <see cref="DeliveryPluginButtonChanged">DeliveryPluginButtonChanged</see> event
         /// that is caught my the Precheck Form that updates the ribbon bar.
         /// </summary>
         /// <param name="sender">The object that is raising the event.</param>
         /// <param name="e">
         /// A <see cref="DeliveryPluginButtonChangedEventArgs">
         /// DeliveryPluginButtonChangedEventArgs</see> class containing
         /// the button state data.
         /// </param>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public void RaiseDeliveryPluginButtonChanged(object sender, DeliveryPluginButtonChangedEventArgs e)
        {
        }

        /// <summary>
        /// Unlike the two Raise methods above it, this takes plain EventArgs, because
        /// StepInformationChanged carries no data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RaiseStepInformationChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Update the back button state
        /// </summary>
        /// <param name="bEnabled">Enabled value</param>
        /// <param name="strText">Text value</param>
        /// <param name="bVisible">Visible value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateBackButton(bool? bEnabled, string strText, bool? bVisible)
        {
        }

        /// <summary>
        /// Update the next button state
        /// </summary>
        /// <param name="bEnabled">Enabled value</param>
        /// <param name="strText">Text value</param>
        /// <param name="bVisible">Visible value</param>
        /// <param name="bForceTextChange">
        /// Bypasses check of whether strText is already in buttonNext.Tag as it might have a string that
        /// causes the text to be overrode correctly, but existing code may change the text.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateNextButton(bool? bEnabled, string strText, bool? bVisible, bool bForceTextChange)
        {
        }

        /// <summary>
        /// Update the cancel button state
        /// </summary>
        /// <param name="bEnabled">Enabled value</param>
        /// <param name="strText">Text value</param>
        /// <param name="bVisible">Visible value</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateCancelButton(bool? bEnabled, string strText, bool? bVisible)
        {
        }

        /// <summary>
        /// Removes a value from the state
        /// </summary>
        /// <param name="strKey">The key to remove.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveStateItem(string strKey)
        {
            object item;
            if (m_state.TryGetValue(strKey, out item) && m_state.Remove(strKey))
                OnStateItemChanged(new StateItemChangedEventArgs(strKey, StateItemChangeType.Removed, item));
        }

        /// <summary>
        /// This pairs with DisableNavigation. Calls are not counted, so one Enable undoes any
        /// number of Disable calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnableNavigation()
        {
        }

        /// <summary>
        /// See EnableNavigation. There is no nesting between the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DisableNavigation()
        {
        }

        /// <summary>
        /// Sets the Selected Order and tries to download the Xml Data
        /// </summary>
        /// <param name="selectedOrder">The selected MercOrder</param>
        /// <param name="TryDownload">
        /// True to try and download (default is true)
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSelectedOrder(MercOrder selectedOrder, bool TryDownload = true)
        {
            m_selectedOrder = selectedOrder;
        }

        /// <summary>
        /// Clears the SelectedOrder
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearSelectedOrder()
        {
            m_selectedOrder = null;
        }

        /// <summary>
        /// Return a true if current page has the queried interface
        /// </summary>
        /// <param name="query">Current Page Query</param>
        /// <returns>True if current page has the queried interface</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool QueryCurrentPage(CurrentPageQuery query)
        {
            return false;
        }

        /// <summary>
        /// Gets the XmlData
        /// </summary>
        /// <param name="totalXmlPath">The path to the Xml Data</param>
        /// <returns>TotalXmlData parsed from the Total Xml file</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TotalXmlData GetXmlData(string totalXmlPath)
        {
            return new TotalXmlData(totalXmlPath);
        }

        /// <summary>
        /// Gets the Source Plugin
        /// </summary>
        public AvailablePlugin SourcePlugin { [MethodImpl(MethodImplOptions.NoInlining)]get { return default(AvailablePlugin); } }

        /// <summary>
        /// Gets the Source Plugin Configuration
        /// </summary>
        public PluginConfiguration SourcePluginConfig { [MethodImpl(MethodImplOptions.NoInlining)]get { return default(PluginConfiguration); } }

        /// <summary>
        /// Gets or sets an additional list of local AddendaFiles that are not part of the TotalXmlData
        /// </summary>
        public List<AddendaFile> AddendaFiles { [MethodImpl(MethodImplOptions.NoInlining)]get; [MethodImpl(MethodImplOptions.NoInlining)]set; }
        #endregion

        #region Services

        /// <summary>
        /// Raised when a service makes a pre-check operation request.
        /// </summary>
        public event EventHandler<DeliveryPluginEventArgs> DeliveryPluginEvent;

        /// <summary>
        /// Raised when a service requests a pre-check button change.
        /// </summary>
        public event EventHandler<DeliveryPluginButtonChangedEventArgs> DeliveryPluginButtonChanged;

        /// <summary>
        /// Raised when a service raises a step information change.
        /// </summary>
        public event EventHandler StepInformationChanged;

        /// <summary>
        /// Gets a copy of Xml Data for the Xap.
        /// </summary>
        /// <returns>The parsed Xml data for the Xap.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TotalXmlData GetXapData()
        {
            return GetXmlData(GetHostPath(HostPath.SourceXml));
        }

        /// <summary>
        /// Gets the current and upper bound step information.
        /// </summary>
        /// <returns>A Tuple object containing step information.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Mercury.Library.Tuple<int, int> GetStepInfo()
        {
            return new Mercury.Library.Tuple<int, int>(m_pages.IndexOf(m_currentPage) + 1, m_pages.Count);
        }

        /// <summary>
        /// Stores a page in the XAP locally.
        /// </summary>
        /// <param name="page">The page in the XAP to be stored locally.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Store(PluginPageConfiguration page)
        {
        }

        /// <summary>
        /// Predicate to test to see if the page does not exist locally.
        /// </summary>
        /// <param name="page">
        /// A <see cref="PluginPageConfiguration">PluginPageConfiguration</see> object containing
        /// the information for the page to be tested.
        /// </param>
        /// <returns>True finding page, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PluginPageNotFound(PluginPageConfiguration page)
        {
            return false;
        }

        /// <summary>
        /// Removes the specified page.
        /// </summary>
        /// <param name="page">The page to remove.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemovePage(PluginPageConfiguration page)
        {
        }

        /// <summary>
        /// Predicate to test for a specified page's name.
        /// </summary>
        /// <param name="p">
        /// A <see cref="PrecheckPage">PrecheckPage</see> instance to test.
        /// </param>
        /// <returns>True if names match, false otherwise.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool PrecheckPageNameMatches(PrecheckPage p)
        {
            return false;
        }
        #endregion
    }
}
