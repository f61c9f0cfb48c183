using System.Drawing;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Common
{
    /// <summary>
    /// The titled overloads product messages are shown with (045 XSDMessages).
    /// </summary>
    public partial class MessageBox
    {
        /// <summary>
        /// True when the user closed the box with OK or Yes.
        /// </summary>
        public static bool Show(string Message, string Title, MessageBoxButtons Buttons, MessageBoxIcon Icon, Form Parent)
        {
            return Show(Message, Title, "", 0, 0, Buttons, Icon, Parent);
        }

        /// <summary>
        /// As above in a box of Width by Height when both are above 0. URL names the page the
        /// message came from; the box shows the text only.
        /// </summary>
        public static bool Show(string Message, string Title, string URL, int Height, int Width, MessageBoxButtons Buttons, MessageBoxIcon Icon, Form Parent)
        {
            using (MessageBox loMessageBox = new MessageBox(Message, Buttons, Icon, MessageBoxDefaultButton.Button1))
            {
                loMessageBox.Text = Title;
                if (Height > 0 && Width > 0)
                    loMessageBox.ClientSize = new Size(Width, Height);

                DialogResult nResult = (Parent == null ? loMessageBox.ShowDialog() : loMessageBox.ShowDialog(Parent));
                return nResult == DialogResult.OK || nResult == DialogResult.Yes;
            }
        }
    }
}
