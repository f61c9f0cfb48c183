namespace Mercury.DeliveryPlugin.Common.Model {
	using System;

	using Mercury.Library;
	using Mercury.Library.VendorManagement;

	/// <summary>
	/// A class to deal with opening and manipulating the Xml in an AppraisalPort Order
	/// </summary>
	public class AppraisalPortOrderHelper : OrderHelperBase {
		/// <summary>
		/// Two stylesheets: the enhanced one is meant for orders whose data compare port matches an
		/// entry in EnhancedPorts.
		/// </summary>
		private const string XSLT_DEFAULTS = "APOrder.xslt";
		private const string XSLT_ENHANCED = "APOrder-BOA.xslt";
		/// <summary>
		/// Pipe-delimited list in which each entry between the bars is one eligible encryption
		/// name, so names appear both with and without spaces.
		/// </summary>
		private const string DEFAULT_ENCRYPTIONS = "Home Focus|HomeFocus|Bank of America|BankOfAmerica";

		private string m_strPort;
		private String[] m_astrEligibleEncryptions;
		private String[] m_astrEnhancedPorts;

		private bool m_bEnhanced;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pathToInputFile"></param>
		public AppraisalPortOrderHelper(String pathToInputFile) : base(null) {
		}

		#region Accessors

		/// <summary>
		/// The SoftwarePort of the EnhancedPorts that match the data compare port of the order.
		/// </summary>
		public String Port {
			// The getter returns null and the setter discards its value, so Port holds no state in
			// this class.
			get { return null; }
			private set { }
		}

		/// <summary>
		/// The list of Funding Port Data encryptions that are eligible of changing from Mercury to AppraisalPort. 
		/// </summary>
		public String[] EligibleEncryptions {
			get { return null; }
			private set { }
		}

		/// <summary>
		/// An array of EnhancedPorts will be matched against the data compare port, to determine if we need an enhanced xslt to display the data compare.
		/// </summary>
		public String[] EnhancedPorts {
			get { return null; }
			private set { }
		}

		public bool EnhancedOrder {
			// Always false here; nothing in this class assigns m_bEnhanced.
			get { return false; }
			private set { }
		}

		#endregion

		#region Methods

		private bool ConvertApo() {
			return false;
		}

		private void ExtractImageData(TotalXmlData xmlData) {
		}

		/// <param name="xPath">The highest level (data entry level) in the heirarchy.</param>
		/// <param name="formCode">The special code.</param>
		/// <param name="secCode">The sequence code default 1.</param>
		/// <param name="desc">CommentText.</param>
		private bool AddPhotoForm(TotalXmlData xmlData, string xPath, string formCode, string secCode, string desc) {
			// secCode is a string, so its sequence default is passed as text rather than a number.
			return false;
		}

		public override Boolean DisplayOrderInfo() {
			return false;
		}

		/// <param name="vSoftware">
		/// The vSoftware.
		/// </param>
		public override Boolean Export(VendorSoftware vSoftware) {
			// Returns false for any vendor software, including null.
			return false;
		}
		#endregion
	}
}
