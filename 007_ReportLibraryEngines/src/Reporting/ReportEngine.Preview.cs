using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        /// <summary>The pages of the report in the order they are shown (the display pages).</summary>
        public List<PageCommand> Pages
        {
            get { return DisplayPages; }
        }

        public int PageCount
        {
            get { return DisplayPages.Count; }
        }

        /// <summary>
        /// Gives every shown page its place in the report as navigation index (from 0) and as
        /// page number (from 1), so page number n is navigation index n - 1.
        /// </summary>
        public void SynchIndicesToPageNumbers()
        {
            for (int i = 0; i < DisplayPages.Count; i++)
            {
                PageCommand page = DisplayPages[i];
                page.NavigationIndex = i;
                if (page.PageNumber != (i + 1).ToString())
                    page.PageNumber = (i + 1).ToString();
            }
        }
    }
}
