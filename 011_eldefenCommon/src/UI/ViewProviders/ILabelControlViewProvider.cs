/*
 * Contract for a label view that exposes only its text.
 */
namespace eldefen.Common.UI.ViewProviders
{
    public interface ILabelControlViewProvider
    {
        string Text { get; set; }
    }
}
