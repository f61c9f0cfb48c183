namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// One entry of a Jumps node: moving from field From with key Key goes to field To.
    /// </summary>
    public class JumpCommand : BaseCommand
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Key { get; set; }
    }
}
