namespace Mercury.Delivery
{
    using System.Collections.Generic;
    using Mercury.Delivery.Controllers;
    using Mercury.Delivery.Views;
    using Mercury.DeliveryPlugin.Common;
    using Mercury.DeliveryPlugin.Common.Configuration;

    /// <summary>The wizard's buttons a page can press for the user.</summary>
    public enum DeliveryPluginPageButtons
    {
        Back,
        Next,
        Cancel
    }

    // What the destination page asks of its wizard: the destinations the report can go to, and pressing a button
    // of the wizard for the user.
    public partial class SelectDestinationPage
    {
        /// <summary>The destinations of the available plug-ins (a new list each time).</summary>
        public List<AvailablePlugin> PossibleDestinations
        {
            get { return ((DeliveryWizardController)this.Host).AvailableDestinations; }
        }

        /// <summary>Presses the wizard's button once the page is shown (after the window has placed it).</summary>
        internal void CloseButtonPressed(DeliveryPluginPageButtons button)
        {
            DeliveryWizardController wizard = (DeliveryWizardController)this.Host;
            AvailablePlugin only = button == DeliveryPluginPageButtons.Next ? PossibleDestinations[0] : null;
            // Next chooses the only destination in the list (filled by then) before it is pressed.
            if (wizard.UpdateWizardButtons != null)
                wizard.UpdateWizardButtons.PressButton(button, only == null ? (System.Action)null : () => ((SelectDestinationPageView)this.View).SelectDestination(only));
        }
    }
}
