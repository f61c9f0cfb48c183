using System;
using System.Collections.Generic;
using System.Linq;

namespace eldefen.Appraisal.Report {
	/// <summary>
	/// A class that contains the "hard-coded" data needed for Photos when building TOTAL XML.
	/// </summary>
	public static class TOTALXMLPhotos {
		#region Private Constants

		/// <summary>
		/// Every key read by ListFromIni is looked up in this one settings section.
		/// </summary>
		private const string INI_SEC_PHOTOS = "TOTALXMLPHOTOS";
		/// <summary>
		/// Entries are split on this character only and are not trimmed, so "A, B" gives "A" and "
		/// B", and the second will not match "B".
		/// </summary>
		private const char INI_DELIMITER = ',';

		#endregion

		#region Private Static Members

		private static string m_strAlaRedunIni;
		/// <summary>
		/// Nothing assigns these fields, and the static constructor is empty, so every list stays
		/// null until a setter is called. They are shared by the whole process. A setter swaps the
		/// reference, so code holding the old list keeps reading the old contents.
		/// </summary>
		private static List<string> m_lstPrimarySubjectFormCodes;
		private static List<string> m_lstPrimarySubjectSectionCodes;
		private static List<string> m_lstSecondarySubjectFormCodes;
		private static List<string> m_lstSecondarySubjectSectionCodes;
		private static List<string> m_lstInteriorSubjectFormCodes;
		private static List<string> m_lstSketchFormCodes;
		private static List<string> m_lstMapFormCodes;
		private static List<string> m_lstScanFormCodes;
		private static List<string> m_lstKnownPropertySectionCodes;
		private static List<string> m_lstExcludeFromAddByDesc;
		private static List<string> m_lstExcludeFromAddByFormCode;
		private static List<string> m_lstExcludeFromAddBySectionCode;

		#endregion

		#region Public Static Properties

		/// <summary>
		/// Gets/sets the form code of the primary subject photos.
		/// </summary>
		public static List<string> PrimarySubjectFormCodes { get { return m_lstPrimarySubjectFormCodes; } set { m_lstPrimarySubjectFormCodes = value; } }

		/// <summary>
		/// Gets/sets the section code of the primary subject photos.
		/// </summary>
		public static List<string> PrimarySubjectSectionCodes { get { return m_lstPrimarySubjectSectionCodes; } set { m_lstPrimarySubjectSectionCodes = value; } }

		/// <summary>
		/// Gets/sets the form code of the secondary subject photos (if any).
		/// </summary>
		public static List<string> SecondarySubjectFormCodes { get { return m_lstSecondarySubjectFormCodes; } set { m_lstSecondarySubjectFormCodes = value; } }

		/// <summary>
		/// Gets/set the section code of the secondary subject photos (if any).
		/// </summary>
		public static List<string> SecondarySubjectSectionCodes { get { return m_lstSecondarySubjectSectionCodes; } set { m_lstSecondarySubjectSectionCodes = value; } }

		/// <summary>
		/// Gets/set the form code of the interior subject photos (if any).
		/// </summary>
		public static List<string> InteriorSubjectFormCodes { get { return m_lstInteriorSubjectFormCodes; } set { m_lstInteriorSubjectFormCodes = value; } }

		/// <summary>
		/// Gets/sets the form code of the sketch (if any).
		/// </summary>
		public static List<string> SketchFormCodes { get { return m_lstSketchFormCodes; } set { m_lstSketchFormCodes = value; } }

		/// <summary>
		/// Gets/sets the form code of the map (if any).
		/// </summary>
		public static List<string> MapFormCodes { get { return m_lstMapFormCodes; } set { m_lstMapFormCodes = value; } }

		/// <summary>
		/// Gets/sets the form code of the scanned (if any).
		/// </summary>
		public static List<string> ScanFormCodes { get { return m_lstScanFormCodes; } set { m_lstScanFormCodes = value; } }

		/// <summary>
		/// Gets/sets the section code of the rest of the photos.
		/// </summary>
		public static List<string> KnownPropertySectionCodes { get { return m_lstKnownPropertySectionCodes; } set { m_lstKnownPropertySectionCodes = value; } }

		/// <summary>
		/// Gets/sets the exclusion list from which photos will not be added if the photo captions match.
		/// </summary>
		public static List<string> ExcludeFromAddByDesc { get { return m_lstExcludeFromAddByDesc; } set { m_lstExcludeFromAddByDesc = value; } }

		/// <summary>
		/// Gets/sets the exclusion list from which photos will not be added if the photo form codes match.
		/// </summary>
		public static List<string> ExcludeFromAddByFormCode { get { return m_lstExcludeFromAddByFormCode; } set { m_lstExcludeFromAddByFormCode = value; } }

		/// <summary>
		/// Gets/sets the exclusion list from which photos will not be added if the photo section codes match.
		/// </summary>
		public static List<string> ExcludeFromAddBySectionCode { get { return m_lstExcludeFromAddBySectionCode; } set { m_lstExcludeFromAddBySectionCode = value; } }

		#endregion
		
		#region Constructor
		/// <summary>
		/// Static constructor.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static TOTALXMLPhotos() { }
		#endregion

		#region Private Static Methods

		/// <summary>
		/// Gets a list from the ini file (or a default list if none is found).
		/// </summary>
		/// <param name="key">The key of the entry to look for in the ini file.</param>
		/// <param name="defaultValue">The default entry (if the key isn't found).</param>
		/// <returns>The list of items.</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static List<string> ListFromIni(string key, string defaultValue) {
			// The default is split the same way as a stored value. An empty string gives a list
			// with one empty entry rather than an empty list, and "A,,B" gives three entries with
			// an empty one in the middle. Duplicates and order are kept as written.
			string ini = eldefen.Common.Properties.GetStringSetting(INI_SEC_PHOTOS, key, defaultValue);

			// Parse the list

			return new List<string>(ini.Split(INI_DELIMITER));
		}

		#endregion
	}
}
