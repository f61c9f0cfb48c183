/*
 * Declares TOTALXML, which is constructed from an alaReport and offers WriteXAPFile and
 * WriteXMLFile; each takes a file name and a combination of eXMLOptions flags and returns an int.
 * Private helpers, one per output section by name, share the same int-returning shape, and the
 * photo writers take the XmlNode to write under. Every int method returns 0, every string or
 * XmlNode method returns null and every bool predicate returns false. The fields hold a report, an
 * XmlDocument with a root node, a directory string and a text dictionary, and all of them start
 * null. Each member is marked MethodImplOptions.NoInlining.
 */
namespace eldefen.Appraisal.Report
{
    using System;
    using System.Xml;
    using System.Web;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using eldefen.Common;
    using ReportLibrary.Engines.Reporting;
    using ReportLibrary.Engines.Reporting.Commands;
    using eldefen.Common.Library;

    public class TOTALXML
	{
		/// <summary>
		/// Flags values are distinct powers of two, so they combine with |: IncludeOrderForm |
		/// PrintedFormsOnly is 1 | 4 = 5, and (5 &amp; PrintedFormsOnly) != 0 detects that bit. New
		/// members must stay powers of two, the next free one being 128, or combinations will
		/// collide.
		/// </summary>
		[Flags]
		public enum eXMLOptions
		{
			/// <summary>
			/// Zero carries no bit, so HasFlag(None) is true for every value; test for a flag with
			/// &amp; against a nonzero member instead.
			/// </summary>
			None = 0,
			IncludeOrderForm = 1,
			ExcludeInvoiceForm = 2,
			PrintedFormsOnly = 4,
			IncludeFieldData = 8,
			XmlFileOnly = 16,
			MobileSyncMode = 32,
			/// <summary>
			/// The highest bit in use; all seven members ORed together give 1+2+4+8+16+32+64 = 127.
			/// </summary>
			IncludeWorkfiles = 64
		}

		#region Constants

		/// <summary>
		/// '\x2022' is U+2022, the Unicode bullet character. In a string literal, C# \x takes one
		/// to four hex digits, so a hex letter placed right after the escape would be read as part
		/// of it.
		/// </summary>
		private const char TA_BULLET = '\x2022';

		#endregion

		#region Private Variables

		/// <summary>
		/// Every field starts null; m_dctAddendaText has no initializer, so it is null too, and
		/// using its indexer before it is assigned throws NullReferenceException.
		/// </summary>
		private alaReport m_oReport = null;
        private XmlNode m_oRootNode = null;
        private XmlDocument m_oXMLDoc = null;
        private string m_strXAPDir = null;
        private Dictionary<string, string> m_dctAddendaText;

		#endregion

        /// <summary>
        /// The body is empty, so every field above keeps its initial null after construction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TOTALXML(alaReport aReport)
        {
        }

        #region Public Methods

        /// <summary>
        /// Takes strPDFFile on top of WriteXMLFile's parameters; returns 0 for every input,
        /// including null names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int WriteXAPFile(string strFileName, eXMLOptions eOptions, string strPDFFile)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 whatever eOptions holds, so XmlFileOnly and the other flags do not change the
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int WriteXMLFile(string strFileName, eXMLOptions eOptions)
        {
            return 0;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns 0 for any form, null included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int GetAddendaText(FormCommand oFCMajor)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteTracking()
        {
            return 0;
        }

        /// <summary>
        /// Both WriteOrder overloads, with and without bTrackingOnly, return 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteOrder()
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteOrder(bool bTrackingOnly)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 for all 2^5 = 32 combinations of its five flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteForms(bool bPrintedPagesOnly, bool bIncludeOrderForm, bool bIncludeInvoice, bool bIncludeFieldDataForm, bool bMobileSyncMode)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteForm(FormCommand oFC, bool bPrintedPagesOnly)
        {
            return 0;
        }

        /// <summary>
        /// WriteComps, WriteRentals and WriteListings return 0 for either flag value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteComps(bool bPrintedPagesOnly)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteRentals(bool bPrintedPagesOnly)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteListings(bool bPrintedPagesOnly)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 for either flag value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WritePhotos(bool bPrintedPagesOnly)
        {
            return 0;
        }

        /// <summary>
        /// The photo writers return 0 and do not touch oPhotosNode, so passing null does not throw.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteSubjectPhotos(XmlNode oPhotosNode, bool bPrintedPagesOnly)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteCompPhotos(XmlNode oPhotosNode, bool bPrintedPagesOnly)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteRentalPhotos(XmlNode oPhotosNode, bool bPrintedPagesOnly)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteListingPhotos(XmlNode oPhotosNode, bool bPrintedPagesOnly)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteSketchPhotos(XmlNode oPhotosNode, bool bPrintedPagesOnly)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteMapPhotos(XmlNode oPhotosNode, bool bPrintedPagesOnly)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteAdditionalPhotos(XmlNode oPhotosNode, bool bPrintedPagesOnly)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 for any path, including null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WritePDFAddendum(string strPDFFile)
        {
            return 0;
        }

        /// <summary>
        /// WriteWorkfile and WriteSignatures both return 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteWorkfile()
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int WriteSignatures()
        {
            return 0;
        }

        /// <summary>
        /// Returns null for any arguments, so calling AppendChild on its result throws
        /// NullReferenceException; bCopyPhoto and the other seven parameters do not change that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private XmlNode WritePhoto(XmlNode oBaseNode, string strNodeName, string strFileName, int nPhotoNumber, string strPhotoDescription, string strPhotoType, string strPhotoID, bool bCopyPhoto)
        {
            return null;
        }

		/// <summary>
		/// Returns null for any file name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetFileType(string strFileName)
		{
			return null;
		}

		/// <summary>
		/// False for every form, so a filter that keeps only printed forms through this predicate
		/// keeps none.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsFormPrinted(FormCommand oFC)
        {
            return false;
        }

        /// <summary>
        /// The populated and on-printed-page predicates for comps, rentals and listings all return
        /// false for any index, including 0 and negative values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsCompPopulated(int nComp)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsRentalPopulated(int nRental)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsListingPopulated(int nListing)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsCompOnPrintedPage(int nComp)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsRentalOnPrintedPage(int nRental)
        {
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsListingOnPrintedPage(int nListing)
        {
            return false;
        }

        /// <summary>
        /// Returns null for any field name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetOrderFormFieldText(string strFieldName)
        {
            return null;
        }

        /// <summary>
        /// Returns null even when oFields contains strFieldName.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetFieldText(FieldCollection oFields, string strFieldName)
        {
            return null;
        }

        /// <summary>
        /// Returns null; PhotoInformation.BuildPhotoFieldName takes the same kind of arguments and
        /// also returns null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetPhotoFieldName(FormCommand oFC, int nPhotoNumber)
        {
            return null;
        }

        /// <summary>
        /// False for every form, null included.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsInvoiceForm(FormCommand oFC)
        {
            return false;
        }

        #endregion
	}
}
