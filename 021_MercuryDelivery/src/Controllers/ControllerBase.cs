/*
 * Provides an abstract base class whose subclasses inherit a get-only SettingsManager property.
 */
using System.Runtime.CompilerServices;
using eldefen.Common.Library;
using Mercury.Library;

namespace Mercury.Delivery.Controllers
{
  internal abstract class ControllerBase
  {
    public SettingsManager SettingsManager { [MethodImpl(MethodImplOptions.NoInlining)] get; }

    /// <summary>
    /// NoInlining stops the JIT from inlining this constructor into its callers.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ControllerBase()
    {}
  }
}
