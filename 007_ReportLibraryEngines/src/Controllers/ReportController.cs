using System;

namespace ReportLibrary.Engines.Controllers
{
    /// <summary>
    /// Names one form of a report: its form code, the security code of the forms file it comes from ("00": the
    /// master forms) and its number among the forms of that code (1 for the first). Shown in lists by its code;
    /// Form holds the engine's form when it is loaded.
    /// </summary>
    public class ISeekFormIdentifier
    {
        public ISeekFormIdentifier()
        {
        }

        public ISeekFormIdentifier(string strFormCode, string strSecurityCode, int nFormNumber)
        {
            FormCode = strFormCode;
            SecurityCode = strSecurityCode;
            FormNumber = nFormNumber;
        }

        public string FormCode { get; set; }

        public string SecurityCode { get; set; } = "00";

        public int FormNumber { get; set; } = 1;

        [System.Xml.Serialization.XmlIgnore]
        public Reporting.Commands.FormCommand Form { get; set; }

        public override string ToString()
        {
            return FormNumber > 1 ? FormCode + " (" + FormNumber + ")" : FormCode;
        }
    }

    /// <summary>How the report control is driven: Editor takes input, Viewer only shows the report.</summary>
    public class ReportControllerSetup
    {
        public enum ReportControllerMode { Editor, Viewer }

        public ReportControllerSetup(ReportControllerMode mode)
        {
            Mode = mode;
        }

        public ReportControllerMode Mode { get; private set; }
    }

    /// <summary>The controller of a report control; its setup sets whether the control takes input.</summary>
    public class ReportController
    {
        private readonly Rendering.ReportEngineControl m_control;
        private ReportControllerSetup m_setup = new ReportControllerSetup(ReportControllerSetup.ReportControllerMode.Editor);

        public ReportController(Rendering.ReportEngineControl control)
        {
            m_control = control;
        }

        public ReportControllerSetup ControllerSetup
        {
            get { return m_setup; }
            set
            {
                m_setup = value;
                m_control.ReadOnly = value.Mode == ReportControllerSetup.ReportControllerMode.Viewer;
            }
        }
    }
}
