using Mercury.DeliveryPlugin.Common;

namespace Mercury.Delivery.Controllers
{
    // The host members 037's plug-in code calls on the wizard (IDeliveryPluginHost): the plug-in controller
    // being loaded, the panels dropped with it, the delivery result a destination sets and its action requests.
    internal partial class DeliveryWizardController
    {
        public DeliveryPluginController CurrentPluginController { get; set; }

        /// <summary>The wizard's view with the tracking data of the report being delivered.</summary>
        public DeliveryHostView View { get; } = new DeliveryHostView();

        /// <summary>
        /// Deactivates the page shown and forgets it, so the next page shown is made afresh.
        /// </summary>
        public void DiscardAllPanels()
        {
            DeliveryPluginPageBase page = m_currentPage != null ? GetPage(m_currentPage) : null;
            if (page != null)
                page.Deactivate();
            m_currentPage = null;
        }

        /// <summary>
        /// A delivery result (DeliveryReturnFlags.DELIVERED, FAILED_DELIVERY) with its message, kept in the
        /// wizard's state under its flag.
        /// </summary>
        public void SetValue(string strKey, string strValue = null)
        {
            SetStateItem(strKey, strValue ?? strKey);
        }

        /// <summary>
        /// An action a plug-in asks of the host, kept in the wizard's state under its name with its argument.
        /// </summary>
        public void ExecuteActionRequest(string strActionName, object argument)
        {
            SetStateItem(strActionName, argument);
        }
    }
}
