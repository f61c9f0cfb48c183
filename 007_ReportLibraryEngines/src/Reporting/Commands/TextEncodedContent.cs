using System;
using System.Drawing;
using System.Diagnostics;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// One atomic piece of encoded font text.
    /// </summary>
    public class EncodedTextItem
    {
        /// <summary>Bold, Italic, Underline, Strikethrough, None</summary>
        FontStyle m_Style;  
        /// <summary>Bold, Italic, Underline, Strikethrough, None</summary>
        public FontStyle Style
        {
            get { return m_Style; }
            set { m_Style = value; }
        }   
        /// <summary>Text part to be printed.</summary>
        string m_strContent; 
        /// <summary>Text part to be printed.</summary>
        public string Content
        {
            get { return m_strContent; }
            set { m_strContent = value; }
        }   
        /// <summary>The associated FontCacheKey value.</summary>
        /// <remarks>This exists to help the renderer not recreate the same font over and over again.</remarks>
        ReportLibrary.Engines.Rendering.FontCacheKey m_FontKey; 
        /// <summary>The associated FontCacheKey value.</summary>
        public ReportLibrary.Engines.Rendering.FontCacheKey FontKey
        {
            get { return m_FontKey; }
            set { m_FontKey = value; }
        }   

        /// <summary>
        /// Creates a font based on the original font and the style of this instance.
        /// </summary>
        /// <param name="a_OriginalFontKey">The font to base the new font on.</param>
        public void CreateFontInstance(ReportLibrary.Engines.Rendering.FontCacheKey a_OriginalFontKey)
        {
            // The new key copies family and size from the original but takes this item's Style.
            // a_OriginalFontKey must not be null.
            FontKey = new ReportLibrary.Engines.Rendering.FontCacheKey(a_OriginalFontKey.FamilyName,
                a_OriginalFontKey.Size, Style);
        }

        /// <summary>The measured size of this encoded item.</summary>
        /// <remarks>This will hold meaningful data after calling <b>TextContent.InitializeForRendering</b> method.</remarks>
        SizeF m_MeasuredSize; 
        /// <summary>The measured size of this encoded item.</summary>
        /// <remarks>This will hold meaningful data after calling <b>TextContent.InitializeForRendering</b> method.</remarks>
        public SizeF MeasuredSize
        {
            get { return m_MeasuredSize; }
            set { m_MeasuredSize = value; }
        }   

        /// <summary>Default constructor.</summary>
        public EncodedTextItem()
        {
        }
            
        /// <summary>Parameterized constructor.</summary>
        /// <param name="a_Style">The intial value for Style</param>
        /// <param name="a_strContent">The initial value for Content</param>
        /// <param name="a_FontKey">The initial font key.</param>
        public EncodedTextItem(FontStyle a_Style, string a_strContent, ReportLibrary.Engines.Rendering.FontCacheKey a_FontKey)
        {
            Style = a_Style;
            Content = a_strContent;
            FontKey = a_FontKey;
        }
    }
    
    /// <summary>
    /// Used for a text content that has proportionally spaced encoded content.
    /// </summary>
    /// <remarks>
    /// This is intended to be used by TextCommand.
    /// This class supports the original content with encoded parts or the generation of a list
    /// of items that are broken down so we know how they should be figured for sizing, etc.
    /// </remarks>
    public class EncodedTextContent : TextContent
    {
        /// <summary>Default item breakdown:</summary>
        List<EncodedTextItem> m_Items;
        /// <summary>Default item breakdown:</summary>
        public List<EncodedTextItem> Items
        {
            get { return m_Items; }
            protected set { m_Items = value; }
        }   

        /// <summary>The original encoded text.</summary>
        string m_strOriginalContent; 
        /// <summary>The original encoded text.</summary>
        public string OriginalContent
        {
            get { return m_strOriginalContent; }
            set { m_strOriginalContent = value; }
        }   

        /// <summary>Instance initialization for rendering.</summary>
        /// <param name="a_ReportEngine">The report engine.</param>
        /// <param name="a_PrimaryFont">The font that would normally be used for all parts of the text content.</param>
        /// <param name="a_bReFontSize">This parameter is not used.</param>
        public override void InitializeForRendering(ReportEngine a_ReportEngine, ReportLibrary.Engines.Rendering.FontCacheKey a_PrimaryFont, bool a_bReFontSize)
        {
            // The base call must come first. It sets PrimaryFontKey, which CreateEncodedItems
            // hands to every new item.
            base.InitializeForRendering(a_ReportEngine, a_PrimaryFont, a_bReFontSize);

            CreateEncodedItems();
        }

#region"Debug"
        /// <summary>Called to create a string used for debug, logging, etc.</summary>
        /// <returns>The text content as a string.</returns>
        public override string ToString()
        {
            string strTest = OriginalContent;

            // Same truncation as the plain content: more than 50 characters is shown as the first
            // 47 plus "...". OriginalContent must not be null.
            if (strTest.Length > 50)
            {
                strTest = strTest.Substring(0, 47);
                strTest = strTest + "...";
            }

            strTest = GetType().ToString() + "[" + strTest + "]";

            return strTest;
        }
#endregion

#region"Operations"

        /// <summary>Called to recreate the list of EncodedTextItem instances.</summary>
        /// <remarks>This routine must be called to recreate this instance each time.</remarks>
        public void CreateEncodedItems()
        {
            // new FontStyle() is 0, which equals FontStyle.Regular. strFontName first holds the
            // whole content and is then reused for each part's text.
            FontStyle Style = new FontStyle();
            string strStyle = "Regular";
            string strFontName = OriginalContent;

            strFontName = strFontName.Trim();
            // Trimming runs before the newline replacement, so only interior newlines become
            // spaces. For example, "a" + Environment.NewLine + "b" becomes "a b".
            strFontName = strFontName.Replace(System.Environment.NewLine, " ");

            // Any previous items are discarded, and the list is rebuilt from scratch on every
            // call.
            Items = new List<EncodedTextItem>();
            foreach (string strSingleText in TextCommand.ExtractTextParts(strFontName))
            {
                PressSizing.Trace.WriteLine(strSingleText);

                // The style name is the text between "{" and ":". strFontName receives the text
                // between ":" and "}", which becomes the item's Content.
                strStyle = TextCommand.ExtractContentBetween(strSingleText, "{", ":", false, null);
                strFontName = TextCommand.ExtractContentBetween(strSingleText, ":", "}", false, null);

                // Do not allow an EncodedTextItem to have an empty FontName.
                if (strFontName.Length == 0)
                {
                    // A part with no text between ":" and "}" is skipped, so it produces no item.
                    continue;
                }

                if (strStyle.Length != 0)
                {
                    // Parsing ignores case. A name that is not a FontStyle member makes Enum.Parse
                    // throw. Style is set for every part, so it never carries over from the
                    // previous part.
                    Style = (FontStyle)Enum.Parse(typeof(FontStyle), strStyle, true);
                }

                // If the font style to change has a length of 0, we set it to regular to force use
                // of the original font and font style.  That's the way a regular stop will function.
                if (strStyle.Length == 0)
                {
                    Style = FontStyle.Regular;
                }

                // Every item starts with the shared PrimaryFontKey. An item gets its own key only
                // when CreateFontInstance is called on it.
                Items.Add(new EncodedTextItem(Style, strFontName, PrimaryFontKey));
            }
        }
        #endregion

#region "Constructors"

        /// <summary>Default constructor</summary>
        public EncodedTextContent()
        {
        }

        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        /// <param name="a_strOriginalContent">The original text to use.</param>
        public EncodedTextContent(string a_strOriginalContent)
        {
            OriginalContent = a_strOriginalContent;
        }
        #endregion

#region "Operations"

        /// <summary>
        /// Called to re-extract any elements of the TextContent that need to be justified.
        /// </summary>
        /// <returns>A null if the string is not converted into multiple words, the array of words if it is able to be converted.</returns>
        public override string[] GetJustifyWords()
        {
            // OriginalContent must be set. The encoded text is split as is, including its markers.
            return TextCommand.ExtractJustifyWords(OriginalContent);
        }

        /// <summary>
        /// Enumerates the text content instances and combines all of the text for searching, etc.
        /// </summary>
        /// <returns>The fully combined text content instance in proper order.</returns>
        public override string FullText()
        {
            return OriginalContent;
        }

        /// <summary>
        /// Calculates the combined length of all of the text content instances.
        /// </summary>
        /// <returns>The length of all parts of the text content.</returns>
        public override int Length()
        {
            // This counts the encoded text including its markers, not only the visible characters.
            return OriginalContent.Length;
        }
        #endregion
    }
}
