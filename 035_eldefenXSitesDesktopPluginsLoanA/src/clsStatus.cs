/*
 * Builds one loan-application status from an XML element's child nodes and answers whether it
 * matches a status name and date. The constructor reads each field through XML.GetNodeValue. Dates
 * that are missing or unparsable become DateTime.MinValue, which later reads as "no date".
 * HasDates is a bit mask: bit 1 enables the ordered date and bit 2 the received date, so 3 enables
 * both. Matches compares only the enabled dates. Clone builds a field-by-field copy through the
 * private constructor.
 */
using System;
using System.Xml;
using eldefen.Library;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	public class clsStatus
	{
		private int m_nStatusID;
		private bool m_bCompleted;
		private string m_strDescription;
		private DateTime m_dtOrdered;
		private DateTime m_dtReceived;
		private int m_nHasDates;
		private bool m_bChanged;
		private clsController.FilterGroup m_oFilterGroup;

		/// <summary>
		/// Reached only from Clone, which sets every field right after, so no defaults are needed
		/// here.
		/// </summary>
		private clsStatus() { }

		public clsStatus( XmlElement xmlStatus )
		{
			this.m_nStatusID = XML.GetNodeValue( xmlStatus, "StatusID", 0 );
			this.m_strDescription = XML.GetNodeValue( xmlStatus, "Description", "" );
			// TryParse writes MinValue into the field when the text is empty or unparsable, so an
			// absent node needs no separate check.
			DateTime.TryParse( XML.GetNodeValue( xmlStatus, "DateOrdered", "" ), out this.m_dtOrdered );
			DateTime.TryParse( XML.GetNodeValue( xmlStatus, "DateReceived", "" ), out this.m_dtReceived );
			this.m_nHasDates = XML.GetNodeValue( xmlStatus, "HasDates", 0 );
			this.m_bCompleted = XML.GetNodeValue( xmlStatus, "Completed", false );
			this.m_bChanged = XML.GetNodeValue( xmlStatus, "Changed", false );
			// Cast straight from the stored integer; a number outside the enum is kept as is.
			this.m_oFilterGroup = (clsController.FilterGroup)XML.GetNodeValue( xmlStatus, "FilterGroup", 0 );
		}

		public bool Changed { get { return this.m_bChanged; } set { this.m_bChanged = value; } }
		public clsStatus Clone()
		{
			clsStatus cln = new clsStatus();

			cln.StatusID = this.m_nStatusID;
			cln.Description = this.m_strDescription;
			cln.DateOrdered = this.m_dtOrdered;
			cln.DateReceived = this.m_dtReceived;
			cln.m_nHasDates = this.m_nHasDates;
			cln.Completed = this.m_bCompleted;
			cln.Changed = this.m_bChanged;
			cln.m_oFilterGroup = this.m_oFilterGroup;

			return cln;
		}	// Clone()

		public bool Completed { get { return this.m_bCompleted; } set { this.m_bCompleted = value; } }
		public DateTime DateOrdered { get { return this.m_dtOrdered; } set { this.m_dtOrdered = value; } }
		public DateTime DateReceived { get { return this.m_dtReceived; } set { this.m_dtReceived = value; } }
		public string Description { get { return this.m_strDescription; } set { this.m_strDescription = value; } }
		/// <summary>
		/// Returns true when Description equals strName and the date matches on an enabled slot
		/// (ordered is checked first, then received). Only the day part is compared, so 9 AM and 5
		/// PM on the same day match. An empty strDate matches only an enabled slot whose date is
		/// unset (MinValue on both sides).
		/// </summary>
		public bool Matches( string strName, string strDate )
		{
			System.DateTime dt1 = System.DateTime.MinValue;
			System.DateTime dt2 = System.DateTime.MinValue;

			if( strDate != "" ) dt2 = System.Convert.ToDateTime( strDate ).Date;

			if( this.ShowOrdered )
			{
				if( this.DateOrdered != System.DateTime.MinValue ) dt1 = this.DateOrdered.Date;
				if( this.Description == strName && dt1 == dt2 ) return true;
			}

			if( this.ShowReceived )
			{
				// Reset so an ordered date from the block above cannot stand in for a missing
				// received date.
				dt1 = System.DateTime.MinValue;
				if( this.DateReceived != System.DateTime.MinValue ) dt1 = this.DateReceived.Date;
				if( this.Description == strName && dt1 == dt2 ) return true;
			}

			return false;
		}
		/// <summary>
		/// The group of the loan list filter (FilterGroup node) the status belongs to.
		/// </summary>
		public clsController.FilterGroup FilterGroup { get { return this.m_oFilterGroup; } }
		/// <summary>
		/// True when bit 1 of HasDates is set; with HasDates 2 this is false.
		/// </summary>
		public bool ShowOrdered { get { return ( ( this.m_nHasDates & 1 ) == 1 ); } }
		public bool ShowReceived { get { return ( ( this.m_nHasDates & 2 ) == 2 ); } }
		public int StatusID { get { return this.m_nStatusID; } set { this.m_nStatusID = value; } }
	}
}
