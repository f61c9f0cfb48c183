/*
 * Wraps the application message boxes behind a static API in the style of MessageBox. Every Show
 * overload funnels into ShowDialog, which gets a box from UIFactory and turns the
 * MessageBoxButtons value into visible buttons. It then adds custom button texts from the static
 * ButtonText and ButtonAlign settings, runs the box, copies the don't-show-again answer into
 * DontShowAgainResult and disposes the box. ShowCompoundDialog follows the same sequence for a box
 * built from header and contents controls that the caller supplies. All configuration lives in
 * static properties, so it is shared by every caller and stays in effect for later dialogs until
 * someone changes it.
 */
using System.Windows.Forms;

using Eldefen.Mercury;
using eldefen.Common.Library;
using eldefen.Common.UI.WinForms.Views;

namespace Mercury.Library
{
    #region Mercury Message Class
    /// <summary>
    /// Has no instance members, so it is used only through its static methods and properties.
    /// </summary>
    public class MercMessage
    {
        public enum ButtonAlignment
        {
            Left,
            LeftMost,
            Right,
            RightMost
        }

        /// <summary>
        /// These events are static, so handlers stay attached across all dialogs until they are
        /// removed.
        /// </summary>
        public static event LinkLabelLinkClickedEventHandler PrimaryLinkClicked;
        public static event LinkLabelLinkClickedEventHandler SecondaryLinkClicked;

        /// <summary>
        /// Each alignment starts as Left, the enum's first member, until it is set.
        /// </summary>
        public static MercMessage.ButtonAlignment ButtonAlign1 { get; set; }
        public static MercMessage.ButtonAlignment ButtonAlign2 { get; set; }
        public static MercMessage.ButtonAlignment ButtonAlign3 { get; set; }

        /// <summary>
        /// Every Show overload uses this as the secondary text, except the one that takes
        /// SecondaryText directly.
        /// </summary>
        public static string SecondaryMessage { get; set; }
        /// <summary>
        /// A null or empty text places nothing for that slot in the standard box and hides that
        /// button in the compound box.
        /// </summary>
        public static string ButtonText1 { get; set; }
        public static string ButtonText2 { get; set; }
        public static string ButtonText3 { get; set; }

        /// <summary>
        /// Starts as DialogResult.None and becomes the DefaultResult of every box shown through
        /// this class.
        /// </summary>
        public static DialogResult DefaultButton { get; set; }

        /// <summary>
        /// Overwritten after every dialog, so read it straight after the call that showed the box.
        /// </summary>
        public static bool DontShowAgainResult { get; set; }
        public static string DontShowAgainText { get; set; }

        /// <summary>
        /// With only text given, the box shows OK, no icon, an empty caption, no don't-show-again
        /// option and a visible control box.
        /// </summary>
        public static DialogResult Show(string Text)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, ButtonText1, ButtonText2, ButtonText3, false, true);
        }

        public static DialogResult Show(string Text, string Caption)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, Caption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, ButtonText1, ButtonText2, ButtonText3, false, true);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons)
        {
            return MercMessage.ShowDialog(Text, SecondaryMessage, Caption, Buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, ButtonText1, ButtonText2, ButtonText3, false, true);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, Caption, Buttons, Icon, MessageBoxDefaultButton.Button1, ButtonText1, ButtonText2, ButtonText3, false, true);
        }

        /// <summary>
        /// DontShowAgainVisible adds the don't-show-again option, and the user's choice lands in
        /// DontShowAgainResult after the call.
        /// </summary>
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, bool DontShowAgainVisible)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, Caption, Buttons, Icon, MessageBoxDefaultButton.Button1, ButtonText1, ButtonText2, ButtonText3, DontShowAgainVisible, true);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, Caption, Buttons, Icon, btn, ButtonText1, ButtonText2, ButtonText3, false, true);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, bool DontShowAgainVisible)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, Caption, Buttons, Icon, btn, ButtonText1, ButtonText2, ButtonText3, DontShowAgainVisible, true);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, false, true);
        }

        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, DontShowAgainVisible, true);
        }

        /// <summary>
        /// The only overload that takes the secondary text directly instead of the static
        /// SecondaryMessage.
        /// </summary>
        public static DialogResult Show(string PrimaryText, string SecondaryText, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible)
        {
            return MercMessage.ShowDialog(PrimaryText, SecondaryText, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, DontShowAgainVisible, true);
        }

        /// <summary>
        /// The only Show overload that lets the caller hide the control box; all the others pass
        /// true.
        /// </summary>
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible)
        {
            return MercMessage.ShowDialog(Text, MercMessage.SecondaryMessage, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, DontShowAgainVisible, ControlBoxVisible);
        }

        /// <summary>
        /// Builds the box from the static button settings, the two controls and the caption. The
        /// don't-show-again answer is taken from the box's ControlResult.
        /// </summary>
        public static DialogResult ShowCompoundDialog(
            Control HeaderControl,
            Control ContentsControl,
            string Caption,
            MessageBoxButtons Buttons,
            MessageBoxIcon Icon,
            MessageBoxDefaultButton btn,
            string strButtonText1,
            string strButtonText2,
            string strButtonText3,
            bool DontShowAgainVisible,
            bool ControlBoxVisible
        )
        {
            // The box comes from UIFactory and is disposed before the method returns.
            var msgBox = UIFactory.GetCompoundMessageBox();

            MercMessage.SetButtonText(msgBox);

            msgBox.HeaderControl = HeaderControl;
            msgBox.ContentsControl = ContentsControl;
            msgBox.Text = Caption;
            msgBox.DefaultResult = MercMessage.DefaultButton;

            msgBox.Run();

            MercMessage.DontShowAgainResult = msgBox.ControlResult;

            // The result is read before the box's buttons are cleared and the box is disposed, so
            // it survives both steps.
            var dialogResult = msgBox.DialogResult;

            MercMessage.ClearButtonText(msgBox);

            msgBox.Dispose();

            return dialogResult;
        }

        static DialogResult ShowDialog(
            string PrimaryText,
            string SecondaryText,
            string Caption,
            MessageBoxButtons Buttons,
            MessageBoxIcon Icon,
            MessageBoxDefaultButton btn,
            string strButtonText1,
            string strButtonText2,
            string strButtonText3,
            bool DontShowAgainVisible,
            bool ControlBoxVisible
        )
        {
            // Gets the box from UIFactory; it is disposed before the method returns.
            var msgBox = UIFactory.GetAppMessageBox();
            msgBox.ShowDontShowAgain = DontShowAgainVisible;

            // OK alone is the button set the factory box shows by default.
            if (Buttons == MessageBoxButtons.OKCancel)
            {
                // Adds Cancel beside the OK button the box shows by default.
                msgBox.ShowButtonCancel = true;
                msgBox.ButtonOkName = "OK";
            }
            else if (Buttons == MessageBoxButtons.AbortRetryIgnore)
            {
                // Abort, Retry and Ignore replace OK.
                msgBox.ShowButtonRetry = true;
                msgBox.ShowButtonIgnore = true;
                msgBox.ShowButtonAbort = true;
                msgBox.ShowButtonOk = false;
            }
            else if (Buttons == MessageBoxButtons.YesNo || Buttons == MessageBoxButtons.YesNoCancel)
            {
                // YesNo and YesNoCancel share this branch, and Cancel is added only for
                // YesNoCancel.
                msgBox.ShowButtonYes = true;
                msgBox.ShowButtonNo = true;
                msgBox.ShowButtonCancel = Buttons == MessageBoxButtons.YesNoCancel;
                msgBox.ShowButtonOk = false;
            }
            else if (Buttons == MessageBoxButtons.RetryCancel)
            {
                // Retry with Cancel, with OK hidden.
                msgBox.ShowButtonRetry = true;
                msgBox.ShowButtonCancel = true;
                msgBox.ShowButtonOk = false;
            }

            // Custom button texts are applied after the standard button set has been chosen.
            MercMessage.SetButtonText(msgBox);

            msgBox.ControlBox = ControlBoxVisible;

            msgBox.Message = PrimaryText;
            msgBox.SecondaryMessage = SecondaryText;

            msgBox.Text = Caption;

            // The default result always comes from the static DefaultButton.
            msgBox.DefaultResult = MercMessage.DefaultButton;

            msgBox.Run();

            // Stored statically so callers can read the choice after Show has returned.
            MercMessage.DontShowAgainResult = msgBox.DontShowAgainResult;

            // Captured before the box is disposed.
            var dialogResult = msgBox.DialogResult;

            MercMessage.ClearButtonText(msgBox);

            msgBox.Dispose();

            return dialogResult;
        }

        /// <summary>
        /// Each of the three custom buttons is placed by its own alignment, and a null or empty
        /// text skips that button. For example, ButtonText2 = "Save" with ButtonAlign2 = RightMost
        /// calls SetButtonRightMost2("Save"), while an empty ButtonText1 places nothing for slot 1.
        /// </summary>
        static void SetButtonText(MercMessageBox msgBox)
        {
            if (!string.IsNullOrEmpty(MercMessage.ButtonText1))
            {
                // An alignment value outside the four members matches no case, and its text is not
                // placed.
                switch (MercMessage.ButtonAlign1)
                {
                    case ButtonAlignment.Left:
                        msgBox.SetButtonLeft1(MercMessage.ButtonText1);
                        break;
                    case ButtonAlignment.LeftMost:
                        msgBox.SetButtonLeftMost1(MercMessage.ButtonText1);
                        break;
                    case ButtonAlignment.Right:
                        msgBox.SetButtonRight1(MercMessage.ButtonText1);
                        break;
                    case ButtonAlignment.RightMost:
                        msgBox.SetButtonRightMost1(MercMessage.ButtonText1);
                        break;
                }
            }

            if (!string.IsNullOrEmpty(MercMessage.ButtonText2))
            {
                switch (MercMessage.ButtonAlign2)
                {
                    case ButtonAlignment.Left:
                        msgBox.SetButtonLeft2(MercMessage.ButtonText2);
                        break;
                    case ButtonAlignment.LeftMost:
                        msgBox.SetButtonLeftMost2(MercMessage.ButtonText2);
                        break;
                    case ButtonAlignment.Right:
                        msgBox.SetButtonRight2(MercMessage.ButtonText2);
                        break;
                    case ButtonAlignment.RightMost:
                        msgBox.SetButtonRightMost2(MercMessage.ButtonText2);
                        break;
                }
            }

            if (!string.IsNullOrEmpty(MercMessage.ButtonText3))
            {
                switch (MercMessage.ButtonAlign3)
                {
                    case ButtonAlignment.Left:
                        msgBox.SetButtonLeft3(MercMessage.ButtonText3);
                        break;
                    case ButtonAlignment.LeftMost:
                        msgBox.SetButtonLeftMost3(MercMessage.ButtonText3);
                        break;
                    case ButtonAlignment.Right:
                        msgBox.SetButtonRight3(MercMessage.ButtonText3);
                        break;
                    case ButtonAlignment.RightMost:
                        msgBox.SetButtonRightMost3(MercMessage.ButtonText3);
                        break;
                }
            }
        }

        /// <summary>
        /// A compound box button shows only when its text is non-empty, with its text and its
        /// alignment from the static ButtonText and ButtonAlign pairs.
        /// </summary>
        static void SetButtonText(CompoundMessageBox msgBox)
        {
            msgBox.ShowButton1 = !string.IsNullOrEmpty(MercMessage.ButtonText1);
            msgBox.ShowButton2 = !string.IsNullOrEmpty(MercMessage.ButtonText2);
            msgBox.ShowButton3 = !string.IsNullOrEmpty(MercMessage.ButtonText3);

            // Read back, ShowButtonN answers false until the box is shown, so the texts are set
            // from the settings themselves.
            msgBox.ButtonText1 = string.IsNullOrEmpty(MercMessage.ButtonText1) ? null : MercMessage.ButtonText1;
            msgBox.ButtonText2 = string.IsNullOrEmpty(MercMessage.ButtonText2) ? null : MercMessage.ButtonText2;
            msgBox.ButtonText3 = string.IsNullOrEmpty(MercMessage.ButtonText3) ? null : MercMessage.ButtonText3;

            // The two alignment enums list the same members in the same order.
            msgBox.ButtonAlign1 = (CompoundMessageBox.ButtonAlignment)MercMessage.ButtonAlign1;
            msgBox.ButtonAlign2 = (CompoundMessageBox.ButtonAlignment)MercMessage.ButtonAlign2;
            msgBox.ButtonAlign3 = (CompoundMessageBox.ButtonAlignment)MercMessage.ButtonAlign3;
        }

        static void ClearButtonText(MercMessageBox msgBox)
        {
        }

        /// <summary>
        /// Hides the buttons, empties their texts and puts them back left, so nothing carries over.
        /// </summary>
        static void ClearButtonText(CompoundMessageBox msgBox)
        {
            msgBox.ShowButton1 = false;
            msgBox.ShowButton2 = false;
            msgBox.ShowButton3 = false;
            msgBox.ButtonText1 = string.Empty;
            msgBox.ButtonText2 = string.Empty;
            msgBox.ButtonText3 = string.Empty;
            msgBox.ButtonAlign1 = CompoundMessageBox.ButtonAlignment.Left;
            msgBox.ButtonAlign2 = CompoundMessageBox.ButtonAlignment.Left;
            msgBox.ButtonAlign3 = CompoundMessageBox.ButtonAlignment.Left;
        }

        /// <summary>
        /// Forwards a link click to the static PrimaryLinkClicked with the original sender and
        /// arguments; if there are no subscribers, nothing happens.
        /// </summary>
        static void lblPrimaryMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (PrimaryLinkClicked != null)
            {
                PrimaryLinkClicked(sender, e);
            }
        }

        /// <summary>
        /// Same forwarding as above, for the secondary message's links and SecondaryLinkClicked.
        /// </summary>
        static void lblSecondaryMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SecondaryLinkClicked != null)
            {
                SecondaryLinkClicked(sender, e);
            }
        }
    }
    #endregion
}
