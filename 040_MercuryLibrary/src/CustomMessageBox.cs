using System.Windows.Forms;

namespace Mercury.Library
{
    /// <summary>
    /// The message box the delivery plug-ins show (037): the Mercury application message box.
    /// </summary>
    public static class CustomMessageBox
    {
        public static DialogResult Show(string strText)
        {
            return MercMessage.Show(strText);
        }

        public static DialogResult Show(string strText, string strCaption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MercMessage.Show(strText, strCaption, buttons, icon);
        }
    }
}
