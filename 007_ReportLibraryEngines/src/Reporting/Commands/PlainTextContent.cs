using System.Diagnostics;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Class used to support Plain, non-scripted, non-encoded text commands.
    /// </summary>
    public class PlainTextContent : TextContent
    {
        /// <summary>The plain text string to use.</summary>
        string m_strContent;  
        /// <summary>The plain text string to use.</summary>
        public string Content
        {
            get { return m_strContent; }
            set { m_strContent = value; }
        }   

#region"Debug"
        /// <summary>Called to create a string used for debug, logging, etc.</summary>
        /// <returns>The text content as a string.</returns>
        public override string ToString()
        {
            string strTest = Content;

            // Content longer than 50 characters is cut to 47 and "..." is added, so at most 50
            // characters are shown. For example, an 80-character string shows its first 47
            // characters plus "...". Content must not be null here.
            if (strTest.Length > 50)
            {
                strTest = strTest.Substring(0, 47);
                strTest = strTest + "...";
            }

            strTest = GetType().ToString() + "[" + strTest + "]";

            return strTest;
        }
#endregion

#region"Constructors"

        /// <summary>Constructor.</summary>
        public PlainTextContent()
        {
        }
        /// <summary>Constructor.</summary>
        /// <param name="a_strContent">The initial values for content</param>
        public PlainTextContent(string a_strContent)
        {
            Content = a_strContent;
        }
#endregion

#region "Operations"

        /// <summary>
        /// Called to re-extract any elements of the TextContent that need to be justified.
        /// </summary>
        /// <returns>A null if the string is not converted into multiple words, the array of words if it is able to be converted.</returns>
        public override string[] GetJustifyWords()
        {
            // Splitting is left to TextCommand.ExtractJustifyWords, which per the contract above
            // yields null when the text does not break into multiple words.
            return TextCommand.ExtractJustifyWords(Content);
        }

        /// <summary>
        /// Enumerates the text content instances and combines all of the text for searching, etc.
        /// </summary>
        /// <returns>The fully combined text content instance in proper order.</returns>
        public override string FullText()
        {
            return Content;
        }

        /// <summary>
        /// Calculates the combined length of all of the text content instances.
        /// </summary>
        /// <returns>The length of all parts of the text content.</returns>
        public override int Length()
        {
            // Content must be set before this is called. The value is the raw character count.
            return Content.Length;
        }
        #endregion
    }
}
