namespace ReportLibrary.Engines.LegacyTools.DataConversion
{
    /// <summary>
    /// The extended format word of a legacy field (present when its format has FF_EXTENDED).
    /// </summary>
    public class LegacyExtendedFieldFormat
    {
        public uint Format { get; set; }

        public LegacyExtendedFieldFormat(uint a_uFormat)
        {
            Format = a_uFormat;
        }
    }
}
