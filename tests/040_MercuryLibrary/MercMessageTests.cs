/*
 * Checks MercMessage's dialogs in two ways. One test covers the static button texts and alignment
 * that ShowCompoundDialog copies onto a MercCompoundMessageBox and clears again when it closes.
 * The other covers the buttons that Show offers for each MessageBoxButtons value and the
 * DialogResult it returns. Every dialog runs through MercuryStandIn.RunModal, whose callback reads
 * the open form and then clicks or closes it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library;
using Eldefen.Mercury;
using Mercury.Library;
using Xunit;

namespace eldefen.Tests
{
    [Collection("Mercury.Library")]
    public class MercMessageTests
    {
        [Fact]
        public void CompoundDialog_ShowsTheCustomButtonText_AndResetsTheBoxAfterwards()
        {
            MercCompoundMessageBox oShown = null;
            string[] arrShownTexts = null;
            CompoundMessageBox.ButtonAlignment eShownAlign3 = CompoundMessageBox.ButtonAlignment.Left;
            // These settings are static on MercMessage, so finally resets them to keep them off
            // later dialogs. ButtonText2 is empty, its button stays hidden, and only two visible
            // texts are expected.
            MercMessage.ButtonText1 = "Send now";
            MercMessage.ButtonText2 = "";
            MercMessage.ButtonText3 = "Later";
            MercMessage.ButtonAlign3 = MercMessage.ButtonAlignment.RightMost;
            try
            {
                MercuryStandIn.RunModal<MercCompoundMessageBox, DialogResult>(
                    () => MercMessage.ShowCompoundDialog(new Label { Text = "Deliver" }, new Label { Text = "The report is ready." }, "Delivery",
                        MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null, null, null, false, true),
                    dlg =>
                    {
                        oShown = dlg;
                        // Only the dialog's direct children are searched here, unlike
                        // VisibleButtons below.
                        arrShownTexts = dlg.Controls.OfType<Button>().Where(b => b.Visible).Select(b => b.Text).ToArray();
                        eShownAlign3 = dlg.ButtonAlign3;
                        dlg.Close();
                    });
            }
            finally
            {
                MercMessage.ButtonText1 = MercMessage.ButtonText3 = null;
                MercMessage.ButtonAlign3 = MercMessage.ButtonAlignment.Left;
            }
            Assert.Equal(new[] { "Send now", "Later" }, arrShownTexts);
            Assert.Equal(CompoundMessageBox.ButtonAlignment.RightMost, eShownAlign3);
            // Nothing of it stays on the box once the dialog is over.
            Assert.False(oShown.ShowButton1 || oShown.ShowButton3);
            Assert.Equal("", oShown.ButtonText1);
            Assert.Equal(CompoundMessageBox.ButtonAlignment.Left, oShown.ButtonAlign3);
        }

        /// <summary>
        /// Walks the control tree depth first. A visible button is yielded before the buttons
        /// nested inside it, so buttons inside panels are found too.
        /// </summary>
        static IEnumerable<Button> VisibleButtons(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Button b && b.Visible)
                    yield return b;
                foreach (Button inner in VisibleButtons(c))
                    yield return inner;
            }
        }

        [Theory]
        [InlineData(MessageBoxButtons.YesNo, "No", new[] { "No", "Yes" })]
        [InlineData(MessageBoxButtons.YesNoCancel, "Yes", new[] { "Cancel", "No", "Yes" })]
        [InlineData(MessageBoxButtons.RetryCancel, "Retry", new[] { "Cancel", "Retry" })]
        public void Show_OffersTheButtonsAsked_AndAnswersTheOneClicked(MessageBoxButtons buttons, string click, string[] expected)
        {
            string[] arrShown = null;
            DialogResult result = MercuryStandIn.RunModal<MercMessageBox, DialogResult>(
                () => MercMessage.Show("Save the order?", "Orders", buttons),
                dlg =>
                {
                    // The texts are sorted so the expected arrays need not follow the order on
                    // screen; for example, YesNoCancel gives Cancel, No, Yes.
                    arrShown = VisibleButtons(dlg).Select(b => b.Text).OrderBy(t => t).ToArray();
                    Button button = VisibleButtons(dlg).FirstOrDefault(b => b.Text == click);
                    // When no button has the text, closing the form still ends the modal loop
                    // instead of waiting out RunModal's 20 s.
                    if (button != null) button.PerformClick(); else dlg.Close();
                });
            Assert.Equal(expected, arrShown);
            // The clicked text is also the enum name, so "No" parses to DialogResult.No.
            Assert.Equal((DialogResult)System.Enum.Parse(typeof(DialogResult), click), result);
        }
    }
}
