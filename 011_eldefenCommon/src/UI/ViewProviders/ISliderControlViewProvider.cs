using eldefen.Common;

namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Slider view contract. ValueChangedAction carries no arguments, so handlers read Value
    /// themselves.
    /// </summary>
    public partial interface ISliderControlViewProvider
    {
    }
}
