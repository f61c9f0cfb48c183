using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    /// <summary>
    /// Options are not accepted after a SECTION command.
    /// </summary>
    public class SECTIONLegacyCommand : LegacyCommand
    {
        private string m_strTitle;
        public string Title
        {
            get => m_strTitle;
            set => m_strTitle = value;
        }

        public override bool CanHaveOptions => false;

        public SECTIONLegacyCommand()
            : base(LegacyCommand.LegacyCommandEnumValues.SECTION)
        {
        }

        protected override bool ParseHelper(ref string ar_strPostCommandContent)
        {
            return false;
        }
    }
}
