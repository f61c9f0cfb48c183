using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a XCiteMap report.
    /// </summary>
    public class LegacyReportMap {
        [MethodImpl(MethodImplOptions.NoInlining)] public LegacyReportMap() {
        }
    }
}
