using System;
using System.Linq;
using ReportLibrary.Engines.Reporting.Commands;

// The report commands the reviewer runs on the report under review (ReviewEngine's ProcessMaxCharErrors and
// ProcessLockedUADFields): a command is run on an open report through a ReportEngine made for it.
namespace eldefen.Appraisal.Report.Utilities
{
    /// <summary>A command run on an open report.</summary>
    public interface ICommand
    {
        void Run(alaReport report);
    }

    /// <summary>Runs commands on one open report.</summary>
    public class ReportEngine
    {
        private readonly alaReport m_oReport;

        public ReportEngine(alaReport report)
        {
            m_oReport = report;
        }

        public void RunCommand(ref ICommand command)
        {
            command.Run(m_oReport);
        }
    }

    /// <summary>Whether a field of the report is shaded (locked against typing): Output is "T" when it is, else "F".</summary>
    public class ShadeField : ICommand
    {
        public ShadeField(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; private set; }

        public string Output { get; private set; }

        public void Run(alaReport report)
        {
            Output = "F";
            if (string.IsNullOrEmpty(FieldName) || report == null)
                return;
            foreach (FormCommand form in report.FormList.Values)
                foreach (PageCommand page in form.GetPages())
                    foreach (BaseFieldCommand field in page.GetFields().OfType<BaseFieldCommand>())
                        if (string.Equals(field.FieldName ?? field.CommandName, FieldName, StringComparison.OrdinalIgnoreCase) && field.Locked)
                        {
                            Output = "T";
                            return;
                        }
        }
    }
}
