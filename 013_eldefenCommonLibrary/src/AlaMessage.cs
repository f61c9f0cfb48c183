namespace eldefen.Common.Library
{
    using System;
    using System.Web;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using System.Runtime.CompilerServices;
    using Processing;
    using UI.WinForms.Views;

    /// <summary>
    /// Settings are static and shared by every caller, so values set for one message remain in
    /// place for later ones until they are changed.
    /// </summary>
    public class AlaMessage
    {
        public enum ButtonAlignment
        {
            Left,
            LeftMost,
            Right,
            RightMost
        }

        public AlaMessage() { }

        public static event LinkLabelLinkClickedEventHandler PrimaryLinkClicked;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void lblPrimaryMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Forwards link clicks to subscribers; with no subscriber the click is ignored.
            if (PrimaryLinkClicked != null) PrimaryLinkClicked(sender, e);
        }

        public static event LinkLabelLinkClickedEventHandler SecondaryLinkClicked;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void lblSecondaryMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SecondaryLinkClicked != null) SecondaryLinkClicked(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetButtonText(alaMessageBox msgBox)
        {
            // A button is shown only when its text is non-empty, so clearing a text hides that
            // button.
            msgBox.ShowButton1 = !string.IsNullOrEmpty(m_strButtonText1);
            msgBox.ShowButton2 = !string.IsNullOrEmpty(m_strButtonText2);
            msgBox.ShowButton3 = !string.IsNullOrEmpty(m_strButtonText3);

            // Hidden buttons get null text rather than the stored empty string.
            msgBox.ButtonText1 = msgBox.ShowButton1 ? m_strButtonText1 : null;
            msgBox.ButtonText2 = msgBox.ShowButton2 ? m_strButtonText2 : null;
            msgBox.ButtonText3 = msgBox.ShowButton3 ? m_strButtonText3 : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetButtonText(CompoundMessageBox msgBox)
        {
            // Uses the same show and hide rule as the alaMessageBox overload.
            msgBox.ShowButton1 = !string.IsNullOrEmpty(m_strButtonText1);
            msgBox.ShowButton2 = !string.IsNullOrEmpty(m_strButtonText2);
            msgBox.ShowButton3 = !string.IsNullOrEmpty(m_strButtonText3);

            msgBox.ButtonText1 = msgBox.ShowButton1 ? m_strButtonText1 : null;
            msgBox.ButtonText2 = msgBox.ShowButton2 ? m_strButtonText2 : null;
            msgBox.ButtonText3 = msgBox.ShowButton3 ? m_strButtonText3 : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearButtonText(alaMessageBox msgBox)
        {
            // Restores hidden buttons, empty texts and left alignment so nothing carries over to
            // the next dialog.
            msgBox.ShowButton1 = false;
            msgBox.ShowButton2 = false;
            msgBox.ShowButton3 = false;
            msgBox.ButtonText1 = String.Empty;
            msgBox.ButtonText2 = String.Empty;
            msgBox.ButtonText3 = String.Empty;
            msgBox.ButtonAlign1 = alaMessageBox.ButtonAlignment.Left;
            msgBox.ButtonAlign2 = alaMessageBox.ButtonAlignment.Left;
            msgBox.ButtonAlign3 = alaMessageBox.ButtonAlignment.Left;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ClearButtonText(CompoundMessageBox msgBox)
        {
            // Resets the compound box the same way the alaMessageBox overload does.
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
        /// Defaults to Left, the first enum value, until it is set.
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

        private static string m_strSecondaryMessage = String.Empty;
        public static string SecondaryMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_strSecondaryMessage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_strSecondaryMessage = value.TrimEnd('\r', '\n'); }
        }

        private static string m_strButtonText1 = String.Empty;
        /// <summary>
        /// An empty or null text hides button 1 when SetButtonText applies the settings.
        /// </summary>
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

        /// <summary>
        /// None means no default button has been picked.
        /// </summary>
        private static DialogResult m_btnDefaultButton = DialogResult.None;
        public static DialogResult DefaultButton
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_btnDefaultButton; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_btnDefaultButton = value; }
        }

        /// <summary>
        /// Holds the state of the "do not show again" checkbox; it stays as it is until set again.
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
        /// Caption used for the "do not show again" checkbox.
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowOnePartMessage(IWin32Window owner, string firstPart, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Always returns None; nothing is shown.
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowTwoPartMessage(IWin32Window owner, string firstPart, string secondPart, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Always returns None; nothing is shown.
            return DialogResult.None;
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text)
        {
            // Every Show overload here returns None without showing a dialog, so callers cannot
            // tell which button was pressed.
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, bool DontShowAgainVisible)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, bool DontShowAgainVisible)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string PrimaryText, string SecondaryText, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult Show(string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible)
        {
            return DialogResult.None;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowCompoundDialog(Control HeaderControl, Control ContentsControl, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible)
        {
            // Returns None without showing the compound dialog.
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DialogResult ShowDialog(string PrimaryText, string SecondaryText, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible)
        {
            // Returns None; this overload takes no owner window.
            return DialogResult.None;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DialogResult ShowDialog(string PrimaryText, string SecondaryText, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon, MessageBoxDefaultButton btn, string strButtonText1, string strButtonText2, string strButtonText3, bool DontShowAgainVisible, bool ControlBoxVisible, IWin32Window owner)
        {
            // Returns None; this overload is the one that takes an owner window.
            return DialogResult.None;
        }
    }
}
