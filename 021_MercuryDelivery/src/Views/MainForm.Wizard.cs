using System;
using System.Windows.Forms;

namespace Mercury.Delivery.Views
{
    // The window's part of the wizard that its handlers expect: it listens to the wizard's events and is the
    // wizard's button panel (IUpdateWizardButtons) and owner window.
    internal partial class MainForm
    {
        /// <summary>Whether the window is part of the program's snapshot checks.</summary>
        public bool SnapShot { get; set; }

        private void HookWizard()
        {
            Controllers.DeliveryWizardController wizard = Controller.WizardController;
            wizard.UpdateWizardButtons = this;
            wizard.OwnerWindow = this;
            wizard.DeliveryPluginButtonChanged += WizardController_DeliveryPluginButtonChanged;
            wizard.StepInformationChanged += WizardController_StepInformationChanged;
            wizard.WizardClose += WizardController_WizardClose;
            wizard.WizardFinished += WizardController_WizardFinished;
            wizard.NavigationEnabledChanged += WizardController_NavigationEnabledChanged;
        }

        public void PressButton(DeliveryPluginPageButtons button, Action before)
        {
            Button target = button == DeliveryPluginPageButtons.Back ? (Button)btnBack : button == DeliveryPluginPageButtons.Next ? (Button)btnNext : btnCancel;
            BeginInvoke((Action)(() => { before?.Invoke(); target.PerformClick(); }));
        }
    }
}
