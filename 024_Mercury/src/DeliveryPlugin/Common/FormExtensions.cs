using System.Windows.Forms;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// Showing a dialog over the program's main form.
    /// </summary>
    public static class FormExtensions
    {
        /// <summary>
        /// Shows oDialog modally, owned by oOwner, and brings oOwner back to the front when it
        /// closes, so the main form is not left behind other windows.
        /// </summary>
        public static DialogResult ShowAndPreventMainFormHiding(this Form oOwner, Form oDialog)
        {
            DialogResult eResult = oDialog.ShowDialog(oOwner);
            if (!oOwner.IsDisposed)
                oOwner.Activate();
            return eResult;
        }
    }
}
