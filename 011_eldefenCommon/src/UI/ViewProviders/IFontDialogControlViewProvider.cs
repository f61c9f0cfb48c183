/*
 * Contract for a font dialog: font, color, script-change and color-display options, and a modal
 * ShowDialog that takes an owner window and returns a DialogResult.
 */
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.UI.ViewProviders
{
    public interface IFontDialogControlViewProvider
    {
        bool AllowScriptChange { get; set; }

        Color Color { get; set; }

        Font Font { get; set; }

        bool ShowColor { get; set; }

        DialogResult ShowDialog(IWin32Window owner);
    }
}
