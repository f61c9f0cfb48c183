using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Lets controllers drive an EldefenForm (show, close, size, focus) without depending on the form class.
    /// </summary>
    public interface IEldefenFormViewProvider
    {
        DialogResult DialogResult { get; set; }

        Size Size { get; set; }

        IWin32Window Win32Window { get; }

        void Activate();

        void BringToFront();

        void Close();

        bool Focus();

        void ResumeLayout();

        DialogResult ShowDialog();

        void SuspendLayout();
    }
}
