using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;

using eldefen.Utilities;
using eldefen.Common.Library;
using eldefen.Common.Library.ProductCatalog;
using eldefen.Appraisal.XmlData;
using eldefen.Appraisal.Report;
using Mercury.Library;
using Mercury.Library.LibraryConfiguration;
using Mercury.Orders;
using Mercury.Review;
using Mercury.DeliveryPlugin;
using Mercury.DeliveryPlugin.Configuration;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;
using Mercury.Delivery.Plugins;
using Mercury.Delivery.Model;

using DotNetBarManager = DevComponents.DotNetBar.DotNetBarManager;

namespace Mercury.Delivery.Controllers
{
    /// <summary>
    /// Controls the delivery process. Hosts the plugins.
    /// </summary>
    internal partial class DeliveryWizardController :
        IDeliveryPluginHost,
        IDisposable
    {
        #region Private Fields
        private PluginConfiguration m_sourcePluginConfig = null;
        private DeliveryPluginController m_sourcePluginController = null;

        private PluginConfiguration m_destinationPluginConfig = null;
        private DeliveryPluginController m_destinationPluginController = null;

        private List<DeliveryWizardPage> m_pages = null;
        private DeliveryWizardPage m_currentPage = null;
        private Dictionary<string, object> m_state = null;

        private int m_nApplicationIdentifier = 0;
        private bool m_bInitialDelivery = false;
        private bool m_bForcedCloseInProgress = false;
        private bool m_bPromptedForSuggestedPlugin = false;
        private bool m_bAIReadyCreated = false;

        private MercOrder m_selectedOrder = null;
        /// <summary>
        /// Static, so every controller instance in the process shares this one lock for its xap
        /// state and data.
        /// </summary>
        private static object m_xapLock = new object();

        /// <summary>
        /// Defaults to OriginalCopy because that member is 0.
        /// </summary>
        private XapState m_xapState;
        private TotalXmlData m_xmlData;
        private TotalXmlData m_xmlDataSnapShot;

        private string m_strTemporaryDirectory;
        private string m_strWorkingXapPath;
        private string m_strSourceZapPath;
        private string m_strSourceXmlPath;
        private string m_strSourcePdfPath;

        private EventHandler m_wizardFinished;
        private EventHandler m_wizardClose;
        private EventHandler<NavigationEnabledEventArgs> m_navigationEnabledChanged;
        private EventHandler<StateItemChangedEventArgs> m_stateItemChanged;
        private EventHandler<DeliveryPluginEventArgs> m_deliveryPluginEvent;
        private EventHandler<DeliveryPluginButtonChangedEventArgs> m_deliveryPluginButtonChanged;
        private EventHandler m_stepInformationChanged;
        #endregion

        #region Private PROPERTIES

        internal DeliveryWizardPage CurrentPage
        {
            get { return m_currentPage; }
        }

        internal IUpdateWizardButtons UpdateWizardButtons { get; set; }

        internal string TemporaryDirectory
        {
            get { return m_strTemporaryDirectory; }
            set { m_strTemporaryDirectory = value; }
        }

        internal string WorkingXapPath
        {
            get { return m_strWorkingXapPath; }
            set { m_strWorkingXapPath = value; }
        }

        internal string SourceZapPath
        {
            get { return m_strSourceZapPath; }
            set { m_strSourceZapPath = value; }
        }

        internal string SourceXmlPath
        {
            get { return m_strSourceXmlPath; }
            set { m_strSourceXmlPath = value; }
        }

        internal string SourcePdfPath
        {
            get { return m_strSourcePdfPath; }
            set { m_strSourcePdfPath = value; }
        }

        internal string OriginalCopyXapPath { get; set; }

        public string SourcePluginCode { get; private set; }
        public string DestinationPluginCode { get; private set; }

        public bool IsCancelConfirmationRequired { get; private set; } = false;

        public DeliveryPluginController SourcePluginController
        {
            get { return m_sourcePluginController; }
        }

        public DeliveryPluginController DestinationPluginController
        {
            get { return m_destinationPluginController; }
        }

        #endregion Private PROPERTIES

        #region IDeliveryPluginHost Events
        public event EventHandler WizardFinished
        {
            add { m_wizardFinished = (EventHandler)EventHandler.Combine(m_wizardFinished, value); }
            remove { m_wizardFinished = (EventHandler)EventHandler.Remove(m_wizardFinished, value); }
        }

        public event EventHandler WizardClose
        {
            add { m_wizardClose = (EventHandler)EventHandler.Combine(m_wizardClose, value); }
            remove { m_wizardClose = (EventHandler)EventHandler.Remove(m_wizardClose, value); }
        }

        public event EventHandler<NavigationEnabledEventArgs> NavigationEnabledChanged
        {
            add { m_navigationEnabledChanged = (EventHandler<NavigationEnabledEventArgs>)EventHandler<NavigationEnabledEventArgs>.Combine(m_navigationEnabledChanged, value); }
            remove { m_navigationEnabledChanged = (EventHandler<NavigationEnabledEventArgs>)EventHandler<NavigationEnabledEventArgs>.Remove(m_navigationEnabledChanged, value); }
        }

        #endregion IDeliveryPluginHost Events

        #region Constructors

        public DeliveryWizardController(string strSourcePluginCode, string strDestinationPluginCode)
        {
            SourcePluginCode = strSourcePluginCode;
            DestinationPluginCode = strDestinationPluginCode;

            m_sourcePluginController = new DeliveryPluginController(this);
            m_destinationPluginController = new DeliveryPluginController(this);
        }

        #endregion Constructors

        #region Events
        /// <summary>
        ///	Occurs when a new state variable is set or an existing state variable is changed.
        ///	</summary>
        public event EventHandler<StateItemChangedEventArgs> StateItemChanged
        {
            add { m_stateItemChanged = (EventHandler<StateItemChangedEventArgs>)EventHandler<StateItemChangedEventArgs>.Combine(m_stateItemChanged, value); }
            remove { m_stateItemChanged = (EventHandler<StateItemChangedEventArgs>)EventHandler<StateItemChangedEventArgs>.Remove(m_stateItemChanged, value); }
        }
        #endregion Events

        #region IDeliveryPluginHost Properties

        public bool ThirdPartyDelivery { get; private set; } = false;

        public string ThirdPartySourceName { get; set; }

        public bool XmlOnlyDelivery { get; private set; } = false;

        public IWin32Window OwnerWindow { get; set; }

        public MercOrders MercOrders { get; private set; } = null;

        /// <summary>
        /// SourcePlugin must be a PluginBase. Otherwise the cast yields null and reading Name
        /// throws.
        /// </summary>
        public string PluginName { get { return (this.SourcePlugin ?? this.DestinationPlugin)?.Name; } }

        public AvailablePlugin SourcePlugin { get; private set; } = null;

        public PluginConfiguration SourcePluginConfig { get { return m_sourcePluginConfig; } }

        public AvailablePlugin DestinationPlugin { get; private set; } = null;

        public PluginConfiguration DestinationPluginConfig { get { return m_destinationPluginConfig; } }

        public ProductInfo.Applications CallingProduct { get; set; } = ProductInfo.Applications.Solo;
 
        public int ApplicationIdentifier
        {
            get { return m_nApplicationIdentifier; }
            set { m_nApplicationIdentifier = value; }
        }

        public string GetHostPath(HostPath hostPath)
        {

            // The temporary folder, the working XAP and the report the wizard was started on (its
            // original copy, XML and PDF) map to a stored path. Every other value yields null.
            switch (hostPath)
            {
                case (HostPath.TemporaryDirectory):
                    return TemporaryDirectory;
                case (HostPath.WorkingXap):
                    return WorkingXapPath;
                case (HostPath.SourceZap):
                    return OriginalCopyXapPath;
                case (HostPath.SourceXml):
                    return SourceXmlPath;
                case (HostPath.SourcePdf):
                    return SourcePdfPath;
                default:
                    return null;
            }
        }

        public void SetHostPath(HostPath hostPath, string strPath)
        {

            // The temporary folder and the working XAP (the package a step opens to work on) can be
            // set here. Every other value leaves all paths unchanged.
            switch (hostPath)
            {
                case (HostPath.TemporaryDirectory):
                    TemporaryDirectory = strPath;
                    break;
                case (HostPath.WorkingXap):
                    WorkingXapPath = strPath;
                    break;
            }
        }

        public List<AddendaFile> AddendaFiles { get; set; } = null;

        public event EventHandler<DeliveryPluginEventArgs> DeliveryPluginEvent
        {
            add { m_deliveryPluginEvent = (EventHandler<DeliveryPluginEventArgs>)EventHandler<DeliveryPluginEventArgs>.Combine(m_deliveryPluginEvent, value); }
            remove { m_deliveryPluginEvent = (EventHandler<DeliveryPluginEventArgs>)EventHandler<DeliveryPluginEventArgs>.Remove(m_deliveryPluginEvent, value); }
        }

        public event EventHandler<DeliveryPluginButtonChangedEventArgs> DeliveryPluginButtonChanged
        {
            add { m_deliveryPluginButtonChanged = (EventHandler<DeliveryPluginButtonChangedEventArgs>)EventHandler<DeliveryPluginButtonChangedEventArgs>.Combine(m_deliveryPluginButtonChanged, value); }
            remove { m_deliveryPluginButtonChanged = (EventHandler<DeliveryPluginButtonChangedEventArgs>)EventHandler<DeliveryPluginButtonChangedEventArgs>.Remove(m_deliveryPluginButtonChanged, value); }
        }

        public event EventHandler StepInformationChanged
        {
            add { m_stepInformationChanged = (EventHandler)EventHandler.Combine(m_stepInformationChanged, value); }
            remove { m_stepInformationChanged = (EventHandler)EventHandler.Remove(m_stepInformationChanged, value); }
        }

        #endregion IDeliveryPluginHost Properties

        #region IDeliveryPluginHost Methods

        /// <summary>
        /// Cancels pressed, attempt to close
        /// </summary>
        public void RequestCancel()
        {
            eldefen.Common.Forms.WaitDialog.Close();
            this.OnWizardClose(EventArgs.Empty);
        }

        /// <summary>
        /// Update a page's enabled state.
        /// </summary>
        /// <param name="strPageName">Name of the page.</param>
        /// <param name="bEnabled">Set enabled state.</param>
        public void UpdatePageEnabled(string strPageName, bool bEnabled)
        {
            DeliveryWizardPage _page = m_pages.Find(p => p.Name == strPageName);

            if (_page != null)
            {
                // An unknown page name is only logged, and no page is changed.
                _page.Enabled = bEnabled;
            }
            else
            {
                Logger.Write("Delivery", "There is no page named '" + strPageName + "' to enable/disable - defaulting to enable", LogPriority.Warning);
            }
        }

        /// <summary>
        /// Update a page's enabled state.
        /// </summary>
        /// <param name="strPageName">Name of the page.</param>
        /// <param name="bEnabled">Set enabled state.</param>
        /// <param name="bRemoveFromDestination">Remove page from destination plugin.</param>
        public void UpdatePageEnabled(string strPageName, bool bEnabled, bool bRemoveFromDestination)
        {
            DeliveryWizardPage _page = m_pages.Find(p => p.Name == strPageName);

            if (_page != null)
            {
                _page.Enabled = bEnabled;

                // This overload can only set RemoveFromDestination. Passing false leaves an
                // earlier true in place.
                if (bRemoveFromDestination)
                {
                    _page.RemoveFromDestination = true;
                }
            }
            else
            {
                Logger.Write("Delivery", "There is no page named '" + strPageName + "' to enable/disable - defaulting to enable", LogPriority.Warning);
            }
        }

        /// <summary>
        /// Check a page's enabled state.
        /// </summary>
        /// <param name="strPageName">Name of the page.</param>
        /// <returns>True if the page is enabled.</returns>
        public bool IsPageEnabled(string strPageName)
        {
            var _page = m_pages.Find(p => p.Name == strPageName);

            if (_page != null)
            {
                return _page.Enabled;
            } else
            {
                Logger.Trace("SetPageEnable: There is no page named " + strPageName);
                // An unknown page name counts as disabled.
                return false;
            }
        }

        /// <summary>
        /// Sends a DeliveryPluginEventArgs to the host and all other plugins.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The delivery plugin event.</param>
        public void RaiseDeliveryPluginEvent(object sender, DeliveryPluginEventArgs e)
        {
            // The host's own handler runs before external subscribers, so they see any Args and
            // Handled values it has set.
#if DELIVERY_ACTION_PROTOCOL
            DeliveryWizardController_DeliveryPluginEvent(sender, e);
#endif
            if (m_deliveryPluginEvent != null) m_deliveryPluginEvent(sender, e);
        }

        /// <summary>
        ///  Sends a DeliveryPluginButtonChangedEventArgs to the host and all other plugins.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The delivery plugin button changed event.</param>
        public void RaiseDeliveryPluginButtonChanged(object sender, DeliveryPluginButtonChangedEventArgs e)
        {
            if (m_deliveryPluginButtonChanged != null) m_deliveryPluginButtonChanged(sender, e);
        }

        /// <summary>
        /// Sends an EventArgs to the host and all other plugins
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <param name="e">The event args.</param>
        public void RaiseStepInformationChanged(object sender, EventArgs e)
        {
            if (m_stepInformationChanged != null) m_stepInformationChanged(sender, e);
        }

        /// <summary>
        /// Update the back button on the current page.
        /// </summary>
        /// <param name="bEnabled">Enable the button if true. Use null to skip this action.</param>
        /// <param name="strText">Set the button's text. Use null to skip this action.</param>
        /// <param name="bVisible">Make the button visible to the user. Use null to skip this action.</param>
        /// <remarks>Any button's text that contains " &gt;" will be changed to " &lt;"</remarks>
        public void UpdateBackButton(bool? bEnabled, string strText, bool? bVisible)
        {
            if (UpdateWizardButtons != null)
                UpdateWizardButtons.UpdateBackButton(bEnabled, strText, bVisible);
        }

        /// <summary>
        /// Update the next button on the current page.
        /// </summary>
        /// <param name="bEnabled">Enable the button if true. Use null to skip this action.</param>
        /// <param name="strText">Set the button's text. Use null to skip this action.</param>
        /// <param name="bVisible">Make the button visible to the user. Use null to skip this action.</param>
        /// <remarks>Only buttons whose text contains " &lt;" or " &gt;" will be changed to " &gt;".</remarks>
        public void UpdateNextButton(bool? bEnabled, string strText, bool? bVisible, bool bForceTextChange)
        {
            if (UpdateWizardButtons != null)
                UpdateWizardButtons.UpdateNextButton(bEnabled, strText, bVisible, bForceTextChange);
        }

        /// <summary>
        /// Update the destination cancel button on the current page.
        /// </summary>
        /// <param name="bEnabled">Enable the button if true. Use null to skip this action.</param>
        /// <param name="strText">Set the button's text. Use null to skip this action.</param>
        /// <param name="bVisible">Make the button visible to the user. Use null to skip this action.</param>
        public void UpdateCancelButton(bool? bEnabled, string strText, bool? bVisible)
        {
            if (UpdateWizardButtons != null)
                UpdateWizardButtons.UpdateCancelButton(bEnabled, strText, bVisible);
        }

        /// <summary>
        /// Retrieve a state item.
        /// </summary>
        /// <param name="strKey">Name (or key) of the state item.</param>
        /// <returns>State item associated with "key".</returns>
        public T GetStateItem<T>(string strKey)
        {
            // A missing key returns default(T). A stored value of a different type throws on the
            // cast, for example a boxed int read as long.
            if (m_state.ContainsKey(strKey))
                return (T)m_state[strKey];
            else
                return default(T);
        }

        /// <summary>
        /// Set (or create) a state item. If the item already exists, it will be replaced with the new "item" value.
        /// </summary>
        /// <param name="strKey">Name (or key) of the state item.</param>
        /// <param name="item">The state item to set.</param>
        /// <remarks>
        ///	Fires the StateItemChanged event.
        /// </remarks>
        public void SetStateItem<T>(string strKey, T item)
        {

            if (m_state.ContainsKey(strKey))
            {
                // Uses object.Equals, so an equal value fires no event. Setting null on a key that
                // already holds null does nothing.
                bool bIsDirty = !Equals(m_state[strKey], item);

                if (bIsDirty)
                {
                    object oldItem = m_state[strKey];
                    m_state[strKey] = item;

                    OnStateItemChanged(new StateItemChangedEventArgs(strKey, StateItemChangeType.Changed, item));
                }
            }
            else
            {
                // A new key always fires, with null as the old value, even when the new value is
                // null.
                m_state[strKey] = item;

                OnStateItemChanged(new StateItemChangedEventArgs(strKey, StateItemChangeType.Added, item));
            }
        }

        /// <summary>
        /// Remove a state item.
        /// </summary>
        /// <param name="strKey">The name (or key) of the state item.</param>
        /// <remarks>
        ///	Fires the StateItemChanged event.
        /// </remarks>
        public void RemoveStateItem(string strKey)
        {
            if (m_state.ContainsKey(strKey))
            {
                var oldValue = m_state[strKey];
                m_state.Remove(strKey);

                OnStateItemChanged(new StateItemChangedEventArgs(strKey, StateItemChangeType.Removed, null));
            }
        }

        /// <summary>
        /// Removes all state items.
        /// </summary>
        /// <remarks>
        ///	Fires the StateItemChanged event for each state item removed.
        /// </remarks>
        public void ClearStateItems()
        {
            // The keys are copied first because removing entries while enumerating the dictionary
            // would throw.
            List<string> keys = new List<string>(m_state.Keys);

            foreach (string key in keys)
            {
                RemoveStateItem(key);
            }
        }

        /// <summary>
        /// Enable back and next buttons.
        /// </summary>
        public void EnableNavigation()
        {
            OnNavigationEnabledChanged(new NavigationEnabledEventArgs(true));
        }

        /// <summary>
        /// Disable back and next buttons.
        /// </summary>
        public void DisableNavigation()
        {
            OnNavigationEnabledChanged(new NavigationEnabledEventArgs(false));
        }

        /// <summary>
        /// Allow user confirmation required to close wizard.
        /// </summary>
        public void EnableCancelConfirmation()
        {
            IsCancelConfirmationRequired = true;
        }

        /// <summary>
        /// Cancel user confirmation required to close wizard.
        /// </summary>
        public void DisableCancelConfirmation()
        {
            IsCancelConfirmationRequired = false;
        }

        /// <summary>
        /// User confirmation required to cancel wizard; this is forced, does not check CancelConfirmationRequired.
        /// </summary>
        public void ForceCloseWithoutCancelConfirmation()
        {
            m_bForcedCloseInProgress = true;
            eldefen.Common.Forms.WaitDialog.Close();
            this.OnWizardClose(EventArgs.Empty);
        }

        /// <summary>
        ///  Gets the currently selected order by the user
        /// </summary>
        /// <returns>MercOrder of selected order</returns>
        public MercOrder GetSelectedOrder()
        {
            return m_selectedOrder;
        }

        /// <summary>
        ///  Gets the current open xap. Retirms null if no xap is loaded
        /// </summary>
        /// <returns>TotalXmlData</returns>
        public TotalXmlData GetXapData()
        {
            lock (m_xapLock)
            {
                if (m_xapState == XapState.OriginalCopy)
                {
                    return m_xmlData;
                }
                else if (m_xapState == XapState.SnapShot)
                {
                    return m_xmlDataSnapShot;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Clears the current xap
        /// </summary>
        /// <returns></returns>
        public void ClearXapData()
        {
            lock (m_xapLock)
            {
                // The state is left at SnapShot with no data, so GetXapData returns null. A later
                // SetXapState(SnapShot) is a no-op. The snapshot is rebuilt only after the state
                // passes through OriginalCopy.
                m_xapState = XapState.SnapShot;
                m_xmlData = null;
                m_xmlDataSnapShot = null;
            }

            return;
        }

        /// <summary>
        /// Sets the currently selected order for the wizard
        /// </summary>
        /// <param name="selectedOrder"></param>
        /// <param name="TryDownload">If false, does not what to download</param>
        public void SetSelectedOrder(MercOrder selectedOrder, bool TryDownload = true)
        {
            // A successful download stamps and saves the order and then unpacks the working xap. A
            // failed download leaves the order as it was but still selects it.
#if DELIVERY_SOURCE_PLUGINS // downloading the order's form command set is written on OrderManager/ResourceCache, held by no part
            if (TryDownload)
            {
                var ordermanager = new OrderManager();
                var resourceCache = new ResourceCache();
                if (ordermanager.DownloadCommandSet(selectedOrder, resourceCache))
                {
                    selectedOrder.AppraisalFormCommandSetDownloaded = DateTime.Now;
                    selectedOrder.Save();

                    CreateXap();
                }
            }
#endif
            m_selectedOrder = selectedOrder;
        }

        /// <summary>
        /// Clears the currently selected order
        /// </summary>
        public void ClearSelectedOrder()
        {
            m_selectedOrder = null;
        }

        /// <summary>
        /// Gets current step number and total number of steps
        /// </summary>
        /// <returns></returns>
        public Mercury.Library.Tuple<int, int> GetStepInfo()
        {
            // Null when there is no current page or it has no Index.
            if (this.m_currentPage?.Index == null)
            {
                return null;
            }

            List<DeliveryWizardPage> wizardPages = this.m_pages;

            // Index is zero-based, and the total counts only enabled pages. Index 2 with five
            // enabled pages gives (3, 5).
            int currentStep = (int)this.m_currentPage.Index + 1;
            int totalSteps = wizardPages.Count(p => p.Enabled);

            return new Mercury.Library.Tuple<int, int>(currentStep, totalSteps);
        }

        /// <summary>
        /// Query host wizard current page
        /// </summary>
        /// <param name="query">Query desired</param>
        /// <returns>Boolean value of query</returns>
        public bool QueryCurrentPage(CurrentPageQuery query)
        {
            // Requires a current page.
            return QueryPage(this.m_currentPage, query);
        }

        /// <summary>
        /// Returns Xmldata, throws if failure
        /// </summary>
        /// <param name="totalXmlPath">Xml path to open</param>
        /// <returns>Xml data from open xml</returns>
        public TotalXmlData GetXmlData(string totalXmlPath)
        {
            TotalXmlData results = null;
            // A missing file returns null. A file that exists but can't be imported throws.
            if (File.Exists(totalXmlPath))
            {
                results = IOHelper.XmlImport(totalXmlPath);
                if (results == null)
                {
                    throw new InvalidOperationException("Unable to load xml!");
                }
            }

            return results;
        }



        #endregion IDeliveryPluginHost Methods

#if DELIVERY_ACTION_PROTOCOL // the host's answers to the plug-in action protocol (PluginActions steps carried on DeliveryPluginEventArgs.Action): no plug-in or page in the tree raises one (037's event carries an Id and Data)
        private void DeliveryWizardController_DeliveryPluginEvent(object sender, DeliveryPluginEventArgs e)
        {
            const string METHOD_NAME = "DeliveryWizardController_DeliveryPluginEvent";
            Logger.Trace(METHOD_NAME + ":" + e.ToString());

            switch (e.Action.Step)
            {
                case (PluginActions.StepMethod.EmailReports):
                {
                    if (Logger.IsTraceEnabled) Logger.Debug("Email Disabled");
                    break;
                }
                case (PluginActions.StepMethod.GetXapData):
                {
                    lock (m_xapLock)
                    {
                        if (this.m_xapState == XapState.OriginalCopy)
                        {
                            e.Args.Add(DeliveryPluginKeys.XapXmlData, this.m_xmlData);
                        }
                        else if (this.m_xapState == XapState.SnapShot)
                        {
                            e.Args.Add(DeliveryPluginKeys.XapXmlData, this.m_xmlDataSnapShot);
                        }
                        e.Action.Handled = true;
                    }


                    break;
                }
                case (PluginActions.StepMethod.OpenXapAsOriginalCopy):
                {
                    if (IOHelper.FileExists(this.OriginalCopyXapPath))
                    {
                        SetXapState(XapState.OriginalCopy);
                        SetHostPath(HostPath.InProgress, this.OriginalCopyXapPath);
                        e.Action.ReturnMessage = DeliveryReturnFlags.OpenXapReturns.Success;                 
                    }
                    else
                    {
                        // Plain concatenation, so the temporary directory must end with a
                        // separator for this to name a file inside it.
                        string strBackupXap = GetHostPath(HostPath.Temporary) + Path.GetFileName(this.OriginalCopyXapPath);
                        if (IOHelper.FileExists(strBackupXap))
                        {
                            SetXapState(XapState.OriginalCopy);
                            SetHostPath(HostPath.InProgress, strBackupXap);
                            e.Action.ReturnMessage = DeliveryReturnFlags.OpenXapReturns.Success;
                        }
                        else
                        {
                            e.Action.ReturnMessage = DeliveryReturnFlags.OpenXapReturns.Exception;
                        }
                    }
                    e.Action.Handled = true;
                
                    break;
                }
                case (PluginActions.StepMethod.OpenXapAsSnapShot):
                {
                    var strXapFilePath = GetHostPath(HostPath.SourcePackage);

                    if (IOHelper.FileExists(strXapFilePath))
                    {
                        Logger.Trace("Open " + strXapFilePath);
                        SetXapState(XapState.SnapShot);
                        SetHostPath(HostPath.InProgress, strXapFilePath);
                        e.Action.ReturnMessage = DeliveryReturnFlags.OpenXapReturns.Success;

                        Logger.Trace("Delivering order " + strXapFilePath);
                    }
                    else
                    {
                        string strErrorMessage = "For some reason, input file or xap file '" + strXapFilePath + "' doesn't exist. Canceling delivery";

                        Logger.Write("Delivery", strErrorMessage, LogPriority.OrderProcessing, "");

                        e.Action.ReturnMessage = DeliveryReturnFlags.OpenXapReturns.Exception;
                    }

                    e.Action.Handled = true;
                    break;
                }
                case (PluginActions.StepMethod.SaveXap):
                {
                    // Failure is preset so that every branch not reaching an explicit Success
                    // reports Exception.
                    e.Action.ReturnMessage = DeliveryReturnFlags.SaveXapReturns.Exception;

                    string strWorkingPath = GetHostPath(HostPath.InProgress);
                    string strSourcePath = GetHostPath(HostPath.SnapShot);

                    Logger.Trace("SaveXap(" + strWorkingPath + ")");

                    // Moves only when a working path exists and differs from the source. Both
                    // null, or both equal, count as nothing to move and report Success. A null
                    // working path with a non-null source logs an error and keeps Exception.
                    if ((strWorkingPath != null) && (strWorkingPath != strSourcePath))
                    {
                        // The existing working file is deleted first because File.Move throws when
                        // the destination already exists.
                        IOHelper.DeleteFile(strWorkingPath);

                        File.Move(strSourcePath, strWorkingPath);

                        e.Action.ReturnMessage = DeliveryReturnFlags.SaveXapReturns.Success;
                        // After the move the working file holds the saved report, so the state
                        // switches to OriginalCopy and reloads from it.
                        SetXapState(XapState.OriginalCopy);
                    }
                    else if (strWorkingPath != strSourcePath)
                    {
                        Logger.Error("SaveXap(" + strWorkingPath + "):  Unable to move from SnapShot");
                    }
                    else
                    {
                        e.Action.ReturnMessage = DeliveryReturnFlags.SaveXapReturns.Success;
                    }


                    e.Action.Handled = true;
                    break;
                }
                case (PluginActions.StepMethod.LoadXml):
                    {
                        e.Action.ReturnMessage = DeliveryReturnFlags.LoadXmlReturns.Exception;

                        TotalXmlData totalXmlData = null;

                        // An explicit TotalXmlPath argument takes precedence. The folder search
                        // below runs only when it is null or empty.
                        string totalXmlPath = (string)e.Action.Arguments.GetArgument(PluginActionArguments.TotalXmlPath);
                        if (!string.IsNullOrEmpty(totalXmlPath))
                            totalXmlData = IOHelper.XmlImport(totalXmlPath);
                        else
                        {
                            // The working path must end with a directory separator for this to
                            // name its xml subfolder. Directory.GetFiles throws if the folder is
                            // missing, and nothing here catches that.
                            string strDirectory = GetHostPath(HostPath.Working) + @"xml";
                            string[] files = Directory.GetFiles(strDirectory);
                            // Contains is case-sensitive, so "Total.xml" and "total.xml" are tried
                            // separately, and other casings are not found. It matches anywhere in
                            // the full path, so "MyTotal.xml.bak" would also match.
                            string totalFile = files.FirstOrDefault(item => item.Contains("Total.xml"));
                            if (totalFile == null)
                            {
                                totalFile = files.FirstOrDefault(item => item.Contains("total.xml"));
                            }

                            //Try for the pdf version
                            if (totalFile is null) {
                                string strPdfDirectory = GetHostPath(HostPath.Working) + "pdf"+Path.DirectorySeparatorChar;
                                string[] pdfDirectoryFiles = Directory.GetFiles(strPdfDirectory);
                                totalFile = pdfDirectoryFiles.FirstOrDefault(item => item.Contains("Total.xml"));
                                if (totalFile == null) {
                                    totalFile = pdfDirectoryFiles.FirstOrDefault(item => item.Contains("total.xml"));
                                }
                            }

                            if (totalFile != null)
                            {
                                totalXmlData = IOHelper.XmlImport(totalFile);
                            }
                        }

                        // If no Total.xml was found or it failed to import, the result stays
                        // Exception and no XapXmlData entry is added.
                        if (totalXmlData != null)
                        {
                            e.Action.ReturnMessage = DeliveryReturnFlags.LoadXmlReturns.AppraisalXmlLoaded;
                            e.Args.Add(DeliveryPluginKeys.XapXmlData, totalXmlData);
                        }

                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.GetAppraisal):
                    {
                        e.Args.Add(DeliveryPluginKeys.SelectedOrder, this.m_selectedOrder);
                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.GetDestination):
                    {
                        e.Args.Add(DeliveryPluginKeys.XapDestination, this.DestinationPlugin);
                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.GetSource):
                    {
                        e.Args.Add(DeliveryPluginKeys.XapSource, this.SourcePlugin);
                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.GetAddendaFiles):
                    {
                        e.Args.Add(DeliveryPluginKeys.AddendaFiles, this.AddendaFiles);
                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.SelectDestination):
                    {
                        Logger.Trace("SelectDestination:(" + e.Action.Arguments.GetArgument(PluginActionArguments.SelectedDestination) + ")");

                        var availablePlugin = e.Action.Arguments.GetArgument(PluginActionArguments.SelectedDestination) as AvailablePlugin;
                        e.Action.ReturnMessage = SetSelectedDestination(availablePlugin);

                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.SelectDestinationBySource):
                    {
                        e.Action.ReturnMessage = DeliveryReturnFlags.SelectDestinationReturns.Exception;

                        if (this.SourcePlugin != null)
                        {
                            e.Action.ReturnMessage = SetSelectedDestination(this.SourcePlugin);
                        }

                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.SelectDestinationBySo):
                    {
                        e.Action.ReturnMessage = DeliveryReturnFlags.SelectDestinationReturns.Exception;

                        if (m_selectedOrder != null)
                        {
                            SetSelectedDestination(SelectedDestinationDisplayer.GetAppropriateSoLabel(m_selectedOrder));
                            e.Action.ReturnMessage = DeliveryReturnFlags.SelectDestinationReturns.Success;
                        }

                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.CreateXap):
                    {
                        if (!SetAIReadyGenerator())
                        {
                            e.Action.ReturnMessage = DeliveryReturnFlags.CreateXapReturns.Exception;
                        }
                        else if (this.DestinationPlugin is SoloFNCCrmDelivery || this.DestinationPlugin is SoloFNCDelivery || !this.CreateXap())
                        {
                            e.Action.ReturnMessage = DeliveryReturnFlags.CreateXapReturns.Exception;
                        }
                        else
                        {
                            e.Action.ReturnMessage = DeliveryReturnFlags.CreateXapReturns.Success;
                        }

                        e.Action.Handled = true;
                        break;
                    }

                case (PluginActions.StepMethod.InitiateDelivery):
                    {
                        // Fails the step and asks the host to close when no delivery plugin exists
                        // for the destination code.
                        var delivery = DeliveryPluginFactory.CreateDeliveryPlugin(DestinationPluginConfig.Code);

                        if (delivery == null)
                        {
                            e.Action.Handled   = true;
                            e.Action.CloseHost = true;
                            e.Action.ReturnMessage = DeliveryReturnFlags.DeliveryReturns.Exception;

                            break;
                        }

                        // Completion from the delivery plugin is routed back through this same
                        // dispatcher as a DeliveryComplete action.
                        delivery.DeliveryComplete += (args) => { this.DeliveryWizardController_DeliveryPluginEvent(this,
                                                    new DeliveryPluginEventArgs(PluginActions.DeliveryComplete(
                                                    args))); };

                        e.Action.Handled = true;
                        e.Action.ReturnMessage = DeliveryReturnFlags.DeliveryReturns.Success;

                        break;
                    }

                case (PluginActions.StepMethod.PrepareSourceReport):
                    {
                        var args = e.Action.Arguments;

                        // IsXap defaults to false when absent. ShowProgress defaults to true, but
                        // only on the file-based path. The XAP path never shows the wait dialog.
                        bool asXap = (bool?)args.GetArgument(PluginActionArguments.IsXap) ?? false;

                        if (asXap)
                        {
                            e.Action.ReturnMessage = (DeliveryReturnFlags.PrepareReportReturns)this.PrepareSourceReport();
                        }
                        else
                        {
                            string strTotalXmlPath = (string)args.GetArgument(PluginActionArguments.TotalXmlPath);
                            bool bShowProgress = (bool?)args.GetArgument(PluginActionArguments.ShowProgress) ?? true;

                            e.Action.ReturnMessage = (DeliveryReturnFlags.PrepareReportReturns)this.PrepareSourceReport(false, strTotalXmlPath, bShowProgress);
                        }

                        e.Action.Handled = true;
                        break;
                    }

                case (PluginActions.StepMethod.UpdateTracking):
                    {
                        e.Action.ReturnMessage = DeliveryReturnFlags.UpdateTrackingReturns.Exception;

                        if (m_selectedOrder != null)
                        {
                            UpdateTracking(m_selectedOrder, null);
                            e.Action.ReturnMessage = DeliveryReturnFlags.UpdateTrackingReturns.Success;
                        }

                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.GetOptions):
                    {
                        e.Action.ReturnMessage = DeliveryReturnFlags.GetOptionsReturns.Exception;

                        MercOrder order = m_selectedOrder;
                        if (order != null)
                        {
                            DeliveryReportOptions options = GetOptionsFromOrder(order);
                            e.Args.Add(DeliveryPluginKeys.DeliveryOptions, options);

                            e.Action.ReturnMessage = DeliveryReturnFlags.GetOptionsReturns.Success;
                        }

                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.SetDestinationToCustom):
                    {
                        e.Action.ReturnMessage = DeliveryReturnFlags.SetDestinationReturns.Exception;

                        var order = m_selectedOrder;
                        var success = DeliveryReturnFlags.SetDestinationReturns.Success;

                        if (order != null)
                        {
                            success = SetDestinationToCustom(order) ? DeliveryReturnFlags.SetDestinationReturns.Success : DeliveryReturnFlags.SetDestinationReturns.Exception;
                        }

                        e.Action.ReturnMessage = success;
                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.GetThirdPartyDelivery):
                    {
                        // Reads from e.Args, not from e.Action.Arguments like the other steps. The
                        // source name is updated only when third-party delivery is on, so a false
                        // value leaves the previous name in place.
                        ThirdPartyDelivery = (bool?)e.Args.GetArgument(PluginActionArguments.ThirdPartyDelivery) ?? false;

                        if (ThirdPartyDelivery)
                        {
                            ThirdPartySourceName = (string)e.Args.GetArgument(PluginActionArguments.ThirdPartySourceName);
                        }

                        e.Action.ReturnMessage = DeliveryReturnFlags.ThirdPartyDeliveryReturns.Success;
                        e.Action.Handled = true;
                        break;
                    }
                case (PluginActions.StepMethod.GetXmlOnlyDelivery):
                    {
                        MercOrder order = m_selectedOrder;

                        if (order != null)
                        {
                            // Only a delivery type of "XML", in any case, turns this on. With no
                            // selected order the previous value is reported unchanged.
                            XmlOnlyDelivery = !string.IsNullOrEmpty(order.WingsDeliveryType) && order.WingsDeliveryType.Equals("XML", StringComparison.InvariantCultureIgnoreCase);
                        }

                        e.Args.Add(DeliveryPluginKeys.XmlOnlyDelivery, XmlOnlyDelivery);

                        e.Action.ReturnMessage = DeliveryReturnFlags.XmlOnlyDeliveryReturns.Success;
                        e.Action.Handled = true;
                        break;
                    }
                default:
                    {
                        e.Action.Handled = false;
                        break;
                    }
            }
        }
#endif

#if DELIVERY_SOURCE_PLUGINS // written on a source plug-in and report-editor layer no part holds (source entrance pages, MoveActions, Global.CommandSet, XmlGenerator, SubjectData, OrderManager, audit records, DeliveryPluginFactory, the Solo/Wings/Relay/FNC deliveries, SelectDestinationSuggestion); the wizard started on a report runs through DeliveryWizardController.Wizard.cs
        private void SetXapState(XapState xapState)
        {
            // Requesting the state already held returns without reloading. The data in memory
            // reflects the moment of the last real transition, not the current file contents. On a
            // new controller the state starts as OriginalCopy (enum value 0), so a first
            // OriginalCopy request loads nothing.
            if (m_xapState == xapState)
            {
                Trace.Write(this.GetType().Name, "m_xapState:  Already in xapState=" + xapState);
                return;
            }

            lock (m_xapLock)
            {
                if (xapState == XapState.OriginalCopy)
                {
                    Trace.Write(this.GetType().Name, "m_xapState:  Snapshot -> OriginalCopy");
                    m_xapState = xapState;
                    // Reads from whatever path InProgress resolves to at the moment of the call,
                    // so that path must already point at the intended package.
                    m_xmlData = IOHelper.XmlImport(GetHostPath(HostPath.InProgress));
                    m_xmlDataSnapShot = null;
                }
                else
                {
                    Trace.Write(this.GetType().Name, "m_xapState:  OriginalCopy -> SnapShot");
                    m_xapState = xapState;
                    m_xmlData = null;
                    // The snapshot is rebuilt from the in-memory command set held in Global, not
                    // from any file, so it carries unsaved edits.
                    m_xmlDataSnapShot = new TotalXmlData(new InputXmlData(XmlGenerator.ExportAppMainData(Global.CommandSet, Global.DC).OuterXml));
                }
            }
        }
#endif

        /// <summary>
        /// Check if the plugin's selected destination is the host's selected destination.
        /// </summary>
        /// <param name="availablePlugin"></param>
        /// <returns>List of return states</returns>
        private DeliveryReturnFlags.SelectDestinationReturns SetSelectedDestination(AvailablePlugin availablePlugin)
        {
            // Acts only for a non-null plugin that differs from the current destination. Selecting
            // the destination already in place falls through to the error below and returns
            // Exception.
            if (availablePlugin != null && (DestinationPlugin == null || !DestinationPlugin.Matches(availablePlugin)))
            {
                var currentPage = CurrentPage;

                DestinationPlugin = availablePlugin;

                if (!LoadDestination())
                {
                    Logger.Trace("SetSelectedDestination:  Selected destination plugin was unable to load; destinations not set");
                    // A destination that fails to load is cleared, so DestinationPlugin never
                    // refers to an unloaded plugin after this returns.
                    DestinationPlugin = null;
                    
                    return DeliveryReturnFlags.SelectDestinationReturns.FailedToLoadDestination;
                }
                else
                {
                    // Set around the page swap and cleared afterwards. ActivateFirstPage notes
                    // that step information is only updated when this flag is false.
                    m_bForcedCloseInProgress = true;

                    var wizardPageInformation = new
                    {
                        CurrentDestination = currentPage,
                        NewDestination     = CurrentPage,
                    };

                    SwapPages(DestinationPluginController.CurrentPage,
                              DestinationPluginController.GetCurrentPage(),
                              wizardPageInformation.CurrentDestination,
                              wizardPageInformation.NewDestination);

                    DeliveryWizardPage newWizardPage = this.CurrentPage;

                    newWizardPage.Visited = true;
                    newWizardPage.Index = wizardPageInformation.CurrentDestination.Index;
                    wizardPageInformation.CurrentDestination.Index = null;

                    m_bForcedCloseInProgress = false;
                    
                    Logger.Trace("SetSelectedDestination:  Selected destination plugin loaded;  Destination plugin set to " + AvailablePlugin.GetAvailablePluginCode(availablePlugin));
                    
                    return DeliveryReturnFlags.SelectDestinationReturns.Success;
                }
            }

            Logger.Error("SetSelectedDestination:  Unable to load!");
            return DeliveryReturnFlags.SelectDestinationReturns.FailedToLoadDestination;
        }

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        /// <summary>
        /// Assumes that the destination plugin's configurations have already been set.
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        private bool PromptToUseSuggestedPlugin(MercOrder order, out AvailablePlugin suggestedPlugin)
        {
            // DestinationPlugin must be non-null, because each accepted suggestion is tested with
            // DestinationPlugin.Matches.
            suggestedPlugin = null;

            // _ToSolo excluded because it is setup to allow the user to select a destination.
            List<string> excludePluginCodes = new List<string>() { DestinationPluginCode, "_ToFNC", "_ToSolo" };
            DeliveryPluginFactory.GetAvailablePlugins(PluginDisplay.ReadyToSendTo, order.OutputCode, order.Program, DestinationPluginCode, excludePluginCodes, out var destinationPlugins);

            switch (destinationPlugins.Count)
            {
                case 0:
                {
                    // With no candidates the insight event is sent only when the order carries an
                    // output code.
                    if (!string.IsNullOrWhiteSpace(order.OutputCode))
                        Insight.Go("Can't Find Destination Plugin with Send String", "_Event", "Delivery Wizard", "SendString", order.OutputCode);

                    break;
                }
                case 1:
                {
                    using (SelectDestinationSuggestion suggestionForm = new SelectDestinationSuggestion(destinationPlugins[0]))
                    {
                        if (suggestionForm.ShowDialog() == DialogResult.Yes)
                        {
                            suggestedPlugin = suggestionForm.SuggestedPlugin;

                            // A suggestion is accepted only if the user answered Yes and it
                            // matches the current destination. Any other outcome returns false
                            // with suggestedPlugin possibly set.
                            if (suggestedPlugin != null && DestinationPlugin.Matches(suggestedPlugin))
                            {
                                Insight.Go("Selected Destination with Send String", "_Event", "Delivery Wizard", "Delivery", suggestedPlugin.Name);
                                
                                DestinationPlugin = suggestedPlugin;
                                return true;
                            }
                        }
                    }

                    break;
                }
                default:
                {
                    using (SelectDestinationSuggestion suggestionForm = new SelectDestinationSuggestion(destinationPlugins.ToArray()))
                    {
                        if (suggestionForm.ShowDialog() == DialogResult.Yes)
                        {
                            suggestedPlugin = suggestionForm.SuggestedPlugin;

                            if (suggestedPlugin != null && DestinationPlugin.Matches(suggestedPlugin))
                            {
                                Insight.Go("Selected Destination with Send String", "_Event", "Delivery Wizard", "Delivery", suggestedPlugin.Name);

                                DestinationPlugin = suggestedPlugin;
                                return true;
                            }
                        }
                    }

                    break;
                }
            }

            return false;
        }
#endif

        private bool LoadDestination()
        {
            // A content module is rebuilt with the source plugin's content categories, so
            // SourcePlugin must already be set. If that fails, the original plugin is kept and
            // loading continues.
#if DELIVERY_SOURCE_PLUGINS // content modules (DeliveryPlugin, ContentCategoriesForModule) are held by no part
            if (DestinationPlugin.IsContentModule())
            {
                try
                {
                    DestinationPlugin = new AvailablePlugin(DestinationPlugin.DeliveryPlugin, SourcePlugin.ContentCategoriesForModule);
                    Logger.Trace("LoadDestination: Destination Plugin understands the source plugin's content type.");
                }
                catch (Exception ex)
                {
                    Logger.Trace("LoadDestination(" + DestinationPlugin.Code + "):  Failed to get contentCategoriesForModule" + ex.ToString());
                }
            }
#endif

            if (!DestinationPluginController.LoadDeliveryPlugin(DestinationPlugin))
            {
                Logger.Trace("LoadDestination(" + DestinationPlugin.Code + "):  Unable to load destination");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Get the host/plugin associated with the specified wizard page.
        /// </summary>
        /// <param name="wizardPage"></param>
        /// <returns></returns>
        private DeliveryPluginPageBase GetPage(DeliveryWizardPage wizardPage)
        {
            DeliveryPluginPageBase deliveryPage = wizardPage.Controller.GetPage(wizardPage.PluginConfigurationPage);

            if (deliveryPage == null)
            {
                Logger.Write("Delivery", "DeliveryWizardPageFactory.ActivatePage(" + wizardPage.Name + ") : GetPage error", LogPriority.Warning);
            }

            return deliveryPage;
        }

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        private bool GetNextPageInfo(out int index, out DeliveryWizardPage page, out DeliveryPluginPageBase newPage)
        {
            index = -1;
            page = null;
            newPage = null;

            // The branches below pick the next page in this order: no current page yet, leaving
            // the source entrance page, or leaving another source page flagged as first
            // destination. Any branch that ends without a plugin page falls through to the page-0
            // fallback at the bottom.
            var entrancePage = m_currentPage != null && m_currentPage.IsEntrancePage();

            // A null newPage is left on purpose. The shared fallback below resolves page 0 and
            // fails cleanly if that page has no plugin page.
            if (m_currentPage == null)
            {
                index = 0;
                page = m_pages[0];
            }
            else if (entrancePage && m_currentPage.Controller == SourcePluginController)
            {
                if (DestinationPlugin != null)
                {
                    List<DeliveryWizardPage> destinationPages = m_pages.FindAll(p => p.Controller == DestinationPluginController);
                    // Every destination page is flagged before the entrance is dropped, so the
                    // dropped entrance page keeps the flag as well.
                    destinationPages.ForEach(p => p.IsFirstDestination = true);

                    if (m_sourcePluginConfig.MoveActions.RemoveDestinationEntrance)
                    {
                        // RemoveAt(0) throws when the destination plugin contributed no pages.
                        // This option therefore requires at least one destination page.
                        destinationPages.RemoveAt(0);
                    }
                    page = destinationPages.FirstOrDefault(d => d.Enabled);

                    if (page != null)
                    {
                        index = page.Index ?? -1;
                        newPage = GetPage(page);
                    }
                }
                else 
                {
                    var query = SourcePluginController.CurrentPage.Query(CurrentPageQuery.GetNextPageOverride);

                    if (query == true)
                    {
                        // Starting from the source page at Index 0, the candidate index is 2 +
                        // (Index of the first source page − 2). If that page's Index is 3, the
                        // candidate is 2 + 3 − 2 = 3. If no source page has an Index, the
                        // candidate stays 2. The jump only happens when the candidate lies beyond
                        // the page at 0.
                        const int successStep = 2;
                        
                        // index is still −1 here, so the clamp yields 0. The lookup therefore
                        // always starts from the source page at Index 0.
                        index = Math.Min(Math.Max(index, 0), m_pages.Count - 1);
                        page = this.m_pages.FirstOrDefault(p => p.Index.Equals(index) && p.Controller == SourcePluginController);

                        if (page != null)
                        {
                            int newIndex = successStep;
                            
                            // FirstOrDefault picks the first source page in list order even when
                            // its Index is null. Either a null Index or no source page at all
                            // becomes int.MinValue, which the next check treats as "no offset".
                            int newPossibleIndex = m_pages.FirstOrDefault(p => p.Controller == SourcePluginController)?.Index ?? int.MinValue;

                            if (newPossibleIndex > int.MinValue)
                            {
                                const int offset = -2;

                                newIndex += newPossibleIndex + offset;
                            }

                            if (newIndex > page.Index)
                            {
                                index = newIndex;
                                page = m_pages.FirstOrDefault(p => p.Index.Equals(index) && p.Controller == SourcePluginController);

                                if (page != null)
                                {
                                    newPage = GetPage(page);
                                }
                            }
                        }
                    }
                }
            }
            else if (m_currentPage.Controller == SourcePluginController)
            {
                var value = m_currentPage.IsFirstDestination.ToString() ?? false.ToString();

                if (bool.TryParse(value, out var wasFirst) && wasFirst)
                {
                    // Returns to page 0 only when the source config asks for a reset and the
                    // source entrance page is already disabled. Otherwise the user is taken to the
                    // destination's entrance page.
                    if (m_sourcePluginConfig.MoveActions.ResetOnToDestination && ! m_sourcePluginController.EntrancePage.Enabled)
                    {
                        const int firstPageIndex = 0;

                        page  = m_pages[firstPageIndex];
                        index = page.Index ?? -1;

                        newPage = GetPage(page);
                    }
                    else
                    {
                        List<DeliveryWizardPage> destinationPages = m_pages.FindAll(p => p.Controller == DestinationPluginController && p.IsEntrancePage() && p.Enabled);
                        page = destinationPages.FirstOrDefault(p => p.Enabled);

                        if (page != null)
                        {
                            index = page.Index ?? -1;
                            newPage = GetPage(page);
                        }
                        else
                        {
                            // No enabled destination entrance page exists, so navigation restarts
                            // at page 0 rather than leaving the user without a page.
                            index = 0;
                            page = m_pages[index];

                            newPage = GetPage(page);
                        }
                    }
                }
            }

            // Shared fallback. Any path that produced no plugin page resets to index 0. m_pages
            // must hold at least one page, or the indexer throws.
            if (newPage == null)
            {
                index = 0;
                page = m_pages[index];

                if (page != null)
                    newPage = GetPage(page);

                if (newPage == null)
                {
                    Logger.Trace("GetNextPageInfo: Failed to get new page");
                    return false;
                }
            }

            return true;
        }
#endif

        private bool IsPageFirstDestination(DeliveryWizardPage wizardPage)
        {
            if (wizardPage.Controller == DestinationPluginController)
            {
                const int addendumIndex = 1;

                // FindIndex returns −1 when there is no non-entrance destination page, which makes
                // the target 0. If the first such page sits at list position 4, the page with
                // Index 5 counts as first.
                int firstDestinationIndex = m_pages.FindIndex(p => p.Controller == DestinationPluginController && !p.IsEntrancePage()) + addendumIndex;

                if (wizardPage.Index == firstDestinationIndex)
                {
                    return true;
                }
            }

            return false;
        }

        private void SwapPages(DeliveryPluginPageBase currentPluginPage, DeliveryPluginPageBase newPluginPage, DeliveryWizardPage currentWizardPage, DeliveryWizardPage newWizardPage)
        {
            // The old page may be null, for example on first activation. The new plugin page must
            // not be null.
            if (currentPluginPage != null)
                currentPluginPage.Visible = false;

            // Swap pages.
            m_sourcePluginController.SetCurrentPage(newPluginPage);
            // Both controllers get the same current page so that either one can answer queries
            // about it.
            m_destinationPluginController.SetCurrentPage(newPluginPage);
            // The step Index moves with the current position. The new page takes the old page's
            // Index before the old page's Index is cleared, so this order must be kept.
            newWizardPage.Index = currentWizardPage.Index;
            m_currentPage = newWizardPage;

            currentWizardPage.Index = null;

            newPluginPage.Visited = true;
            newPluginPage.Visible = true;
        }

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        /// <summary>
        /// Translate order information to delivery report options.
        /// </summary>
        /// <param name="order"></param>
        /// <returns>Options designating delivery as a Trial Report, Third Party Delivery, etc.</returns>
        private DeliveryReportOptions GetOptionsFromOrder(MercOrder order)
        {
            // Any label that equals "TRIAL" after upper-casing and trimming counts, for example "
            // Trial ". A null OutputLabel throws.
            return (order.OutputLabel.ToUpper().Trim() == "TRIAL") ? DeliveryReportOptions.TrialCopy : DeliveryReportOptions.None;
        }
#endif

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        private void SendReport()
        {
            try
            {
                // Uses the second wizard page's plugin page, so at least two pages must exist. Any
                // failure, including a missing page, is logged instead of thrown.
                m_pages[1].Controller.GetPage(m_pages[1].PluginConfigurationPage).SendFilesAfterSave(AddendaFiles);
            }
            catch (Exception ex)
            {
                Logger.Write("Delivery", ex, "Error sending shipment email", LogPriority.OrderProcessing, "");
            }
        }
#endif

        private bool CreateXap()
        {
            return CreateXap(DestinationPlugin);
        }

        private bool CreateXap(AvailablePlugin destinationPlugin)
        {
            return CreateXap(destinationPlugin, false);
        }

        private bool CreateXap(AvailablePlugin destinationPlugin, bool force)
        {
            // Both paths must be non-blank. Otherwise nothing is unpacked and false is returned.
            if (!string.IsNullOrWhiteSpace(WorkingXapPath) && !string.IsNullOrWhiteSpace(TemporaryDirectory))
            {
                try
                {
                    // delete old files if we need to
                    if (IOHelper.DirectoryExists(WorkingXapPath + "pdf"))
                        Directory.Delete(WorkingXapPath + "pdf", true);

                    if (IOHelper.DirectoryExists(WorkingXapPath + "xml"))
                        Directory.Delete(WorkingXapPath + "xml", true);

                    IOHelper.XapUnPackAppraisal(TemporaryDirectory, WorkingXapPath); // write the XAP files to the working directory
                    return true;
                }
                catch (Exception ex)
                {
                    // force only suppresses the trace. The result is false either way.
                    if (!force) Logger.Trace("Failed to create Working XAP - " + ex.Message);
                }
            }

            return false;
        }


        private bool SetAIReadyGenerator()
        {
            return true;
        }

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        /// <summary>
        /// Used to start PlugIn UI on a delivery transaction
        /// </summary>
        /// <returns></returns>
        private bool InitiateDeliveryTransaction()
        {
            return this.SourcePluginController.CurrentPage.InitiateSend();
        }
#endif

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        /// <summary>
        /// Used to save off the source report in a temporary location
        /// </summary>
        /// <returns></returns>
        private int PrepareSourceReport()
        {
            return PrepareSourceReport(true, null, false);
        }
#endif

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        /// <summary>
        /// Used to save off the source report in a temporary location
        /// </summary>
        /// <param name="bAsXAP">Prepare the report using the order's Xap file</param>
        /// <param name="strTotalXmlPath">Prepare the report using the specified Total.xml file's path</param>
        /// <param name="bShowProgress">Display the progress indicator (Wait Screen)</param>
        /// <returns></returns>
        private int PrepareSourceReport(bool bAsXAP, string strTotalXmlPath, bool bShowProgress)
        {
            // XAP mode works from the in-memory snapshot. File mode works from the package file as
            // the original copy.
            if (bAsXAP)
            {
                SetXapState(XapState.SnapShot);
                SetHostPath(HostPath.InProgress, GetHostPath(HostPath.SourcePackage));
            }
            else
            {
                SetXapState(XapState.OriginalCopy);
                SetHostPath(HostPath.InProgress, GetHostPath(HostPath.SourcePackage));
            }

            if (bShowProgress)
            {
                eldefen.Common.Forms.WaitDialog.Start("Preparing Report For Processing...", "Loading Report", Global.DC.CurrentMainApplication as System.Windows.Forms.Form);
            }

            try
            {
                // The path goes in the first argument for XAP mode and in the second otherwise.
                // The unused slot gets an empty string.
                var deliverySource = IOHelper.CreateSourcePaths(
                    bAsXAP ? GetHostPath(HostPath.InProgress) : string.Empty, 
                    bAsXAP ? string.Empty : GetHostPath(HostPath.InProgress),
                    strTotalXmlPath,
                    false);

                return m_sourcePluginController.CurrentPage.PrepareSourceReport(deliverySource, (SubjectData)Global.CommandSet);
            }
            finally
            {
                // Closed in finally so that a failing prepare never leaves the wait dialog open.
                eldefen.Common.Forms.WaitDialog.Close();
            }
        }
#endif

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        private void UpdateTracking(MercOrder order, object aiReady)
        {
            // Update Destination Name
            if (DestinationPlugin != null)
            {
                // Query current destination controller's favorite destination, otherwise use destination address.
                var favorite = DestinationPluginController.CurrentPage.Query(CurrentPageQuery.CustomXmlExport) as XmlDocument;
                // commands is passed by ref to the parser, so the name is read from commands[0]
                // only after the call.
                var commands = new[] { SubjectData.GetSubjectParserCommand(SubjectData.ParserCommands.ParseFavoriteDestinationName) };

                // DestinationName changes only when the destination page supplies a custom XML
                // export. Without one, the order keeps its previous destination name.
                if (favorite != null)
                {
                    SubjectData.ParseSubjectFromCustomXmlExport(favorite.OuterXml, ref commands);

                    var name = commands[0].Value;

                    // Fallback chain: the parsed favorite name, then the destination address, then
                    // "Other" for the listed delivery types, and finally the plugin's own name.
                    if (string.IsNullOrWhiteSpace(name))
                    {
                        name = DestinationPluginController.CurrentPage.Query(CurrentPageQuery.DestinationAddress) as string; 
                    }

                    if (string.IsNullOrWhiteSpace(name))
                    {
                        switch (DestinationPlugin.Name)
                        {
                            case nameof(WingsDelivery):
                            case nameof(RelayDelivery):
                            case nameof(RelayFNCDelivery):
                            case nameof(SoloFNCCrmDelivery):
                            case nameof(SoloFNCDelivery):
                            {
                                name = "Other";

                                break;
                            }
                            default:
                            {
                                name = DestinationPlugin.Name;
                                break;
                            }
                        }
                    }

                    order.DestinationName = name;
                }
            }

            // The old date is captured before any change so the audit entry and the log text can
            // show both values.
            string strOldShipDate = order.ShippedDate;
            string strLocalOldShipDate = order.ShippedDate.ToLocalDateTimeString();

            // Only touch the ShippedDate for fully shipped orders
            if (m_sourcePluginController.LastNextResult == DeliveryReturnFlags.PagingResults.NextClosingWizard)
            {
                order.ShippedDate = eldefen.Utilities.Helpers.ToDatabaseDateTime(DateTime.Now);
            }

            // These three values are always overwritten from the static values in
            // DeliveryReturnFlags, whether or not the ship date changed.
            order.TransactionId = DeliveryReturnFlags.ServiceOrderId;
            order.MismoUnqiueFormId = DeliveryReturnFlags.MismoUnqiueFormId;
            order.LaunchPlatformId = DeliveryReturnFlags.LaunchPlatformId;
            order.SaveTrans();

            var auditRecord = new AuditRecord(AuditDateTimeType.ShippedDate,
                                              order.ShippedDate, "Shipped Date");

            auditRecord.Add(new AuditRecord(AuditStringType.ShippedDate,
                                            strLocalOldShipDate));

            auditRecord.Add(new AuditRecord(AuditStringType.DestinationName,
                                            order.DestinationName));

            // The transaction id is audited only for orders that contain Solo.
            if (order.ContainsSolo())
            {
                auditRecord.Add(new AuditRecord(AuditStringType.TransactionId,
                                                order.TransactionId));
            }

            // "n / a" is used when the old date converts to null.
            order.SetALogActivity(auditRecord, "Updated shipped date and destination from:\n\n" + ( strOldShipDate.ToLocalDateTimeString() ?? "n / a") + " to " + order.ShippedDate.ToLocalDateTimeString());
        }
#endif

        private void DisableAllButResultsPage(int nCurIndex)
        {
            // Walks backward from the last page and disables each page until it reaches a
            // destination page flagged as first destination or the page after the current one.
            // With pages 0–5, the current page at 1, and page 4 flagged, only page 5 is disabled.
            // If there is no current page, IndexOf gives −1 and the walk can reach page 0.
            for (int p = m_pages.Count - 1; p > m_pages.IndexOf(m_currentPage); p--)
            {
                if (m_pages[p].Controller == DestinationPluginController && m_pages[p].IsFirstDestination == true)
                {
                    break;
                }
                else
                {
                    m_pages[p].Enabled = false;
                }
            }
        }

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        private bool SetDestinationToCustom(MercOrder order)
        {
            return helpers.ImportCustomZapFile(order, "Other", true);
        }
#endif

        protected virtual void OnWizardFinished(EventArgs e)
        {
            if (m_wizardFinished != null)
                m_wizardFinished(this, e);
        }

        protected virtual void OnWizardClose(EventArgs e)
        {
            // During an initial delivery the close is refused and the user is told instead, so
            // neither RequestCancel nor a forced close can end the wizard then.
            if (!m_bInitialDelivery)
            {
                if (m_wizardClose != null)
                    m_wizardClose(this, e);
            } else
            {
                eldefen.Common.Forms.MessageBoxAdv.Show("You cannot cancel this form.\n\nPlease continue to work on the current page or save your data to a text file\nby clicking on the 'File' menu option, then clicking on the 'Save' option.");
            }
        }

        protected virtual void OnNavigationEnabledChanged(NavigationEnabledEventArgs e)
        {
            if (m_navigationEnabledChanged != null)
                m_navigationEnabledChanged(this, e);
        }

        protected virtual void OnStateItemChanged(StateItemChangedEventArgs e)
        {
            if (m_stateItemChanged != null)
                m_stateItemChanged(this, e);
        }

        #region Public Methods

        /// <summary>
        /// Generates temporary destination directory
        /// </summary>
        /// <returns></returns>
        public void CreateTemporaryDirectory()
        {
            // AppDataDirectory must end with a separator for this to form a subfolder name.
            TemporaryDirectory = Global.AppDataDirectory + @"tmpReports";
            IOHelper.CreateDirectory(TemporaryDirectory);

            // Clearing removes leftover xap files and the xml and pdf folders, so an unpack starts
            // from an empty temporary directory.
            if (Global.GeneralAppOptions.ClearTempDeliveryDir)
            {
                IOHelper.DeleteFile(TemporaryDirectory + @"\*.xap");
                IOHelper.DeleteDirectory(TemporaryDirectory, @"xml");
                IOHelper.DeleteDirectory(TemporaryDirectory, @"pdf");
            }
        }

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        /// <summary>
        /// Load plugin controllers, verifies if the source and destination plugins loaded properly
        /// </summary>
        /// <returns></returns>
        public bool LoadPluginControllers()
        {
            // Pages and state are created here. Every page and state method requires this to have
            // run first.
            m_pages = new List<DeliveryWizardPage>();
            m_state = new Dictionary<string, object>();

            // First - lets load the incoming plugin, and determine where the destination comes from these
            Logger.Trace("Loading SourcePlugin: " + SourcePluginCode);

            m_sourcePluginConfig = DeliveryPluginFactory.GetDeliveryPluginConfiguration(SourcePluginCode);
            SourcePlugin = m_sourcePluginConfig.AvailablePlugin;

            if (!SourcePluginController.LoadDeliveryPlugin(m_sourcePluginConfig.AvailablePlugin))
            {
                Logger.Trace("LoadPluginControllers: Source plugin loading failed, canceled");
                return false;
            }                

            // "_ToSolo" is resolved in order of preference: Wings or Relay when Wings is
            // reachable, then FNC when its client is available, and finally Solo.
            if (DestinationPluginCode == "_ToSolo")
            {
                var arePluginsAvailable = DeliveryPluginFactory.GetAvailablePlugins(PluginDisplay.ReadyToSendTo, SourcePlugin, out var destinationPlugins);
                
                // Step 1:  Check if we're still connected to Wings.
                if (DeliveryPluginFactory.IsWingsAvailable())
                {
                    var wingsPlugin = destinationPlugins.Find(p => p.Name == nameof(WingsDelivery) || p.Name == nameof(RelayDelivery));

                    // Step 1.1:  Choose to send to Wings.
                    if (wingsPlugin != null)
                    {
                        DestinationPluginCode = AvailablePlugin.GetAvailablePluginCode(wingsPlugin);
                    }
                }
                
                // Step 2:  Check if we're connected to FNC.
                if (DestinationPluginCode == "_ToSolo")
                {
                    if (DeliveryPluginFactory.IsFNCClientAvailable())
                    {
                        var fncPlugin = destinationPlugins.Find(p => p.Name.Contains(ProductCatalogue.FannieMaeCallLog));

                        // Step 2.1:  Choose to send to FNC.
                        if (fncPlugin != null)
                        {
                            DestinationPluginCode = AvailablePlugin.GetAvailablePluginCode(fncPlugin);
                        }
                    }
                }

                // Step 3:  Choose Solo.
                if (DestinationPluginCode == "_ToSolo")
                {
                    // The Florida Solo variant is preferred. Plain Solo is chosen only when no
                    // Florida variant is offered.
                    DestinationPluginCode = AvailablePlugin.GetAvailablePluginCode(destinationPlugins.Find(p => (p.Name == typeof(SoloFAFFloridaDelivery).Name) ||
                                                                                                               (p.Name == typeof(SoloDelivery).Name     && !destinationPlugins.Any(d => d.Name == typeof(SoloFAFFloridaDelivery).Name))
                                                                       ));
                }
            }

            m_destinationPluginConfig = DeliveryPluginFactory.GetDeliveryPluginConfiguration(DestinationPluginCode);

            // With an entrance page, the first page is activated before the destination is loaded
            // so the entrance page can gather the delivery options. A destination that fails to
            // load is not treated as fatal on this path.
            if (SourcePluginController.HasEntrancePage())
            {
                // if the controller has an entrance page we'll activate it to load the delivery options
                ActivateFirstPage();

                // then we'll set the xap options and ready to go the destination plugin
                DestinationPlugin = new AvailablePlugin(DestinationPluginCode);
                LoadDestination();
            }
            else
            {
                // if the controller doesn't have an entrance page, we'll assume the destination plugin we have is the only one we need
                DestinationPlugin = new AvailablePlugin(DestinationPluginCode);
                // Without an entrance page the destination must load first, because the first page
                // is drawn from the loaded plugins.
                if (!LoadDestination())
                {
                    Logger.Trace("LoadPluginControllers:  Destination plugin failed to load");
                    return false;
                }

                // now that we have plugins loaded, we can activate the first page
                ActivateFirstPage();
            }

            return true;
        }
#endif

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        /// <summary>
        /// Loads and sets the first page as current
        /// </summary>
        public void ActivateFirstPage()
        {
            var deliveryTransaction = new DeliveryTransaction();

            deliveryTransaction.SourcePlugin         = SourcePlugin;
            deliveryTransaction.DestinationPlugin    = DestinationPlugin;
            deliveryTransaction.AssociatedController = SourcePluginController;
            // On first activation there is no current page, so ContentHost is null.
            deliveryTransaction.ContentHost          = m_currentPage?.Controller?.GetPage(m_currentPage.PluginConfigurationPage);

            Logger.Trace("ActivateFirstPage: " + deliveryTransaction.DestinationPlugin?.DeliveryPlugin?.Name);
            SourcePluginController.ActivateEntrancePage(deliveryTransaction);

            // Check to see if the pages are loaded, and populate the Entrance Page with some info
            m_sourcePluginController.HostPluginLoadedPages(this);
            m_destinationPluginController.HostPluginLoadedPages(this);

            // set forced closed in progress to false
            // the step information won't be updated unless this flag is set!
            m_bForcedCloseInProgress = false;

            var pageInformation = GetCurrentPage();

            if (pageInformation != null)
            {
                m_sourcePluginController.SetCurrentPage(pageInformation);
                m_destinationPluginController.SetCurrentPage(pageInformation);
            }
        }
#endif

#if DELIVERY_SOURCE_PLUGINS // (see SetXapState)
        /// <summary>
        /// Returns the current page in the host 
        /// </summary>
        /// <returns></returns>
        public DeliveryPluginPageBase GetCurrentPage()
        {
            if (GetNextPageInfo(out int newIndex, out DeliveryWizardPage newPage, out DeliveryPluginPageBase newPluginPage))
            {
                // Once the next page is known, later pages that can't be reached from it are
                // disabled.
                DisableAllButResultsPage(newIndex);

                return newPluginPage;
            }

            return null;
        }
#endif

        //
        // Navigation
        //
        #region Previous Page Nav Methods
        /// <summary>
        /// Move back one page in the wizard.
        /// </summary>
        /// <returns></returns>
        public bool NavigateBack()
        {
#if DELIVERY_SOURCE_PLUGINS // YADE pages and the source entrance are held by no part
            // Special branching case that allows us to skip pages for one destination.
            if (m_currentPage.Controller == DestinationPluginController)
            {
                // Leaving a YADE destination page clears the destination. If the source config
                // removes the destination entrance, the source entrance page is recalculated and
                // disabled as well.
                if (m_currentPage.IsYADEPage())
                {
                    if (DestinationPlugin != null)
                    {
                        DestinationPlugin = null;

                        if (m_sourcePluginConfig.MoveActions.RemoveDestinationEntrance)
                        {
                            m_sourcePluginController.EntrancePage.RecalculateIndex();
                            m_sourcePluginController.EntrancePage.Enabled = false;
                        }
                    }
                }
            }
#endif
            m_navigationDirection = NavigationDirection.Back;
            
            // Captured before navigating, so the page being left can be hidden in SwapPages.
            DeliveryPluginPageBase oldPage  = m_currentPage.Controller.GetPage(m_currentPage.PluginConfigurationPage);
            DeliveryPluginPageBase newPage  = null;

            if (!NavigateAndGetPages(out int newIndex, out DeliveryWizardPage oldWizardPage, out DeliveryWizardPage newWizardPage, out newPage))
            {
                Logger.Trace("GetBackPageInfo: Failed to navigate to previous page!");
                return false;
            }

            SwapPages(oldPage, newPage, oldWizardPage, newWizardPage);

            return true;
        }

        /// <summary>
        /// Move ahead one page in the wizard.
        /// </summary>
        /// <returns></returns>
        public bool NavigateNext()
        {
            m_navigationDirection = NavigationDirection.Next;
            DeliveryPluginPageBase oldPage = m_currentPage.Controller.GetPage(m_currentPage.PluginConfigurationPage);
            DeliveryPluginPageBase newPage = null;

            if (!NavigateAndGetPages(out int newIndex, out DeliveryWizardPage oldWizardPage, out DeliveryWizardPage newWizardPage, out newPage))
            {
                Logger.Trace("GetNextPageInfo: Failed to navigate to next page!");
                return false;
            }

            SwapPages(oldPage, newPage, oldWizardPage, newWizardPage);

            return true;
        }

        #endregion

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposes the plugin controllers and empties the page and state collections. This
            // class holds no unmanaged resources of its own.
            if (disposing)
            {
                // Get rid of your managed objects
                if (m_pages != null)
                    m_pages.Clear();

                if (m_state != null)
                    m_state.Clear();

                if (m_sourcePluginController != null) m_sourcePluginController.Dispose();
                if (m_destinationPluginController != null) m_destinationPluginController.Dispose();
            }
        }

        #endregion

        private enum XapState
        {
            OriginalCopy = 0,
            SnapShot = 1,
        }
    }
}
