/*
 * Represents one form of a report, with one constructor for a ReportLibrary form command plus form
 * number and one for an XML node, each taking the owning ReportData. The private state includes a
 * name-keyed FieldData dictionary and a back-reference to that ReportData, but neither constructor
 * assigns anything, so it all stays at null or zero. Every getter and lookup returns a fixed
 * value: null for strings, dictionaries and lookups, zero for counts and numbers, and false for
 * the form-kind flags. Setters discard what they are given.
 */
using System.Xml;
using System.Collections.Generic;
using ReportLibrary;
using ReportLibrary.Engines;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Common.Appraisal.Report;

namespace eldefen.Common.Appraisal.Reviewer
{
	public class FormData
	{
		private FormCommand m_oFormCmd = null;
		/// <summary>
		/// Keyed by field name and never created here; the Fields getter returns null without
		/// reading this field, so callers must null-check before enumerating.
		/// </summary>
		private Dictionary<string, FieldData> m_oFields = null;
		private ReportData.DataMode m_eDataMode;
		private int m_nFormNumber;
		private XmlNode m_xNodeForm = null;
		private ReportData m_oParentReportData = null;

		// Constructor
		public FormData(FormCommand a_FormCommand, int a_nFormNumber, ReportData a_ParentReportData)
		{
		}

		// Constructor
		public FormData(XmlNode a_xNodeForm, ReportData a_ParentReportData)
		{
		}

		public string FormCode
		{
			get
			{
				return null;
			}
		}

		public string SecCode
		{
			get
			{
				return null;
			}
		}

		public int FormNumber
		{
			get
			{
				return 0;
			}
			// The setter discards its value, so FormNumber still reads 0 after any assignment.
			set
			{
				return;
			}
		}

		public int Comps
		{
			get
			{
				return 0;
			}
		}

		public int Rentals
		{
			get
			{
				return 0;
            }
        }

		public int Listings
		{
			get
			{
				return 0;
			}
		}

		public int FirstComp
		{
			get
			{
				return 0;
			}
		}

		public int FirstRental
		{
			get
			{
				return 0;
			}
		}

		public int FirstListing
		{
			get
			{
				return 0;
			}
		}

		public bool IsMajorForm
		{
			get
			{
				return false;
			}
		}

		public bool IsOrderForm
		{
			get
			{
				return false;
			}
		}

		public bool IsTextPage
		{
			get
			{
				return false;
			}
		}

		public bool IsTextAddendum
		{
			get
			{
				return false;
			}
		}

		public string TextAddendaFile
		{
			get
			{
				return null;
			}
		}

		public string TextAddendaText
		{
			get
			{
				return null;
			}
		}

		public Dictionary<string, FieldData> Fields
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

		public FormCommand FormCmd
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

		/// <summary>
		/// Gets a <see cref="FieldData"/> object by its name.
		/// </summary>
		public FieldData GetField(string strFieldName)
		{
			// Returns null for every name, whether known, unknown or null; FieldText and
			// FieldValue below likewise return null and 0.0 without consulting the field
			// dictionary.
			return null;
		}

		/// <summary>
		/// Returns the text contained in a form's field.
		/// </summary>
		public string FieldText(string a_strFieldName)
		{
			return null;
		}

		/// <summary>
		/// Returns the (double) value of a field.
		/// </summary>
		public double FieldValue(string a_strFieldName)
		{
			return 0.0;
		}

		/// <summary>
		/// Tells you if the form being represented is an order form.
		/// </summary>
		private bool IsThisAnOrderForm(string strFormCode)
		{
			return false;
		}
	}
}
