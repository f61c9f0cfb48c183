/*
 * Gathers, as compile-time string constants, the names under which the project information entries
 * of a report job record are looked up. Each entry value is the text of an element's LongName
 * attribute, so changing a constant's value changes which element a lookup finds, while the member
 * name stays the same. Because these are const fields, their values are copied into every assembly
 * that uses them when it is compiled. A changed value therefore reaches those callers only after
 * they are rebuilt.
 */
namespace ReportLibrary.Engines.LegacyTools.Utilities
{
    /// <summary>
    /// Names of the report job record (project information) entries. Each entry is a child
    /// element of the project node, keyed by its LongName attribute.
    /// </summary>
    public static class ReportJobRecord
    {
        /// <summary>
        /// The one value here that is not an entry name; the entries below are child elements of
        /// the project node.
        /// </summary>
        public const string s_ProjectNode = "*";
        /// <summary>
        /// The attribute whose text is matched against the entry-name constants that follow it.
        /// </summary>
        public const string s_KeyWord = "LongName";

        public const string s_OrderForm = "OrderForm";
        public const string s_FieldDataForm = "FieldDataForm";
        public const string s_MajorForm = "MajorForm";
        public const string s_Title = "Title";
        public const string s_WinTOTALVer = "WinTOTALVer";
        public const string s_DaVinciVer = "DaVinciVer";
        public const string s_SketchFileName = "SketchFileName";
        public const string s_Latitude = "Latitude";
        public const string s_Longitude = "Longitude";
        public const string s_DemoID = "DemoID";
        public const string s_AppraiserID = "AppraiserID";
        public const string s_ClientID = "ClientID";
        public const string s_InspectorID = "InspectorID";
        public const string s_LenderID = "LenderID";
        public const string s_BorrowerID = "BorrowerID";
        /// <summary>
        /// These three name entries whose values are counts; no count is held in this class.
        /// </summary>
        public const string s_CompCount = "CompCount";
        public const string s_RentalCount = "RentalCount";
        public const string s_ListingCount = "ListingCount";
        public const string s_ReportDLLBuild = "ReportDLLBuild";
        public const string s_LastSaveProduct = "LastSaveProduct";
        public const string s_ReportType = "ReportType";
        public const string s_SoftwareRelease = "SoftwareRelease";
        public const string s_PhotoVersion = "PhotoVersion";
        public const string s_PhotoHandlerVersion = "PhotoHandlerVersion";
        public const string s_ImageHandlerVersion = "ImageHandlerVersion";
        public const string s_FieldDataHandlerVersion = "FieldDataHandlerVersion";
        public const string s_AthenaHandlerVersion = "AthenaHandlerVersion";
        public const string s_PersonalQualifier = "PersonalQualifier";
        public const string s_ProjectTypeQualifier = "ProjectTypeQualifier";
        public const string s_PUDIndicator = "PUDIndicator";
        public const string s_FinancialAssistance = "FinancialAssistance";
        public const string s_BadCheckDigit = "BadCheckDigit";
        public const string s_BadCheckDigitReason = "BadCheckDigitReason";
    }
}
