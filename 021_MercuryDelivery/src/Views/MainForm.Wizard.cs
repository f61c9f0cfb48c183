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

        private bool m_bShown;
        private readonly System.Collections.Generic.List<Action> m_pressesWhenShown = new System.Collections.Generic.List<Action>();

        private void HookWizard()
        {
            Shown += (s, e) =>
            {
                m_bShown = true;
                foreach (Action press in m_pressesWhenShown)
                    BeginInvoke(press);
                m_pressesWhenShown.Clear();
            };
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
            Action press = () =>
            {
                before?.Invoke();
                Mercury.Library.Logger.LogAction("PressButton: " + button + (target.CanSelect ? "" : " (the button cannot be pressed now)"), Mercury.Library.LogLevel.Debug);
                target.PerformClick();
            };
            // a button can be pressed only once the window shows (a press asked for while it loads waits for that)
            if (m_bShown)
                BeginInvoke(press);
            else
                m_pressesWhenShown.Add(press);
        }
    }
}
