/*
 * Tracking identifiers for a review, laid out for XmlSerializer as a TRACKING element with
 * CLIENTID, VENDORID, TRACKINGNUMBER and PRODUCTCODE children; each value is null until set.
 * ReviewXmlParser writes the same child names by hand under TRACKINGDATA.
 */
using System.Xml.Serialization;


namespace Mercury.Review
{
	[XmlRoot("TRACKING")]
	public class ReviewTrackingData
	{
		#region Fields
		private string _clientID        = null;
		private string _vendorID        = null;
		private string _trackingNumber  = null;
		private string _productCode     = null;
		#endregion Fields

		#region Properties
		[XmlElement("CLIENTID")]
		public string ClientId
		{
			get { return _clientID; }
			set { _clientID = value; }
		}

		[XmlElement("VENDORID")]
		public string VendorId
		{
			get { return _vendorID; }
			set { _vendorID = value; }
		}

		[XmlElement("TRACKINGNUMBER")]
		public string TrackingNumber
		{
			get { return _trackingNumber; }
			set { _trackingNumber = value; }
		}

		[XmlElement("PRODUCTCODE")]
		public string ProductCode
		{
			get { return _productCode; }
			set { _productCode = value; }
		}
		#endregion Properties

		#region Constructors
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor.
		/// </summary>
		public ReviewTrackingData()
		{
		}
		#endregion Constructors
	}
}
