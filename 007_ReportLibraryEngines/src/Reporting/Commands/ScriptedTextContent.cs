using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Class to support encoded text containing references to the data file that need to be 
    /// expanded.
    /// </summary>
    public class ScriptedTextContent : EncodedTextContent
    {
        /// <summary>The script part associated with the value to be converted.</summary>
        ScriptPart m_Part; 
        /// <summary>The script part associated with the value to be converted.</summary>
        public ScriptPart Part
        {
            get { return m_Part; }
            set { m_Part = value; }
        }   

        /// <summary>
        /// Called to check the Part instance value against the data file and recreate the plain text or
        /// encoded text
        /// </summary>
        /// <param name="a_ReportEngine">The report engine.</param>
        /// <param name="a_strDefault">The string value in case the part does not have a value and no default is found.</param>
        /// <param name="a_bReFontSize">5/1/2015 - This parameter is obsolete.</param>
        public void CalculateOriginalContent(ReportEngine a_ReportEngine, string a_strDefault, bool a_bReFontSize)
        {
            // Part must be set. OriginalContent is overwritten on every call with the part's text,
            // which falls back to a_strDefault. a_ReportEngine and a_bReFontSize are not used.
            OriginalContent = Part.GetCommandText(true, a_strDefault);
        }

#region "Constructors"
        /// <summary>Default constructor.</summary>
        public ScriptedTextContent()
        {
        }

        /// <summary>Parameterized constructor.</summary>
        /// <param name="a_Part">The intial Part value.</param>
        public ScriptedTextContent(ScriptPart a_Part)
        {
            Part = a_Part;
        }
        #endregion

#region "Operations"

        /// <summary>
        /// Initializes the TextContent for rendering.
        /// </summary>
        /// <param name="a_ReportEngine">The report engine.</param>
        /// <param name="a_PrimaryFontKey">The font that would normally be used for all parts of the text content.</param>
        /// <param name="a_bReFontSize">This parameter is not used.</param>
        /// <seealso cref="ReportLibrary.Engines.Reporting.Commands.TextContent"/>
        public override void InitializeForRendering(ReportEngine a_ReportEngine, ReportLibrary.Engines.Rendering.FontCacheKey a_PrimaryFontKey, bool a_bReFontSize)
        {
            // The text is refreshed from Part before the base runs, so CreateEncodedItems works on
            // the current value. Passing "" as the default makes a part with no value yield empty
            // text.
            CalculateOriginalContent(a_ReportEngine, "", a_bReFontSize);

            // Only encoded content needs the encoded items rebuilt.
            if (ContentType == TextContent.ContentTypes.ScriptedEncodedText)
            {
                // For ScriptedPlainText the base is skipped, so PrimaryFontKey, FontChanged and
                // Items keep whatever they held before.
                base.InitializeForRendering(a_ReportEngine, a_PrimaryFontKey, a_bReFontSize);
            }
        }

        /// <summary>
        /// Enumerates the text content instances and combines all of the text for searching, etc.
        /// </summary>
        /// <returns>The fully combined text content instance in proper order.</returns>
        public override string FullText()
        {
            // This is the text from the last CalculateOriginalContent call, so it is null until
            // InitializeForRendering or CalculateOriginalContent has run.
            return OriginalContent; 
        }

        /// <summary>
        /// Calculates the combined length of all of the text content instances.
        /// </summary>
        /// <returns>The length of all parts of the text content.</returns>
        public override int Length()
        {
            // OriginalContent must have been calculated first, or this throws.
            return OriginalContent.Length; 
        }

        #endregion
    }
}
