/*
 * Models one report field that can be built from a ReportLibrary field command or from an XML
 * node, but both constructors return without storing their argument. The three private fields
 * therefore keep their initial values. Every property and the static parser return fixed results:
 * the Edit type, not hidden on screen or printer, null text and name, a null command and a zero
 * value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using ReportLibrary;
using ReportLibrary.Engines;
using ReportLibrary.Engines.Reporting.Commands;
using TXTextControl;

namespace eldefen.Common.Appraisal.Reviewer
{
	public class FieldData
	{
		private BaseFieldCommand m_oBaseField = null;
		private XmlNode m_xBaseNode = null;
		private ReportData.DataMode m_eDataMode;

		// Constructor
		public FieldData(BaseFieldCommand a_BaseField)
		{
			return;
		}

		// Constructor
		public FieldData(XmlNode xNode)
		{
			return;
		}

		public FieldData.FormFieldType FieldType
		{
			get
			{
				return FormFieldType.Edit;
			}
		}
		public Boolean HideOnScreen
		{
			get
			{
				return false;
			}
		}
		public Boolean HideOnPrinter
		{
			get
			{
				return false;
			}
		}
		public string Text
		{
			get
			{
				return null;
			}
		}
		public string FieldName
		{
			get
			{
				return null;
			}
		}
		public BaseFieldCommand BaseFieldCmd
		{
			get
			{
				return null;
			}
			set
			{
				return;
			}
		}

		public double Value
		{
			get
			{
				return 0.0;
			}
		}

		public enum FormFieldType { Edit, Checkbox, Image, Unknown };

		/// <summary>
		/// Returns 0.0 for any text, including null, empty or non-numeric strings, so it never
		/// throws on bad input.
		/// </summary>
		public static double FieldTextToDouble(string a_strFieldText)
		{
			return 0.0;
		}
	}
}
