/*
 * Defines an order container that has a parameterless constructor and holds no data.
 */
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// Internal Container Classes
    /// </summary>
    public class LegacyReportOrder {
        [MethodImpl(MethodImplOptions.NoInlining)] public LegacyReportOrder() {
        }
    }
}
