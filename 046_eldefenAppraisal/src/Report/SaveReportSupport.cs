using System;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// A save sub item found no form of the number it was given (NonCriticalSaveReportException reports FormNumber).
    /// </summary>
    public class FormNotFoundException : Exception
    {
        public FormNotFoundException(string formNumber)
            : base("Form not found: " + formNumber)
        {
            FormNumber = formNumber;
        }

        public string FormNumber { get; private set; }
    }

    /// <summary>
    /// A report row of a SaveReportRow/SaveReportRowCheckBox sub item (its "ReportRow" parameter).
    /// </summary>
    public class duReportRow
    {
        public Guid RowGuid { get; set; }
        public Guid SeriesXRefGuid { get; set; }
        public Guid FormGuid { get; set; }
        public string RowKey { get; set; }
        public string ColumnKey { get; set; }
        public string RowValues { get; set; }
    }

    /// <summary>
    /// An adjustment entry of a SaveAdjustments sub item (its "ReportFormEntry" parameter).
    /// </summary>
    public class duReportFormEntry
    {
        public Guid EntryGuid { get; set; }
        public Guid SeriesXRefGuid { get; set; }
        public Guid FormGuid { get; set; }
        public string EntryKey { get; set; }
        public string EntryValue { get; set; }
    }

    internal static class Conversion
    {
        /// <summary>
        /// The value as text, or the default for null.
        /// </summary>
        public static string ToString(object value, string defaultValue)
        {
            return value == null ? defaultValue : Convert.ToString(value);
        }
    }
}

namespace eldefen.Appraisal.Report.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// The note NonCriticalSaveReportException adds to a SaveAppraisal failure that was an access violation.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The appraisal form could not be written (access violation while drawing its sheets). Close other reports and save again.")]
        public string Error_AccessViolationException_SaveAppraisal
        {
            get { return ((string)(this["Error_AccessViolationException_SaveAppraisal"])); }
        }
    }
}
