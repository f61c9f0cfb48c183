/*
 * Holds one rule set's type, description, product code, client data text and selection flag as
 * plain settable properties, and returns the description from ToString so a list control that
 * shows items by their string displays it.
 */
using System;
using System.Windows.Forms;

namespace eldefen.Appraisal.Report
{
	public class RuleSetInfo
	{
		#region instance variables
		private string m_strProductCode;
		private string m_strDescription;
		private RuleSetType m_eType;
		private string m_strClientData;
		private bool m_bSelected = false;
		#endregion
		#region Constructor

		public RuleSetInfo()
		{
		}

		public RuleSetInfo(RuleSetType eType, string strDescription, string strRuleSetCode)
		{
			this.m_eType = eType;
			this.m_strDescription = strDescription;
			this.m_strProductCode = strRuleSetCode;
		}

		/// <summary>
		/// The code argument is stored as ProductCode, as in the three-argument form; this overload
		/// also sets Selected, which otherwise starts false.
		/// </summary>
		public RuleSetInfo(RuleSetType eType, string strDescription, string strRuleSetID, bool bSelected)
		{
			this.m_eType = eType;
			this.m_strDescription = strDescription;
			this.m_strProductCode = strRuleSetID;
			this.m_bSelected = bSelected;
		}

		#endregion
		#region Get/Set

		public RuleSetType Type
		{
			get { return this.m_eType; }
			set { this.m_eType = value; }
		}

		public string ProductCode
		{
			get { return this.m_strProductCode; }
			set { this.m_strProductCode = value; }
		}

		public string Description
		{
			get { return this.m_strDescription; }
			set { this.m_strDescription = value; }
		}

		public bool Selected
		{
			get { return this.m_bSelected; }
			set { this.m_bSelected = value; }
		}

		public string ClientData
		{
			get { return this.m_strClientData; }
			set { this.m_strClientData = value; }
		}
        #endregion


        /// <summary>
        /// Returns null when no description was given, as with the parameterless constructor.
        /// </summary>
        override public string ToString()
        {
            return this.m_strDescription;
        }
	}
}
