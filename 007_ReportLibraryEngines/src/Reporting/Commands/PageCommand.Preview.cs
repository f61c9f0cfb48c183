namespace ReportLibrary.Engines.Reporting.Commands
{
    public partial class PageCommand
    {
        /// <summary>The page's place among the report's shown pages (from 0), set by ReportEngine.SynchIndicesToPageNumbers.</summary>
        public int NavigationIndex { get; set; }

        /// <summary>The name the page is shown by: its form's title (or name) and its number in the form.</summary>
        public string AutoName
        {
            get
            {
                FormCommand form = FormCommand;
                string strForm = form == null ? "" : (string.IsNullOrEmpty(form.Title) ? form.FormName : form.Title);
                return (strForm + " page " + Number).Trim();
            }
        }
    }
}
