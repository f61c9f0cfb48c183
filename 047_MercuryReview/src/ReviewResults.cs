/*
 * Holds one review's findings together with totals per finding type, the review XML and
 * additional-questions XML text, tracking data and a path. The totals are worked out only when the
 * list is assigned in a constructor, so adding to or removing from the list afterwards leaves them
 * unchanged. ReviewXmlParser reads the list, the totals and the tracking data when it writes XML,
 * and one constructor calls it to build the review XML from this object itself.
 */
using System.Collections.Generic;
using System.Xml;

using eldefen.Appraisal.Reviewer;


namespace Mercury.Review
{
	public partial class ReviewResults
	{
		#region Private Fields
		private string                          m_strReviewXml             = null;
		private string                          m_strAdditionalQuestionsXml = null               ;
		/// <summary>
		/// Starts as an empty object rather than null, so writing XML can read its fields even when
		/// no tracking data was ever set.
		/// </summary>
		private ReviewTrackingData              m_tracking          = new ReviewTrackingData();
		private List<ReviewError>               m_reviewErrors      = null;
		private int                             m_nErrorCount       = 0   ;
		private int                             m_nWarningCount     = 0   ;
		private int                             m_nInformationCount = 0   ;
		private int                             m_nBlindCount       = 0   ;
		private string                          m_strXrvPath        = null;
		#endregion Private Fields

		#region Properties
		public string ReviewXml
		{
			get { return this.m_strReviewXml ; }
			set { this.m_strReviewXml = value; }
		}

		public string AdditionalQuestionsXml
		{
			get { return this.m_strAdditionalQuestionsXml; }
			set { this.m_strAdditionalQuestionsXml = value; }
		}

		public ReviewTrackingData Tracking
		{
			get { return m_tracking ; }
			set { this.m_tracking = value; }
		}

		public List<ReviewError> ReviewErrors
		{
			get
			{
				return m_reviewErrors;
			}

			private set
			{
				this.m_reviewErrors = value;
				// Going through this setter keeps the four totals in step with the list at the
				// moment it is assigned.
				this.CalculateCounts();
			}
		}

		public int ErrorCount
		{
			get { return m_nErrorCount; }
			private set { this.m_nErrorCount = value; }
		}

		public int WarningCount
		{
			get { return m_nWarningCount; }
			private set { this.m_nWarningCount = value; }
		}

		public int InformationCount
		{
			get { return m_nInformationCount; }
			private set { this.m_nInformationCount = value; }
		}

		public int BlindCount
		{
			get { return m_nBlindCount; }
			private set { this.m_nBlindCount = value; }
		}

		public string XrvPath
		{
			get
			{
				return m_strXrvPath;
			}

			set
			{
				this.m_strXrvPath = value;
			}
		}
		#endregion Properties

		#region Constructors
		public ReviewResults(List<ReviewError> reviewErrors, XmlDocument xmlReport)
		{
			this.ReviewErrors = reviewErrors;
			// Runs after the list and totals are set because WriteXml reads both; the file number
			// and description go out as null and the major form as an empty string.
			m_strReviewXml = ReviewXmlParser.WriteXml(this, null, null, "");
		}

		public ReviewResults(List<ReviewError> reviewErrors, string strReviewXml)
		{
			this.ReviewErrors = reviewErrors;
			m_strReviewXml = strReviewXml;
		}

		public ReviewResults(List<ReviewError> reviewErrors, string strReviewXml, string strAdditionalQuestionsXml)
		{
			this.ReviewErrors = reviewErrors;
			m_strReviewXml = strReviewXml;
			m_strAdditionalQuestionsXml = strAdditionalQuestionsXml;
		}
		#endregion Constructors
		#region Methods
		/// <summary>
		/// Tallies findings by type in one pass and then stores the totals. Example: ERROR,
		/// DOCUMENT, WARNING, FATAL, BLIND_ERROR gives errors 2, warnings 1, information 0, blind
		/// 1, because DOCUMENT counts as an error and FATAL is counted in none of the totals. A
		/// null list yields four zeros.
		/// </summary>
		private void CalculateCounts()
	    {
		    int nErrorCount       = 0;
			int nWarningCount     = 0;
			int nInformationCount = 0;
			int nBlindCount       = 0;

			if (m_reviewErrors != null)
			{
				m_reviewErrors.ForEach(e =>
		        {
			        switch (e.ErrorType)
			        {
				        case ReviewErrorType.ERROR      : nErrorCount++;
				                                          break;
				        case ReviewErrorType.DOCUMENT   : nErrorCount++;
				                                          break;
				        case ReviewErrorType.WARNING    : nWarningCount++;
				                                          break;
				        case ReviewErrorType.INFORMATION: nInformationCount++;
				                                          break;
				        case ReviewErrorType.BLIND_ERROR: nBlindCount++;
				                                          break;
			        }
		        });
			}

            this.ErrorCount       = nErrorCount;
            this.WarningCount     = nWarningCount;
            this.InformationCount = nInformationCount;
            this.BlindCount       = nBlindCount;
        }

		#endregion Methods
	}
}
