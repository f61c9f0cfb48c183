using System;
using Mercury.DeliveryPlugin.Common;

namespace Mercury.PreCheck.Controllers
{
    /// <summary>
    /// The IDeliveryPluginHost members that 037's host contract adds and the pre-check does not
    /// use: it runs no delivery plug-in controller and shows no delivery panels.
    /// </summary>
    public partial class PreCheckController
    {
        public DeliveryPluginController CurrentPluginController { get; set; }

        /// <summary>The wizard's view with the tracking data of the report being checked.</summary>
        public DeliveryHostView View { get; } = new DeliveryHostView();

        public void DiscardAllPanels()
        {
            throw new NotSupportedException("The pre-check shows no delivery panels.");
        }

        public void SetValue(string strKey, string strValue = null)
        {
            SetStateItem(strKey, strValue);
        }

        public void ExecuteActionRequest(string strActionName, object argument)
        {
            throw new NotSupportedException("The pre-check runs no delivery action: " + strActionName);
        }
    }
}
