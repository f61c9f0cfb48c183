namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        /// <summary>The resource file the engine's forms come with (none: empty).</summary>
        public string ResourceFilename { get; set; }

        /// <summary>The result of running a command.</summary>
        public enum ResultCodes
        {
            Success,
            Failed
        }
    }
}
