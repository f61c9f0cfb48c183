/*
 * Wraps two dialog forms, alaMessageBox for text messages and CompoundMessageBox for
 * caller-supplied header and content controls, behind static methods that return the DialogResult
 * of the closed dialog. Every Show, ShowOnePartMessage and ShowTwoPartMessage overload fills in
 * defaults and ends in the twelve-argument ShowDialog, which builds a box, applies the static
 * alignment and don't-show-again text, forwards link clicks to the static PrimaryLinkClicked and
 * SecondaryLinkClicked events, and shows it modally. All settings live in static fields, so they
 * are shared by every caller and persist from one dialog to the next until changed. After a dialog
 * closes, DontShowAgainResult holds its checkbox state, so callers read it after the call returns
 * and before showing another dialog.
 */
namespace eldefen.Common.Library
{
    using System;
    using System.Web;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using System.Runtime.CompilerServices;
    using UI.WinForms.Views;

    public class AlaMessage
    {
        /// <summary>
        /// Where a custom button sits; Left, the first member, is the default value of each static
        /// ButtonAlign field and the value ClearButtonText restores.
        /// </summary>
        public enum ButtonAlignment
        {
            Left,
            LeftMost,
            Right,
            RightMost
        }

        public AlaMessage() { }

        /// <summary>
        /// Static, so its handlers receive primary-label link clicks from every alaMessageBox shown
        /// through this class, not from one dialog.
        /// </summary>
        public static event LinkLabelLinkClickedEventHandler PrimaryLinkClicked;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void lblPrimaryMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no subscriber the click is dropped; sender and e are passed through unchanged
            // from the label's own event.
            if (PrimaryLinkClicked != null) PrimaryLinkClicked(sender, e);
        }

        /// <summary>
        /// Same as PrimaryLinkClicked, for links in the secondary message label.
        /// </summary>
        public static event LinkLabelLinkClickedEventHandler SecondaryLinkClicked;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void lblSecondaryMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SecondaryLinkClicked != null) SecondaryLinkClicked(sender, e);
        }

        /// <summary>
        /// A button is shown only when the matching static ButtonText field is non-empty, so null
        /// and empty both hide it, and a hidden button's text is set to null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetButtonText(alaMessageBox msgBox)
        {
            msgBox.ShowButton1 = !string.IsNullOrEmpty(m_strButtonText1);
            msgBox.ShowButton2 = !string.IsNullOrEmpty(m_strButtonText2);
            msgBox.ShowButton3 = !string.IsNullOrEmpty(m_strButtonText3);

            msgBox.ButtonText1 = msgBox.ShowButton1 ? m_strButtonText1 : null;
            msgBox.ButtonText2 = msgBox.ShowButton2 ? m_strButtonText2 : null;
            msgBox.ButtonText3 = msgBox.ShowButton3 ? m_strButtonText3 : null;
        }

        /// <summary>
        /// Same rule as the alaMessageBox overload, applied to the compound box.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetButtonText(CompoundMessageBox msgBox)
        {
            msgBox.ShowButton1 = !string.IsNullOrEmpty(m_strButtonText1);
            msgBox.ShowButton2 = !string.IsNullOrEmpty(m_strButtonText2);
            msgBox.ShowButton3 = !string.IsNullOrEmpty(m_strButtonText3);

            msgBox.ButtonText1 = msgBox.ShowButton1 ? m_strButtonText1 : null;
            msgBox.ButtonText2 = msgBox.ShowButton2 ? m_strButtonText2 : null;
            msgBox.ButtonText3 = msgBox.ShowButton3 ? m_strButtonText3 : null;
        }

        /// <summary>
        /// Hides all three buttons, blanks their texts and resets each alignment to Left on the
        /// given box only; the static ButtonText and ButtonAlign fields keep their values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearButtonText(alaMessageBox msgBox)
        {
            msgBox.ShowButton1 = false;
            msgBox.ShowButton2 = false;
            msgBox.ShowButton3 = false;
            msgBox.ButtonText1 = String.Empty;
            msgBox.ButtonText2 = String.Empty;
            msgBox.ButtonText3 = String.Empty;
            msgBox.ButtonAlign1 = AlaMessage.ButtonAlignment.Left;
            msgBox.ButtonAlign2 = AlaMessage.ButtonAlignment.Left;
            msgBox.ButtonAlign3 = AlaMessage.ButtonAlignment.Left;
        }

        /// <summary>
        /// Same reset for the compound box, which uses its own ButtonAlignment enum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearButtonText(CompoundMessageBox msgBox)
        {
            msgBox.ShowButton1 = false;
            msgBox.ShowButton2 = false;
            msgBox.ShowButton3 = false;
            msgBox.ButtonText1 = String.Empty;
            msgBox.ButtonText2 = String.Empty;
            msgBox.ButtonText3 = String.Empty;
            msgBox.ButtonAlign1 = CompoundMessageBox.ButtonAlignment.Left;
            msgBox.ButtonAlign2 = CompoundMessageBox.ButtonAlignment.Left;
            msgBox.ButtonAlign3 = CompoundMessageBox.ButtonAlignment.Left;
        }

        /// <summary>
        /// Static, so an alignment set here applies to every later dialog built by ShowDialog until
        /// it is changed; ShowCompoundDialog does not read it.
        /// </summary>
        private static AlaMessage.ButtonAlignment m_eButtonAlign1;
        public static AlaMessage.ButtonAlignment ButtonAlign1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_eButtonAlign1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_eButtonAlign1 = value; }
        }

        private static AlaMessage.ButtonAlignment m_eButtonAlign2;
        public static AlaMessage.ButtonAlignment ButtonAlign2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_eButtonAlign2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_eButtonAlign2 = value; }
        }

        private static AlaMessage.ButtonAlignment m_eButtonAlign3;
        public static AlaMessage.ButtonAlignment ButtonAlign3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_eButtonAlign3; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_eButtonAlign3 = value; }
        }

        /// <summary>
        /// The setter calls TrimEnd on the value, so null throws; trailing CR and LF characters are
        /// removed, so "Done." followed by a CR LF pair is stored as "Done.".
        /// </summary>
        private static string m_strSecondaryMessage = String.Empty;
        public static string SecondaryMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strSecondaryMessage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strSecondaryMessage = value.TrimEnd('\r', '\n'); }
        }

        /// <summary>
        /// Read by the SetButtonText helpers; ShowDialog takes its button texts from its own
        /// parameters instead.
        /// </summary>
        private static string m_strButtonText1 = String.Empty;
        public static string ButtonText1
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strButtonText1; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strButtonText1 = value; }
        }

        private static string m_strButtonText2 = String.Empty;
        public static string ButtonText2
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strButtonText2; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strButtonText2 = value; }
        }

        private static string m_strButtonText3 = String.Empty;
        public static string ButtonText3
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strButtonText3; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strButtonText3 = value; }
        }

        private static DialogResult m_btnDefaultButton = DialogResult.None;
        public static DialogResult DefaultButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_btnDefaultButton; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_btnDefaultButton = value; }
        }

        /// <summary>
        /// Overwritten by ShowDialog and ShowCompoundDialog after each dialog closes, so unless a
        /// caller sets it, it holds the checkbox state of the most recent dialog and is false
        /// before any.
        /// </summary>
        private static bool m_bDontShowAgainResult = false;
        public static bool DontShowAgainResult
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_bDontShowAgainResult; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_bDontShowAgainResult = value; }
        }

        /// <summary>
        /// Copied into each box as it is built, so changing it affects dialogs built afterwards.
        /// </summary>
        private static string m_strDontShowAgainText = "Do not show this message again";
        public static string DontShowAgainText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strDontShowAgainText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strDontShowAgainText = value; }
        }

        #region Multi-Part Messages

        /// <summary>
        /// Unlike the Show overloads, this passes owner through, so the dialog is modal to that
        /// window; the second part is empty, Button1 is the default and false is passed for the
        /// don't-show-again and control-box flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowOnePartMessage(IWin32Window owner, string firstPart, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowDialog(firstPart, String.Empty, caption, buttons, icon, MessageBoxDefaultButton.Button1, null, null, null, false, false, owner);
        }

        /// <summary>
        /// Same defaults as ShowOnePartMessage, with secondPart passed as the secondary message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowTwoPartMessage(IWin32Window owner, string firstPart, string secondPart, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowDialog(firstPart, secondPart, caption, buttons, icon, MessageBoxDefaultButton.Button1, null, null, null, false, false, owner);
        }

        /// <summary>
        /// The result of each button, left to right, for a MessageBoxButtons set. RetryCancel puts
        /// Cancel first, as the message box labels it.
        /// </summary>
        internal static DialogResult[] ResultsOf(MessageBoxButtons buttons)
        {
            // The array has one entry per button, so a button's index maps to its result; for
            // example index 1 of YesNoCancel is No.
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
                // MessageBoxButtons.OK and any value not listed above fall here and yield a single
                // OK result.
                default: return new[] { DialogResult.OK };
            }
        }

        #endregion

        /// <summary>
        /// A null caption is passed on and turned into an empty string by ShowDialog; like every
        /// Show overload, this one gives the dialog no owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text)
        {
            return ShowDialog(Text, String.Empty, null, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null, null, null, false, false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption)
        {
            return ShowDialog(Text, String.Empty, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null, null, null, false, false);
        }
        /// <summary>
        /// Overloads without an icon argument use Information, and those without btn make the first
        /// button the default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons)
        {
            return ShowDialog(Text, String.Empty, Caption, Buttons, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null, null, null, false, false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return ShowDialog(Text, String.Empty, Caption, Buttons, Icon, MessageBoxDefaultButton.Button1, null, null, null, false, false);
        }
        /// <summary>
        /// The checkbox state after closing is read from DontShowAgainResult, which this call
        /// overwrites.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, bool DontShowAgainVisible)
        {
            return ShowDialog(Text, String.Empty, Caption, Buttons, Icon, MessageBoxDefaultButton.Button1, null, null, null, DontShowAgainVisible, false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn)
        {
            return ShowDialog(Text, String.Empty, Caption, Buttons, Icon, btn, null, null, null, false, false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, bool DontShowAgainVisible)
        {
            return ShowDialog(Text, String.Empty, Caption, Buttons, Icon, btn, null, null, null, DontShowAgainVisible, false);
        }
        /// <summary>
        /// Null button texts are passed on and become empty strings in ShowDialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3)
        {
            return ShowDialog(Text, String.Empty, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, false, false);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible)
        {
            return ShowDialog(Text, String.Empty, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, DontShowAgainVisible, false);
        }
        /// <summary>
        /// The only Show overload that takes secondary text; it differs from the ten-argument
        /// overload below by its third parameter, a string caption here and a MessageBoxButtons
        /// value there, so a call with a button set in third place binds to that one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string PrimaryText, string SecondaryText, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible)
        {
            return ShowDialog(PrimaryText, SecondaryText, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, DontShowAgainVisible, false);
        }
        /// <summary>
        /// The only Show overload that sets ControlBoxVisible; the secondary message stays empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible)
        {
            return ShowDialog(Text, String.Empty, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, DontShowAgainVisible, ControlBoxVisible);
        }
        /// <summary>
        /// Shows caller-built header and content controls instead of text; unlike ShowDialog, it
        /// assigns button texts as given without turning null into empty, does not apply the static
        /// ButtonAlign settings, and shows the box without an owner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowCompoundDialog(Control HeaderControl, Control ContentsControl, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible)
        {
            using (CompoundMessageBox msgBox = new CompoundMessageBox())
            {
                msgBox.HeaderControl = HeaderControl;
                msgBox.ContentsControl = ContentsControl;
                msgBox.Text = Caption;
                msgBox.ControlBox = ControlBoxVisible;
                msgBox.ButtonText1 = strButtonText1;
                msgBox.ButtonText2 = strButtonText2;
                msgBox.ButtonText3 = strButtonText3;
                msgBox.SetButtons(Buttons, btn);
                msgBox.DontShowAgainVisible = DontShowAgainVisible;
                msgBox.DontShowAgainText = DontShowAgainText;
                // Blocks until the dialog closes.
                DialogResult result = msgBox.ShowDialog();
                // Read inside the using block, before the box is disposed, so the checkbox state
                // survives in the static field after the form is gone.
                DontShowAgainResult = msgBox.DontShowAgainResult;
                return result;
            }
        }

        /// <summary>
        /// Receives the eleven-argument call of every Show overload and forwards a null owner, so
        /// those dialogs go through the parameterless ShowDialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DialogResult ShowDialog(string PrimaryText, string SecondaryText, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible)
        {
            return ShowDialog(PrimaryText, SecondaryText, Caption, Buttons, Icon, btn, strButtonText1, strButtonText2, strButtonText3, DontShowAgainVisible, ControlBoxVisible, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DialogResult ShowDialog(string PrimaryText, string SecondaryText, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible, IWin32Window owner)
        {
            // The box is disposed when the block ends, so the link handlers attached below last
            // only as long as this one dialog.
            using (alaMessageBox msgBox = new alaMessageBox(PrimaryText, Caption ?? String.Empty, Buttons, Icon, btn, DontShowAgainVisible, ControlBoxVisible))
            {
                // Null secondary text becomes empty, so callers may pass null when there is no
                // second part.
                msgBox.SecondaryMessage = SecondaryText ?? String.Empty;
                // Empty texts take the standard labels of the button set.
                msgBox.ButtonText1 = strButtonText1 ?? String.Empty;
                msgBox.ButtonText2 = strButtonText2 ?? String.Empty;
                msgBox.ButtonText3 = strButtonText3 ?? String.Empty;
                // Alignments come from the static fields, so a value set once through ButtonAlign1
                // to ButtonAlign3 keeps applying to every later dialog built here.
                msgBox.ButtonAlign1 = ButtonAlign1;
                msgBox.ButtonAlign2 = ButtonAlign2;
                msgBox.ButtonAlign3 = ButtonAlign3;
                msgBox.DontShowAgainText = DontShowAgainText;
                // Each new box gets its own subscription to the static forwarders, so subscribers
                // of PrimaryLinkClicked and SecondaryLinkClicked hear clicks from whichever dialog
                // raised them.
                msgBox.lblPrimaryMessage.LinkClicked += lblPrimaryMessage_LinkClicked;
                msgBox.lblSecondaryMessage.LinkClicked += lblSecondaryMessage_LinkClicked;
                // With an owner the dialog is modal to that window; without one, the parameterless
                // ShowDialog is used.
                DialogResult result = owner != null ? msgBox.ShowDialog(owner) : msgBox.ShowDialog();
                // Copied back before the box is disposed, so callers can read it after this method
                // returns.
                DontShowAgainResult = msgBox.DontShowAgainResult;
                return result;
            }
        }
    }
}
