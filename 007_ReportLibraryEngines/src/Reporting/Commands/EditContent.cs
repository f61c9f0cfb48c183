using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The content of an edit field: its plain text and, where the field holds formatted text,
    /// its RTF.
    /// </summary>
    public class EditContent : ICloneable
    {
        [Flags]
        public enum EditContentCase
        {
            None = 0,
            Upper = 1,
            Lower = 2,
            Proper = 4
        }

        public EditContent()
        {
            Text = "";
        }

        public EditContent(string a_strText)
        {
            Text = a_strText ?? "";
        }

        public EditContent(string a_strText, string a_strRtf)
            : this(a_strText)
        {
            Rtf = a_strRtf;
        }

        private List<EditContentPart> m_PartCollection;

        public string Text { get; set; }

        /// <summary>The text an edit replaced (for undo): the content's text.</summary>
        public string ReplaceText
        {
            get { return Text; }
        }

        /// <summary>The formatted form of the content (its RTF).</summary>
        public string Content
        {
            get { return Rtf; }
        }

        public int Length
        {
            get { return Text.Length; }
        }

        public string GetText()
        {
            return Text;
        }

        /// <summary>The content's parts: its text, and the coloured chunks placed in it.</summary>
        public List<EditContentPart> PartCollection
        {
            get
            {
                if (m_PartCollection == null)
                    Analyze();
                return m_PartCollection;
            }
        }

        /// <summary>Splits the content into its parts again after the text changed.</summary>
        public void Analyze()
        {
            m_PartCollection = new List<EditContentPart>();
            if (Text.Length > 0)
                m_PartCollection.Add(new EditContentPart(Text));
        }

        public int GetCineChunkCount()
        {
            int iCount = 0;
            foreach (EditContentPart part in PartCollection)
                if (part.CineChunk != null)
                    iCount++;
            return iCount;
        }

        /// <summary>Cuts the trailing spaces; gives the length the line had before.</summary>
        public bool RemoveTrailingSpaces(out int ar_iLengthBefore)
        {
            ar_iLengthBefore = Text.Length;
            Text = Text.TrimEnd(' ');
            Analyze();
            return true;
        }

        /// <summary>Runs of spaces inside the line become single spaces.</summary>
        public void CompactSpaces(LineContentAnalyzer a_Analyzer)
        {
            while (Text.Contains("  "))
                Text = Text.Replace("  ", " ");
            Analyze();
        }

        /// <summary>A line of spaces only becomes empty.</summary>
        public void TrimStartIfAllSpaces()
        {
            if (Text.Trim(' ').Length == 0)
                Text = "";
            Analyze();
        }

        public string Rtf { get; set; }

        public bool HasRtf
        {
            get { return !string.IsNullOrEmpty(Rtf); }
        }

        public object Clone()
        {
            EditContent ec = (EditContent)MemberwiseClone();
            ec.m_PartCollection = null;
            return ec;
        }

        public object DeepClone()
        {
            return Clone();
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
