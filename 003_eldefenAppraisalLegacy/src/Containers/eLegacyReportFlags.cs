using System;

namespace eldefen.Appraisal.Legacy.Containers
{
	/// <summary>
	/// Flags describing the state of a legacy report
	/// </summary>
  public enum eLegacyReportFlags
  {
    /// <summary>
    /// Each value is a single bit, meant to be combined with OR. No member uses 0x08.
    /// </summary>
    PH_SIGNED = 0x01,   // flag
    PH_SIGNEDB = 0x02,   // flag
    PH_ALTSIGNED = 0x04,   // flag
    PH_COMMERCIAL = 0x10,   // flag
    PH_HASSKETCH = 0x20,   // flag
    PH_FROMDEMO = 0x40,   // flag
    PH_EDI = 0x80,   // flag
    PH_HASEDI = 0x100,   // flag
    PH_HASX12 = 0x200,   // flag
    PH_ALTEDI = 0x400,   // flag
    PH_ALTX12 = 0x800,   // flag
    PH_REVIEWED = 0x1000,   // flag
    PH_ALTREVIEW = 0x2000,    // flag
	}
}
