using eldefen.Common;
using IButtonXControlViewClickActionStateProvider =
  eldefen.Common.UI.ActionStateProviders.IButtonXControlViewClickActionStateProvider;

namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Button view interface that declares no members.
    /// </summary>
    public interface IButtonXControlViewProvider
    {
    }
}
