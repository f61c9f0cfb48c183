using System.Collections.Generic;
using System.Linq;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// Event data naming the field commands and quick notes to redraw. Each constructor fills only
	/// the lists it receives, so a handler must expect either list to be null.
	/// </summary>
	public class ReportRefreshEventArgs : System.EventArgs
	{
        private List<QuickNoteData> quickNotesToRefresh = null;
        private List<BaseFieldCommand> commandsToRefresh = null;

        public List<QuickNoteData> QuickNotesToRefresh
        {
            get { return quickNotesToRefresh; }
        }

        public List<BaseFieldCommand> CommandsToRefresh
        {
            get { return commandsToRefresh; }
        }

		public ReportRefreshEventArgs(BaseFieldCommand field)
		{
		    // A null field still gives a one-item list containing null.
		    commandsToRefresh = new List<BaseFieldCommand>() { field };
		}

        public ReportRefreshEventArgs(IEnumerable<BaseFieldCommand> fields)
        {
            // LINQ ToList throws on a null sequence here, unlike the quick-note overload below,
            // which turns null into a null list.
            commandsToRefresh = fields.ToList();
        }

        public ReportRefreshEventArgs(QuickNoteData quickNote)
        {
            quickNotesToRefresh = new List<QuickNoteData>() { quickNote };
        }

        public ReportRefreshEventArgs(IEnumerable<QuickNoteData> quickNotes)
        {
            // A null sequence leaves QuickNotesToRefresh null instead of throwing.
            quickNotesToRefresh = quickNotes != null ? quickNotes.ToList() : null;
        }

        public ReportRefreshEventArgs(IEnumerable<BaseFieldCommand> fields, IEnumerable<QuickNoteData> quickNotes)
        {
            commandsToRefresh = fields.ToList();
            // Both sequences are copied, so a null for either one throws.
            quickNotesToRefresh = quickNotes.ToList();
        }
	}
}
