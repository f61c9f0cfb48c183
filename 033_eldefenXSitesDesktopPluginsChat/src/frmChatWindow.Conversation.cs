using System.Drawing;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    /// <summary>The conversation text of the chat window: who wrote what, one entry after another.</summary>
    internal partial class frmChatWindow
    {
        /// <summary>
        /// Appends a message to the conversation, headed by who wrote it (the user, the contact;
        /// system notices stand alone) in their colour. nIndex is the message's place in the
        /// history log (-1 when it is not logged).
        /// </summary>
        internal bool AddText(string strText, clsMessageHistory.MessageFrom oFrom, int nIndex)
        {
            strText = strText.TrimEnd('\r', '\n');
            if (strText.Length == 0)
                return false;

            txtChat.SelectionStart = txtChat.TextLength;
            txtChat.SelectionLength = 0;
            if (oFrom != clsMessageHistory.MessageFrom.System)
            {
                txtChat.SelectionColor = oFrom == clsMessageHistory.MessageFrom.Self ? Color.Navy : Color.DarkRed;
                txtChat.SelectionFont = new Font(txtChat.Font, FontStyle.Bold);
                txtChat.AppendText((oFrom == clsMessageHistory.MessageFrom.Self ? m_strMyName : m_strName) + ": ");
            }
            txtChat.SelectionColor = oFrom == clsMessageHistory.MessageFrom.System ? Color.Gray : txtChat.ForeColor;
            txtChat.SelectionFont = txtChat.Font;
            txtChat.AppendText(strText + "\n");
            txtChat.ScrollToCaret();
            return true;
        }

        /// <summary>The page the visitor was last sent to is no longer shown as current.</summary>
        private void ClearPictureHints()
        {
            lblCurrent.Text = "Current Page:  Unknown";
        }
    }
}
