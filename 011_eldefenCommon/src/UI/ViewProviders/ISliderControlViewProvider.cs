using eldefen.Common;

namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Slider view contract. ValueChangedAction carries no arguments, so handlers read Value
    /// themselves.
    /// </summary>
    public interface ISliderControlViewProvider
    {
        event Action ValueChangedAction;
        int Maximum { get; set; }
        int Minimum { get; set; }
        object Tag { get; set; }
        int Value { get; set; }
    }
}
