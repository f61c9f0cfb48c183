/*
 * Contract for a header panel view: anchoring, height, caption text and visibility.
 */
using System.Windows.Forms;

namespace eldefen.Common.UI.ViewProviders
{
    public interface IHeaderPanelControlViewProvider
    {
        AnchorStyles Anchor { get; set; }

        int Height { get; set; }

        string Text { get; set; }

        bool Visible { get; set; }
    }
}
