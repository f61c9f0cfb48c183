namespace eldefen.Appraisal.Reviewer {
	using System.Xml;

	using eldefen.Appraisal.Report;
	using ReportLibrary.Engines.Reporting.Commands;
	using TXTextControl;

	/// <summary>
	/// One field of a report form. It is built from either a reporting-engine field command or an
	/// XML node, and m_eDataMode records which source it has.
	/// </summary>
	public class FieldData {
		public enum FormFieldType {
			Edit,
			Checkbox,
			Image,
			Unknown
		}

		/// <summary>
		/// Holds the source when the field comes from the reporting engine.
		/// </summary>
		ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand m_oBaseField;
		/// <summary>
		/// Holds the source when the field comes from exported XML.
		/// </summary>
		XmlNode m_xBaseNode;
		ReportData.DataMode m_eDataMode;

		public FieldData(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_BaseField) {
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
				return null;
			}
		}

		public string FieldName {
			get {
				return null;
			}
		}

		public ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand BaseFieldCmd {
			get {
				return null;
			}
			set {
			}
		}

		public double Value {
			get {
				return 0;
			}
		}

		/// <summary>
		/// Static, so callers can convert field text to a number without a FieldData instance.
		/// </summary>
		public static double FieldTextToDouble(string a_strFieldText) {
			return 0;
		}
	}
}
