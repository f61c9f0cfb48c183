using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// A report field whose text is shown formatted (find and replace matches and rewrites the formatted text).
    /// No field kind of the form engine derives from it yet.
    /// </summary>
    public abstract class FormFieldCommand : BaseFieldCommand
    {
        /// <summary>True while the field's value is being edited.</summary>
        public abstract bool EditMode { get; set; }

        public abstract string GetFormattedValue();

        public abstract void SetFormattedValue(string strValue);
    }
}
