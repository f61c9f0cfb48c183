namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>The kind of form: a report form, or an Acrobat form.</summary>
    public enum FormType
    {
        Report,
        AcroForm
    }

    public partial class FormCommand
    {
        private EngineNavigation m_Navigation;

        /// <summary>The kind of form; form files give report forms.</summary>
        public FormType FormType { get; set; }

        /// <summary>The navigation the form's layout runs in (it keeps the form's content areas).</summary>
        internal EngineNavigation Navigation
        {
            get { return m_Navigation ?? (m_Navigation = new EngineNavigation()); }
        }
    }
}
