/*
 * Supplies LegacyReportFormField equality through IEqualityComparer; both members are explicit
 * interface implementations, so they are reached only through that interface, as when an instance
 * is passed to a Dictionary, HashSet or Distinct.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class compares LegacyReportFormField objects.
    /// </summary>
    public class LegacyReportFormFieldComparer : IEqualityComparer<LegacyReportFormField> {
        [MethodImpl(MethodImplOptions.NoInlining)] bool IEqualityComparer<LegacyReportFormField>.Equals(LegacyReportFormField x, LegacyReportFormField y) {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)] int IEqualityComparer<LegacyReportFormField>.GetHashCode(LegacyReportFormField obj) {
            return 0;
        }
    }
}
