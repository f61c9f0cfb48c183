/*
 * Event data for a change to the host's Back, Next and Cancel buttons. ChangedButtons says which
 * of them changed, and each PageButton holds that button's new setting.
 */
using System;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.DeliveryPlugin.Common
{
    public partial class DeliveryPluginButtonChangedEventArgs : EventArgs
    {
        public DeliveryHostButtons ChangedButtons { get; set; }
        public PageButton BackButton { get; set; }
        public PageButton NextButton { get; set; }
        public PageButton CancelButton { get; set; }

        /// <summary>
        /// Only the five-argument constructor sets this, so the other two leave it false.
        /// </summary>
        public bool ForceTextChange { get; set; }

        public DeliveryPluginButtonChangedEventArgs()
        {
            // By default every button is marked as changed, but each one is set to Noop.
            ChangedButtons = DeliveryHostButtons.All;
            BackButton = PageButton.Noop;
            NextButton = PageButton.Noop;
            CancelButton = PageButton.Noop;
        }

        public DeliveryPluginButtonChangedEventArgs (DeliveryHostButtons changedButtons,
            PageButton backButton, PageButton nextButton, PageButton cancelButton)
        {
            ChangedButtons = changedButtons;
            BackButton = backButton;
            NextButton = nextButton;
            CancelButton = cancelButton;
        }

        public DeliveryPluginButtonChangedEventArgs(DeliveryHostButtons changedButtons,
            PageButton backButton, PageButton nextButton, PageButton cancelButton, bool bForceTextChange )
        {
            ChangedButtons = changedButtons;
            BackButton = backButton;
            NextButton = nextButton;
            CancelButton = cancelButton;
            ForceTextChange = bForceTextChange;
        }
    }

}
