using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace eldefen.Appraisal.Legacy.Containers
{
	/// <summary>
	/// Summary description for LegacyReportForm.
	/// </summary>
	public class LegacyReportForm {
	
		//	Fields
		private bool   bActiveForm;			//	Whether the form is active or not
		private bool   bMajorForm;			//	Whether the form is the report's major form
		private bool   bOrderForm;			//	Whether the form is the order form
		private int m_nFormNum;				//	List order num
		private string strFormDesc;			//	Name of the form
		private string strFormCode;			//	Name of the form code
		private string strSecCode;			//	Section code
		private string strFormFile;			//	Name of the file containing the form layout
		private string strDataFile;			//	Name of the file containing the form data
		private int m_nNumPages;				//	Number of pages in the form
		/// <summary>
		/// Zero marks SR forms. Other forms hold the number of their first comparable, listing or
		/// rental.
		/// </summary>
		private int m_nFirstComp;			//	First comp's number: 0 for SR-forms, first comp's number for the regular Form2000
		private int m_nFirstListing;			//	First listing's number: 0 for SR-forms, first listing's number for the regular Form2000
		private int m_nFirstRental;			//	First rental's number: 0 for SR-forms, first rental's number for the regular Form2000
		private string strTOCPages;			//	TOC for this form (carried on from AMForm for Word)
		private string strPrintFlags;		//	Printing flags (what is to be hidden, when, for what purpose and by whom)
		private string strSaveFlags;		//	Saving flags (what is to be hidden, when, for what purpose and by whom)
		private string strPhotoPrinter;		//	Send to another printer (combo with ""PP" flag values)
		private string strHidden;			//	Hidden status
		private string strTAOverflowSec;	//	Section name for the text attachment section
		private string strLockFile;			//	Name of the file containing the lock status for each field of the form and the field value

		private string strWorksheetKey;		//	Keys the form to the corresponding worksheet image.

		//	Objects
        private Hashtable htFieldData;      //	Container that has form's fields values. We can get to each form's field 
        //	value by querying a key with its ID, where the ID is the 
        //	ID#(##) combination from the STOne file.
        private List<LegacyLockedField> m_lstLegacyLockedFields;        //  Legacy item from the legacy report xml container
        private List<LegacyFormQuickNote> m_lstLegacyFormQuickNotes;    //  List of form-specific Quick Notes

        //  Attachments, Photos, and Form fields are defined for the form with 
        //  the following containers:
        private List <LegacyReportAttachment> ListFormAttach;  //	LegacyListAttachment // Container that has the attachments which belong to this form
        private List <LegacyReportFormPhoto> ListFormPhoto;   //	LegacyListFormPhoto  // Container that has the photos which belong to this form
        private List<LegacyReportFormField> ListFormField;      //	LegacyListFormField  // Container that has the fields which belong to this form

		//	Methods
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		/// <summary>
		/// Default constructor
		/// </summary>
		public LegacyReportForm()
        // Constructor
		{
            // All list containers are created up front, so the Add methods never see a null list.
            this.ListFormAttach = new List<LegacyReportAttachment>();
            this.ListFormPhoto = new List<LegacyReportFormPhoto>();
            this.ListFormField = new List<LegacyReportFormField>();

            this.m_lstLegacyLockedFields = new List<LegacyLockedField>();
            this.m_lstLegacyFormQuickNotes = new List<LegacyFormQuickNote>();
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // FormCode and FormFile are joined as they stand. A null value shows up as empty text,
            // not an error.
            return this.strFormCode + " (" + this.strFormFile + ")";
        }

        public string WorksheetKey
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strWorksheetKey = value; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strWorksheetKey; }
        }

		#region Generic Methods

		/// <summary>
		/// Gets the active status 
		/// </summary>
		public bool ActiveForm
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.bActiveForm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.bActiveForm = value; }		
        }

		/// <summary>
		/// Gets the major form status 
		/// </summary>
		public bool MajorForm
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.bMajorForm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.bMajorForm = value; }		
        }

		/// <summary>
		/// Gets the order form status 
		/// </summary>
		public bool OrderForm
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.bOrderForm; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.bOrderForm = value; }		
        }

		/// <summary>
		/// Gets the form number (for ordering purposes) 
		/// </summary>
		public int FormNum
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nFormNum; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nFormNum = value; }		
        }

		/// <summary>
		/// Gets the form description 
		/// </summary>
		public string FormDesc
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strFormDesc; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strFormDesc = value; }		
        }

		/// <summary>
		/// Gets the form code 
		/// </summary>
		public string FormCode
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strFormCode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strFormCode = value; }		
        }

		/// <summary>
		/// Gets the section code 
		/// </summary>
		public string SecCode
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strSecCode; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strSecCode = value; }		
        }

		/// <summary>
		/// Gets the formfile name 
		/// </summary>
		public string FormFile
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strFormFile; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strFormFile = value; }		
        }

		/// <summary>
		/// Gets the datafile name 
		/// </summary>
		public string DataFile
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strDataFile; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strDataFile = value; }		
        }

		/// <summary>
		/// Gets the number of pages in the form 
		/// </summary>
		public int NumPages
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nNumPages; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nNumPages = value; }		
        }

		/// <summary>
		/// Gets the first comparable number 
		/// </summary>
		public int FirstComp
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nFirstComp; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nFirstComp = value; }		
        }

		/// <summary>
		/// Gets the first listing number 
		/// </summary>
		public int FirstListing
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nFirstListing; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nFirstListing = value; }		
        }

		/// <summary>
		/// Gets the first rental number 
		/// </summary>
		public int FirstRental
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_nFirstRental; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_nFirstRental = value; }		
        }

		/// <summary>
		/// Gets the table of contents page numbers for the form 
		/// </summary>
		public string TOCPages
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strTOCPages; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strTOCPages = value; }		
        }

		/// <summary>
		/// Gets the print flags 
		/// </summary>
		public string PrintFlags
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strPrintFlags; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strPrintFlags = value; }		
        }

		/// <summary>
		/// Gets the saving flag status 
		/// </summary>
		public string SaveFlags
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strSaveFlags; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strSaveFlags = value; }		
        }

		/// <summary>
		/// Gets the photo printer name 
		/// </summary>
		public string PhotoPrinter
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strPhotoPrinter; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strPhotoPrinter = value; }		
        }

		/// <summary>
		/// Gets the hidden status 
		/// </summary>
		public string Hidden
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strHidden; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strHidden = value; }		
        }

		/// <summary>
		/// Gets the text attachment overflow section 
		/// </summary>
		public string TAOverflowSec
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strTAOverflowSec; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strTAOverflowSec = value; }		
        }

		/// <summary>
		/// Gets the locking status 
		/// </summary>
		public string LockFile
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.strLockFile; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.strLockFile = value; }		
        }

		/// <summary>
		/// Gets the fields 
		/// </summary>
		public Hashtable FieldData
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.htFieldData; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.htFieldData = value; }		
        }

		/// <summary>
		/// Gets the fields - for export reliability in interface building
		/// </summary>
		public List<LegacyReportFormField> Fields
		{
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.ListFormField; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.ListFormField = value; }		
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// "ADD" method for adding the attachment property of the Form into Form's Collection of LegacyReportAttachments
        /// </summary>
        /// <param name="cItem">AMAttachmentItem to be added to the container</param>
        public void AddFormAttachment(LegacyReportAttachment cItem)
		{
            // The attachment is stamped with this form's code when it is added. FormCode should
            // therefore be set before attachments are added, or they take a null name.
            cItem.FormName = this.FormCode;
            this.ListFormAttach.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// "GET" method for the attachments
        /// </summary>
        /// <returns>Attachment Container</returns>
        public List<LegacyReportAttachment> GetFormAttachments()
		{
			// Returns the live list rather than a copy, so changes made by callers change this
			// form.
			return this.ListFormAttach;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// "ADD" method for adding the photo property of the Form into Form's Collection of LegacyReportFormPhotos
        /// </summary>
        /// <param name="cItem">AMFormPhoto to be added to the container</param>
        public void AddFormPhoto(LegacyReportFormPhoto cItem)
		{
			this.ListFormPhoto.Add(cItem);
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        /// <summary>
        /// "ADD" method for LegacyFormQuickNotes
        /// </summary>
        /// <param name="cItem">AMFormQuickNote to be added to the container</param>
        public void AddFormQuickNote(LegacyFormQuickNote cItem)
        {
            this.m_lstLegacyFormQuickNotes.Add(cItem);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<LegacyReportFormPhoto> GetFormPhotos()
		{
			// Returns the live list rather than a copy, so changes made by callers change this
			// form.
			return this.ListFormPhoto;
		}

        //Used to bypass the Get-Only restriction for serialization
        public List<LegacyLockedField> LegacyLockedFields
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_lstLegacyLockedFields; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_lstLegacyLockedFields = value; }
        }

        //Used to bypass the Get-Only restriction for serialization
        public List<LegacyFormQuickNote> LegacyFormQuickNotes
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return this.m_lstLegacyFormQuickNotes; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { this.m_lstLegacyFormQuickNotes = value; }
        }
		#endregion
	}
}
