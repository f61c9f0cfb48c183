using eldefen.Common;
using IButtonXControlViewClickActionStateProvider =
  eldefen.Common.UI.ActionStateProviders.IButtonXControlViewClickActionStateProvider;

namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Button view interface; its members are declared in IButtonXControlViewProvider.Members.cs.
    /// </summary>
    public partial interface IButtonXControlViewProvider
    {
    }
}
