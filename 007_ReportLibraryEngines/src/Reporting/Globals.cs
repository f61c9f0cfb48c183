// Globals: application-wide settings the engine consults (the Chinese appraisal edition turns off
// the content-change events of ReportEngine.Events.cs).
namespace ReportLibrary.Engines.Reporting
{
    public static class Globals
    {
        /// <summary>Set by the host when it runs as the Chinese appraisal edition.</summary>
        public static bool ChineseAppraisal { get; set; }

        public static bool IsChineseAppraisal()
        {
            return ChineseAppraisal;
        }
    }
}
