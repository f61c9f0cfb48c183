using System.Windows.Forms;

namespace eldefen.Common.Library
{
    /// <summary>
    /// The name 030's dialogs show their messages under: AlaMessage's box, over the owner form.
    /// </summary>
    public class AlaMessageBox : AlaMessage
    {
        public static DialogResult Show(IWin32Window owner, string Text, string Caption, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            return ShowOnePartMessage(owner, Text, Caption, Buttons, Icon);
        }
    }
}
