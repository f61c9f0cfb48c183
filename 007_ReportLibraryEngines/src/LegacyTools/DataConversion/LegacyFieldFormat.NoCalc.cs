namespace ReportLibrary.Engines.LegacyTools.DataConversion
{
    public partial class LegacyFieldFormat
    {
        /// <summary>
        /// The not-calculated (skip) bit of the format.
        /// </summary>
        private uint SeleciveNoCalcFlag
        {
            get { return Format & FF_NOCALC; }
        }
    }
}
