/*
 * State handed to ClickAction handlers; it holds a settable button item view.
 */
using eldefen.Common.UI.ViewProviders;

namespace eldefen.Common.UI.ActionStateProviders
{
    public interface IButtonItemControlViewClickActionStateProvider
    {
        IButtonItemControlViewProvider ButtonItemControlView { get; set; }
    }
}
