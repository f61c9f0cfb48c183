using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Appraisal.Report
{
    /// <summary>The report's rich text fields (text addenda and comments).</summary>
    public static class alaTxReportControl
    {
        /// <summary>A field's value as RTF: RTF as it is, plain text as an RTF document of that text.</summary>
        public static string ConvertFieldToRtf(string strData)
        {
            if (strData == null || strData.TrimStart().StartsWith(@"{\rtf"))
                return strData;
            using (RichTextBox box = new RichTextBox())
            {
                box.Text = strData;
                return box.Rtf;
            }
        }
    }

    /// <summary>The text editor of the report's rich text fields.</summary>
    public static class TextEditorForm
    {
        /// <summary>The font the editor formats a field's text in (the last one given to FormatText).</summary>
        public static Font TextFont { get; private set; }

        public static void FormatText(Font oFont)
        {
            TextFont = oFont;
        }
    }
}
