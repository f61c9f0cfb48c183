using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace eldefen.Appraisal.Legacy.Containers
{
	/// <summary>
	/// Summary description for LegacyReport.
	/// </summary>
    [Serializable()]
	public class LegacyReport {
		
		//	Fields
    	private string strIdentifier;		//	GUID assigned to each report for internal tracking
		private string strProj2000ID;		//	User provided report ID for tracking reports
        private string strDemoID;
		private string strVersion;			//	AMWin version used to create the report
		private int m_nFlags;				//	Flags variable
		private int m_nOrderFormFields;		//	Bitmap of the order form fields
		private string strDescription;		//	Lot of 27 units in ABC Condominiums
		private string strMajorForm;		//	Major form code identifier
		
		//	Location fields
		private string strLatitude;			//	Latitude to the signicant digits gotten from Equifax
		private string strLongitude;		//	Longitude to the signicant digits gotten from Equifax
		private string strGeoMatch;			//	Accuracy of match (E-explicit address match or Z-ZIP centroid match)

		//	Comps
		private int m_nNumComps;			//	Stored count of total comps imported
		private int m_nNumListings;			//	Stored count of total listings imported
		private int m_nNumRentals;			//	Stored count of total rentals imported

		private string strUserCode;			//	4 letter code of USER element
		private string strLastEditedBy;		//	4 letter code of last editor
		private string strDatePrinted;		//	DD-MMM-YYYY Report, latest print date
		private string strDateSignedApp;	//	DD-MMM-YYYY Report, appraiser signed date
		private string strDateSignedSup;	//	DD-MMM-YYYY Report, supervisor sup date
		private string strDateEdited;		//	DD-MMM-YYYY Report, last edited date
		private string strDateSpell;		//	DD-MMM-YYYY Report, last spell check date
		private string strDateReview;		//	DD-MMM-YYYY Report, last review process date
		private string strSignEncryptVer;	//	Encryption version with "S" or "T" for signed or TOTAL encryption version
		private bool m_bCopyright;			//	Showing or not showing copyright (this is in legacy export For Word Interim format and that's why it's left here)
		private string strPrintInvoiceMode;	//	Printer settings for printing mode or estimate mode
		private string strAutoMapDeleted;	//	Boolean whether location map was deleted from report (metro)
		private string strAutoFloodMapDeleted;	//Boolean whether auto flood map has been deleted
		private bool m_bSyncWithXSite;		//	Sync with XSite when exporting
		private int m_nContactOptions;		//	Contact preference options for borrower where e=email, h=cell, o=not used, p=phone, r=cell phone, t=home phone, w=work phone
		private string strSketchForm;
        
		//	Locale information
        private int m_nCountryCode;			//	91 for US, 82 for Canada

        //  Labels used in the UAD forms (1004, 1073, 1025)
        private int m_nBorrowerLabel;
        private int m_nLenderClientLabel;
        
        private Hashtable htOrderData;  
        private LegacyOrderInformation oiOrderInfo;

        // Due dates
        private string m_strDueDate;

        private string m_strClientName;					//	Client name (for compatibility, may be populated from particular entity)
		private string m_strClientAddress;				//	Client address (for compatibility may be populated form a particular entity)


        //	Objects
        public System.Xml.XmlDocument DocTOTALXml;                  //  Instance of the parsed XML report data
        public List<LegacyReportForm> Forms;		                //	Container for forms
        public List<LegacyReportMap> Maps;			                //	Container for maps
        public List<LegacyReportSketch> Sketches;	                //	Container for sketches
        public List<LegacyReportWorkfile> Workfiles;                //	Container for the workfiles
        public List<LegacyReportDirectFax> DirectFax;               //  Container for Direct Fax numbers
        public List<LegacyReportAttachment> Attachments;	        //	Container for attachments

        public LegacyReportComparable SubjectData;                  //	Object holding the subject data
        public List<LegacyReportComparable> Comparables;                //	Container for comparables
        public List<LegacyReportComparable> Listings;                   //	Container for listings
        public List<LegacyReportComparable> Rentals;                    //	Container for rentals

		// Entities
		public List<LegacyReportEntity> Entities;					//	Container of all entities (appraiser, supervisor, company, borrower, lender), includes the header node
		public List<LegacyReportSigSeal> Signatures;				//	Container for signatures
		public List<LegacyReportSigSeal> Seals;					    //	Container for seals

        /// <summary>
        /// Holds nodes that did not fit the report hierarchy, kept so their content is not dropped.
        /// </summary>
        public List<XmlNode> RecoverableNodes;                      //  Container for loose XmlNode object after synchronization methods

        public Dictionary<string, SuperField> SuperFields;  // For Super Fields
        /// <summary>
        /// Key is the entity being copied to, and value is the entity being copied from.
        /// </summary>
        public Hashtable htSameAs;						//	"SameAs" reference, storage of SameAs "key" value pairs, where key = client to whom we're copying (dup_to_entity_name), and "value" = client from whom we are copying (Entity SameAs column value); always use Add/Set methods to control interaction

        private LegacyAdjusterSettings AdjusterSettings;            //  Settings for the Sqare Footage adjustor

        //	Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // May return null when no header entity filled the client name.
            return ClientName;
        }

		/// <summary>		
		///		Get Client name (may not be filled if there's no header entity)
		///	</summary>
		public string ClientName
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.m_strClientName; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            { 
                this.m_strClientName = value; 
            }
		}	
		
		/// <summary>		
		///		Get Client address
		///	</summary>
		public string ClientAddress
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.m_strClientAddress; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set 
            { 
                this.m_strClientAddress = value; 
            }
		}

		/// <summary>		
		///	Gets the report identifier
		/// </summary>
		public string Identifier
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
                return this.strIdentifier;
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set 
            {
                this.strIdentifier = value;
            }
		}

		/// <summary>		
		///	Gets the Questionnaire ID 
		/// </summary>
		public string Proj2000ID
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strProj2000ID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strProj2000ID = value; }
		}

		/// <summary>		
		///	Gets the demo ID 
		/// </summary>
		public string DemoID
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDemoID; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDemoID = value; }
		}

        /// <summary>      
        ///	Gets the AMWin Version 
        /// </summary>
        public string Version
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strVersion; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strVersion = value; }
        }

		/// <summary>		
		///	Gets the report flags
		/// </summary>
		public int Flags
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nFlags; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nFlags = value; }
		}

		/// <summary>		
		///	Gets the description
		/// </summary>
		public string Description
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDescription; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDescription = value; }
		}

		/// <summary>		
		///	Gets the order form fields 
		/// </summary>
		public int OrderFormFields
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nOrderFormFields; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nOrderFormFields = value; }
		}

		/// <summary>		
		///	Gets the code of the major form 
		/// </summary>
		public string MajorForm
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strMajorForm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strMajorForm = value; }
		}

		/// <summary>		
		///	Gets the latitude 
		/// </summary>
		public string Latitude
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strLatitude; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strLatitude = value; }
		}

		/// <summary>		
		///	Gets the longitute 
		/// </summary>
		public string Longitude
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strLongitude; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strLongitude = value; }
		}

		/// <summary>		
		///	Gets the accuracy of the match 
		/// </summary>
		public string GeoMatch
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strGeoMatch; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strGeoMatch = value; }
		}

		/// <summary>		
		///	Gets the number of comps
		/// </summary>
		public int NumComps
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nNumComps; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nNumComps = value; }
		}

		/// <summary>		
		///	Gets the number of listings 
		/// </summary>
		public int NumListings
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nNumListings; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nNumListings = value; }
		}

		/// <summary>		
		///	Gets the number of rentals 
		/// </summary>
		public int NumRentals
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nNumRentals; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nNumRentals = value; }
		}

		/// <summary>		
		///	Gets the user code 
		/// </summary>
		public string UserCode
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strUserCode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strUserCode = value; }
		}

		/// <summary>		
		///	Gets the last edited by 
		/// </summary>
		public string LastEditedBy
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strLastEditedBy; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strLastEditedBy = value; }
		}
		
		/// <summary>		
		///	Gets the date printed 
		/// </summary>
		public string DatePrinted
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDatePrinted; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDatePrinted = value; }
		}

		/// <summary>		
		///	Gets the date signed by appraiser 
		/// </summary>
		public string DateSignedApp
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDateSignedApp; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDateSignedApp = value; } 
		}

		/// <summary>		
		///	Gets the date signed by supervisor
		/// </summary>
		public string DateSignedSup
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDateSignedSup; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDateSignedSup = value; } 
		}

		/// <summary>		
		///	Gets the date last spell checked 
		/// </summary>
		public string DateSpell
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDateSpell; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDateSpell = value; } 
		}

		/// <summary>		
		///	Gets the date last edited 
		/// </summary>
		public string DateEdited
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDateEdited; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDateEdited = value; } 
		}

		/// <summary>		
		///	Gets the date last review processed 
		/// </summary>
		public string DateReview
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDateReview; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDateReview = value; } 
		}

		/// <summary>		
		///	Gets the sign-encrypt version 
		/// </summary>
		public string SignEncryptVer
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
                return this.strSignEncryptVer;
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
                this.strSignEncryptVer = value; 
			}
		}

		/// <summary>		
		///	Gets the copyright status 
		/// </summary>
		public bool Copyright
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
                return this.m_bCopyright;
			}
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
                this.m_bCopyright = value;
			}
		}

		/// <summary>		
		///	Gets the print invoice mode 
		/// </summary>
		public string PrintInvoiceMode
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strPrintInvoiceMode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strPrintInvoiceMode = value; }
		}

        /// <summary>
        /// Gets/Sets whether the Auto Flood Map has been deleted
        /// </summary>
        public string AutoFloodMapDeleted
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strAutoFloodMapDeleted; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strAutoFloodMapDeleted = value; }
        }

		/// <summary>		
		///	Gets whether the location map (automap) has been deleted or not 
		/// </summary>
		public string AutoMapDeleted
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strAutoMapDeleted; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strAutoMapDeleted = value; }
		}

		/// <summary>		
		///	Gets the whether sync with XSite or not 
		/// </summary>
		public bool SyncWithXSite
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_bSyncWithXSite; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_bSyncWithXSite = value; }
		}

		/// <summary>		
		///	Gets the contact preference options for the borrower 
		/// </summary>
		public int ContactOptions
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nContactOptions; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nContactOptions = value; }
		}

        /// <summary>		
        ///	Gets the AMWin 1073 remote sketch form used 
        /// </summary>
        public string SketchForm
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strSketchForm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strSketchForm = value; }
        }

		/// <summary>		
		///	Gets the country code (91 for US, 82 for Canada) 
		/// </summary>
		public int CountryCode
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nCountryCode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nCountryCode = value; }
		}

		/// <summary>		
		///	Gets the label identifying the borrower 
		/// </summary>
		public int BorrowerLabel
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nBorrowerLabel; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nBorrowerLabel = value; }
		}

		/// <summary>		
		///	Gets the label identifying the lender or client 
		/// </summary>
		public int LenderClientLabel
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nLenderClientLabel; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nLenderClientLabel = value; }
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>		
		///	Checks whether it's a commercial report or not 
		/// </summary>
		/// <returns></returns>
		public bool IsCommercial()
		{
			// Any flag value above 7 counts as commercial, so values 0 to 7 are the non-commercial
			// range.
			if (m_nFlags > 7)
				return true;
			else
				return false;
		}
    
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>		
		///	Checks whether the date signed by appraiser is set 
		/// </summary>
		/// <returns></returns>
		public bool IsSignedAppraiser()
		{
			// "01-Jan-1901" is the unsigned placeholder. A null or empty date therefore still
			// counts as signed.
			if (this.strDateSignedApp != "01-Jan-1901")
				return true;
			else
				return false;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>		
		///	Checks whether the date signed by supervisor is set 
		/// </summary>
		/// <returns></returns>
		public bool IsSignedSupervisor()
		{
			// Same placeholder rule as the appraiser date: only the exact string "01-Jan-1901"
			// means unsigned.
			if (this.strDateSignedSup != "01-Jan-1901")
				return true;
			else
				return false;
		}

		/// <summary>		
		///	Gets the order information as a key-value tuple pair 
		/// </summary>
		public Hashtable OrderData
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.htOrderData; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.htOrderData = value; }
		}

		/// <summary>		
		///	Gets the order information as an object of its own 
		/// </summary>
		public LegacyOrderInformation OrderInfo
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.oiOrderInfo; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.oiOrderInfo = value; }
		}

        /// <summary>		
        ///	Gets the due date that is attached to the report 
        /// </summary>
        public string DueDate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_strDueDate; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_strDueDate = value; } 
        }

		/// <summary>		
		///	Gets the square footage adjustor settings that should be used for this report 
		/// </summary>
		public LegacyAdjusterSettings SqFtAdjusterSettings
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.AdjusterSettings; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.AdjusterSettings = value; }
		}

		#region Set and Get Methods
        
		/*
         * Set and Get Methods
         */
		#region Misc Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// Default constructor
		/// </summary>
		public LegacyReport()
		{
                                   
			//	1. Init containers
			this.Forms				=	new List<LegacyReportForm>();					//	LegacyListForm
			this.Maps				=	new List<LegacyReportMap>();					//	LegacyListMap
			this.Sketches			=	new List<LegacyReportSketch>();					//	LegacyListSketch
            this.Workfiles          =   new List<LegacyReportWorkfile>();               //  LegacyListWorkfile
			this.Attachments		=	new List<LegacyReportAttachment>();				//	LegacyListAttachment
			
			//	1.1 Init comps containers
			this.Comparables		=	new List<LegacyReportComparable>();				//	LegacyListComparable
			this.Listings			=	new List<LegacyReportComparable>();				//	LegacyListComparable
			this.Rentals			=	new List<LegacyReportComparable>();				//	LegacyListComparable
			
			//	1.2 Init entities containers
			this.Entities			=	new List<LegacyReportEntity>();					//	LegacyListEntity
			this.Signatures			=	new List<LegacyReportSigSeal>();				//	LegacyListSignature
			this.Seals				=	new List<LegacyReportSigSeal>();				//	LegacyListSeal
            this.DirectFax          =   new List<LegacyReportDirectFax>();              //   LegacyListDirectFax
            this.RecoverableNodes   =   new List<XmlNode>();                            //  RecoverableNodes

			// htSameAs maps the target entity name to its source entity. Writes should go through
			// AddSameAs so duplicates overwrite instead of throwing.
			this.htSameAs			=	new Hashtable();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void AddSameAs(string strEntityName, string strEntitySameAsID)
		// Set and Get for SameAs (from-to dictionary)
		{
			// Hashtable.Add throws on a duplicate key, so any existing entry is removed first.
			// This makes the call an overwrite in which the last value wins.
			if(this.htSameAs.ContainsKey(strEntityName))				//	If the SameAs entry for the entity exists...
				this.htSameAs.Remove(strEntityName);					//	...overwrite it.
			this.htSameAs.Add(strEntityName, strEntitySameAsID);		//	Now put the entry there.
		}
		#endregion

		#region Generic
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method for adding a Form to an existing report
		/// </summary>
		/// <param name="cItem">Form item to be added</param>
		internal void AddForm(LegacyReportForm cItem)
		// Add form
		{
			this.Forms.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method for adding a Map to an existing report
		/// </summary>
		/// <param name="cItem">Map item to be added</param>
		internal void AddMap(LegacyReportMap cItem)
		// Add map
		{
			this.Maps.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method for adding a Sketch to an existing report
		/// </summary>
		/// <param name="cItem">Sketch item to be added</param>
		internal void AddSketch(LegacyReportSketch cItem)
		// Add sketch
		{
			this.Sketches.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// "ADD" method for adding a Workfile to an existing report
        /// </summary>
        /// <param name="cItem">Workfile item to be added</param>
        internal void AddWorkfile(LegacyReportWorkfile cItem)
		{
			this.Workfiles.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// "ADD" method for adding a DirectFax to an existing report
        /// </summary>
        /// <param name="cItem">DirectFax item to be added</param>
        internal void AddDirectFax(LegacyReportDirectFax cItem)
        {
            this.DirectFax.Add(cItem);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// "ADD" method for adding a Attachment to an existing report
        /// </summary>
        /// <param name="cItem">Attachment item to be added</param>
        internal void AddAttachment(LegacyReportAttachment cItem)
		// Add attachment
		{
			this.Attachments.Add(cItem);
		}
		#endregion
		#region Comparables repository
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method for adding a comparable
		/// Automatically updates the number of comparables variable
		/// </summary>
		/// <param name="cItem">AMCompItem Comparable to be added to the repository</param>
		internal void AddComparable(LegacyReportComparable cItem)
		// Add comparable
		{
			this.Comparables.Add(cItem);
			// The count is taken from the list after the add, so NumComps matches the list only
			// while items are added through this method. Adding to Comparables directly or using
			// the NumComps setter breaks that match.
			this.m_nNumComps = this.Comparables.Count;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method for adding a listing
		/// Automatically updates the number of listings variable
		/// </summary>
		/// <param name="cItem">AMCompItem Listing to be added to the repository</param>
		internal void AddListing(LegacyReportComparable cItem)
		// Add listing
		{
			this.Listings.Add(cItem);
			// Same rule as comparables: NumListings follows Listings.Count only through this
			// method.
			this.m_nNumListings = this.Listings.Count;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method for adding a rental
		/// Automatically updates the number of rentals variable
		/// </summary>
		/// <param name="cItem">AMCompItem Rental to be added to the repository</param>
		internal void AddRental(LegacyReportComparable cItem)
		// Add rental
		{
			this.Rentals.Add(cItem);
			// Same rule as comparables: NumRentals follows Rentals.Count only through this method.
			this.m_nNumRentals = this.Rentals.Count;
		}
		#endregion
		#region Entities repository
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method for adding an entity (header, appraiser, supervisor, mainoffice, lender, borrower)
		/// Note: HEADER ENTITY - contains client's info (for faster export), fields for clients are populated
		/// </summary>
		/// <param name="cItem">AMEntityItem Entity to be added</param>
		internal void AddEntity(LegacyReportEntity cItem)
		// Add entity item
		{
			this.Entities.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method signature (appraiser or supervisor signature)
		/// </summary>
		/// <param name="cItem">AMSigSealItem Signature to be added</param>
		internal void AddSignature(LegacyReportSigSeal cItem)
		// Add signature
		{
			this.Signatures.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// "ADD" method for adding the seal of the appraiser (or any entity)
		/// </summary>
		/// <param name="cItem">AMSigSealItem Seal to be added</param>
		internal void AddSeal(LegacyReportSigSeal cItem)
		// Add seal
		{
			this.Seals.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// "ADD" method for adding a node that could not be formatted in TOTAL report hierarchy (workfiles, overflows [quick notes, attachments, photos]]
        /// </summary>
        /// <param name="cItem">XmlNode to be added</param>
        internal void AddRecoverableNode(XmlNode cItem)
        // Add a recoverable node
        {
            this.RecoverableNodes.Add(cItem);
        }
        #endregion
        #region Super Fields Repository

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AddSuperField(SuperField cItem)
        {
            // SuperFields is never created in the constructor. It must be assigned before this
            // call, and a repeated Key throws ArgumentException.
            this.SuperFields.Add(cItem.Key, cItem);
        }

        #endregion

        /// <summary>
        /// Returns the first form whose code equals MajorForm using ordinal string equality, or
        /// null when no form matches or the list is empty. When several forms share the code, list
        /// order decides which one is returned.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LegacyReportForm TryGetMajorForm()
        {
            foreach (LegacyReportForm form in this.Forms)
            {
                if (form.FormCode == this.MajorForm) return form;
            }

            return null;
        }

        /// <summary>
        /// Finds the order cover form. A form with "COVER" in its file name and 1007, 1025 or 1073
        /// in its code wins at once. Otherwise the cover form whose code ends in the highest
        /// two-digit number is chosen.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public LegacyReportForm TryGetOrderForm()
        {
            // A zero bitmap means no order form fields were imported, so no cover form is searched
            // for.
            if (this.m_nOrderFormFields == 0)
            {
                return null;
            }

            // Stays 0 when no cover form carries a higher two-digit suffix. The second pass then
            // looks for "00" in the cover codes.
            int maxFormLines = 0;

            foreach (LegacyReportForm form in this.Forms)
            {
                // FormFile and FormCode are read without a null check, so every form in the list
                // must have both set before this runs.
                if (form.FormFile.Contains("COVER"))
                {
                    // These three codes return immediately, even when a later cover form has a
                    // higher suffix.
                    if (form.FormCode.Contains("1007") || form.FormCode.Contains("1025") || form.FormCode.Contains("1073"))
                        return form;

                    // The last two characters of the code must be digits: "COV12" gives 12. A code
                    // shorter than two characters throws ArgumentOutOfRangeException, and
                    // non-digits throw FormatException.
                    if (maxFormLines < int.Parse(form.FormCode.Substring(form.FormCode.Length - 2)))
                        maxFormLines = int.Parse(form.FormCode.Substring(form.FormCode.Length - 2));
                }
            }


            // The match uses Contains, not EndsWith, so "12" also matches a cover code such as
            // "C12X05". The first such form in list order is returned.
            foreach ( LegacyReportForm form in this.Forms )
            {
                if (form.FormFile.Contains("COVER") && form.FormCode.Contains(maxFormLines.ToString("D2")))
                {
                    return form;
                }
            }

            return null;
        }

		#endregion
	}
}
