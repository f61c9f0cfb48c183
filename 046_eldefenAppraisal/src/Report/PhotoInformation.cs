/*
 * Declares PhotoInformation, which is constructed from an alaReport and offers queries for photo
 * forms and for Photo objects keyed by PhotoTypes, plus add, clear and remove operations. List
 * queries return null rather than an empty List, single lookups return null, the count returns 0
 * and the void methods change nothing, so callers must null-check each result before using it.
 * GetPhoto has four overloads that differ only in whether a photo number and an add-if-missing
 * flag are passed. Each member carries MethodImplOptions.NoInlining.
 */
namespace eldefen.Appraisal.Report
{
    using System.Web;
    using System.Windows.Forms;
    using System.Collections.Generic;

    using eldefen.Common;
    using eldefen.Common.Library;
    using ReportLibrary.Engines.Reporting;
    using ReportLibrary.Engines.Reporting.Commands;

    public class PhotoInformation
    {
        #region Constants

        private alaReport m_oReport = null;

        #endregion

        #region Private Properties

        /// <summary>
        /// Each DefaultPhotoForm reference starts null, so any read of its properties through these
        /// fields needs a null check first.
        /// </summary>
        private DefaultPhotoForm m_DefSubjectPhotoForm = null;
        private DefaultPhotoForm m_DefSubjectInteriorPhotoForm = null;
        private DefaultPhotoForm m_DefSubjectOtherPhotoForm = null;

        private DefaultPhotoForm m_DefCompPhotoForm = null;

        #endregion

        /// <summary>
        /// Accepts any aReport, null included, without checking it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PhotoInformation(alaReport aReport)
        {
        }

        /// <summary>
        /// Same handler signature as the comp-information classes, so one delegate type fits; it
        /// returns without acting on the change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UserSettings_ValueChanged(EldefenSettings source, string ParentNode, string SubNode, string OldValue, string NewValue)
        {
        }

        #region Public Methods

        /// <summary>
        /// Returns null for either value of bPrintedPagesOnly; test for null before reading the
        /// form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FormCommand GetFirstSubjectPhotoForm(bool bPrintedPagesOnly)
        {
            return null;
        }

        /// <summary>
        /// Like GetFirstSubjectPhotoForm, returns null for either flag value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FormCommand GetFirstPrimarySubjectPhotoForm(bool bPrintedPagesOnly)
        {
            return null;
        }

        /// <summary>
        /// Returns null rather than an empty list, so foreach over the result throws
        /// NullReferenceException; check for null or use ?? new List&lt;FormCommand&gt;().
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<FormCommand> GetSubjectPhotoForms()
        {
            return null;
        }

        /// <summary>
        /// Same null result as GetSubjectPhotoForms.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<FormCommand> GetSecondarySubjectPhotoForms()
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<FormCommand> GetSubjectInteriorPhotoForms()
        {
            return null;
        }

        /// <summary>
        /// GetSubjectInteriorPhotoForms and this method also return null, never an empty list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<FormCommand> GetAllPhotoForms()
        {
            return null;
        }

        /// <summary>
        /// Returns 0, so an array sized from this count, such as new
        /// Photo[GetSubjectInteriorPhotoCount()], has length zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetSubjectInteriorPhotoCount()
        {
            return 0;
        }

        /// <summary>
        /// All four GetPhoto overloads return null for every PhotoTypes value, photo number and
        /// flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Photo GetPhoto(PhotoTypes ePhotoType)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Photo GetPhoto(PhotoTypes ePhotoType, bool bAddFormIfNotFound)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Photo GetPhoto(PhotoTypes ePhotoType, int nPhotoNumber)
        {
            return null;
        }

        /// <summary>
        /// Returns null even with bAddFormIfNotFound true, so asking for a form to be added still
        /// yields no Photo.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Photo GetPhoto(PhotoTypes ePhotoType, int nPhotoNumber, bool bAddFormIfNotFound)
        {
            return null;
        }

        /// <summary>
        /// The subject-photo lookups return null for any type, number and flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Photo GetSubjectPhoto(PhotoTypes ePhotoType, int nPhotoNumber, bool bAddForm)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Photo GetSubjectAdditionalPhoto(PhotoTypes ePhotoType, int nPhotoNumber, bool bAddIfNotFound)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public List<Photo> GetSubjectInteriorPhotoList()
        {
            return null;
        }

        /// <summary>
        /// The comp, rental and listing lookups each return null for every number and flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Photo GetCompPhoto(int nCompPhotoNum, bool bAddIfNotFound)
        {
            return null;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Photo GetRentalPhoto(int nRentalPhotoNum, bool bAddIfNotFound)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Photo GetListingPhoto(int nListingPhotoNum, bool bAddIfNotFound)
        {
            return null;
        }

        /// <summary>
        /// Both AddPhoto overloads return null, so the result cannot serve as a sign that
        /// strFileName was attached; the second differs only by strTitleText.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Photo AddPhoto(PhotoTypes ePhotoType, string strFileName, int nPhotoNumber)
        {
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Photo AddPhoto(PhotoTypes ePhotoType, string strFileName, int nPhotoNumber, string strTitleText)
        {
            return null;
        }

        /// <summary>
        /// Returns null for any type and number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Photo ClearPhoto(PhotoTypes ePhotoType, int nPhotoNumber)
        {
            return null;
        }

        /// <summary>
        /// Returns null whether hidden forms are included or not.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private List<FormCommand> GetFormsInDisplayOrder(bool bIncludeHiddenForms)
        {
            return null;
        }

        #endregion

        /// <summary>
        /// Static, so it needs no PhotoInformation instance; it returns null for any form and
        /// number, and that null concatenates as an empty string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string BuildPhotoFieldName(FormCommand oFC, int nPhotoNum)
        {
            return null;
        }

        /// <summary>
        /// C# compiles optional-parameter defaults into each call site, so changing either true
        /// here only reaches callers rebuilt afterwards; the body changes nothing whichever flags
        /// are passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveAllPhotos(bool deleteFiles = true, bool skipSketchesAndMaps = true)
        {

        }
    }
}
