using System;
using System.Linq;
using System.Windows.Forms;
using Mercury.DeliveryPlugin.Common;
using Mercury.PreCheck.Controllers;

namespace Mercury.PreCheck.Views
{
    /// <summary>
    /// One page of the pre-check wizard in MainForm: the plug-in page's view above the Next and
    /// Cancel buttons (Next moves the controller on; Cancel closes the wizard).
    /// </summary>
    internal class WizardPagePanel : Panel
    {
        public MainController Controller { get; set; }
        public Form WizardForm { get; set; }
        public PrecheckPluginPageBase Page { get; private set; }
        internal readonly Button NextButton = new Button { Text = "Next >", Name = "btnNext", Anchor = AnchorStyles.Right | AnchorStyles.Top };
        internal readonly Button CancelButton = new Button { Text = "Cancel", Name = "btnCancel", Anchor = AnchorStyles.Right | AnchorStyles.Top };

        public static WizardPagePanel CreatePanel(PrecheckPluginPageBase page)
        {
            WizardPagePanel panel = new WizardPagePanel { Page = page };
            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            panel.CancelButton.SetBounds(buttons.Width - 90, 8, 80, 26);
            panel.NextButton.SetBounds(buttons.Width - 180, 8, 80, 26);
            buttons.Controls.AddRange(new Control[] { panel.NextButton, panel.CancelButton });
            panel.NextButton.Click += (s, e) => panel.Controller.NavigateNext();
            panel.CancelButton.Click += (s, e) => panel.WizardForm.Close();
            page.View.Dock = DockStyle.Fill;
            panel.Controls.Add(page.View);
            panel.Controls.Add(buttons);
            return panel;
        }

        /// <summary>
        /// Gives the page's view back to its page (which keeps it) and disposes the rest of the panel.
        /// </summary>
        public void Clean()
        {
            Controls.Remove(Page.View);
            Dispose();
        }
    }

    internal static class WizardPanelExtensions
    {
        /// <summary>
        /// Cleans each wizard page panel the control holds (MainForm's page area) before it is
        /// cleared.
        /// </summary>
        public static void CleanUserControl(this Control control)
        {
            foreach (WizardPagePanel panel in new System.Collections.ArrayList(control.Controls).OfType<WizardPagePanel>())
                panel.Clean();
        }
    }
}
