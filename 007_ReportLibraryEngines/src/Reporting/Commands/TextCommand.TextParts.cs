using System;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Text helpers of the text command: encoded text is plain text with parts such as
    /// "{Bold:Arial}" in braces.
    /// </summary>
    public partial class TextCommand
    {
        /// <summary>True when the characters of a_acTest occur in a_acSource in a row.</summary>
        public static bool ContainsString(char[] a_acSource, char[] a_acTest)
        {
            return new string(a_acSource).IndexOf(new string(a_acTest), StringComparison.Ordinal) >= 0;
        }

        /// <summary>The text cut into its parts: each "{...}" part, and the plain text between them.</summary>
        public static List<string> ExtractTextParts(string a_strText)
        {
            List<string> lsParts = new List<string>();
            int iPos = 0;
            while (iPos < a_strText.Length)
            {
                int iOpen = a_strText.IndexOf('{', iPos);
                if (iOpen < 0)
                {
                    lsParts.Add(a_strText.Substring(iPos));
                    break;
                }
                if (iOpen > iPos)
                    lsParts.Add(a_strText.Substring(iPos, iOpen - iPos));
                int iClose = a_strText.IndexOf('}', iOpen);
                if (iClose < 0)
                {
                    lsParts.Add(a_strText.Substring(iOpen));
                    break;
                }
                lsParts.Add(a_strText.Substring(iOpen, iClose - iOpen + 1));
                iPos = iClose + 1;
            }
            return lsParts;
        }

        /// <summary>
        /// The text between the first a_strStart and the next a_strEnd after it (with the markers
        /// when a_bIncludeMarkers); a_strDefault, or "" when that is null, when they are not found.
        /// </summary>
        public static string ExtractContentBetween(string a_strText, string a_strStart, string a_strEnd, bool a_bIncludeMarkers, string a_strDefault)
        {
            int iStart = a_strText.IndexOf(a_strStart, StringComparison.Ordinal);
            int iEnd = (iStart < 0) ? -1 : a_strText.IndexOf(a_strEnd, iStart + a_strStart.Length, StringComparison.Ordinal);
            if (iStart < 0 || iEnd < 0)
                return a_strDefault ?? "";
            if (a_bIncludeMarkers)
                return a_strText.Substring(iStart, iEnd + a_strEnd.Length - iStart);
            return a_strText.Substring(iStart + a_strStart.Length, iEnd - iStart - a_strStart.Length);
        }

        /// <summary>The words of the text for justifying it; null when it has fewer than two.</summary>
        public static string[] ExtractJustifyWords(string a_strText)
        {
            if (a_strText == null)
                return null;
            string[] astrWords = a_strText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return (astrWords.Length < 2) ? null : astrWords;
        }
    }
}
