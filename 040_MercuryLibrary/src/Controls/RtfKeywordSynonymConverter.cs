using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace eldefen.Common.Controls.Classes
{
    /// <summary>
    /// Rewrites RTF control words that the RichTextBox does not read into their synonyms that it
    /// does (character background colour and the non-breaking forms), keeping the text as it is.
    /// </summary>
    public static class RtfKeywordSynonymConverter
    {
        private static readonly string[,] Synonyms =
        {
            { "chcbpat", "highlight" },
            { "chshdng0", "" },
            { "~", "'a0" },
            { "_", "'2d" }
        };

        public static void ConvertRtfKeywordsToSynonyms(RichTextBox rtb)
        {
            string strRtf = rtb.Rtf;
            if (string.IsNullOrEmpty(strRtf))
                return;
            string strConverted = strRtf;
            for (int i = 0; i < Synonyms.GetLength(0); i++)
                strConverted = Regex.Replace(strConverted, @"(?<!\\)\\" + Regex.Escape(Synonyms[i, 0]) + @"(?![a-zA-Z])",
                    Synonyms[i, 1].Length == 0 ? "" : @"\" + Synonyms[i, 1]);
            if (strConverted != strRtf)
                rtb.Rtf = strConverted;
        }
    }
}
