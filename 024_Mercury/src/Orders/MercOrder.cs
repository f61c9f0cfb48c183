using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

using Mercury.Orders;

// Order Class - This class is used to store order information.
// This class is not a complete representation of the Orders table - It contains only the most frequently
// used information when querying the datasets.

namespace Mercury.Orders
{
	/// <summary>
	/// This holds a snapshot of one order, copied out of a data row when Fill runs. Setting a
	/// property changes only this object, and nothing is written back to the row. HistoryItems and
	/// AllDocuments, however, are shared references to the row's objects.
	/// </summary>
	public partial class MercOrder
	{
		// Order meta-data:
		bool m_bDoubleBlind;
		OrderType	m_eOrderType;
		DateTime	m_dtEnteredStamp, m_dtOrderDate, m_dtDueDate, m_dtCompleteDate, m_dtExpirationStamp, m_dtStatusTimeStamp, m_dtUpdateStamp, m_dtInspectionDate;
		DataTable	m_tblHistoryItems;
		XmlNode		m_xnAllDocuments;
		bool		m_bMarkingCompleted, m_bCommentOverride;
		int			m_nLoanID, m_nEntityID, m_nSourceID, m_nSourceGroupID, m_nPluginID, m_nProductItemID, m_nArchived, m_nVendorID, m_nProductID, m_nListStatusID, m_nStatusTypeID, m_nCustomSourceID, m_nCustomPluginID;
		string		m_strOrderFile, m_strLoanNumber, m_strOtherRefNumber, m_strInternalOrderNumber, m_strFHACaseNumber, m_strTrackingNumber, m_strLoanTypeName, m_strProductDesc, m_strStatusDesc, m_strLegalDescription, m_strPropertyTypeName, m_strAddress1, m_strAddress2, m_strCity, m_strCounty, m_strState, m_strZip, m_strLatitude, m_strLongitude, m_strStateCountyFIPS, m_strComments, m_strFee, m_strPublishedFee, m_strMedianFee, m_strTransactionFee;
		
		// Loan / Entity data:
		bool		m_bRequireXML;
		int			m_nAssignedCertContactID, m_nSupervisorCertContactID, m_nClientCertContactID, m_nLenderCertContactID, m_nBillToCertContactID, m_nShipToCertContactID;
		
		// Appointment contact information
		string		m_strAppointmentContact, m_strAppointmentContactType1, m_strAppointmentContactValue1, m_strAppointmentContactType2, m_strAppointmentContactValue2;
		
		// Borrower contact information
		string		m_strBorrower, m_strBorrowerContactType1, m_strBorrowerContactValue1, m_strBorrowerContactType2, m_strBorrowerContactValue2;

		// Co-Borrower contact information
		string		m_strCoBorrower, m_strCoBorrowerContactType1, m_strCoBorrowerContactValue1, m_strCoBorrowerContactType2, m_strCoBorrowerContactValue2;
		
		// Owner contact information
		string		m_strOwner, m_strOwnerContactType1, m_strOwnerContactValue1, m_strOwnerContactType2, m_strOwnerContactValue2;
		
		// Occupant contact information
		string		m_strOccupant, m_strOccupantContactType1, m_strOccupantContactValue1, m_strOccupantContactType2, m_strOccupantContactValue2;
		
		// Agent contact information
		string		m_strAgent, m_strAgentContactType1, m_strAgentContactValue1, m_strAgentContactType2, m_strAgentContactValue2;
		
		// Other contact information
		string		m_strOther, m_strOtherContactType1, m_strOtherContactValue1, m_strOtherContactType2, m_strOtherContactValue2;

		// Appraiser contact information
		string		m_strAppraiserCompany, m_strAppraiserContact, m_strAppraiserAddress1, m_strAppraiserAddress2, m_strAppraiserCity, m_strAppraiserState, m_strAppraiserZip, m_strAppraiserPhone, m_strAppraiserFax, m_strAppraiserEmail;
		
		// Supervisor contact information
		string		m_strSupervisorCompany, m_strSupervisorContact, m_strSupervisorAddress1, m_strSupervisorAddress2, m_strSupervisorCity, m_strSupervisorState, m_strSupervisorZip, m_strSupervisorPhone, m_strSupervisorFax, m_strSupervisorEmail;
		
		// Client contact information
		string		m_strClientCompany, m_strClientContact, m_strClientAddress1, m_strClientAddress2, m_strClientCity, m_strClientState, m_strClientZip, m_strClientPhone, m_strClientFax, m_strClientEmail;
		
		// Lender contact information
		string		m_strLenderCompany, m_strLenderContact, m_strLenderAddress1, m_strLenderAddress2, m_strLenderCity, m_strLenderState, m_strLenderZip, m_strLenderPhone, m_strLenderFax, m_strLenderEmail;
		
		// Bill To contact information
		string		m_strBillToCompany, m_strBillToContact, m_strBillToAddress1, m_strBillToAddress2, m_strBillToCity, m_strBillToState, m_strBillToZip, m_strBillToPhone, m_strBillToFax, m_strBillToEmail;
		
		// Ship To contact information
		string		m_strShipToCompany, m_strShipToContact, m_strShipToAddress1, m_strShipToAddress2, m_strShipToCity, m_strShipToState, m_strShipToZip, m_strShipToPhone, m_strShipToFax, m_strShipToEmail;
		

		// Default Constructor:
		public MercOrder()
		{
		}


		// Constructor that initializes the class with Order data from the dataset contained in oOrders
		// and at the datarow specified by drRow.
		public MercOrder (MercOrders oOrders, DataRow drRow)
		{
      // Any parse or cast failure inside Fill escapes from this constructor, so no object is
      // returned.
      Fill( oOrders, drRow );
		}

    // Constructor that initializes the class with Order data from the dataset contained in oOrders
		// and at the datarow specified by dgvRow.
		public MercOrder (MercOrders oOrders, DataGridViewRow dgvRow)
		{
			// This has the same effect as the DataRow constructor, after the grid row is resolved
			// to its underlying DataRow.
			Fill( oOrders, dgvRow );
		}

    // Constructor that initializes the class with Order data from the dataset contained in oOrders
		// and accoring to the specified ProductItemID
		public MercOrder (MercOrders oOrders, int nProductItemID )
		{
      // If neither the current orders nor the archive contain the item, the object is created with
      // all fields unset, meaning null strings and zero values.
      Fill( oOrders, nProductItemID );
		}

    // Order Type - by default set to OrderType.Unknown
		public OrderType OrderType
		{
			// The Unknown default is set by FillOrder. An instance built with the parameterless
			// constructor holds the enum's zero value instead.
			get { return m_eOrderType; }
			set { m_eOrderType = value; }
		}

    // Stamp that shows when the order was placed in the processing system
     public DateTime EnteredStamp
		{
			get { return m_dtEnteredStamp; }
			set { m_dtEnteredStamp = value; }
		}

    // Stamp that shows when the order was placed in eldeFen
    public DateTime OrderDate
		{
			get { return m_dtOrderDate; }
			set { m_dtOrderDate = value; }
		}

    // Stamp that shows when the order is due
    public DateTime DueDate
		{
			get { return m_dtDueDate; }
			set { m_dtDueDate = value; }
		}

    // Stamp that shows when the order was completed
		public DateTime CompleteDate
		{
			get { return m_dtCompleteDate; }
			set { m_dtCompleteDate = value; }
		}

    // Stamp that shows when the status of the order expires
		public DateTime ExpirationStamp
		{
			get { return m_dtExpirationStamp; }
			set { m_dtExpirationStamp = value; }
		}

    // Stamp that shows when the status of the order was changed
		public DateTime StatusTimeStamp
		{
			get { return m_dtStatusTimeStamp; }
			set { m_dtStatusTimeStamp = value; }
		}

    // Stamp that shows when the order info was last updated
		public DateTime UpdateStamp
		{
			get { return m_dtUpdateStamp; }
			set { m_dtUpdateStamp = value; }
		}

    // Stamp that shows when the property was last inspected for this order
		public DateTime InspectionDate
		{
			get { return m_dtInspectionDate; }
			set { m_dtInspectionDate = value; }
		}

    // Table containing the history items
		public DataTable HistoryItems
		{
			// This is null unless the row supplied a HISTORYITEMS table.
			get { return m_tblHistoryItems; }
			set { m_tblHistoryItems = value; }
		}
		
		/// <summary>
		/// This is the raw document list, and OrderDocuments and OtherDocuments both query it. It
		/// is null unless the row had an XML value.
		/// </summary>
		public XmlNode AllDocuments
		{
			get { return m_xnAllDocuments; }
			set { m_xnAllDocuments = value; }
		}

    // Order related documents.  These documents are always associated with the order 
    // being delivered.
		public XmlNodeList OrderDocuments
		{
      get {
            if ( m_xnAllDocuments != null )
				{
				  // The path is relative to the stored node. It therefore matches only when
				  // AllDocuments is the node above the ELDEFEN element, such as the XmlDocument
				  // itself. If the ELDEFEN element itself were stored, nothing would match. The
				  // usage value must be exactly "1", compared as text.
				  return m_xnAllDocuments.SelectNodes("ELDEFEN/DOCUMENTLIST/DOCUMENT[@usage='1']");
				}

				// With no XML loaded the result is null, not an empty list, so callers have to
				// test for null before iterating. The same holds for OtherDocuments.
				return null;
			}
		}

    // Identifies documents that are associated with this order.  Use this to identify other 
    // reports that were uploaded as part of this order.
		public XmlNodeList OtherDocuments
		{
      get {
            if ( m_xnAllDocuments != null )
				{
				  // Documents whose usage attribute is anything other than the exact string "1".
				  // XPath 1.0 compares an attribute with a literal as strings, so a usage of "01"
				  // lands here and not in OrderDocuments. A DOCUMENT with no usage attribute
				  // matches neither selection, because comparing an empty node-set is always
				  // false, so it appears in neither list.
				  return m_xnAllDocuments.SelectNodes("ELDEFEN/DOCUMENTLIST/DOCUMENT[@usage!='1']");
				}

				return null;
			}
		}

    // Has the tracking system been completed for this order
		public bool MarkingCompleted
    {
      get { return m_bMarkingCompleted; }
      set { m_bMarkingCompleted = value; }
    }

    // Has the status of an individual report overridden its containing order's status.
		public bool CommentOverride
    {
      get { return m_bCommentOverride; }
      set { m_bCommentOverride = value; }
    }

    // Primary tables used to manage eldeFen order processing ----------------------------------------------

    // Loans Table
		public int LoanID
		{
			get { return m_nLoanID; }
			set { m_nLoanID = value; }
		}

    // Entities Table
		public int EntityID
		{
			get { return m_nEntityID; }
			set { m_nEntityID = value; }
		}

    // Sources Table
		public int SourceID
		{
			get { return m_nSourceID; }
			set { m_nSourceID = value; }
		}

    // SourceGroups Table
		public int SourceGroupID
		{
			get { return m_nSourceGroupID; }
			set { m_nSourceGroupID = value; }
		}

    // Plugins Table
		public int PluginID
		{
			get { return m_nPluginID; }
			set { m_nPluginID = value; }
		}

    // ProductItems Table
		public int ProductItemID
		{
			get { return m_nProductItemID; }
			set { m_nProductItemID = value; }
		}

    // Archiver Table
		public int Archived
		{
			get { return m_nArchived; }
			set { m_nArchived = value; }
		}

    // Vendors Table
		public int VendorID
		{
			get { return m_nVendorID; }
			set { m_nVendorID = value; }
		}

    // Products Table
		public int ProductID
		{
			get { return m_nProductID; }
			set { m_nProductID = value; }
		}

    // ListStatuses Table
		public int ListStatusID
		{
			get { return m_nListStatusID; }
			set { m_nListStatusID = value; }
		}

    // StatusTypes Table
		public int StatusTypeID
		{
			get { return m_nStatusTypeID; }
			set { m_nStatusTypeID = value; }
		}

    // CustomSources Table
		public int CustomSourceID
		{
			get { return m_nCustomSourceID; }
			set { m_nCustomSourceID = value; }
		}

    // CustomPlugins Table
		public int CustomPluginID
		{
			get { return m_nCustomPluginID; }
			set { m_nCustomPluginID = value; }
		}

    
    // Fields pulled from above tables for faster reference -----------------------------------------------

    // This is the order number associated with this transaction - The one that needs to get back to the customer.
		public string OrderFile
		{
			get { return m_strOrderFile; }
			set { m_strOrderFile = value; }
		}

    //The Loan Number associated with this order.
		public string LoanNumber 
		{
			get { return m_strLoanNumber; }
			set { m_strLoanNumber = value; }
		}

    // Other reference number - This field is supposed to contain any other numbers that may be associated with the order.
		public string OtherRefNumber
		{
			get { return m_strOtherRefNumber; }
			set { m_strOtherRefNumber = value; }
		}

    // Internal order number - This field is used to contain the tracking system's order number in the events when an existing
		// order cannot be located in the system.
		public string InternalOrderNumber
		{
			get { return m_strInternalOrderNumber; }
			set { m_strInternalOrderNumber = value; }
		}

    // Case Number - field used to contain a FHA case number.
		public string FHACaseNumber
		{
			get { return m_strFHACaseNumber; }
			set { m_strFHACaseNumber = value; }
		}

    // Order Number - This is the order number associated with the vendor.
		public string TrackingNumber
		{
			get { return m_strTrackingNumber; }
			set { m_strTrackingNumber = value; }
		}

    // The "Loan Type" not to be confused with "Loan Product", which is slightly different.
		public string LoanTypeName
		{
			get { return m_strLoanTypeName; }
			set { m_strLoanTypeName = value; }
		}

    // The Product contained in the ProductItem 
		public string ProductDesc
		{
			get { return m_strProductDesc; }
			set { m_strProductDesc = value; }
		}

    // The Status Description of the Order
		public string StatusDesc
		{
			get { return m_strStatusDesc; }
			set { m_strStatusDesc = value; }
		}

    // A very important string: This is the free text field containing the legal description of the 
		// subject property.
		public string LegalDescription
		{
			get { return m_strLegalDescription; }
			set { m_strLegalDescription = value; }
		}

    // Specifies the property type associated with the order.
		public string PropertyTypeName
		{
			get { return m_strPropertyTypeName; }
			set { m_strPropertyTypeName = value; }
		}

    // The order's property address Address1
		public string Address1
		{
			get { return m_strAddress1; }
			set { m_strAddress1 = value; }
		}

     // The order's property address Address2
		public string Address2
		{
			get { return m_strAddress2; }
			set { m_strAddress2 = value; }
		}

    // The order's property address City
		public string City
		{
			get { return m_strCity; }
			set { m_strCity = value; }
		}

    // The order's property address County
		public string County
		{
			get { return m_strCounty; }
			set { m_strCounty = value; }
		}

    // The order's property address State
		public string State
		{
			get { return m_strState; }
			set { m_strState = value; }
		}

    // The order's property address Zip Code
		public string Zip
		{
			get { return m_strZip; }
			set { m_strZip = value; }
		}

    // The order's property address Latitude
		public string Latitude
		{
			get { return m_strLatitude; }
			set { m_strLatitude = value; }
		}

    // The order's property address Longitude
		public string Longitude
		{
			get { return m_strLongitude; }
			set { m_strLongitude = value; }
		}

    // Background text field containing a concatenation of state FIP and county FIP.
		public string StateCountyFIPS
		{
			get { return m_strStateCountyFIPS; }
			set { m_strStateCountyFIPS = value; }
		}

    // An unlimited text field containing order comments.
		public string Comments
		{
			get { return m_strComments; }
			set { m_strComments = value; }
		}

    // The fee charged by a vendor to fill this order request.
		public string Fee
		{
			get { return m_strFee; }
			set { m_strFee = value; }
		}

    // The fee this order was published at.
		public string PublishedFee
		{
			get { return m_strPublishedFee; }
			set { m_strPublishedFee = value; }
		}

    // The median fee calculated from the published fees.
		public string MedianFee
		{
			get { return m_strMedianFee; }
			set { m_strMedianFee = value; }
		}

    // The total fee use in "order processing".
		public string TransactionFee
		{
			get { return m_strTransactionFee; }
			set { m_strTransactionFee = value; }
		}

    // This bit, when set to true, indicates that this order requires XML processing.
		public bool RequireXML
		{
			get { return m_bRequireXML; }
			set { m_bRequireXML = value; }
		}

    // The CertContactID specifies that the corresponding email address is to be used to
		// contact the person supervising this order.
		public int AssignedCertContactID
		{
			get { return m_nAssignedCertContactID; }
			set { m_nAssignedCertContactID = value; }
		}

     // The CertContactID specifies that the corresponding email address is to be used to
		// contact the person supervising this order.
		public int SupervisorCertContactID
		{
			get { return m_nSupervisorCertContactID; }
			set { m_nSupervisorCertContactID = value; }
		}

     // The CertContactID specifies that the corresponding email address is to be used to
		// contact the client associated with this order order.
		public int ClientCertContactID
		{
			get { return m_nClientCertContactID; }
			set { m_nClientCertContactID = value; }
		}

    // The CertContactID specifies that the corresponding email address is to be used to
		// contact the lender associated with this order.
		public int LenderCertContactID
		{
			get { return m_nLenderCertContactID; }
			set { m_nLenderCertContactID = value; }
		}

    // The CertContactID specifies that the corresponding email address is to be used to
		// forward the billing address of the client.
		public int BillToCertContactID
		{
			get { return m_nBillToCertContactID; }
			set { m_nBillToCertContactID = value; }
		}

    // The CertContactID specifies that the corresponding email address is to be used to
		// forward the shipping address of the client.
		public int ShipToCertContactID
		{
			get { return m_nShipToCertContactID; }
			set { m_nShipToCertContactID = value; }
		}

    // Appointment Contact ///////////////////////////////////////////////////////////////////
    // This is a beef-cake string used to hold a set of contact values.  
		// format of string: ContactName +vbTab+ContactType1+vbTab+ContactValue1
		public string AppointmentContact
		{
			get { return m_strAppointmentContact; }
			set { m_strAppointmentContact = value; }
		}

    // This is the contact type associated with the contact.
		public string AppointmentContactType1
		{
			get { return m_strAppointmentContactType1; }
			set { m_strAppointmentContactType1 = value; }
		}

    // This is the contact value associated with the contact.
		public string AppointmentContactValue1
		{
			get { return m_strAppointmentContactValue1; }
			set { m_strAppointmentContactValue1 = value; }
		}

    // This is the contact type associated with the contact (ie. Mobile, Pager).
		public string AppointmentContactType2
		{
			get { return m_strAppointmentContactType2; }
			set { m_strAppointmentContactType2 = value; }
		}

    // This is the contact that is associated with the second type field.
		public string AppointmentContactValue2
		{
			get { return m_strAppointmentContactValue2; }
			set { m_strAppointmentContactValue2 = value; }
		}

    // Borrower Contact //////////////////////////////////////////////////////////////////////
    // This is a beef-cake string used to hold a set of contact values.  
		// format of string: ContactName +vbTab+ContactType1+vbTab+ContactValue1
		public string Borrower
		{
			get { return m_strBorrower; }
			set { m_strBorrower = value; }
		}

    // This is the contact type associated with the contact.
		public string BorrowerContactType1
		{
			get { return m_strBorrowerContactType1; }
			set { m_strBorrowerContactType1 = value; }
		}

    // This is the contact value associated with the contact.
		public string BorrowerContactValue1
		{
			get { return m_strBorrowerContactValue1; }
			set { m_strBorrowerContactValue1 = value; }
		}

    // This is the contact type associated with the contact (ie. Mobile, Pager).
		public string BorrowerContactType2
		{
			get { return m_strBorrowerContactType2; }
			set { m_strBorrowerContactType2 = value; }
		}

    // This is the contact that is associated with the second type field.
		public string BorrowerContactValue2
		{
			get { return m_strBorrowerContactValue2; }
			set { m_strBorrowerContactValue2 = value; }
		}

    // Co-Borrower Contact ////////////////////////////////////////////////////////////////////
    // This is a beef-cake string used to hold a set of contact values.  
		// format of string: ContactName +vbTab+ContactType1+vbTab+ContactValue1
		public string CoBorrower
		{
			get { return m_strCoBorrower; }
			set { m_strCoBorrower = value; }
		}

    // This is the contact type associated with the contact.
		public string CoBorrowerContactType1
		{
			get { return m_strCoBorrowerContactType1; }
			set { m_strCoBorrowerContactType1 = value; }
		}

    // This is the contact value associated with the contact.
		public string CoBorrowerContactValue1
		{
			get { return m_strCoBorrowerContactValue1; }
			set { m_strCoBorrowerContactValue1 = value; }
		}

    // This is the contact type associated with the contact (ie. Mobile, Pager).
		public string CoBorrowerContactType2
		{
			get { return m_strCoBorrowerContactType2; }
			set { m_strCoBorrowerContactType2 = value; }
		}

    // This is the contact that is associated with the second type field.
		public string CoBorrowerContactValue2
		{
			get { return m_strCoBorrowerContactValue2; }
			set { m_strCoBorrowerContactValue2 = value; }
		}

    // Owner Contact //////////////////////////////////////////////////////////////////////
    // This is a beef-cake string used to hold a set of contact values.  
		// format of string: ContactName +vbTab+ContactType1+vbTab+ContactValue1
		public string Owner
		{
			get { return m_strOwner; }
			set { m_strOwner = value; }
		}

    // This is the contact type associated with the contact.
		public string OwnerContactType1
		{
			get { return m_strOwnerContactType1; }
			set { m_strOwnerContactType1 = value; }
		}

    // This is the contact value associated with the contact.
		public string OwnerContactValue1
		{
			get { return m_strOwnerContactValue1; }
			set { m_strOwnerContactValue1 = value; }
		}

    // This is the contact type associated with the contact (ie. Mobile, Pager).
		public string OwnerContactType2
		{
			get { return m_strOwnerContactType2; }
			set { m_strOwnerContactType2 = value; }
		}

    // This is the contact that is associated with the second type field.
		public string OwnerContactValue2
		{
			get { return m_strOwnerContactValue2; }
			set { m_strOwnerContactValue2 = value; }
		}

    // Occupant Contact ////////////////////////////////////////////////////////////////////
    // This is a beef-cake string used to hold a set of contact values.  
		// format of string: ContactName +vbTab+ContactType1+vbTab+ContactValue1
		public string Occupant
		{
			get { return m_strOccupant; }
			set { m_strOccupant = value; }
		}

    // This is the contact type associated with the contact.
		public string OccupantContactType1
		{
			get { return m_strOccupantContactType1; }
			set { m_strOccupantContactType1 = value; }
		}

    // This is the contact value associated with the contact.
		public string OccupantContactValue1
		{
			get { return m_strOccupantContactValue1; }
			set { m_strOccupantContactValue1 = value; }
		}

    // This is the contact type associated with the contact (ie. Mobile, Pager).
		public string OccupantContactType2
		{
			get { return m_strOccupantContactType2; }
			set { m_strOccupantContactType2 = value; }
		}

    // This is the contact that is associated with the second type field.
		public string OccupantContactValue2
		{
			get { return m_strOccupantContactValue2; }
			set { m_strOccupantContactValue2 = value; }
		}
		
    // Agent Contact ///////////////////////////////////////////////////////////////////////
    // This is a beef-cake string used to hold a set of contact values.  
		// format of string: ContactName +vbTab+ContactType1+vbTab+ContactValue1
		public string Agent
		{
			get { return m_strAgent; }
			set { m_strAgent = value; }
		}

    // This is the contact type associated with the contact.
		public string AgentContactType1
		{
			get { return m_strAgentContactType1; }
			set { m_strAgentContactType1 = value; }
		}

    // This is the contact value associated with the contact.
		public string AgentContactValue1
		{
			get { return m_strAgentContactValue1; }
			set { m_strAgentContactValue1 = value; }
		}

    // This is the contact type associated with the contact (ie. Mobile, Pager).
		public string AgentContactType2
		{
			get { return m_strAgentContactType2; }
			set { m_strAgentContactType2 = value; }
		}

    // This is the contact that is associated with the second type field.
		public string AgentContactValue2
		{
			get { return m_strAgentContactValue2; }
			set { m_strAgentContactValue2 = value; }
		}

    // Other Contact ///////////////////////////////////////////////////////////////////////
    // This is a beef-cake string used to hold a set of contact values.  
		// format of string: ContactName +vbTab+ContactType1+vbTab+ContactValue1
		public string Other
		{
			get { return m_strOther; }
			set { m_strOther = value; }
		}

    // This is the contact type associated with the contact.
		public string OtherContactType1
		{
			get { return m_strOtherContactType1; }
			set { m_strOtherContactType1 = value; }
		}

    // This is the contact value associated with the contact.
		public string OtherContactValue1
		{
			get { return m_strOtherContactValue1; }
			set { m_strOtherContactValue1 = value; }
		}

    // This is the contact type associated with the contact (ie. Mobile, Pager).
		public string OtherContactType2
		{
			get { return m_strOtherContactType2; }
			set { m_strOtherContactType2 = value; }
		}

    // This is the contact that is associated with the second type field.
		public string OtherContactValue2
		{
			get { return m_strOtherContactValue2; }
			set { m_strOtherContactValue2 = value; }
		}

    // Appraiser_Contact ///////////////////////////////////////////////////////////////////
    // This is the appraiser company name
		public string AppraiserCompany
		{
			get { return m_strAppraiserCompany; }
			set { m_strAppraiserCompany = value; }
		}

    // This is the appraiser contact name
		public string AppraiserContact
		{
			get { return m_strAppraiserContact; }
			set { m_strAppraiserContact = value; }
		}

    // This is the appraisers address1
		public string AppraiserAddress1
		{
			get { return m_strAppraiserAddress1; }
			set { m_strAppraiserAddress1 = value; }
		}

    // This is the appraiser's address2
		public string AppraiserAddress2
		{
			get { return m_strAppraiserAddress2; }
			set { m_strAppraiserAddress2 = value; }
		}

    // This is the appraiser's city
		public string AppraiserCity
		{
			get { return m_strAppraiserCity; }
			set { m_strAppraiserCity = value; }
		}

    // This is the appraiser's state
		public string AppraiserState
		{
			get { return m_strAppraiserState; }
			set { m_strAppraiserState = value; }
		}

    // This is the appraiser's zip code
		public string AppraiserZip
		{
			get { return m_strAppraiserZip; }
			set { m_strAppraiserZip = value; }
		}

    // This is the appraiser's phone number
		public string AppraiserPhone
		{
			get { return m_strAppraiserPhone; }
			set { m_strAppraiserPhone = value; }
		}

    // This is the appraiser's fax number
		public string AppraiserFax
		{
			get { return m_strAppraiserFax; }
			set { m_strAppraiserFax = value; }
		}

    // This is the appraiser's email address
		public string AppraiserEmail
		{
			get { return m_strAppraiserEmail; }
			set { m_strAppraiserEmail = value; }
		}

    // Supervisor_Contact ///////////////////////////////////////////////////////////////////
    // This is the company the supervisor is employed with.
		public string SupervisorCompany
		{
			get { return m_strSupervisorCompany; }
			set { m_strSupervisorCompany = value; }
		}

    // This is the los supervisor's name.
		public string SupervisorContact
		{
			get { return m_strSupervisorContact; }
			set { m_strSupervisorContact = value; }
		}

    // This is the los supervisor's address1
		public string SupervisorAddress1
		{
			get { return m_strSupervisorAddress1; }
			set { m_strSupervisorAddress1 = value; }
		}

    // This is the los supervisor's address2
		public string SupervisorAddress2
		{
			get { return m_strSupervisorAddress2; }
			set { m_strSupervisorAddress2 = value; }
		}

    // This is the los supervisor's city
		public string SupervisorCity
		{
			get { return m_strSupervisorCity; }
			set { m_strSupervisorCity = value; }
		}

     // This is the los supervisor's state code
		public string SupervisorState
		{
			get { return m_strSupervisorState; }
			set { m_strSupervisorState = value; }
		}

    // This is the los supervisor's zip
		public string SupervisorZip
		{
			get { return m_strSupervisorZip; }
			set { m_strSupervisorZip = value; }
		}

    // This is the los supervisor's phone number
		public string SupervisorPhone
		{
			get { return m_strSupervisorPhone; }
			set { m_strSupervisorPhone = value; }
		}

		// This is the los supervisor's fax number
		public string SupervisorFax
		{
			get { return m_strSupervisorFax; }
			set { m_strSupervisorFax = value; }
		}

    // This is the los supervisor's email address
		public string SupervisorEmail
		{
			get { return m_strSupervisorEmail; }
			set { m_strSupervisorEmail = value; }
		}

    // Client_Contact ///////////////////////////////////////////////////////////////////
    // This is the company associated with the client
		public string ClientCompany
		{
			get { return m_strClientCompany; }
			set { m_strClientCompany = value; }
		}

    // This is the client's contact name.
		public string ClientContact
		{
			get { return m_strClientContact; }
			set { m_strClientContact = value; }
		}

    // This is the client's address1
		public string ClientAddress1
		{
			get { return m_strClientAddress1; }
			set { m_strClientAddress1 = value; }
		}

    // This is the client's address2
		public string ClientAddress2
		{
			get { return m_strClientAddress2; }
			set { m_strClientAddress2 = value; }
		}

    // This is the client's city
		public string ClientCity
		{
			get { return m_strClientCity; }
			set { m_strClientCity = value; }
		}

    // This is the client's state code
		public string ClientState
		{
			get { return m_strClientState; }
			set { m_strClientState = value; }
		}

    // This is the client's zip
		public string ClientZip
		{
			get { return m_strClientZip; }
			set { m_strClientZip = value; }
		}

    // This is the client's phone number
		public string ClientPhone
		{
			get { return m_strClientPhone; }
			set { m_strClientPhone = value; }
		}

		// This is the client's fax number
		public string ClientFax
		{
			get { return m_strClientFax; }
			set { m_strClientFax = value; }
		}

    // This is the client's email address
		public string ClientEmail
		{
			get { return m_strClientEmail; }
			set { m_strClientEmail = value; }
		}

    // Lender_Contact ///////////////////////////////////////////////////////////////////
    // This is the company associated with the lender
		public string LenderCompany
		{
			get { return m_strLenderCompany; }
			set { m_strLenderCompany = value; }
		}

    // This is the lender's contact name.
		public string LenderContact
		{
			get { return m_strLenderContact; }
			set { m_strLenderContact = value; }
		}

    // This is the lender's address1
		public string LenderAddress1
		{
			get { return m_strLenderAddress1; }
			set { m_strLenderAddress1 = value; }
		}

    // This is the lender's address2
		public string LenderAddress2
		{
			get { return m_strLenderAddress2; }
			set { m_strLenderAddress2 = value; }
		}

    // This is the lender's city
		public string LenderCity
		{
			get { return m_strLenderCity; }
			set { m_strLenderCity = value; }
		}

    // This is the lender's state code
		public string LenderState
		{
			get { return m_strLenderState; }
			set { m_strLenderState = value; }
		}

    // This is the lender's zip
		public string LenderZip
		{
			get { return m_strLenderZip; }
			set { m_strLenderZip = value; }
		}

    // This is the lender's phone number
		public string LenderPhone
		{
			get { return m_strLenderPhone; }
			set { m_strLenderPhone = value; }
		}

		// This is the lender's fax number
		public string LenderFax
		{
			get { return m_strLenderFax; }
			set { m_strLenderFax = value; }
		}

    // This is the lender's email address
		public string LenderEmail
		{
			get { return m_strLenderEmail; }
			set { m_strLenderEmail = value; }
		}

    // Bill To Contact ///////////////////////////////////////////////////////////////////
    // This is the company associated with the billing address.
		public string BillToCompany
		{
			get { return m_strBillToCompany; }
			set { m_strBillToCompany = value; }
		}

    // This is the billing contact.
		public string BillToContact
		{
			get { return m_strBillToContact; }
			set { m_strBillToContact = value; }
		}

    // This is the billing address1
		public string BillToAddress1
		{
			get { return m_strBillToAddress1; }
			set { m_strBillToAddress1 = value; }
		}

    // This is the billing address2
		public string BillToAddress2
		{
			get { return m_strBillToAddress2; }
			set { m_strBillToAddress2 = value; }
		}

    // This is the billing city
		public string BillToCity
		{
			get { return m_strBillToCity; }
			set { m_strBillToCity = value; }
		}

    // This is the billing state code
		public string BillToState
		{
			get { return m_strBillToState; }
			set { m_strBillToState = value; }
		}

    // This is the billing zip
		public string BillToZip
		{
			get { return m_strBillToZip; }
			set { m_strBillToZip = value; }
		}

    // This is the billing phone number
		public string BillToPhone
		{
			get { return m_strBillToPhone; }
			set { m_strBillToPhone = value; }
		}

		// This is the billing fax number
		public string BillToFax
		{
			get { return m_strBillToFax; }
			set { m_strBillToFax = value; }
		}

    // This is the billing email address
		public string BillToEmail
		{
			get { return m_strBillToEmail; }
			set { m_strBillToEmail = value; }
		}

    // Ship To Contact ///////////////////////////////////////////////////////////////////
    // This is the company associated with the delivery address.
		public string ShipToCompany
		{
			get { return m_strShipToCompany; }
			set { m_strShipToCompany = value; }
		}

    // This is the shipping contact.
		public string ShipToContact
		{
			get { return m_strShipToContact; }
			set { m_strShipToContact = value; }
		}

    // This is the shipping address1
		public string ShipToAddress1
		{
			get { return m_strShipToAddress1; }
			set { m_strShipToAddress1 = value; }
		}

    // This is the shipping address2
		public string ShipToAddress2
		{
			get { return m_strShipToAddress2; }
			set { m_strShipToAddress2 = value; }
		}

    // This is the shipping city
		public string ShipToCity
		{
			get { return m_strShipToCity; }
			set { m_strShipToCity = value; }
		}

    // This is the shipping state code
		public string ShipToState
		{
			get { return m_strShipToState; }
			set { m_strShipToState = value; }
		}

    // This is the shipping zip
		public string ShipToZip
		{
			get { return m_strShipToZip; }
			set { m_strShipToZip = value; }
		}

    // This is the shipping phone number
		public string ShipToPhone
		{
			get { return m_strShipToPhone; }
			set { m_strShipToPhone = value; }
		}

		// This is the shipping fax number
		public string ShipToFax
		{
			get { return m_strShipToFax; }
			set { m_strShipToFax = value; }
		}

    // This is the shipping email address
		public string ShipToEmail
		{
			get { return m_strShipToEmail; }
			set { m_strShipToEmail = value; }
		}

    // This returns the property address in a "mailable" form.
    public string Address
    {
      // The property address is assembled as Address1, Address2, City, State and Zip, and the
      // result is passed to MercTools.ReplaceString with a double space and a single space. A
      // non-empty Address2 is padded with a space on each side, and an empty one becomes a single
      // space. For example, "12 Oak St", "Apt 4", "Springfield", "IL" and "62701" give "12 Oak St
      // Apt 4 Springfield, IL 62701". With Address2 empty they give "12 Oak St Springfield, IL
      // 62701". The ", " after City and the space before Zip are always added, so an empty City
      // still leaves ", IL 62701" at the end. On an instance that was never filled, the strings
      // are null. Address2 then counts as not "", and its null concatenates as nothing, so that
      // part contributes two spaces.
      get { return MercTools.ReplaceString(Address1 + (Address2  != "" ? " " + Address2 + " " : " ") + City + ", " + State + " " + Zip, "  ", " "); }
    }

    // This flag tells whether or not to hide appraiser contact information
    public bool DoubleBlind
    {
      // This is set from the DOUBLEBLIND column, where only the value 1 means true.
      get { return  m_bDoubleBlind; }
      set { m_bDoubleBlind = value; }
    }

    // This flag tells whether or not to show client contact information
    public bool ShowClientContactInformation
    {
      // Client contact details are shown whenever the order requires XML. Without XML, they are
      // shown only for the Order, UTOrder and QCOrder types. Unknown and every other type hide
      // them.
      get { return (RequireXML || (!RequireXML && (OrderType == OrderType.Order || OrderType == OrderType.UTOrder || OrderType == OrderType.QCOrder))); }
    }

    public bool Deleted
    {
      // This is an exact, case-sensitive match, so "Deleted" or "DELETED " with a trailing space
      // count as not deleted. After a fill with no STATUSDESC column, StatusDesc is "" and the
      // order counts as not deleted.
      get { return (StatusDesc == "DELETED"); }
    }






    // **********************************************************************
    // *                      Member Functions                              *
    // **********************************************************************



		// Fills up the order's values with the data from the columns found in dccColumns found at
		// the DataRow provided by drRow.
		void FillOrder( MercOrders oOrders, DataColumnCollection dccColumns, DataRow drRow )
		{
      // Every field is reset before the columns are read. Without this, a refill of a reused
      // instance would keep values from the previous row wherever the new row lacks a column or
      // holds DBNull. After a fill, strings are "" rather than null, numbers are 0, dates are
      // DateTime.MinValue and flags are false, unless the row supplies a value.
      m_oOrders = oOrders;
      m_bDoubleBlind= false;
      m_eOrderType = OrderType.Unknown;
      m_dtEnteredStamp = DateTime.MinValue;
      m_dtOrderDate = DateTime.MinValue;
      m_dtDueDate = DateTime.MinValue;
      m_dtCompleteDate = DateTime.MinValue;
      m_dtExpirationStamp = DateTime.MinValue;
      m_dtStatusTimeStamp = DateTime.MinValue;
      m_dtUpdateStamp = DateTime.MinValue;
      m_dtInspectionDate = DateTime.MinValue;
      m_tblHistoryItems = null;
      m_xnAllDocuments = null;
      m_bMarkingCompleted = false;
      m_bCommentOverride = false;
      m_nLoanID = 0;
      m_nEntityID = 0;
      m_nSourceID = 0;
      m_nSourceGroupID = 0;
      m_nPluginID = 0;
      m_nProductItemID = 0;
      m_nArchived = 0;
      m_nVendorID = 0;
      m_nProductID = 0;
      m_nListStatusID = 0;
      m_nStatusTypeID = 0;
      m_nCustomSourceID = 0;
      m_nCustomPluginID = 0;
      m_strOrderFile = "";
      m_strLoanNumber = "";
      m_strOtherRefNumber = "";
      m_strInternalOrderNumber = "";
      m_strFHACaseNumber = "";
      m_strTrackingNumber = "";
      m_strLoanTypeName = "";
      m_strProductDesc = "";
      m_strStatusDesc = "";
      m_strLegalDescription = "";
      m_strPropertyTypeName = "";
      m_strAddress1 = "";
      m_strAddress2 = "";
      m_strCity = "";
      m_strCounty = "";
      m_strState = "";
      m_strZip = "";
      m_strLatitude = "";
      m_strLongitude = "";
      m_strStateCountyFIPS = "";
      m_strComments = "";
      m_strFee = "";
      m_strPublishedFee = "";
      m_strMedianFee = "";
      m_strTransactionFee = "";
      m_bRequireXML = false;
      m_nAssignedCertContactID = 0;
      m_nSupervisorCertContactID = 0;
      m_nClientCertContactID = 0;
      m_nLenderCertContactID = 0;
      m_nBillToCertContactID = 0;
      m_nShipToCertContactID = 0;
      m_strAppointmentContact = "";
      m_strAppointmentContactType1 = "";
      m_strAppointmentContactValue1 = "";
      m_strAppointmentContactType2 = "";
      m_strAppointmentContactValue2 = "";
      m_strBorrower = "";
      m_strBorrowerContactType1 = "";
      m_strBorrowerContactValue1 = "";
      m_strBorrowerContactType2 = "";
      m_strBorrowerContactValue2 = "";
      m_strCoBorrower = "";
      m_strCoBorrowerContactType1 = "";
      m_strCoBorrowerContactValue1 = "";
      m_strCoBorrowerContactType2 = "";
      m_strCoBorrowerContactValue2 = "";
      m_strOwner = "";
      m_strOwnerContactType1 = "";
      m_strOwnerContactValue1 = "";
      m_strOwnerContactType2 = "";
      m_strOwnerContactValue2 = "";
      m_strOccupant = "";
      m_strOccupantContactType1 = "";
      m_strOccupantContactValue1 = "";
      m_strOccupantContactType2 = "";
      m_strOccupantContactValue2 = "";
      m_strAgent = "";
      m_strAgentContactType1 = "";
      m_strAgentContactValue1 = "";
      m_strAgentContactType2 = "";
      m_strAgentContactValue2 = "";
      m_strOther = "";
      m_strOtherContactType1 = "";
      m_strOtherContactValue1 = "";
      m_strOtherContactType2 = "";
      m_strOtherContactValue2 = "";
      m_strAppraiserCompany = "";
      m_strAppraiserContact = "";
      m_strAppraiserAddress1 = "";
      m_strAppraiserAddress2 = "";
      m_strAppraiserCity = "";
      m_strAppraiserState = "";
      m_strAppraiserZip = "";
      m_strAppraiserPhone = "";
      m_strAppraiserFax = "";
      m_strAppraiserEmail = "";
      m_strSupervisorCompany = "";
      m_strSupervisorContact = "";
      m_strSupervisorAddress1 = "";
      m_strSupervisorAddress2 = "";
      m_strSupervisorCity = "";
      m_strSupervisorState = "";
      m_strSupervisorZip = "";
      m_strSupervisorPhone = "";
      m_strSupervisorFax = "";
      m_strSupervisorEmail = "";
      m_strClientCompany = "";
      m_strClientContact = "";
      m_strClientAddress1 = "";
      m_strClientAddress2 = "";
      m_strClientCity = "";
      m_strClientState = "";
      m_strClientZip = "";
      m_strClientPhone = "";
      m_strClientFax = "";
      m_strClientEmail = "";
      m_strLenderCompany = "";
      m_strLenderContact = "";
      m_strLenderAddress1 = "";
      m_strLenderAddress2 = "";
      m_strLenderCity = "";
      m_strLenderState = "";
      m_strLenderZip = "";
      m_strLenderPhone = "";
      m_strLenderFax = "";
      m_strLenderEmail = "";
      m_strBillToCompany = "";
      m_strBillToContact = "";
      m_strBillToAddress1 = "";
      m_strBillToAddress2 = "";
      m_strBillToCity = "";
      m_strBillToState = "";
      m_strBillToZip = "";
      m_strBillToPhone = "";
      m_strBillToFax = "";
      m_strBillToEmail = "";
      m_strShipToCompany = "";
      m_strShipToContact = "";
      m_strShipToAddress1 = "";
      m_strShipToAddress2 = "";
      m_strShipToCity = "";
      m_strShipToState = "";
      m_strShipToZip = "";
      m_strShipToPhone = "";
      m_strShipToFax = "";
      m_strShipToEmail = "";

			// Every column of the row's table is examined, and the switch decides which ones are
			// kept. Columns with no matching case fall to default and are ignored. A table missing
			// a column simply leaves that field at its reset value.
			foreach (DataColumn dcColumn in dccColumns)
			{
			  // Column names are matched exactly and case-sensitively, so a column called "LoanID"
			  // is ignored just like an unknown one. The column names used here must stay upper
			  // case to match.
			  switch (dcColumn.ColumnName)
			  {
				   // Attributes:
				   case "DOUBLEBLIND"					: if (drRow[dcColumn] != DBNull.Value) m_bDoubleBlind = (int.Parse(drRow[dcColumn].ToString()) == 1 ? true : false); break;
			     // The number is cast straight to OrderType without a range check. A number with
			     // no named member still becomes an OrderType value and compares unequal to every
			     // named one, so ShowClientContactInformation treats it like Unknown.
			     case "ORDERTYPE"						: if (drRow[dcColumn] != DBNull.Value) m_eOrderType = (OrderType) int.Parse(drRow[dcColumn].ToString()); break;
			     // The value must already be a DateTime; a date stored as text makes this cast
			     // throw InvalidCastException. DateTime.MinValue marks a date the row did not
			     // supply.
			     case "ENTEREDSTAMP"					: if (drRow[dcColumn] != DBNull.Value) m_dtEnteredStamp = (DateTime) drRow[dcColumn]; break;
			     case "ORDERSTAMP"						: if (drRow[dcColumn] != DBNull.Value) m_dtOrderDate = (DateTime)drRow[dcColumn]; break;
			     case "DUESTAMP"							: if (drRow[dcColumn] != DBNull.Value) m_dtDueDate = (DateTime)drRow[dcColumn]; break;
			     case "COMPLETESTAMP"					: if (drRow[dcColumn] != DBNull.Value) m_dtCompleteDate = (DateTime)drRow[dcColumn]; break;
			     case "EXPIRATIONSTAMP"				: if (drRow[dcColumn] != DBNull.Value) m_dtExpirationStamp = (DateTime)drRow[dcColumn]; break;
			     case "STATUSSTAMP"						: if (drRow[dcColumn] != DBNull.Value) m_dtStatusTimeStamp = (DateTime)drRow[dcColumn]; break;
			     case "UPDATESTAMP"						: if (drRow[dcColumn] != DBNull.Value) m_dtUpdateStamp = (DateTime)drRow[dcColumn]; break;
			     case "INSPECTIONDATE"				: if (drRow[dcColumn] != DBNull.Value) m_dtInspectionDate = (DateTime)drRow[dcColumn]; break;
			     // The column must hold an XmlNode object, not XML text. A string column makes
			     // this cast throw. The node is kept by reference, so changes made through
			     // AllDocuments are seen by everyone who shares that node.
			     case "XML"                         : if (drRow[dcColumn] != DBNull.Value) m_xnAllDocuments = (XmlNode)drRow[dcColumn]; break;
			     // Flags are read by converting the value to text and parsing it as an integer.
			     // Only 1 gives true; 0, 2 and -1 all give false. A boolean column converts to
			     // "True" or "False", which int.Parse rejects with a FormatException, so these
			     // columns must hold numbers.
			     case "MARKINGCOMPLETED"		: if (drRow[dcColumn] != DBNull.Value) m_bMarkingCompleted = (int.Parse(drRow[dcColumn].ToString()) == 1 ? true : false); break;
			     case "COMMENTOVERRIDE"			: if (drRow[dcColumn] != DBNull.Value) m_bCommentOverride = (int.Parse(drRow[dcColumn].ToString()) == 1 ? true : false); break;
			     // The table is kept by reference, not copied, so HistoryItems and the row share
			     // the same DataTable.
			     case "HISTORYITEMS"            : if (drRow[dcColumn] != DBNull.Value) m_tblHistoryItems = (DataTable) drRow[dcColumn]; break;
			     
  			   // Table Identifiers
			     case "LOANID"                            : if (drRow[dcColumn] != DBNull.Value) m_nLoanID = int.Parse(drRow[dcColumn].ToString()); break;
			     // Integer columns go through ToString and int.Parse. That accepts any column type
			     // whose text is a plain whole number, such as int, smallint or a numeric string.
			     // Text such as "12.0" or a value beyond Int32 range throws, and the exception
			     // leaves the object partly filled.
			     case "ENTITYID"                          : if (drRow[dcColumn] != DBNull.Value) m_nEntityID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "SOURCEID"                          : if (drRow[dcColumn] != DBNull.Value) m_nSourceID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "SOURCEGROUPID"                     : if (drRow[dcColumn] != DBNull.Value) m_nSourceGroupID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "PLUGINID"                          : if (drRow[dcColumn] != DBNull.Value) m_nPluginID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "PRODUCTITEMID"                     : if (drRow[dcColumn] != DBNull.Value) m_nProductItemID = int.Parse(drRow[dcColumn].ToString()); break;
			     // Archived is kept as the parsed integer, not reduced to a flag, so values other
			     // than 0 and 1 survive as they are.
			     case "ARCHIVED"                          : if (drRow[dcColumn] != DBNull.Value) m_nArchived = int.Parse(drRow[dcColumn].ToString() ); break;
           case "VENDORID"                          : if (drRow[dcColumn] != DBNull.Value) m_nVendorID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "PRODUCTID"                         : if (drRow[dcColumn] != DBNull.Value) m_nProductID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "LISTSTATUSID"                      : if (drRow[dcColumn] != DBNull.Value) m_nListStatusID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "STATUSTYPEID"                      : if (drRow[dcColumn] != DBNull.Value) m_nStatusTypeID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "CUSTOMSOURCEID"                    : if (drRow[dcColumn] != DBNull.Value) m_nCustomSourceID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "CUSTOMPLUGINID"                    : if (drRow[dcColumn] != DBNull.Value) m_nCustomPluginID = int.Parse(drRow[dcColumn].ToString()); break;
			     
				   // Fields Pulled from primary tables -------------------------------------------------------------
           case "ORDERFILE"                         : if (drRow[dcColumn] != DBNull.Value) m_strOrderFile = (string)drRow[dcColumn]; break;
			     // Text fields are cast directly to string, so the column must be a string column.
			     // A numeric column here throws InvalidCastException rather than being converted.
			     case "LOANNUMBER"                        : if (drRow[dcColumn] != DBNull.Value) m_strLoanNumber = (string)drRow[dcColumn]; break;
			     case "OTHERREFNUMBER"                    : if (drRow[dcColumn] != DBNull.Value) m_strOtherRefNumber = (string)drRow[dcColumn]; break;
			     case "INTERNALORDERNUMBER"               : if (drRow[dcColumn] != DBNull.Value) m_strInternalOrderNumber = (string)drRow[dcColumn]; break;
			     case "FHACASENUMBER"                     : if (drRow[dcColumn] != DBNull.Value) m_strFHACaseNumber = (string)drRow[dcColumn]; break;
			     case "TRACKINGNUMBER"                    : if (drRow[dcColumn] != DBNull.Value) m_strTrackingNumber = (string)drRow[dcColumn]; break;
			     case "LOANTYPENAME"                      : if (drRow[dcColumn] != DBNull.Value) m_strLoanTypeName = (string)drRow[dcColumn]; break;
			     case "PRODUCTDESC"                       : if (drRow[dcColumn] != DBNull.Value) m_strProductDesc = (string)drRow[dcColumn]; break;
			     // StatusDesc is copied exactly as stored, and Deleted depends on its exact text.
			     case "STATUSDESC"                        : if (drRow[dcColumn] != DBNull.Value) m_strStatusDesc = (string)drRow[dcColumn]; break;
			     case "LEGALDESCRIPTION"                  : if (drRow[dcColumn] != DBNull.Value) m_strLegalDescription = (string)drRow[dcColumn]; break;
			     case "PROPERTYTYPENAME"                  : if (drRow[dcColumn] != DBNull.Value) m_strPropertyTypeName = (string)drRow[dcColumn]; break;
			     case "ADDRESS1"                          : if (drRow[dcColumn] != DBNull.Value) m_strAddress1 = (string)drRow[dcColumn]; break;
			     case "ADDRESS2"                          : if (drRow[dcColumn] != DBNull.Value) m_strAddress2 = (string)drRow[dcColumn]; break;
			     case "CITY"                              : if (drRow[dcColumn] != DBNull.Value) m_strCity = (string)drRow[dcColumn]; break;
			     case "COUNTY"                            : if (drRow[dcColumn] != DBNull.Value) m_strCounty = (string)drRow[dcColumn]; break;
			     case "STATE"                             : if (drRow[dcColumn] != DBNull.Value) m_strState = (string)drRow[dcColumn]; break;
			     case "ZIP"                               : if (drRow[dcColumn] != DBNull.Value) m_strZip = (string)drRow[dcColumn]; break;
			     case "LATITUDE"                          : if (drRow[dcColumn] != DBNull.Value) m_strLatitude = (string)drRow[dcColumn]; break;
			     case "LONGITUDE"                         : if (drRow[dcColumn] != DBNull.Value) m_strLongitude = (string)drRow[dcColumn]; break;
			     case "STATECOUNTYFIPS"                   : if (drRow[dcColumn] != DBNull.Value) m_strStateCountyFIPS = (string)drRow[dcColumn]; break;
			     case "COMMENTS"                          : if (drRow[dcColumn] != DBNull.Value) m_strComments = (string)drRow[dcColumn]; break;
			     // Fees are kept as the column's text and are never parsed, so their format is
			     // whatever the data source stores.
			     case "FEE"                               : if (drRow[dcColumn] != DBNull.Value) m_strFee = (string)drRow[dcColumn]; break;
			     case "PUBLISHEDFEE"                      : if (drRow[dcColumn] != DBNull.Value) m_strPublishedFee = (string)drRow[dcColumn]; break;
			     case "MEDIANFEE"                         : if (drRow[dcColumn] != DBNull.Value) m_strMedianFee = (string)drRow[dcColumn]; break;
			     case "TRANSACTIONFEE"                    : if (drRow[dcColumn] != DBNull.Value) m_strTransactionFee = (string)drRow[dcColumn]; break;
			     // RequireXML is true only for the value 1. It feeds ShowClientContactInformation,
			     // which shows client details for any order that requires XML, whatever its type.
			     case "REQUIREXML"                        : if (drRow[dcColumn] != DBNull.Value) m_bRequireXML = (int.Parse(drRow[dcColumn].ToString()) == 1 ? true : false); break;
			     case "ASSIGNEDCERTCONTACTID"             : if (drRow[dcColumn] != DBNull.Value) m_nAssignedCertContactID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "SUPERVISORCERTCONTACTID"           : if (drRow[dcColumn] != DBNull.Value) m_nSupervisorCertContactID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "CLIENTCERTCONTACTID"               : if (drRow[dcColumn] != DBNull.Value) m_nClientCertContactID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "LENDERCERTCONTACTID"               : if (drRow[dcColumn] != DBNull.Value) m_nLenderCertContactID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "BILLTOCERTCONTACTID"               : if (drRow[dcColumn] != DBNull.Value) m_nBillToCertContactID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "SHIPTOCERTCONTACTID"               : if (drRow[dcColumn] != DBNull.Value) m_nShipToCertContactID = int.Parse(drRow[dcColumn].ToString()); break;
			     case "APPOINTMENTCONTACT"                : if (drRow[dcColumn] != DBNull.Value) m_strAppointmentContact = (string)drRow[dcColumn]; break;
			     case "APPOINTMENTCONTACTTYPE1"           : if (drRow[dcColumn] != DBNull.Value) m_strAppointmentContactType1 = (string)drRow[dcColumn]; break;
			     case "APPOINTMENTCONTACTVALUE1"          : if (drRow[dcColumn] != DBNull.Value) m_strAppointmentContactValue1 = (string)drRow[dcColumn]; break;
			     case "APPOINTMENTCONTACTTYPE2"           : if (drRow[dcColumn] != DBNull.Value) m_strAppointmentContactType2 = (string)drRow[dcColumn]; break;
			     case "APPOINTMENTCONTACTVALUE2"          : if (drRow[dcColumn] != DBNull.Value) m_strAppointmentContactValue2 = (string)drRow[dcColumn]; break;
			     case "BORROWER"                          : if (drRow[dcColumn] != DBNull.Value) m_strBorrower = (string)drRow[dcColumn]; break;
			     case "BORROWERCONTACTTYPE1"              : if (drRow[dcColumn] != DBNull.Value) m_strBorrowerContactType1 = (string)drRow[dcColumn]; break;
			     case "BORROWERCONTACTVALUE1"             : if (drRow[dcColumn] != DBNull.Value) m_strBorrowerContactValue1 = (string)drRow[dcColumn]; break;
			     case "BORROWERCONTACTTYPE2"              : if (drRow[dcColumn] != DBNull.Value) m_strBorrowerContactType2 = (string)drRow[dcColumn]; break;
			     case "BORROWERCONTACTVALUE2"             : if (drRow[dcColumn] != DBNull.Value) m_strBorrowerContactValue2 = (string)drRow[dcColumn]; break;
			     case "COBORROWER"                        : if (drRow[dcColumn] != DBNull.Value) m_strCoBorrower = (string)drRow[dcColumn]; break;
			     case "COBORROWERCONTACTTYPE1"            : if (drRow[dcColumn] != DBNull.Value) m_strCoBorrowerContactType1 = (string)drRow[dcColumn]; break;
			     case "COBORROWERCONTACTVALUE1"           : if (drRow[dcColumn] != DBNull.Value) m_strCoBorrowerContactValue1 = (string)drRow[dcColumn]; break;
			     case "COBORROWERCONTACTTYPE2"            : if (drRow[dcColumn] != DBNull.Value) m_strCoBorrowerContactType2 = (string)drRow[dcColumn]; break;
             case "COBORROWERCONTACTVALUE2"           : if (drRow[dcColumn] != DBNull.Value) m_strCoBorrowerContactValue2 = (string)drRow[dcColumn]; break;
			     case "OWNER"                             : if (drRow[dcColumn] != DBNull.Value) m_strOwner = (string)drRow[dcColumn]; break;
			     case "OWNERCONTACTTYPE1"                 : if (drRow[dcColumn] != DBNull.Value) m_strOwnerContactType1 = (string)drRow[dcColumn]; break;
			     case "OWNERCONTACTVALUE1"                : if (drRow[dcColumn] != DBNull.Value) m_strOwnerContactValue1 = (string)drRow[dcColumn]; break;
			     case "OWNERCONTACTTYPE2"                 : if (drRow[dcColumn] != DBNull.Value) m_strOwnerContactType2 = (string)drRow[dcColumn]; break;
			     case "OWNERCONTACTVALUE2"                : if (drRow[dcColumn] != DBNull.Value) m_strOwnerContactValue2 = (string)drRow[dcColumn]; break;
			     case "OCCUPANT"                          : if (drRow[dcColumn] != DBNull.Value) m_strOccupant = (string)drRow[dcColumn]; break;
			     case "OCCUPANTCONTACTTYPE1"              : if (drRow[dcColumn] != DBNull.Value) m_strOccupantContactType1 = (string)drRow[dcColumn]; break;
			     case "OCCUPANTCONTACTVALUE1"             : if (drRow[dcColumn] != DBNull.Value) m_strOccupantContactValue1 = (string)drRow[dcColumn]; break;
			     case "OCCUPANTCONTACTTYPE2"              : if (drRow[dcColumn] != DBNull.Value) m_strOccupantContactType2 = (string)drRow[dcColumn]; break;
			     case "OCCUPANTCONTACTVALUE2"             : if (drRow[dcColumn] != DBNull.Value) m_strOccupantContactValue2 = (string)drRow[dcColumn]; break;
			     case "AGENT"                             : if (drRow[dcColumn] != DBNull.Value) m_strAgent = (string)drRow[dcColumn]; break;
			     case "AGENTCONTACTTYPE1"                 : if (drRow[dcColumn] != DBNull.Value) m_strAgentContactType1 = (string)drRow[dcColumn]; break;
			     case "AGENTCONTACTVALUE1"                : if (drRow[dcColumn] != DBNull.Value) m_strAgentContactValue1 = (string)drRow[dcColumn]; break;
			     case "AGENTCONTACTTYPE2"                 : if (drRow[dcColumn] != DBNull.Value) m_strAgentContactType2 = (string)drRow[dcColumn]; break;
			     case "AGENTCONTACTVALUE2"                : if (drRow[dcColumn] != DBNull.Value) m_strAgentContactValue2 = (string)drRow[dcColumn]; break;
			     case "OTHER"                             : if (drRow[dcColumn] != DBNull.Value) m_strOther = (string)drRow[dcColumn]; break;
			     case "OTHERCONTACTTYPE1"                 : if (drRow[dcColumn] != DBNull.Value) m_strOtherContactType1 = (string)drRow[dcColumn]; break;
			     case "OTHERCONTACTVALUE1"                : if (drRow[dcColumn] != DBNull.Value) m_strOtherContactValue1 = (string)drRow[dcColumn]; break;
			     case "OTHERCONTACTTYPE2"                 : if (drRow[dcColumn] != DBNull.Value) m_strOtherContactType2 = (string)drRow[dcColumn]; break;
			     case "OTHERCONTACTVALUE2"                : if (drRow[dcColumn] != DBNull.Value) m_strOtherContactValue2 = (string)drRow[dcColumn]; break;
			     case "APPRAISERCOMPANY"                  : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserCompany = (string)drRow[dcColumn]; break;
			     case "APPRAISERCONTACT"                  : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserContact = (string)drRow[dcColumn]; break;
			     case "APPRAISERADDRESS1"                 : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserAddress1 = (string)drRow[dcColumn]; break;
			     case "APPRAISERADDRESS2"                 : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserAddress2 = (string)drRow[dcColumn]; break;
			     case "APPRAISERCITY"                     : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserCity = (string)drRow[dcColumn]; break;
			     case "APPRAISERSTATE"                    : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserState = (string)drRow[dcColumn]; break;
			     case "APPRAISERZIP"                      : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserZip = (string)drRow[dcColumn]; break;
			     case "APPRAISERPHONE"                    : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserPhone = (string)drRow[dcColumn]; break;
			     case "APPRAISERFAX"                      : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserFax = (string)drRow[dcColumn]; break;
			     case "APPRAISEREMAIL"                    : if (drRow[dcColumn] != DBNull.Value) m_strAppraiserEmail = (string)drRow[dcColumn]; break;
			     case "SUPERVISORCOMPANY"                 : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorCompany = (string)drRow[dcColumn]; break;
			     case "SUPERVISORCONTACT"                 : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorContact = (string)drRow[dcColumn]; break;
			     case "SUPERVISORADDRESS1"                : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorAddress1 = (string)drRow[dcColumn]; break;
			     case "SUPERVISORADDRESS2"                : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorAddress2 = (string)drRow[dcColumn]; break;
			     case "SUPERVISORCITY"                    : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorCity = (string)drRow[dcColumn]; break;
			     case "SUPERVISORSTATE"                   : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorState = (string)drRow[dcColumn]; break;
			     case "SUPERVISORZIP"                     : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorZip = (string)drRow[dcColumn]; break;
			     case "SUPERVISORPHONE"                   : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorPhone = (string)drRow[dcColumn]; break;
			     case "SUPERVISORFAX"                     : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorFax = (string)drRow[dcColumn]; break;
			     case "SUPERVISOREMAIL"                   : if (drRow[dcColumn] != DBNull.Value) m_strSupervisorEmail = (string)drRow[dcColumn]; break;
			     case "CLIENTCOMPANY"                     : if (drRow[dcColumn] != DBNull.Value) m_strClientCompany = (string)drRow[dcColumn]; break;
			     case "CLIENTCONTACT"                     : if (drRow[dcColumn] != DBNull.Value) m_strClientContact = (string)drRow[dcColumn]; break;
			     case "CLIENTADDRESS1"                    : if (drRow[dcColumn] != DBNull.Value) m_strClientAddress1 = (string)drRow[dcColumn]; break;
			     case "CLIENTADDRESS2"                    : if (drRow[dcColumn] != DBNull.Value) m_strClientAddress2 = (string)drRow[dcColumn]; break;
			     case "CLIENTCITY"                        : if (drRow[dcColumn] != DBNull.Value) m_strClientCity = (string)drRow[dcColumn]; break;
			     case "CLIENTSTATE"                       : if (drRow[dcColumn] != DBNull.Value) m_strClientState = (string)drRow[dcColumn]; break;
			     case "CLIENTZIP"                         : if (drRow[dcColumn] != DBNull.Value) m_strClientZip = (string)drRow[dcColumn]; break;
			     case "CLIENTPHONE"                       : if (drRow[dcColumn] != DBNull.Value) m_strClientPhone = (string)drRow[dcColumn]; break;
			     case "CLIENTFAX"                         : if (drRow[dcColumn] != DBNull.Value) m_strClientFax = (string)drRow[dcColumn]; break;
			     case "CLIENTEMAIL"                       : if (drRow[dcColumn] != DBNull.Value) m_strClientEmail = (string)drRow[dcColumn]; break;
			     case "LENDERCOMPANY"                     : if (drRow[dcColumn] != DBNull.Value) m_strLenderCompany = (string)drRow[dcColumn]; break;
			     case "LENDERCONTACT"                     : if (drRow[dcColumn] != DBNull.Value) m_strLenderContact = (string)drRow[dcColumn]; break;
			     case "LENDERADDRESS1"                    : if (drRow[dcColumn] != DBNull.Value) m_strLenderAddress1 = (string)drRow[dcColumn]; break;
			     case "LENDERADDRESS2"                    : if (drRow[dcColumn] != DBNull.Value) m_strLenderAddress2 = (string)drRow[dcColumn]; break;
			     case "LENDERCITY"                        : if (drRow[dcColumn] != DBNull.Value) m_strLenderCity = (string)drRow[dcColumn]; break;
			     case "LENDERSTATE"                       : if (drRow[dcColumn] != DBNull.Value) m_strLenderState = (string)drRow[dcColumn]; break;
			     case "LENDERZIP"                         : if (drRow[dcColumn] != DBNull.Value) m_strLenderZip = (string)drRow[dcColumn]; break;
			     case "LENDERPHONE"                       : if (drRow[dcColumn] != DBNull.Value) m_strLenderPhone = (string)drRow[dcColumn]; break;
			     case "LENDERFAX"                         : if (drRow[dcColumn] != DBNull.Value) m_strLenderFax = (string)drRow[dcColumn]; break;
			     case "LENDEREMAIL"                       : if (drRow[dcColumn] != DBNull.Value) m_strLenderEmail = (string)drRow[dcColumn]; break;
			     case "BILLTOCOMPANY"                     : if (drRow[dcColumn] != DBNull.Value) m_strBillToCompany = (string)drRow[dcColumn]; break;
			     case "BILLTOCONTACT"                     : if (drRow[dcColumn] != DBNull.Value) m_strBillToContact = (string)drRow[dcColumn]; break;
			     case "BILLTOADDRESS1"                    : if (drRow[dcColumn] != DBNull.Value) m_strBillToAddress1 = (string)drRow[dcColumn]; break;
			     case "BILLTOADDRESS2"                    : if (drRow[dcColumn] != DBNull.Value) m_strBillToAddress2 = (string)drRow[dcColumn]; break;
			     case "BILLTOCITY"                        : if (drRow[dcColumn] != DBNull.Value) m_strBillToCity = (string)drRow[dcColumn]; break;
			     case "BILLTOSTATE"                       : if (drRow[dcColumn] != DBNull.Value) m_strBillToState = (string)drRow[dcColumn]; break;
			     case "BILLTOZIP"                         : if (drRow[dcColumn] != DBNull.Value) m_strBillToZip = (string)drRow[dcColumn]; break;
			     case "BILLTOPHONE"                       : if (drRow[dcColumn] != DBNull.Value) m_strBillToPhone = (string)drRow[dcColumn]; break;
			     case "BILLTOFAX"                         : if (drRow[dcColumn] != DBNull.Value) m_strBillToFax = (string)drRow[dcColumn]; break;
			     case "BILLTOEMAIL"                       : if (drRow[dcColumn] != DBNull.Value) m_strBillToEmail = (string)drRow[dcColumn]; break;
			     case "SHIPTOCOMPANY"                     : if (drRow[dcColumn] != DBNull.Value) m_strShipToCompany = (string)drRow[dcColumn]; break;
			     case "SHIPTOCONTACT"                     : if (drRow[dcColumn] != DBNull.Value) m_strShipToContact = (string)drRow[dcColumn]; break;
			     case "SHIPTOADDRESS1"                    : if (drRow[dcColumn] != DBNull.Value) m_strShipToAddress1 = (string)drRow[dcColumn]; break;
			     case "SHIPTOADDRESS2"                    : if (drRow[dcColumn] != DBNull.Value) m_strShipToAddress2 = (string)drRow[dcColumn]; break;
			     case "SHIPTOCITY"                        : if (drRow[dcColumn] != DBNull.Value) m_strShipToCity = (string)drRow[dcColumn]; break;
			     case "SHIPTOSTATE"                       : if (drRow[dcColumn] != DBNull.Value) m_strShipToState = (string)drRow[dcColumn]; break;
			     case "SHIPTOZIP"                         : if (drRow[dcColumn] != DBNull.Value) m_strShipToZip = (string)drRow[dcColumn]; break;
			     case "SHIPTOPHONE"                       : if (drRow[dcColumn] != DBNull.Value) m_strShipToPhone = (string)drRow[dcColumn]; break;
			     case "SHIPTOFAX"                         : if (drRow[dcColumn] != DBNull.Value) m_strShipToFax = (string)drRow[dcColumn]; break;
			     case "SHIPTOEMAIL"                       : if (drRow[dcColumn] != DBNull.Value) m_strShipToEmail = (string)drRow[dcColumn]; break;
			     default                                  : break;
			   }
			}
			FillTracking(dccColumns, drRow);
			FillMacrolink(dccColumns, drRow);
	  }

    public override string ToString()
    {
      // This is the text shown when the order is placed in a list or combo box. It is "" after a
      // fill without an ORDERFILE column, and null if no row was ever loaded.
      return OrderFile;
    }

    // Methods for filling up class data fields

    // Fills the class with Order data from the dataset contained in oOrders
		// and at the datarow specified by drRow.
		public void Fill (MercOrders oOrders, DataRow drRow)
		{
		  // The columns come from the table that owns the row, so the same DataRow always yields
		  // the same set of fields. A null row throws here.
		  FillOrder(oOrders, drRow.Table.Columns, drRow);
		}

    // Fills the class with Order data from the dataset contained in oOrders
		// and at the datarow specified by dgvRow.
		public void Fill (MercOrders oOrders, DataGridViewRow dgvRow)
		{
			// The grid row must be bound to a DataRowView, which happens when the grid's data
			// source is a DataTable or DataView. Any other bound object makes this cast throw
			// InvalidCastException, and an unbound row has a null DataBoundItem, which throws
			// here.
			Fill(oOrders, ((DataRowView)(dgvRow.DataBoundItem)).Row);
		}

    // Fills the class with Order data from the dataset contained in oOrders
		// and accoring to the specified ProductItemID
		public void Fill (MercOrders oOrders, int nProductItemID )
		{
      DataRow[] adrRows;
      
      // The loaded rows of the product item are selected, and only the first one is used.
      adrRows = oOrders.Table == null ? new DataRow[0] : oOrders.Table.Select("PRODUCTITEMID=" + nProductItemID);
      // An empty array means the item is not in the current set, and the archive is tried next.
      if ( (adrRows.Length > 0) )
      {
        Fill(oOrders, adrRows[0]);
      }
      else
      {
        // When the live set has no row for the item, the lookup falls back to archived orders with
        // a select expression such as "PRODUCTITEMID=42". If that finds nothing too, the instance
        // is left as it was. A newly constructed order then keeps null strings and zero IDs,
        // because FillOrder never ran.
        Fill(oOrders, "PRODUCTITEMID=" + nProductItemID);
      }
		}

    // Fills the class with the first archived order that matches the
		// specified select expression
		public void Fill (MercOrders oOrders, string strSelect )
		{
      DataRow[] adrRows;
      
      // The select expression is handed through unchanged, so its syntax is whatever
      // GetArchivedOrders accepts.
      adrRows = oOrders.GetArchivedOrders(strSelect);
      foreach(DataRow drRow in adrRows)
      {
        Fill(oOrders, drRow);
        // Only the first row returned is used, so the order of GetArchivedOrders' results decides
        // which archived order is loaded. An empty result leaves every field unchanged; nothing is
        // reset.
        break;
      }
		}

    public void Print()
    {
    }

    /// <summary>
    /// Launches a default web browser complete with an order number.
    /// </summary>
    public void LaunchClientLink()
    {
      string strServer;

      // The server name is read from the "ServerName" entry in the "Intranet" section, with
      // "orders-server.example" passed as the fallback.
      strServer = App.GetValue("Intranet", "ServerName", "orders-server.example", true);
      // An empty server name is reported to the user, and no browser is started.
      if (strServer == "")
      {
        MercTools.TyphoonMessageBox("Unable to locate Server Name.");
        return;
      }
      // Build a url to feed to the web browser that points at the order's monitor page.
      System.Diagnostics.Process p=new System.Diagnostics.Process(); 
      // The order number is appended to the query string as it stands. On an instance that was
      // never filled, OrderFile is null and the link ends in "order_no=".
      p.StartInfo.FileName = @"http://" + strServer + @"/client/eldeFen/monitor.asp?order_no=" + m_strOrderFile;
      // With a URL as the file name, the .NET Framework's default UseShellExecute of true lets the
      // shell open it in the default browser. The call returns without waiting for the browser.
      p.Start();
    }
	}
}
