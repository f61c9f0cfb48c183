using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library;
using Mercury.Library;
using Mercury.Orders;
using Mercury.DeliveryPlugin.Common;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.Delivery.Controllers
{
    // The wizard as the program starts it on a report (MainController's 13 start settings): the destination choice
    // (SelectDestinationPage, a page of the host held by the source controller), then the chosen destination
    // plug-in's pages (loaded into the destination controller), the delivery sent after the plug-in's send page,
    // and its result page. What MainForm reads of the wizard is here too.
    internal partial class DeliveryWizardController
    {
        private NavigationDirection m_navigationDirection = NavigationDirection.Next;
        private AvailablePluginConfiguration m_availablePlugins;
        private SelectDestinationPage m_selectDestinationPage;
        private bool m_bNavigationEnabled = true;
        private bool m_bSent;
        private readonly HashSet<DeliveryPluginPageBase> m_initializedPages = new HashSet<DeliveryPluginPageBase>();

        /// <summary>
        /// The wizard on the report the calling product hands over (ReportPath, the report package), for its
        /// user; the destination is chosen in the wizard.
        /// </summary>
        public DeliveryWizardController(ProductInfo.Applications callingProduct, int nApplicationIdentifier, string strUserId, string strPassword,
            string strCallingWindowHandle, string strMercuryDeliveryPath, string strFolderPath, string strOrderPath, string strReportPath,
            string strOriginalFolderPath, string strPropertyGuid, string strOrderOriginalPath, string strReportOriginalPath)
            : this(null, null)
        {
            CallingProduct = callingProduct;
            ApplicationIdentifier = nApplicationIdentifier;
            UserId = strUserId;
            Password = strPassword;
            CurrentWindowHandle = String.IsNullOrEmpty(strCallingWindowHandle) ? "0" : strCallingWindowHandle;
            SourceZapPath = strReportPath;
            OriginalCopyXapPath = String.IsNullOrEmpty(strReportOriginalPath) ? strReportPath : strReportOriginalPath;
            SourceXmlPath = strOrderPath;
            PropertyGuid = strPropertyGuid;
            NavigationEnabledChanged += (s, e) => m_bNavigationEnabled = e.NavigationEnabled;
        }

        /// <summary>The Mercury order the calling product delivers for (its /PRODUCTITEMID); null for none.</summary>
        public string ProductItemId { get; set; }

        public string PropertyGuid { get; private set; }

        public string UserId { get; private set; }
        public string Password { get; private set; }

        /// <summary>The calling product's window (its handle as text), the wizard's parent; "0" for none.</summary>
        public string CurrentWindowHandle { get; private set; }

        /// <summary>Set when Next was pressed on the last page.</summary>
        public bool IsPastLastPage { get; private set; }

        /// <summary>Why the report was not delivered; null once it was.</summary>
        public string NotDeliveredReason { get; private set; } = "the wizard was closed before the report was sent.";

        /// <summary>Set once the wizard has finished (it was closed).</summary>
        public bool Finished { get; private set; }

        public bool IsNavigationEnabled { get { return m_bNavigationEnabled; } }

        public bool IsTransactionListEmpty { get { return m_pages == null || m_pages.Count == 0; } }

        /// <summary>The plug-ins of AvailablePlugins.xml beside the program.</summary>
        public void LoadAvailablePlugins()
        {
            m_availablePlugins = AvailablePluginConfiguration.Load(false) ?? new AvailablePluginConfiguration();
        }

        /// <summary>The destination plug-ins the report can be sent to.</summary>
        public List<AvailablePlugin> AvailableDestinations
        {
            get
            {
                if (m_availablePlugins == null)
                    LoadAvailablePlugins();
                return m_availablePlugins.GetDestinationPlugins().Where(p => !p.Hidden).ToList();
            }
        }

        /// <summary>
        /// Opens the wizard on the report: the user is signed in for the Mercury orders, the report is copied as the
        /// working XAP into the temporary folder and read, and the destination choice is the first page.
        /// </summary>
        public void Launch()
        {
            m_pages = new List<DeliveryWizardPage>();
            m_state = new Dictionary<string, object>();
            Finished = false;
            m_bSent = false;

            MercUser user = Mercury.Library.Classes.MercuryMessage.SignIn(UserId, Password, out string strError);
            if (user != null)
            {
                MercOrders = new MercOrders(user);
                DeliveryPluginUtility.Orders = MercOrders;
            }
            else
                Logger.Error("The delivery's user was not signed in: " + strError);

            if (String.IsNullOrEmpty(SourceZapPath) || !File.Exists(SourceZapPath))
            {
                NotDeliveredReason = "There is no report to deliver" + (String.IsNullOrEmpty(SourceZapPath) ? "." : ": '" + SourceZapPath + "' does not exist.");
                MessageBox.Show(NotDeliveredReason, "Mercury Delivery", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            CreateTemporaryDirectory();
            WorkingXapPath = Path.Combine(TemporaryDirectory, Path.GetFileNameWithoutExtension(SourceZapPath) + ".xap");
            File.Copy(SourceZapPath, WorkingXapPath, true);
            lock (m_xapLock)
                m_xmlData = IOHelper.XmlImport(WorkingXapPath);
            // the delivery's process GUID (a destination's stored password decrypts with it): the one the calling
            // product names (/PROPERTYGUID), else a new one
            SetStateItem(DeliveryPluginStateKeys.DeliveryInitiateReturn, new DeliveryInitiateReturn { GUID = String.IsNullOrEmpty(PropertyGuid) ? Guid.NewGuid().ToString() : PropertyGuid });
            if (!String.IsNullOrEmpty(ProductItemId))
                SetStateItem(DeliveryPluginStateKeys.ProductItemId, ProductItemId);

            m_selectDestinationPage = new SelectDestinationPage(this) { Index = 0, Name = DeliveryPluginPageNames.DeliverySelectDestination };
            m_sourcePluginController.AddHostPage(m_selectDestinationPage);
            m_pages.Add(new DeliveryWizardPage
            {
                Index = 0,
                Name = DeliveryPluginPageNames.DeliverySelectDestination,
                IsEnabled = true,
                PageType = DeliveryWizardPageType.SelectDeliveryDestination,
                Controller = m_sourcePluginController,
                PluginConfigurationPage = 0
            });
            m_currentPage = m_pages[0];
            m_sourcePluginController.SetCurrentPage(m_selectDestinationPage);
            m_selectDestinationPage.Visited = true;
        }

        /// <summary>The wizard's page shown, as a control to put in the window.</summary>
        public object CurrentDisplay
        {
            get
            {
                DeliveryPluginPageBase page = GetCurrentPage();
                if (page == null)
                    return null;
                page.Visible = true;
                return page.View;
            }
        }

        public DeliveryPluginPageBase GetCurrentPage()
        {
            return m_currentPage == null ? null : GetPage(m_currentPage);
        }

        /// <summary>
        /// Shows the current page: the first time, the wizard listens to its requests to move (PageChanged) and
        /// the page initializes; then it is activated (with its view).
        /// </summary>
        public void InitializeWizard()
        {
            DeliveryPluginPageBase page = GetCurrentPage();
            if (page == null)
                return;
            if (m_initializedPages.Add(page))
            {
                page.PageChanged += Page_PageChanged;
                page.Initialize();
            }
            page.Activate();
            page.View.Activate();
        }

        /// <summary>A page asks to move on (or back) by itself: the wizard's button is pressed once the page is shown.</summary>
        private void Page_PageChanged(object sender, PageChangeEventArgs e)
        {
            if (UpdateWizardButtons == null || sender != GetCurrentPage())
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
            UpdateWizardButtons.PressButton(e.Step == PageStep.NextStep ? DeliveryPluginPageButtons.Next : DeliveryPluginPageButtons.Back, null);
        }

        /// <summary>The current page's place among the enabled pages (0 for the first).</summary>
        public int PageIndex
        {
            get { return EnabledPages.IndexOf(m_currentPage); }
        }

        private List<DeliveryWizardPage> EnabledPages
        {
            get { return m_pages == null ? new List<DeliveryWizardPage>() : m_pages.Where(p => p.Enabled).ToList(); }
        }

        public List<string> StepNames
        {
            get { return EnabledPages.Select(p => p.Name).ToList(); }
        }

        public uint CurrentStep
        {
            get { return (uint)(PageIndex + 1); }
        }

        public uint StepCount
        {
            get { return (uint)EnabledPages.Count; }
        }

        /// <summary>True while the wizard has its first page (the destination choice).</summary>
        public bool PageExists
        {
            get { return m_pages != null && m_pages.Count > 0; }
        }

        public bool ShowTransactionNotice { get { return false; } }

        public bool BackButtonDefaultMode { get { return true; } }
        public bool NextButtonDefaultMode { get { return true; } }
        public bool CancelButtonDefaultMode { get { return true; } }

        /// <summary>Back is offered on a page after the first, before the delivery was sent.</summary>
        public bool IsBackButtonEnabled { get { return PageIndex > 0 && !m_bSent; } }

        public bool IsNextButtonEnabled { get { return true; } }

        /// <summary>Cancel is offered until the delivery was sent.</summary>
        public bool IsCancelButtonEnabled { get { return !m_bSent; } }

        /// <summary>On the last page Next finishes the wizard (its caption is left as the page set it).</summary>
        public bool NextButtonFinish { get { return QueryPage(m_currentPage, CurrentPageQuery.LastPage); } }

        /// <summary>A plug-in may keep the window open after its last page; none does.</summary>
        public bool PluginWantsToStayOpen { get { return false; } }

        /// <summary>The width of the wizard's page area a plug-in asks for; the window's own (863).</summary>
        public int PluginWidthOverride { get { return 863; } }

        public DeliveryWizardController WizardController { get { return this; } }

        /// <summary>The plug-in of the page shown (the destination chosen, or the wizard's own choice page).</summary>
        public AvailablePlugin CurrentProcess
        {
            get { return m_currentPage != null && m_currentPage.Controller == DestinationPluginController ? DestinationPlugin : null; }
        }

        /// <summary>Reads the available plug-ins again (the wizard's transactions are its destinations).</summary>
        public void RefreshTransactions()
        {
            LoadAvailablePlugins();
        }

        /// <summary>
        /// Moves on from the page shown: a page that refuses keeps the user; the destination choice loads the
        /// plug-in chosen and its pages; the delivery is sent after the plug-in's send page; past the last page
        /// the wizard finishes.
        /// </summary>
        public void MoveNext()
        {
            if (m_currentPage == null)
                return;
            Logger.Trace("MoveNext: leaving " + m_currentPage.Name);
            DeliveryPluginPageBase page = GetPage(m_currentPage);
            if (!CanLeave(page, NavigationDirection.Next))
                return;

            if (m_currentPage.PageType == DeliveryWizardPageType.SelectDeliveryDestination)
            {
                AvailablePlugin chosen = m_selectDestinationPage.GetSelectedDestination();
                if (chosen == null)
                {
                    MessageBox.Show("Please select a delivery destination.", "Mercury Delivery", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (DestinationPlugin == null || !DestinationPlugin.Matches(chosen))
                {
                    if (!LoadChosenDestination(chosen))
                    {
                        Exception error = m_destinationPluginController.LoadError;
                        Logger.Error("The destination '" + chosen.Name + "' could not be loaded: " + error);
                        MessageBox.Show("The destination '" + chosen.Name + "' could not be loaded" + (error == null ? "." : ": " + error.Message), "Mercury Delivery", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }
            else if (!m_bSent && IsSendPage(m_currentPage))
                Send();

            if (!NavigateNext())
                IsPastLastPage = true;
        }

        /// <summary>The chosen destination's pages are added after the destination choice, in their configured order.</summary>
        private bool LoadChosenDestination(AvailablePlugin chosen)
        {
            m_pages.RemoveAll(p => p.Controller == m_destinationPluginController);
            // the destination loaded before goes (disposing it discards the panels: the choice page is kept shown)
            DeliveryWizardPage choicePage = m_currentPage;
            m_destinationPluginController.Dispose();
            m_currentPage = choicePage;
            m_destinationPluginController = new DeliveryPluginController(this);
            DestinationPlugin = chosen;
            DestinationPluginCode = chosen.PluginCode;
            if (!LoadDestination())
            {
                DestinationPlugin = null;
                return false;
            }
            m_destinationPluginConfig = m_destinationPluginController.PluginConfiguration;
            CurrentPluginController = m_destinationPluginController;
            foreach (DeliveryPluginPageBase pluginPage in m_destinationPluginController.Pages)
            {
                PluginPageConfiguration config = m_destinationPluginController.GetPageConfiguration(pluginPage.Index);
                m_pages.Add(new DeliveryWizardPage
                {
                    Name = pluginPage.Name,
                    IsEnabled = !IsResultPage(pluginPage),
                    SendAfterPage = config != null && config.SendAfterPage,
                    ForceSendAfterPage = config != null && config.ForceSendAfterPage,
                    PageType = DeliveryWizardPageType.DestinationPlugin,
                    Controller = m_destinationPluginController,
                    PluginConfigurationPage = pluginPage.Index,
                    ResultPage = IsResultPage(pluginPage)
                });
            }
            return true;
        }

        private static bool IsResultPage(DeliveryPluginPageBase page)
        {
            string strType = page.GetType().Name;
            return strType == DeliveryPluginPageNames.DeliveryResultsSuccessPage || strType == DeliveryPluginPageNames.DeliveryResultsFailedPage;
        }

        /// <summary>
        /// The page after which the delivery is sent: one configured to send after it, else (none configured)
        /// the destination's last page before its results.
        /// </summary>
        private bool IsSendPage(DeliveryWizardPage wizardPage)
        {
            if (wizardPage.Controller != m_destinationPluginController || wizardPage.ResultPage)
                return false;
            List<DeliveryWizardPage> destinationPages = m_pages.Where(p => p.Controller == m_destinationPluginController && !p.ResultPage).ToList();
            if (destinationPages.Any(p => p.SendAfterPage || p.ForceSendAfterPage))
                return wizardPage.SendAfterPage || wizardPage.ForceSendAfterPage;
            return destinationPages.Where(p => p.Enabled).LastOrDefault() == wizardPage;
        }

        /// <summary>
        /// Sends the report through the destination plug-in's controller; its result (DELIVERED or
        /// FAILED_DELIVERY in the state) enables the matching result page.
        /// </summary>
        private void Send()
        {
            m_bSent = true;
            DestinationPluginControllerBase destination = m_destinationPluginController.DestinationPluginController;
            if (destination == null)
                SetValue(DeliveryReturnFlags.FAILED_DELIVERY, "The destination '" + DestinationPlugin.Name + "' has no delivery controller.");
            else
            {
                try
                {
                    destination.PerformSend();
                }
                catch (Exception ex)
                {
                    SetValue(DeliveryReturnFlags.FAILED_DELIVERY, ex.Message);
                }
            }
            bool bDelivered = GetStateItem<object>(DeliveryReturnFlags.DELIVERED) != null;
            NotDeliveredReason = bDelivered ? null : "the delivery failed: " + GetStateItem<object>(DeliveryReturnFlags.FAILED_DELIVERY);
            Logger.Trace("Send: " + (bDelivered ? "delivered" : "failed: " + GetStateItem<object>(DeliveryReturnFlags.FAILED_DELIVERY)));
            foreach (DeliveryWizardPage wizardPage in m_pages.Where(p => p.ResultPage))
            {
                string strType = GetPage(wizardPage).GetType().Name;
                wizardPage.IsEnabled = bDelivered ? strType == DeliveryPluginPageNames.DeliveryResultsSuccessPage : strType == DeliveryPluginPageNames.DeliveryResultsFailedPage;
            }
        }

        /// <summary>
        /// A page that overrides LeavePage decides; any other page may be left when its view agrees. The wizard's
        /// destination choice is left forward only with a destination chosen (checked by MoveNext).
        /// </summary>
        private static bool CanLeave(DeliveryPluginPageBase page, NavigationDirection direction)
        {
            if (page == null)
                return true;
            if (Overrides(page, "LeavePage") && !page.LeavePage(direction))
                return false;
            return page.View == null || page.View.LeavePage(direction);
        }

        /// <summary>A page that overrides CanActivate is shown only when it says so; any other enabled page is shown.</summary>
        private bool CanShow(DeliveryWizardPage wizardPage)
        {
            if (!wizardPage.Enabled)
                return false;
            DeliveryPluginPageBase page = GetPage(wizardPage);
            return page != null && (!Overrides(page, "CanActivate") || page.CanActivate);
        }

        private static bool Overrides(DeliveryPluginPageBase page, string strMember)
        {
            System.Reflection.MemberInfo member = (System.Reflection.MemberInfo)page.GetType().GetProperty(strMember) ?? page.GetType().GetMethod(strMember, new[] { typeof(NavigationDirection) });
            return member != null && member.DeclaringType != typeof(DeliveryPluginPageBase);
        }

        /// <summary>
        /// The page the wizard moves to in the direction being taken (the next or previous page that can be shown)
        /// and the page it leaves; the step number moves with it. False when there is none.
        /// </summary>
        private bool NavigateAndGetPages(out int newIndex, out DeliveryWizardPage oldWizardPage, out DeliveryWizardPage newWizardPage, out DeliveryPluginPageBase newPage)
        {
            oldWizardPage = m_currentPage;
            newWizardPage = null;
            newPage = null;
            newIndex = -1;
            int nStep = m_navigationDirection == NavigationDirection.Back ? -1 : 1;
            for (int i = m_pages.IndexOf(m_currentPage) + nStep; i >= 0 && i < m_pages.Count; i += nStep)
            {
                if (CanShow(m_pages[i]))
                {
                    newWizardPage = m_pages[i];
                    break;
                }
            }
            if (newWizardPage == null)
                return false;
            newPage = GetPage(newWizardPage);
            newIndex = EnabledPages.IndexOf(newWizardPage);
            // SwapPages hands the old page's step number to the new one.
            oldWizardPage.Index = newIndex;
            GetPage(oldWizardPage)?.Deactivate();
            return true;
        }

        /// <summary>The answer to a question about a wizard page (first, last, source or destination page, send page).</summary>
        private bool QueryPage(DeliveryWizardPage wizardPage, CurrentPageQuery query)
        {
            if (wizardPage == null)
                return false;
            List<DeliveryWizardPage> shown = m_pages.Where(CanShow).ToList();
            switch (query)
            {
                case CurrentPageQuery.FirstPage:
                    return shown.FirstOrDefault() == wizardPage;
                case CurrentPageQuery.LastPage:
                    return shown.LastOrDefault() == wizardPage;
                case CurrentPageQuery.SourcePage:
                    return wizardPage.Controller == m_sourcePluginController;
                case CurrentPageQuery.DestinationPage:
                    return wizardPage.Controller == m_destinationPluginController;
                case CurrentPageQuery.LastSendAfterPage:
                case CurrentPageQuery.NextIsSend:
                    return IsSendPage(wizardPage);
                default:
                    return false;
            }
        }

        /// <summary>Ends the wizard: the page shown is deactivated and WizardFinished is raised once.</summary>
        public void FinishWizard()
        {
            if (Finished)
                return;
            Finished = true;
            GetCurrentPage()?.Deactivate();
            OnWizardFinished(EventArgs.Empty);
        }

        /// <summary>Closes the wizard's window side: the plug-in controllers are let go.</summary>
        public void CloseWizard()
        {
            Finished = true;
            Dispose();
        }
    }
}
