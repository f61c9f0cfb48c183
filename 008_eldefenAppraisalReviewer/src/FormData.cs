/*
 * Collects a loaded form's fields into a name lookup that ignores case, and reads the form's code,
 * section, description, photos and comp, rental and listing slots from its element in the report
 * file. The parent ReportData finds that element by form number when it constructs each form, then
 * sends field and slot queries here. FieldText returns null for a missing field so callers can
 * tell absent from empty, while FieldValue turns both into 0.
 */
namespace eldefen.Appraisal.Reviewer {
	using System.Collections.Generic;
	using System.Xml;

	using eldefen.Core;
	using eldefen.Appraisal.Report;
	using ReportLibrary.Engines.Reporting.Commands;
	using TXTextControl;

	public class FormData {
		ReportLibrary.Engines.Reporting.Commands.FormCommand m_oFormCmd;
		Dictionary<string, FieldData> m_oFields;
		ReportData.DataMode m_eDataMode;
		int m_nFormNumber;
		XmlNode m_xNodeForm;
		ReportData m_oParentReportData;

		public FormData(ReportLibrary.Engines.Reporting.Commands.FormCommand a_FormCommand, int a_nFormNumber, ReportData a_ParentReportData) {
			m_oFormCmd = a_FormCommand;
			m_nFormNumber = a_nFormNumber;
			m_oParentReportData = a_ParentReportData;
			m_eDataMode = ReportData.DataMode.ReportLibrary;
			// The FORM element of the report file gives the form's code, section and slots.
			m_xNodeForm = a_ParentReportData.FormNode(a_nFormNumber);
			m_oFields = new Dictionary<string, FieldData>(System.StringComparer.OrdinalIgnoreCase);
			// A null command still leaves a form with its attributes, just no fields.
			if (a_FormCommand != null)
				foreach (PageCommand page in a_FormCommand.GetPages())
					foreach (object field in page.GetFields())
						if (field is BaseFieldCommand) {
							FieldData fieldData = new FieldData((BaseFieldCommand)field);
							// Nameless fields and later fields whose name is already taken are
							// skipped, so the first on the earliest page wins and Add never meets
							// a duplicate key.
							if (!string.IsNullOrEmpty(fieldData.FieldName) && !m_oFields.ContainsKey(fieldData.FieldName))
								m_oFields.Add(fieldData.FieldName, fieldData);
						}
		}

		/// <summary>An attribute of the form's FORM element ("" when it has none).</summary>
		string Attribute(string a_strName) {
			// Without a FORM element every attribute reads as empty.
			XmlAttribute attribute = m_xNodeForm == null ? null : m_xNodeForm.Attributes[a_strName];
			return attribute == null ? "" : attribute.Value;
		}

		int Attribute(string a_strName, int a_nDefault) {
			int nValue;
			// Missing or non-numeric text gives the default.
			return int.TryParse(Attribute(a_strName), out nValue) ? nValue : a_nDefault;
		}

		/// <summary>The slots of a kind ("Comp", "Rental", "Listing") the form holds (COMPSLOTS, ...).</summary>
		internal int Slots(string a_strKind) {
			// "Comp" reads COMPSLOTS; 0 when absent means the form holds none of that kind.
			return Attribute(a_strKind.ToUpperInvariant() + "SLOTS", 0);
		}

		/// <summary>The number of the first comp (rental, listing) the form holds (FIRSTCOMP, ...; 1 when not given).</summary>
		internal int First(string a_strKind) {
			// "Rental" reads FIRSTRENTAL, so a form with FIRSTRENTAL 4 and RENTALSLOTS 3 holds
			// rentals 4 to 6.
			return Attribute("FIRST" + a_strKind.ToUpperInvariant(), 1);
		}

		/// <summary>The form's description (DESCRIPTION).</summary>
		internal string Description {
			get { return Attribute("DESCRIPTION"); }
		}

		/// <summary>The photos of the form with a file whose DESCRIPTION is the type given (case ignored).</summary>
		internal int PhotoCount(string a_strPhotoType) {
			int nCount = 0;
			if (m_xNodeForm != null)
				foreach (XmlElement photo in m_xNodeForm.SelectNodes("PHOTO"))
					if (photo.InnerText.Trim().Length > 0 && string.Equals(photo.GetAttribute("DESCRIPTION"), a_strPhotoType, System.StringComparison.OrdinalIgnoreCase))
						nCount++;
			return nCount;
		}

		public FormData(XmlNode a_xNodeForm, ReportData a_ParentReportData) {
		}

		public string FormCode {
			get {
				// Read from the FORM element's ID attribute, which ReportData also uses to build
				// its form keys.
				return Attribute("ID");
			}
		}

		public string SecCode {
			get {
				return Attribute("SECID");
			}
		}

		public int FormNumber {
			get {
				return m_nFormNumber;
			}
			set {
				m_nFormNumber = value;
			}
		}

		public int Comps {
			get {
				return Slots("Comp");
			}
		}

		public int Rentals {
			get {
				return Slots("Rental");
			}
		}

		public int Listings {
			get {
				return Slots("Listing");
			}
		}

		public int FirstComp {
			get {
				return First("Comp");
			}
		}

		public int FirstRental {
			get {
				return First("Rental");
			}
		}

		public int FirstListing {
			get {
				return First("Listing");
			}
		}

		public bool IsMajorForm {
			get {
				// Reference comparison with the parent's chosen major form.
				return m_oParentReportData.MajorForm == this;
			}
		}

		public bool IsOrderForm {
			get {
				return false;
			}
		}

		public bool IsTextPage {
			get {
				return false;
			}
		}

		public bool IsTextAddendum {
			get {
				return false;
			}
		}

		public string TextAddendaFile {
			get {
				return null;
			}
		}

		public string TextAddendaText {
			get {
				return null;
			}
		}

		public Dictionary<string, FieldData> Fields {
			get {
				return m_oFields;
			}
			set {
				m_oFields = value;
			}
		}

		public ReportLibrary.Engines.Reporting.Commands.FormCommand FormCmd {
			get {
				return m_oFormCmd;
			}
			set {
				m_oFormCmd = value;
			}
		}

		public FieldData GetField(string strFieldName) {
			FieldData field;
			// A null name gives null instead of reaching the dictionary, which would throw on a
			// null key.
			return strFieldName != null && m_oFields.TryGetValue(strFieldName, out field) ? field : null;
		}

		public bool FieldExists(string a_strFieldName) {
			return GetField(a_strFieldName) != null;
		}

		/// <summary>The field's text; null when the form has no such field.</summary>
		public string FieldText(string a_strFieldName) {
			FieldData field = GetField(a_strFieldName);
			return field == null ? null : field.Text;
		}

		public double FieldValue(string a_strFieldName) {
			// A missing field gives null text, which parses to 0.
			return FieldData.FieldTextToDouble(FieldText(a_strFieldName));
		}

		bool IsThisAnOrderForm(string strFormCode) {
			return false;
		}
	}
}
