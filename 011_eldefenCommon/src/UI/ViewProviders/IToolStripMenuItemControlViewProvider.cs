using eldefen.Common;

namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Menu item view that exposes only its click and its visibility.
    /// </summary>
    public partial interface IToolStripMenuItemControlViewProvider
    {
    }
}
