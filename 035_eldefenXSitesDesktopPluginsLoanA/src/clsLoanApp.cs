/*
 * Reads one loan application XML element into read-only fields. Each field comes from the first
 * element with that tag anywhere beneath the element, because GetElementsByTagName searches all
 * descendants. A missing tag leaves numbers at 0 and the date at DateTime.MinValue, and strings
 * become "". Status starts as an empty list and is later replaced through its setter.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	public class clsLoanApp
	{
		private int m_nLoanAppID;
		private float m_fLoanAmount;
		private DateTime m_dtDateCreated;
		private bool m_bIncomplete;
		private bool m_bDeleted;
		private bool m_bIsNew;
		private bool m_bIsLead;
		private bool m_bDirectFax;
		private string m_strBOFirst;
		private string m_strBOMiddle;
		private string m_strBOLast;
		private string m_strCOBOFirst;
		private string m_strCOBOMiddle;
		private string m_strCOBOLast;
		private string m_strSubPropStreet;
		private string m_strSubPropCity;
		private string m_strSubPropState;
		private string m_strSubPropZip;
		private string m_strLoanOfficer;
		private List<clsStatus> m_oStatus;

		/// <summary>
		/// Convert.ToSingle and Convert.ToDateTime parse using the current culture; malformed text
		/// throws FormatException out of the constructor.
		/// </summary>
		public clsLoanApp(XmlElement xmlLoanApp)
		{
			string strValue;

			strValue = GetValue(xmlLoanApp, "LoanApplicationID");
			if (strValue != "")
				m_nLoanAppID = Convert.ToInt32(strValue);

			strValue = GetValue(xmlLoanApp, "LoanAmount");
			if (strValue != "")
				m_fLoanAmount = Convert.ToSingle(strValue);

			strValue = GetValue(xmlLoanApp, "DateCreated");
			if (strValue != "")
				m_dtDateCreated = Convert.ToDateTime(strValue);

			// A flag is true only when its text equals "true" ignoring case: "True" gives true,
			// while "1", "yes" or a missing tag give false.
			m_bIncomplete = GetValue(xmlLoanApp, "Incomplete").ToLower() == "true";
			m_bDeleted = GetValue(xmlLoanApp, "Deleted").ToLower() == "true";
			m_bIsNew = GetValue(xmlLoanApp, "IsNew").ToLower() == "true";
			m_bIsLead = GetValue(xmlLoanApp, "IsLead").ToLower() == "true";
			m_bDirectFax = GetValue(xmlLoanApp, "DirectFax").ToLower() == "true";

			m_strBOFirst = GetValue(xmlLoanApp, "BOFirst");
			m_strBOMiddle = GetValue(xmlLoanApp, "BOMiddle");
			m_strBOLast = GetValue(xmlLoanApp, "BOLast");
			m_strCOBOFirst = GetValue(xmlLoanApp, "COBOFirst");
			m_strCOBOMiddle = GetValue(xmlLoanApp, "COBOMiddle");
			m_strCOBOLast = GetValue(xmlLoanApp, "COBOLast");
			m_strSubPropStreet = GetValue(xmlLoanApp, "SubPropStreet");
			m_strSubPropCity = GetValue(xmlLoanApp, "SubPropCity");
			m_strSubPropState = GetValue(xmlLoanApp, "SubPropState");
			m_strSubPropZip = GetValue(xmlLoanApp, "SubPropZip");
			m_strLoanOfficer = GetValue(xmlLoanApp, "LoanOfficer");

			// Starts non-null so callers can test Status.Count without a null check.
			m_oStatus = new List<clsStatus>();
		}

		/// <summary>
		/// Returns "" rather than null when the tag is absent, so callers may call string methods
		/// on the result.
		/// </summary>
		private static string GetValue(XmlElement xmlLoanApp, string strTag)
		{
			XmlNodeList xmlNodes = xmlLoanApp.GetElementsByTagName(strTag);
			if (xmlNodes.Count > 0)
				return xmlNodes[0].InnerText;
			return "";
		}

		public int LoanAppID
		{
			get { return m_nLoanAppID; }
		}
		public DateTime DateCreated
		{
			get { return m_dtDateCreated; }
		}
		/// <summary>
		/// The only settable flag besides Status; ctlLoanApp reports Completed as its negation.
		/// </summary>
		public bool Incomplete
		{
			get { return m_bIncomplete; }
			set { m_bIncomplete = value; }
		}
		public string BOFirst
		{
			get { return m_strBOFirst; }
		}
		public string BOMiddle
		{
			get { return m_strBOMiddle; }
		}
		public string BOLast
		{
			get { return m_strBOLast; }
		}
		public string COBOFirst
		{
			get { return m_strCOBOFirst; }
		}
		public string COBOMiddle
		{
			get { return m_strCOBOMiddle; }
		}
		public string COBOLast
		{
			get { return m_strCOBOLast; }
		}
		public string SubPropStreet
		{
			get { return m_strSubPropStreet; }
		}
		public string SubPropCity
		{
			get { return m_strSubPropCity; }
		}
		public string SubPropState
		{
			get { return m_strSubPropState; }
		}
		public string SubPropZip
		{
			get { return m_strSubPropZip; }
		}
		public string LoanOfficer
		{
			get { return m_strLoanOfficer; }
		}
		public float Amount
		{
			get { return m_fLoanAmount; }
		}
		public bool Deleted
		{
			get { return m_bDeleted; }
		}
		public bool IsNew
		{
			get { return m_bIsNew; }
		}
		public bool IsLead
		{
			get { return m_bIsLead; }
		}
		public bool DirectFax
		{
			get { return m_bDirectFax; }
		}
		public List<clsStatus> Status
		{
			get { return m_oStatus; }
			set { m_oStatus = value; }
		}
	}
}
