/*
 * Builds a fixed-size modal box: the constructor sets its layout, the caller sets it up through
 * properties and the SetButton calls, and Run shows it. The standard buttons sit in the right-hand
 * panel, hidden except OK. Labelled buttons are added to either panel and answer Yes, No or Cancel
 * by slot. Run picks the Enter button from DefaultResult before showing the box. It falls back to
 * DefaultResult when the dialog closes with no result.
 */
using System.Windows.Forms;

namespace Eldefen.Mercury
{
    /// <summary>
    /// The Mercury application message box: a primary and a secondary message, the standard
    /// buttons, up to three caller-labelled buttons placed left or right, and a "don't show again"
    /// box. The labelled buttons answer Yes, No and Cancel in slot order.
    /// </summary>
    public class MercMessageBox : global::Mercury.Library.MercuryForm
    {
        private readonly Label lblMessage = new Label();
        private readonly Label lblSecondary = new Label();
        private readonly CheckBox chkDontShowAgain = new CheckBox();
        private readonly FlowLayoutPanel pnlLeft = new FlowLayoutPanel();
        private readonly FlowLayoutPanel pnlRight = new FlowLayoutPanel();
        private readonly Button btnOk, btnYes, btnNo, btnCancel, btnAbort, btnRetry, btnIgnore;
        /// <summary>
        /// Indexed by slot: slot 0 answers Yes, 1 answers No and 2 answers Cancel, so
        /// SetButtonLeft2 and SetButtonRight2 both give No.
        /// </summary>
        private static readonly DialogResult[] SlotResults = { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };

        public MercMessageBox()
        {
            ClientSize = new System.Drawing.Size(440, 200);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            lblMessage.Dock = DockStyle.Top; lblMessage.Height = 60;
            lblSecondary.Dock = DockStyle.Top; lblSecondary.Height = 50;
            chkDontShowAgain.Dock = DockStyle.Bottom; chkDontShowAgain.Text = "Don't show this again"; chkDontShowAgain.Visible = false;
            pnlLeft.Dock = DockStyle.Left; pnlLeft.Width = 220;
            pnlRight.Dock = DockStyle.Fill; pnlRight.FlowDirection = FlowDirection.RightToLeft;
            var pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 36 };
            // Docked controls are laid out from the last added to the first, so pnlLeft takes its
            // 220 pixels at the left before pnlRight fills the rest.
            pnlButtons.Controls.Add(pnlRight);
            pnlButtons.Controls.Add(pnlLeft);
            // In this order, pnlButtons docks to the bottom first with the check box above it, and
            // lblMessage docks to the top before lblSecondary, which puts the primary message
            // above the secondary one.
            Controls.Add(lblSecondary);
            Controls.Add(lblMessage);
            Controls.Add(chkDontShowAgain);
            Controls.Add(pnlButtons);
            // pnlRight flows right to left, so the first button added sits rightmost: Ignore is at
            // the right edge and OK, the only one shown at first, is furthest left; hidden buttons
            // take no room in the flow.
            btnIgnore = AddStandard("Ignore", DialogResult.Ignore, false);
            btnRetry = AddStandard("Retry", DialogResult.Retry, false);
            btnAbort = AddStandard("Abort", DialogResult.Abort, false);
            btnCancel = AddStandard("Cancel", DialogResult.Cancel, false);
            btnNo = AddStandard("No", DialogResult.No, false);
            btnYes = AddStandard("Yes", DialogResult.Yes, false);
            btnOk = AddStandard("OK", DialogResult.OK, true);
        }

        private Button AddStandard(string text, DialogResult result, bool visible)
        {
            var button = new Button { Text = text, DialogResult = result, Visible = visible };
            pnlRight.Controls.Add(button);
            return button;
        }

        public string Message { get { return lblMessage.Text; } set { lblMessage.Text = value; } }
        public string SecondaryMessage { get { return lblSecondary.Text; } set { lblSecondary.Text = value; } }
        public bool ShowDontShowAgain { get { return chkDontShowAgain.Visible; } set { chkDontShowAgain.Visible = value; } }
        public bool DontShowAgainResult { get { return chkDontShowAgain.Checked; } set { chkDontShowAgain.Checked = value; } }
        public bool ShowButtonOk { get { return btnOk.Visible; } set { btnOk.Visible = value; } }
        public bool ShowButtonYes { get { return btnYes.Visible; } set { btnYes.Visible = value; } }
        public bool ShowButtonNo { get { return btnNo.Visible; } set { btnNo.Visible = value; } }
        public bool ShowButtonCancel { get { return btnCancel.Visible; } set { btnCancel.Visible = value; } }
        public bool ShowButtonAbort { get { return btnAbort.Visible; } set { btnAbort.Visible = value; } }
        public bool ShowButtonRetry { get { return btnRetry.Visible; } set { btnRetry.Visible = value; } }
        public bool ShowButtonIgnore { get { return btnIgnore.Visible; } set { btnIgnore.Visible = value; } }
        public string ButtonOkName { get { return btnOk.Text; } set { btnOk.Text = value; } }

        /// <summary>The result whose button is the default (Enter).</summary>
        public DialogResult DefaultResult { get; set; }

        public void SetButtonLeft1(string text) { SetButton(0, text, pnlLeft, false); }
        public void SetButtonLeft2(string text) { SetButton(1, text, pnlLeft, false); }
        public void SetButtonLeft3(string text) { SetButton(2, text, pnlLeft, false); }
        public void SetButtonLeftMost1(string text) { SetButton(0, text, pnlLeft, true); }
        public void SetButtonLeftMost2(string text) { SetButton(1, text, pnlLeft, true); }
        public void SetButtonLeftMost3(string text) { SetButton(2, text, pnlLeft, true); }
        public void SetButtonRight1(string text) { SetButton(0, text, pnlRight, false); }
        public void SetButtonRight2(string text) { SetButton(1, text, pnlRight, false); }
        public void SetButtonRight3(string text) { SetButton(2, text, pnlRight, false); }
        public void SetButtonRightMost1(string text) { SetButton(0, text, pnlRight, true); }
        public void SetButtonRightMost2(string text) { SetButton(1, text, pnlRight, true); }
        public void SetButtonRightMost3(string text) { SetButton(2, text, pnlRight, true); }

        /// <summary>
        /// Places a labelled button in its slot's panel; the "most" forms put it at the outer edge.
        /// </summary>
        private void SetButton(int slot, string text, FlowLayoutPanel panel, bool outermost)
        {
            // Each call creates a new button whose result comes from its slot, not its text; for
            // example, slot 0 gives the Name btnSlot1 and the result Yes.
            var button = new Button { Text = text, DialogResult = SlotResults[slot], Name = "btnSlot" + (slot + 1) };
            // An appended button follows the panel's flow: in pnlLeft it lands further right, and
            // in pnlRight further left, past the standard buttons.
            panel.Controls.Add(button);
            // Index 0 is the start of the flow, which is the left edge of pnlLeft and the right
            // edge of pnlRight.
            if (outermost)
                panel.Controls.SetChildIndex(button, 0);
        }

        /// <summary>Shows the box modally; DialogResult holds the answer.</summary>
        public DialogResult Run()
        {
            // Both panels are scanned, and the last visible button whose result equals
            // DefaultResult becomes the AcceptButton, so a match in the right panel wins over one
            // in the left.
            foreach (Control panel in new Control[] { pnlLeft, pnlRight })
                foreach (Control c in panel.Controls)
                    if (c is Button b && b.Visible && b.DialogResult == DefaultResult)
                        AcceptButton = b;
            ShowDialog();
            // When the dialog returns with no result set, DefaultResult stands in, so both the
            // return value and DialogResult then hold DefaultResult.
            if (DialogResult == DialogResult.None)
                DialogResult = DefaultResult;
            return DialogResult;
        }
    }
}
