using Mercury.DeliveryPlugin.Common;

namespace Mercury.Delivery.Controllers
{
    // What the wizard keeps of a page besides its place and flags: the plug-in controller holding it and its index
    // there, whether it has been shown, and its part in the destination's pages.
    internal partial class DeliveryWizardPage
    {
        /// <summary>The plug-in controller that holds the page (the source controller for the wizard's own pages).</summary>
        public DeliveryPluginController Controller { get; set; }

        /// <summary>The page's index in its plug-in's configuration (DeliveryPluginController.GetPage).</summary>
        public int PluginConfigurationPage { get; set; }

        public bool Enabled
        {
            get { return IsEnabled; }
            set { IsEnabled = value; }
        }

        public bool Visited { get; set; }

        /// <summary>Set on the destination's pages as they follow the source's.</summary>
        public bool IsFirstDestination { get; set; }

        /// <summary>Asked by a plug-in: the page is left out of the destination's pages.</summary>
        public bool RemoveFromDestination { get; set; }

        /// <summary>A result page of the destination (delivered, or failed), shown after the delivery is sent.</summary>
        public bool ResultPage { get; set; }

        /// <summary>The wizard's entrance is its destination choice.</summary>
        public bool IsEntrancePage()
        {
            return PageType == DeliveryWizardPageType.SelectDeliveryDestination;
        }
    }
}
