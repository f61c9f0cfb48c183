/*
 * Declares DefaultPhotoForm, a set of eight string properties built from one string argument, and
 * two BaseCompInformation subclasses, RentalCompInformation and SalesCompInformation, that
 * override the same members. Every property getter here returns null or 0, every bool query
 * returns false, and every setter and void method leaves state as it was, so callers get the same
 * default whatever they pass in. The two subclasses give identical results, so code that switches
 * between them sees no difference. Each member is marked MethodImplOptions.NoInlining, so the JIT
 * keeps it as its own call with its own stack frame.
 */
namespace eldefen.Appraisal.Report
{
    using System.Web;
    using System.Xml;

    using eldefen.Common;
    using eldefen.Common.Library;
    using System.Windows.Forms;

    using ReportLibrary.Engines.Reporting;
    using eldefen.Common.Win32.Interop;
    using ReportLibrary.Engines.Reporting.Commands;
    using eldefen.Appraisal.Application.Preferences;

    /// <summary>
    /// Built from one string and read through eight string properties, each of which yields null
    /// however it was constructed or assigned.
    /// </summary>
    public class DefaultPhotoForm
    {
        #region Private Variables

        private string strFormCode = null;
        private string strSecCodeRes = null;
        private string strSecCodeCom = null;
        private string strFormFileRes = null;
        private string strFormFileCom = null;
        private string strFormDescription = null;
        private string strDefaultDataRes = null;
        private string strDefaultDataCom = null;

        #endregion

        /// <summary>
        /// Construction succeeds for any aCommaDelimList, including null, and every property then
        /// reads null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DefaultPhotoForm(string aCommaDelimList)
        {
        }

        #region Public Properties

        /// <summary>
        /// The getter yields null and the setter discards its value, so FormCode = "x" followed by
        /// a read still gives null; callers must treat the result as possibly null.
        /// </summary>
        public string FormCode
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Follows the FormCode contract, as SecCodeCommercial does: assignment has no effect and
        /// reads give null, so comparing either one to a section-code string with == is false
        /// unless that string is also null.
        /// </summary>
        public string SecCodeResidential
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public string SecCodeCommercial
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Both form-file properties read null, and C# string concatenation treats null as empty,
        /// so a path built as dir + FormFileResidential comes out as just dir.
        /// </summary>
        public string FormFileResidential
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public string FormFileCommercial
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// DefaultDataResidential and DefaultDataCommercial also read null; string.IsNullOrEmpty is
        /// a check that covers this value before parsing or display.
        /// </summary>
        public string DefaultDataResidential
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        public string DefaultDataCommercial
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Reads null, so FormDescription.Trim() throws NullReferenceException; use ?. or a null
        /// check before any string method.
        /// </summary>
        public string FormDescription
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        #endregion
    }

    /// <summary>
    /// Overrides the BaseCompInformation members for this comp kind; every override returns its
    /// type's default, so any logic driven by them receives zero counts, false and null.
    /// </summary>
    public class RentalCompInformation : BaseCompInformation
    {
        /// <summary>
        /// The base constructor receives three nulls whatever oReport is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RentalCompInformation(alaReport oReport) : base(null, null, null)
        {

        }

        #region Protected Methods

        /// <summary>
        /// Overriding the setter requires BaseCompInformation to declare one as well; reads give 0
        /// and writes are dropped, so EngineCompCount++ still leaves 0.
        /// </summary>
        protected override int EngineCompCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Answers false for any form, including null, so this type never classifies a FormCommand
        /// as a comp photo form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsCompPhotoForm(FormCommand oFrm)
        {
            return false;
        }

        /// <summary>
        /// The XML-definition overload also answers false for every node and section code, so both
        /// ways of asking agree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsCompPhotoForm(XmlNode oFormDef, string strSecCode)
        {
            return false;
        }

        /// <summary>
        /// Get-only override that yields null; a caller that uses it in a path or a load call must
        /// handle null first.
        /// </summary>
        public override string AdditionalCompsFormFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Returns null whether bAddIfNotFound is true or false, so callers must null-check even
        /// when they ask for a form to be added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override FormCommand GetFormContainingComp(int nComp, bool bAddIfNotFound)
        {
            return null;
        }

        /// <summary>
        /// Returns 0 for any form; since GetCompCountFromForm also returns 0, a loop such as for (i
        /// = first; i &lt; first + count; i++) runs zero times.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override int GetFirstCompFromForm(FormCommand oFC)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override int GetCompCountFromForm(FormCommand oFC)
        {
            return 0;
        }

        /// <summary>
        /// Has no effect: a later GetFirstCompFromForm on the same form still returns 0, not the
        /// nFirstCommp passed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SetFormFirstComp(FormCommand oFC, int nFirstCommp)
        {

        }

        /// <summary>
        /// This is not an override. Its signature matches the handlers on PhotoInformation and
        /// SalesCompInformation, so one delegate type fits all three for the same EldefenSettings
        /// change.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UserSettings_ValueChanged(EldefenSettings source, string ParentNode, string SubNode, string OldValue, string NewValue)
        {

        }

        #endregion
    }

    /// <summary>
    /// Overrides the same BaseCompInformation members as RentalCompInformation and returns the same
    /// defaults: 0, false and null.
    /// </summary>
    public class SalesCompInformation : BaseCompInformation
    {
        /// <summary>
        /// As with RentalCompInformation, the base constructor receives three nulls regardless of
        /// oReport.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SalesCompInformation(alaReport oReport) : base(null, null, null)
        {

        }

        #region Protected Methods

        /// <summary>
        /// Reads give 0 and writes are dropped, exactly as in RentalCompInformation.
        /// </summary>
        protected override int EngineCompCount
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// False for every form, including null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsCompPhotoForm(FormCommand oFrm)
        {
            return false;
        }

        /// <summary>
        /// False for every node and section-code pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool IsCompPhotoForm(XmlNode oFormDef, string strSecCode)
        {
            return false;
        }

        public override string AdditionalCompsFormFile
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get{return null;}
        }

        /// <summary>
        /// Null for any comp number and either flag value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override FormCommand GetFormContainingComp(int nComp, bool bAddIfNotFound)
        {
            return null;
        }

        /// <summary>
        /// Both form-comp queries return 0 for any form.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override int GetFirstCompFromForm(FormCommand oFC)
        {
            return 0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override int GetCompCountFromForm(FormCommand oFC)
        {
            return 0;
        }

        /// <summary>
        /// Leaves GetFirstCompFromForm unaffected; it keeps returning 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void SetFormFirstComp(FormCommand oFC, int nFirstCommp)
        {

        }

        /// <summary>
        /// Returns without reading any argument, so a settings change leaves this instance exactly
        /// as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void UserSettings_ValueChanged(EldefenSettings source, string ParentNode, string SubNode, string OldValue, string NewValue)
        {

        }

        #endregion
    }
}
