using System;

using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Base class for TextCommand Text and Encoded text.
    /// </summary>
    public class TextContent
    {
        /// <summary>Available types of content in the TextCommand</summary>
        public enum ContentTypes
        {
            #region "Enumeration"
            /// <summary>Plain text content type.</summary>
            /// <remarks>Numeric Value = 0.</remarks>
            PlainText = 0,
            /// <summary>Content that contains special encoding for font translations.</summary>
            /// <remarks>Numeric Value = 1.</remarks>
            EncodedText = 1,
            /// <summary>Plain text using the {Part} directive.</summary>
            /// <remarks>Numeric Value = 2.</remarks>
            ScriptedPlainText = 2, 
            /// <summary>Encoded text using the {Part} directive.</summary>
            /// <remarks>Numeric Value = 3.</remarks>
            ScriptedEncodedText = 3,
            #endregion
        }

        /// <summary>The parent text command.</summary>
        TextCommand m_ParentTextCommand;   
        /// <summary>The parent text command.</summary>
        public TextCommand ParentTextCommand
        {
            get { return m_ParentTextCommand; }
            set { m_ParentTextCommand = value; }
        }

        /// <summary>Can be used to determine the intent of the text command.</summary>
        /// <remarks>The command defaults to <b>TextContent.ContentTypes.PlainText</b>.</remarks> 
        TextContent.ContentTypes m_ContentType = TextContent.ContentTypes.PlainText;  
        /// <summary>Can be used to determine the intent of the text command.</summary>
        /// <remarks>The command defaults to <b>TextContent.ContentTypes.PlainText</b>.</remarks> 
        public TextContent.ContentTypes ContentType
        {
            get { return m_ContentType; }
            set { m_ContentType = value; }
        }   

#region"FontCacheKey Properties"

        /// <summary>The primary font found during the render operation.</summary>
        ReportLibrary.Engines.Rendering.FontCacheKey m_PrimaryFontKey = null;
        /// <summary>The primary font found during the render operation.</summary>
        public ReportLibrary.Engines.Rendering.FontCacheKey PrimaryFontKey
        {
            get { return m_PrimaryFontKey; }
            set { m_PrimaryFontKey = value; }
        }

        /// <summary>True if the font has changed inside of the text content class.</summary>
        /// <remarks>This is set by the constructor and by <b>InitializeForRendering</b>.</remarks>
        bool m_bFontChanged = true;
        /// <summary>True if the font has changed inside of the text content class.</summary>
        /// <remarks>This is set by the constructor and by <b>InitializeForRendering</b>.</remarks>
        protected bool FontChanged
        {
            get { return m_bFontChanged; }
            set { m_bFontChanged = value; }
        }
        #endregion

        /// <summary>Constructor.</summary>
        public TextContent()
        {
        }

#region"Creation"

        /// <summary>
        /// Creates a single instance of a text content based on the string content.
        /// </summary>
        /// <param name="a_ReportEngine">The current report engine.</param>
        /// <param name="a_ScriptPart">The script part that supplies the content and its type.</param>
        /// <returns>The created text content class.</returns>
        /// <remarks>This routine is an alternate way to create a single text content instance.  The old way calls the constructor and initialization and is normally used by the Text command.</remarks>
        public static TextContent CreateTextContent(ReportEngine a_ReportEngine, ScriptPart a_ScriptPart)
        {
            // a_ReportEngine and a_ScriptPart must not be null. Both scripted types map to
            // ScriptedTextContent. The ContentType assigned afterwards decides whether encoded
            // items are built.
            TextContent Content;

            switch (a_ScriptPart.ContentType)
            {
                case TextContent.ContentTypes.PlainText:
                    {
                        Content = new PlainTextContent(a_ScriptPart.Content);
                        break;
                    }
                case TextContent.ContentTypes.EncodedText:
                    {
                        Content = new EncodedTextContent(a_ScriptPart.Content);
                        break;
                    }
                case TextContent.ContentTypes.ScriptedPlainText:
                    {
                        Content = new ScriptedTextContent(a_ScriptPart);
                        break;
                    }
                case TextContent.ContentTypes.ScriptedEncodedText:
                    {
                        Content = new ScriptedTextContent(a_ScriptPart);
                        break;
                    }
                // Any ContentTypes value outside the four listed ends here and throws an
                // internal-error exception.
                default:
                    {
                        // This is an internal error
                        throw (new U4BasicReportingException(U4BasicReportingException.ExceptionCauses.InternalError,
                             "TextContent", U4BasicReportingException.LineNum(), "Invalid enumeration type {a_ContentType}."));
                    }
            }

            // This must come before InitializeForRendering, because ScriptedTextContent reads
            // ContentType there to decide whether to run the encoded initialization.
            Content.ContentType = a_ScriptPart.ContentType;

            // The engine's current primary font is used. a_bReFontSize is always false on this
            // path.
            Content.InitializeForRendering(a_ReportEngine, a_ReportEngine.CurrentPrimaryFont, false);

            return Content;
        }

#endregion

#region"Rendering"

        /// <summary>
        /// Called to setup this class for rendering.
        /// </summary>
        /// <param name="a_ReportEngine">The report engine object.</param>
        /// <param name="a_PrimaryFontKey">A primary font key used for rendering this text content UNLESS the content type is iether encoded or scripted.</param>
        /// <param name="a_bReFontSize">Reapply the font for a size adjustment if any kind of scripted replacement is needed.  This has a large overhead.</param>
        /// <remarks>Do not call this if the content is only for size calculations.</remarks>
        public virtual void InitializeForRendering(ReportEngine a_ReportEngine, ReportLibrary.Engines.Rendering.FontCacheKey a_PrimaryFontKey, bool a_bReFontSize)
        {
            // FontChanged is set to true on every initialization, whatever the font was before.
            PrimaryFontKey = a_PrimaryFontKey;
            FontChanged = true;
        }
#endregion

#region"Operations"

        /// <summary>
        /// Enumerates the text content instances and combines all of the text for searching, etc.
        /// </summary>
        /// <returns>The fully combined text content instance in proper order.</returns>
        public virtual string FullText()
        {
            // The base class has no text: FullText gives "", Length gives 0 and GetJustifyWords
            // gives null until a subclass overrides them.
            return "";
        }

        /// <summary>
        /// Calculates the combined length of all of the text content instances.
        /// </summary>
        /// <returns>The length of all parts of the text content.</returns>
        public virtual int Length()
        {
            return 0;
        }

        /// <summary>
        /// Called to re-extract any elements of the TextContent that need to be justified.
        /// </summary>
        /// <returns>A null if the string is not converted into multiple words, the array of words if it is able to be converted.</returns>
        public virtual string[] GetJustifyWords()
        {
            return null;
        }

        /// <summary>Called to find out if an encoded format is used by the TextCommand.</summary>
        /// <param name="a_strValue">The string to check for encoding.</param>
        /// <returns>True if encoding is found, false otherwise.</returns>
        public static bool ContainsEncodedData(string a_strValue)
        {
            // Both brace checks are cheap exits before the character-array scan. a_strValue must
            // not be null.
            if (a_strValue.Contains("{") == false)
            {
                return false;
            }
            if (a_strValue.Contains("}") == false)
            {
                return false;
            }

            char[] charHouseAreaSource;
            char[] charTest;

            // Encoded:
            charHouseAreaSource = a_strValue.ToCharArray();

            // Each marker includes a leading space, so ContainsString is given " {Encoded:" and "
            // {Preview:" exactly as written.
            charTest = " {Encoded:".ToCharArray();
            bool bRet = TextCommand.ContainsString(charHouseAreaSource, charTest);

            if (bRet == false)
            {
                // The Preview marker is searched only when the Encoded marker was not found.
                charTest = " {Preview:".ToCharArray();
                bRet = TextCommand.ContainsString(charHouseAreaSource, charTest);
            }

            return bRet;
        }
#endregion
    }
}
