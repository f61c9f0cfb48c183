/*
 * Holds fixed English texts as const strings, which are set at compile time and so can be passed
 * as attribute arguments, grouped by the settings type they describe.
 */
namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// Texts of the report's property grids (the sketch area settings' descriptions, categories and display names).
    /// </summary>
    internal static class UIText
    {
        /// <summary>
        /// Each setting has a pair of constants named after it: its Description and its
        /// DisplayName.
        /// </summary>
        internal static class eSketchAreaConfig
        {
            /// <summary>
            /// The only category constant in this group; no setting has a category text of its own.
            /// </summary>
            internal const string CategoryBehavior = "Behavior";
            internal const string SketchAreaStateDescription = "The sketch area this setting is for.";
            internal const string SketchAreaStateDisplayName = "Sketch Area";
            internal const string IsInsertDescription = "Whether the area's value is inserted into the report.";
            internal const string IsInsertDisplayName = "Insert";
            internal const string ValueDescription = "The area's value.";
            internal const string ValueDisplayName = "Value";
            internal const string FormsFieldNameDescription = "The name of the form field the value goes to.";
            internal const string FormsFieldNameDisplayName = "Forms Field Name";
            internal const string VipFieldNameDescription = "The name of the sketch (VIP) field the value comes from.";
            internal const string VipFieldNameDisplayName = "VIP Field Name";
        }
    }
}
