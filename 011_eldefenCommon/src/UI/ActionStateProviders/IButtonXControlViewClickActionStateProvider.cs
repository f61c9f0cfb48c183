/*
 * State for click actions; it holds a settable IButtonXControlViewProvider view.
 */
using eldefen.Common.UI.ViewProviders;

namespace eldefen.Common.UI.ActionStateProviders
{
    public interface IButtonXControlViewClickActionStateProvider
    {
        IButtonXControlViewProvider ButtonXControlView { get; set; }
    }
}
