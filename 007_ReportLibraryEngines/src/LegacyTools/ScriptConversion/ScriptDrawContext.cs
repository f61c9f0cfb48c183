using System.Drawing;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    /// <summary>
    /// Drawing state shared by legacy script conversion: the legacy display colour table that
    /// RGB=n options index (0 to 220). The host that converts scripts sets the table.
    /// </summary>
    public static class ScriptDrawContext
    {
        public static Color[] sm_dispVals = new Color[0];
    }
}
