// ReportContainer: what the engine keeps about the report as a whole while forms load; here the
// static texts of the forms, collected for translation.
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    public class ReportContainer
    {
        private readonly HashSet<string> m_StringsForTranslation = new HashSet<string>();

        /// <summary>The distinct static texts of the loaded forms.</summary>
        public ICollection<string> StringsForTranslation
        {
            get { return m_StringsForTranslation; }
        }

        /// <summary>Adds the text of a static text command; other commands and empty texts are skipped.</summary>
        public bool TryToAddStringForTranslation(BaseCommand a_Command)
        {
            TextCommand text = a_Command as TextCommand;
            if (text == null || string.IsNullOrEmpty(text.SimpleText))
                return false;
            return m_StringsForTranslation.Add(text.SimpleText);
        }
    }
}
