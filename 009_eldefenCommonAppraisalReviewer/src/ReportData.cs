/*
 * Holds a whole report for lookup, built either from a ReportLibrary alaReport or from an XML
 * document; DataMode names these two sources. Private state covers two form indexes, one by string
 * key and one by form number, the major, order and selected forms with their numbers, and a
 * subject field-name map. Neither constructor nor Init assigns any of it. Every property and
 * method returns a constant: null for strings, forms, maps and arrays, zero for counts and
 * numbers, and false for booleans, while each setter ignores its value. CompData is a plain struct
 * of per-comp figures.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using ReportLibrary;
using ReportLibrary.Engines;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using eldefen.Common.Library;
using eldefen.Common.Appraisal.Report;


namespace eldefen.Common.Appraisal.Reviewer
{
	/// <summary>
	/// Stores data for a report file.
	/// </summary>
	public class ReportData
	{
		/// <summary>
		/// String-keyed form index; the private key builders below return null for every input, and
		/// Dictionary rejects a null key with ArgumentNullException.
		/// </summary>
		private Dictionary<string, FormData> m_oForms;
		/// <summary>
		/// Form index keyed by Int32 form number; FormsKeyedByNumber returns null regardless of
		/// what this field holds.
		/// </summary>
		private Dictionary<Int32, FormData> m_oFormsKeyedByFormNumber;
		private Dictionary<string, string> m_SubjectFieldNames;
		private alaReport m_oReport;
		private ReportEngine m_oReportEngine;
		private ReportData.DataMode m_eDataMode;
		private XmlDocument m_oXMLDoc;
		private XmlNode m_xNodeReport;
		private XmlNode m_xSelectedForm;
		private FormData m_oMajorForm;
		private FormData m_oOrderForm;
		private FormData m_SelectedForm;
		private int m_nMajorFormNumber;
		private int m_nOrderFormNumber;
		private int m_nSelectedFormNumber;
		/// <summary>
		/// Names the two kinds of source the constructors accept; FieldData and FormData also hold
		/// a field of this type, and all of these stay at the default ReportLibrary because nothing
		/// assigns them.
		/// </summary>
		public enum DataMode { ReportLibrary, TOTALXML };

		// Constructor
		public ReportData(alaReport a_Report)
		{
		}

		// Constructor
		public ReportData(XmlDocument a_XMLDoc)
		{
		}

		/// <summary>
		/// Reads the report into memory to give subsequent lookup capability.
		/// </summary>
		public void Init()
		{
			// Returns immediately, so after Init the form dictionaries and the major, order and
			// selected form references are still null.
			return;
		}

		public string ReportDescription
		{
			get
			{
				return null;
			}
		}

		public string FileNumber
		{
			get
			{
				return null;
			}
		}

		public string MajorFormCode
		{
			get
			{
				return null;
			}
		}

		public FormData MajorForm
		{
			get
			{
				return null;
			}
		}

		public FormData OrderForm
		{
			get
			{
				return null;
			}
		}

		public int MajorFormNumber
		{
			get
			{
				return 0;
			}
			set
			{
				return;
			}
		}

		public int OrderFormNumber
		{
			get
			{
				return 0;
			}
			set
			{
				return;
			}
		}

		public FormData SelectedForm
		{
			get
			{
				// The getter returns null and the setter ignores its value, so an assigned form is
				// not read back; both SetSelectedForm overloads likewise return false and change
				// nothing.
				return null;
			}
			set
			{
				return;
			}
		}

		public int SelectedFormNumber
		{
			get
			{
				return 0;
			}
			set
			{
				return;
			}
		}

		public Dictionary<string, FormData> Forms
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

		public Dictionary<Int32, FormData> FormsKeyedByNumber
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

		public Boolean Commercial
		{
			get
			{
				return false;
			}
		}

		public string IndicatedValueFieldName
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
		/// Gets a form in the report by form code and section code.
		/// </summary>
		public FormData GetForm(string strFormCode, string strSecCode)
		{
			// Returns null for every code pair, as do the instance and form-number overloads
			// below, so a missing form cannot be told apart from a present one by the result.
			return null;
		}

		/// <summary>
		/// Gets a specific instance of a form in the report by form code, section code
		/// and Form Instance.
		/// </summary>
		public FormData GetForm(string strFormCode, string strSecCode, int nFormInstance)
		{
			return null;
		}

		public FormData GetForm(Int32 a_nFormNumber)
		{
			return null;
		}

		/// <summary>
		/// Returns false for any form, including null, and leaves SelectedForm as it was.
		/// </summary>
		public Boolean SetSelectedForm(FormData a_SelectedForm)
		{
			return false;
		}

		public Boolean SetSelectedForm(Int32 a_nFormNumber)
		{
			return false;
		}

		public string FieldText(string a_strFieldName)
		{
			return null;
		}

		public double FieldValue(string a_strFieldName)
		{
			return 0.0;
		}

		public string CompFieldText(int a_nCompNumber, string a_strCompFieldName)
		{
			// Returns null for every comp number and field name, including zero or negative comp
			// numbers; CompFieldValue below returns 0.0 the same way.
			return null;
		}

		public double CompFieldValue(int a_nCompNumber, string a_strCompFieldName)
		{
			return 0.0;
		}

		public Boolean SetSubjectDataFields(string a_strAgeLow, string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh)
		{
			// Both overloads return false and store nothing; the five-argument one also drops the
			// indicated value, and IndicatedValueFieldName's getter returns null regardless.
			return false;
		}

		public Boolean SetSubjectDataFields(string a_strAgeLow, string a_strAgeHigh, string a_strPriceLow, string a_strPriceHigh, string a_strIndicatedValue)
		{
			return false;
		}

		public string CompPhotoName(int a_nCompNumber)
		{
			return null;
		}

        public Boolean IsCompPopulated(int a_nCompNumber)
        {
            // Returns false for every comp number, so callers see every comp as unpopulated.
            return false;
        }

        /// <summary>
        /// Value type for one comp's figures: sale price, GLA, price per square foot, age and net
        /// are strings, while ranges, adjustments, weight and suggested value are doubles. Because
        /// it is a struct, changing a local copy of an array element leaves the element in the
        /// array unchanged.
        /// </summary>
        public struct CompData
        {
            public Boolean IsUsed;
            public string SalePrice;
            public string GLA;
            public string PricePerSquareFoot;
            public string IndicatedValue;
            public string Age;
            public double AgeLow;
            public double AgeHigh;
            public double PriceLow;
            public double PriceHigh;
            public string Net;
            public double NetAdj;
            public double GrossAdj;
            public double MaxAdj;
            public double GrossAdjPercent;
            public double Weight;
            public string Description;
            public string PhotoName;
            public double SubjectSuggestedValue;

            /// <summary>
            /// Leaves every field as it is; a default CompData already has false, null strings and
            /// zero doubles.
            /// </summary>
            public void Init()
            {
            }
        }

        /// <summary>
        /// Gets data about the comps.
        /// </summary>
        public CompData[] GetCompDataArray()
        {
	        // Returns null, not an empty array, so a foreach over the result throws
	        // NullReferenceException.
	        return null;
        }

        /// <summary>
        /// Looks up the form containing a comp.
        /// </summary>
        public FormData GetFormContainingComp(int a_nComp)
        {
            // Returns null for every comp number, including out-of-range ones.
            return null;
        }

        /// <summary>
        /// Builds a lookup key for storing forms.
        /// </summary>
        private string BuildFormKey(string strFormCode, string strSecCode)
        {
	        // Returns null for any codes, as do the instance overload and GetNextFormKey, so no
	        // usable key comes from these helpers.
	        return null;
        }

        /// <summary>
        /// Builds a lookup key for storing forms that accepts
        /// a form instance number.
        /// </summary>
        private string BuildFormKey(string strFormCode, string strSecCode, int nFormInstance)
        {
	        return null;
        }

        /// <summary>
        /// Determines the lookup key for the next form of a given type.
        /// </summary>
        private string GetNextFormKey(string strFormCode, string strSecCode)
        {
	        return null;
        }
    }
}
