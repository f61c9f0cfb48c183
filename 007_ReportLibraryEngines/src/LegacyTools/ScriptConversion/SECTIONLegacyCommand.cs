/*
 * Parses a SECTION command, keeping the first word after the keyword as Title; the command accepts
 * no options.
 */
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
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
            : base(LegacyCommand.CommandTypes.SECTION)
        {
        }

        /// <summary>
        /// "SECTION title res n": the title is the word after SECTION.
        /// </summary>
        protected override bool ParseHelper(ref string ar_strPostCommandContent)
        {
            // Matching is case-insensitive and needs whitespace after the keyword, e.g. "  section
            // Main res 2" sets Title to "Main".
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(ar_strPostCommandContent,
                "^\\s*SECTION\\s+([^\\s]+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!m.Success)
                return false;
            m_strTitle = m.Groups[1].Value;
            // Clearing the content marks the rest, including "res n", as consumed; on a failed
            // match the content is left as it was.
            ar_strPostCommandContent = string.Empty;
            return true;
        }
    }
}
