using System.Drawing;
using System;
using eldefen.Common;

using eButtonColor = DevComponents.DotNetBar.eButtonColor;
using IButtonItemControlViewClickActionStateProvider =
  eldefen.Common.UI.ActionStateProviders.IButtonItemControlViewClickActionStateProvider;

namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Button item view. The click passes a state object that carries the clicked view.
    /// </summary>
    public interface IButtonItemControlViewProvider
    {
        /// <summary>
        /// This Action&lt;T&gt; is the generic System delegate, not the parameterless one in
        /// eldefen.Common.
        /// </summary>
        event Action<IButtonItemControlViewClickActionStateProvider> ClickAction;
        eButtonColor ColorTable { get; set; }
        Image Image { get; set; }
        Size ImageFixedSize { get; set; }
        object Tag { get; set; }
    }
}
