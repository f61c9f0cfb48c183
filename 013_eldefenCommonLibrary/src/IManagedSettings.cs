/*
 * Contract for types that can save their settings and later restore them.
 */
namespace eldefen.Common.Library
{
}

namespace eldefen.Common.Library.Interfaces
{
  public interface IManagedSettings
  {
    void SaveSettings();

    void RestoreSettings();
  }
}
