/*
 * Wraps one field command of a loaded report form, giving its name, its text and a number read
 * from that text. Text never returns null, and Value feeds it to FieldTextToDouble, the parser the
 * form and report classes also use to turn field text into numbers.
 */
namespace eldefen.Appraisal.Reviewer {
	using System.Xml;

	using eldefen.Appraisal.Report;
	using ReportLibrary.Engines.Reporting.Commands;
	using TXTextControl;

	public class FieldData {
		public enum FormFieldType {
			Edit,
			Checkbox,
			Image,
			Unknown
		}

		ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand m_oBaseField;
		XmlNode m_xBaseNode;
		ReportData.DataMode m_eDataMode;

		public FieldData(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_BaseField) {
			m_oBaseField = a_BaseField;
			m_eDataMode = ReportData.DataMode.ReportLibrary;
		}

		public FieldData(XmlNode xNode) {
		}

		public FormFieldType FieldType {
			get {
				return FormFieldType.Edit;
			}
		}

		public bool HideOnScreen {
			get {
				return false;
			}
		}

		public bool HideOnPrinter {
			get {
				return false;
			}
		}

		public string Text {
			get {
				// Empty rather than null, both when there is no command and when it has no value,
				// so callers can trim and parse it directly.
				return m_oBaseField == null ? "" : m_oBaseField.GetFieldDataValueAsString(false) ?? "";
			}
		}

		public string FieldName {
			get {
				// Falls back to the command name; null without a command, and FormData skips
				// nameless fields.
				return m_oBaseField == null ? null : m_oBaseField.FieldName ?? m_oBaseField.CommandName;
			}
		}

		public ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand BaseFieldCmd {
			get {
				return m_oBaseField;
			}
			set {
				m_oBaseField = value;
			}
		}

		public double Value {
			get {
				return FieldTextToDouble(Text);
			}
		}

		/// <summary>
		/// Static, so callers can convert field text to a number without a FieldData instance.
		/// Text that is no number ("", "n/a") gives 0; "$1,450", "-5%" and "(5)" give 1450, -5 and -5.
		/// </summary>
		public static double FieldTextToDouble(string a_strFieldText) {
			string strText = (a_strFieldText ?? "").Trim().TrimEnd('%');
			bool bParens = strText.StartsWith("(") && strText.EndsWith(")");
			double dValue;
			// The fixed en-US culture keeps the comma as thousands separator and $ as currency
			// whatever the machine's culture.
			if (!double.TryParse(strText.Trim('(', ')'), System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowCurrencySymbol,
				System.Globalization.CultureInfo.GetCultureInfo("en-US"), out dValue))
				return 0;
			return bParens ? -dValue : dValue;
		}
	}
}
