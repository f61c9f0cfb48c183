/*
 * Holds plain data records: a parsed phone number, a parsed personal name, and ZapHeader, a flat
 * set of text fields describing a property report, its parties, its dates and its payments. Every
 * member is a property over a private field with no validation, parsing or conversion, so dates,
 * prices and flags stay as whatever strings callers assign. Callers fill these records and read
 * them back; the types themselves do no other work.
 */
using System;
using System.IO;

namespace eldefen.Common.Library
{ // namespace eldefen.Common.Library
    /// <summary>
    /// A value type, so assigning or passing it copies all four fields; setting a property on a
    /// copy leaves the original unchanged.
    /// </summary>
    public struct ParsedPhoneNumber
    {
        /// <summary>
        /// Defaults to false in a default value of the struct, while the three string fields
        /// default to null rather than an empty string.
        /// </summary>
        private bool m_bShowInitial1;
        private string m_strAreaCode;
        private string m_strMainPhoneNumber;
        private string m_strExtension;

        public bool ShowInitial1
        {
            get
            {
                return (m_bShowInitial1);
            }
            set
            {
                m_bShowInitial1 = value;
            }
        }

        public string AreaCode
        {
            get
            {
                return (m_strAreaCode);
            }
            set
            {
                // Stored exactly as given; nothing checks length or digits, and the parts are
                // never joined within this type.
                m_strAreaCode = value;
            }
        }

        public string MainPhoneNumber
        {
            get
            {
                return (m_strMainPhoneNumber);
            }
            set
            {
                m_strMainPhoneNumber = value;
            }
        }

        public string Extension
        {
            get
            {
                return (m_strExtension);
            }
            set
            {
                m_strExtension = value;
            }
        }
    }
    /// <summary>
    /// Also a value type with copy-on-assign semantics, and its string fields are null until set.
    /// Designation is a single string, so several designations, as in its field example, share one
    /// value.
    /// </summary>
    public struct ParsedName
    {
        private string m_strTitle;              // Mr.
        private string m_strFirstName;          // John
        private string m_strMiddleName;         // Henry
        private string m_strLastName;           // Smith
        private string m_strSuffix;             // Jr.
        private string m_strDesignation;        // MAI, RM, SRA

        public string Title
        {
            get { return m_strTitle; }
            set { m_strTitle = value; }
        }

        public string FirstName
        {
            get { return m_strFirstName; }
            set { m_strFirstName = value; }
        }

        public string MiddleName
        {
            get { return m_strMiddleName; }
            set { m_strMiddleName = value; }
        }

        public string LastName
        {
            get { return m_strLastName; }
            set { m_strLastName = value; }
        }

        public string Suffix
        {
            get { return m_strSuffix; }
            set { m_strSuffix = value; }
        }

        public string Designation
        {
            get { return m_strDesignation; }
            set { m_strDesignation = value; }
        }
    }
    /// <summary>
    /// A reference type, unlike the two structs, so every holder of one instance sees the same
    /// field values; each field stays null until its setter runs.
    /// </summary>
    public class ZapHeader
    {
        private string m_strDescription;        // Property Address
        private string m_strFileNumber;         // Property Report ID
        private string m_strAddress;            // Street Part of Property Address
        private string m_strCity;               // Property Address Components
        private string m_strCounty;
        private string m_strState;
        private string m_strPostalCode;
        private string m_strTract;              // Census Tract
        private string m_strLegalDesc;          // Legal Description
        private string m_strMapRef;             // Map Reference
        private string m_strSalePrice;          // Prior Sales Information
        private string m_strDateOfSale;
        private string m_strBorrower;           // Borrower is property owner or agent
        private string m_strLenClient;          // Lender Client
        private string m_strLCAddress;          // Lender Client Address
        private string m_strAppraiser;          // Appraiser
        private string m_strTotalFee;           // Fee (QuickBooks gets etc.)
        private string m_strInspectDate;        // Inspection datetime of subject
        private string m_strEstMarketValue;     // Estimate of market value
        private string m_strFlags;              // Various form generating flags
        private string m_strMajorForm;          // The major form associated with this Property
        private string m_strLastModifiedBy;     // Last User to Update Record record
        private string m_strQuickBooksDate;     // List as of what date (for QuickBooks Only)
        private string m_strClient;             // Report Recipient
        private string m_strSupervisor;         // Supervising Appraiser
        private string m_strTotalPaid;          // Payment Information
        private string m_strTotalDue;
        private string m_strOtherFileNumber;    // File Number from OtherForms.TXT
        private string m_strInvoiceNumber;      // Invoice Number
        private string m_strInvoiceDate;        // Invoice Date
        private string m_strDueDate;            // Invoice Due Date
        private string m_strSignedDate;         // Date contract was signed (for Proj2000 sycrhonization)
        private string m_strEffectiveDate;      // Date appraisal was effective
        private string m_strGLA;				// Nominal Gross Living Area as SF of other-body living area
        private string m_strProj2000ID;         // All ProjectX-ID= segments stitched together with :
        private string m_strHeaderVersion;      // (For Internal Use Only)

        /// <summary>
        /// Leaves every field null; callers then set properties one at a time.
        /// </summary>
        public ZapHeader()
        {
        }

        public ZapHeader(string strComment)
        {
        }

        public string GetCommentStr()
        {
            return "";
        }

        /// <summary>
        /// Description and the address parts below are separate fields, so setting Address, City or
        /// State does not update Description, and setting Description does not update them.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        /// <summary>
        /// Kept apart from OtherFileNumber; neither property fills or checks the other.
        /// </summary>
        public string FileNumber
        {
            get { return m_strFileNumber; }
            set { m_strFileNumber = value; }
        }

        public string Address
        {
            get { return m_strAddress; }
            set { m_strAddress = value; }
        }

        public string City
        {
            get { return m_strCity; }
            set { m_strCity = value; }
        }

        public string County
        {
            get { return m_strCounty; }
            set { m_strCounty = value; }
        }

        public string State
        {
            get { return m_strState; }
            set { m_strState = value; }
        }

        public string PostalCode
        {
            get { return m_strPostalCode; }
            set { m_strPostalCode = value; }
        }

        public string Tract
        {
            get { return m_strTract; }
            set { m_strTract = value; }
        }

        public string LegalDesc
        {
            get { return m_strLegalDesc; }
            set { m_strLegalDesc = value; }
        }

        public string MapRef
        {
            get { return m_strMapRef; }
            set { m_strMapRef = value; }
        }

        /// <summary>
        /// Price and date are both plain text; null and an empty string are each accepted and kept
        /// distinct.
        /// </summary>
        public string SalePrice
        {
            get { return m_strSalePrice; }
            set { m_strSalePrice = value; }
        }

        public string DateOfSale
        {
            get { return m_strDateOfSale; }
            set { m_strDateOfSale = value; }
        }

        /// <summary>
        /// Borrower, LenClient and LCAddress are independent strings; setting one client does not
        /// clear or fill the address of another.
        /// </summary>
        public string Borrower
        {
            get { return m_strBorrower; }
            set { m_strBorrower = value; }
        }

        public string LenClient
        {
            get { return m_strLenClient; }
            set { m_strLenClient = value; }
        }

        public string LCAddress
        {
            get { return m_strLCAddress; }
            set { m_strLCAddress = value; }
        }

        public string Appraiser
        {
            get { return m_strAppraiser; }
            set { m_strAppraiser = value; }
        }

        public string TotalFee
        {
            get { return m_strTotalFee; }
            set { m_strTotalFee = value; }
        }

        /// <summary>
        /// No parsing happens, so any date or time format is kept verbatim, and any comparison or
        /// ordering is left to callers.
        /// </summary>
        public string InspectDate
        {
            get { return m_strInspectDate; }
            set { m_strInspectDate = value; }
        }

        public string EstMarketValue
        {
            get { return m_strEstMarketValue; }
            set { m_strEstMarketValue = value; }
        }

        /// <summary>
        /// One string for all flags; this class defines no flag values or separators, so their
        /// meaning belongs to the code that reads them.
        /// </summary>
        public string Flags
        {
            get { return m_strFlags; }
            set { m_strFlags = value; }
        }

        public string MajorForm
        {
            get { return m_strMajorForm; }
            set { m_strMajorForm = value; }
        }

        /// <summary>
        /// Not updated automatically when other properties change; a caller must set it explicitly.
        /// </summary>
        public string LastModifiedBy
        {
            get { return m_strLastModifiedBy; }
            set { m_strLastModifiedBy = value; }
        }

        /// <summary>
        /// The property name drops "Date" but reads and writes the QuickBooks as-of date field.
        /// </summary>
        public string QuickBooks
        {
            get { return m_strQuickBooksDate; }
            set { m_strQuickBooksDate = value; }
        }

        public string Client
        {
            get { return m_strClient; }
            set { m_strClient = value; }
        }

        public string Supervisor
        {
            get { return m_strSupervisor; }
            set { m_strSupervisor = value; }
        }

        public string TotalPaid
        {
            get { return m_strTotalPaid; }
            set { m_strTotalPaid = value; }
        }

        /// <summary>
        /// Stored, not computed: nothing here ties TotalDue to TotalFee minus TotalPaid, so a
        /// caller changing either of those must also set this if the three are to agree.
        /// </summary>
        public string TotalDue
        {
            get { return m_strTotalDue; }
            set { m_strTotalDue = value; }
        }

        public string OtherFileNumber
        {
            get { return m_strOtherFileNumber; }
            set { m_strOtherFileNumber = value; }
        }

        public string InvoiceNumber
        {
            get { return m_strInvoiceNumber; }
            set { m_strInvoiceNumber = value; }
        }

        public string InvoiceDate
        {
            get { return m_strInvoiceDate; }
            set { m_strInvoiceDate = value; }
        }

        public string DueDate
        {
            get { return m_strDueDate; }
            set { m_strDueDate = value; }
        }

        public string SignedDate
        {
            get { return m_strSignedDate; }
            set { m_strSignedDate = value; }
        }

        /// <summary>
        /// EffectiveDate, SignedDate and InspectDate are separate strings with no ordering enforced
        /// among them.
        /// </summary>
        public string EffectiveDate
        {
            get { return m_strEffectiveDate; }
            set { m_strEffectiveDate = value; }
        }

        /// <summary>
        /// Text as well, so a value such as "1850" stays a string and callers convert it before any
        /// area arithmetic.
        /// </summary>
        public string GLA
        {
            get { return m_strGLA; }
            set { m_strGLA = value; }
        }

        /// <summary>
        /// Holds the already-joined string; this class neither splits nor joins the segments.
        /// </summary>
        public string Proj2000ID
        {
            get { return m_strProj2000ID; }
            set { m_strProj2000ID = value; }
        }

        /// <summary>
        /// Settable like every other field; nothing in this class reads it or chooses behaviour by
        /// it.
        /// </summary>
        public string HeaderVersion
        {
            get { return m_strHeaderVersion; }
            set { m_strHeaderVersion = value; }
        }
    }
}
