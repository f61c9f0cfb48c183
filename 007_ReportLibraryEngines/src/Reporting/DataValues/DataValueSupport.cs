using System;

namespace ReportLibrary.Engines.Reporting.DataValues
{
    /// <summary>How a field's value changed last: given for the first time, or changed.</summary>
    public class ChangeType
    {
        public enum enumFormat
        {
            Add,
            Update,
            Delete
        }

        public ChangeType(enumFormat a_Format)
        {
            Format = a_Format;
        }

        public enumFormat Format { get; private set; }
    }

    /// <summary>Horizontal justification a field's text may be given by hand.</summary>
    public enum JustificationTypes
    {
        None,
        Left,
        Center,
        Right,
        Full
    }

    public static class PDFConstants
    {
        /// <summary>No justification set by hand: the field's own alignment applies.</summary>
        public const JustificationTypes NO_JUSTIFICATION = JustificationTypes.None;
    }

    /// <summary>A report's data could not be read or written.</summary>
    public class ReportException : Exception
    {
        public ReportException(string a_strMessage) : base(a_strMessage)
        {
        }
    }

    /// <summary>How the host runs the engine; values loaded outside data entry are not data-entry changes.</summary>
    public class EngineInterfaceHandler
    {
        public enum RunMode
        {
            DataEntry,
            NumberTransfer,
            Print,
            Review
        }

        public RunMode EngineMode { get; set; } = RunMode.DataEntry;
    }
}

namespace ReportLibrary.Engines.Reporting.DataValues
{
    using System.Drawing;
    using System.Xml;

    /// <summary>Reports an error of the data layer and gives false for the caller to return.</summary>
    public static class Prompter
    {
        public static bool ShowError(string a_strMessage)
        {
            System.Diagnostics.Trace.TraceError(a_strMessage);
            return false;
        }
    }

    /// <summary>Element and attribute names of an edit field's saved line data.</summary>
    public static class Consts
    {
        public const string FIELD_DATA = "FieldData";
        public const string FIELD_LINE = "FieldLine";
        public const string SPACES = "Spaces";
        public const string LENGTH = "Length";
        public const string CHUNK = "Chunk";
        public const string FIELD_NAME = "fieldname";
        public const string DESC = "desc";
    }

    public static class XmlTools
    {
        public static void SetAttributeValue(XmlNode a_Node, string a_strName, string a_strValue)
        {
            XmlAttribute at = a_Node.OwnerDocument.CreateAttribute(a_strName);
            at.Value = a_strValue;
            a_Node.Attributes.Append(at);
        }

        public static XmlNode CreateXmlCDataNode(XmlDocument a_Document, string a_strText)
        {
            return a_Document.CreateCDataSection(a_strText ?? "");
        }

        /// <summary>The value of the node's attribute, or null when it has none.</summary>
        public static string ParseStringAttribute(this XmlNode a_Node, string a_strName)
        {
            XmlAttribute at = (a_Node.Attributes != null) ? a_Node.Attributes[a_strName] : null;
            return (at != null) ? at.Value : null;
        }
    }

    public static class ColorTools
    {
        /// <summary>Writes a colour as the node's "color" attribute (HTML form).</summary>
        public static void SetColor(XmlNode a_Node, Color a_Color)
        {
            XmlTools.SetAttributeValue(a_Node, "color", ColorTranslator.ToHtml(a_Color));
        }
    }

    public static class Err
    {
        public static string GetUnknownOptionValueMesg(string a_strCommandName, string a_strOption)
        {
            return string.Format("{0}: unknown option '{1}'.", a_strCommandName, a_strOption);
        }
    }

    /// <summary>The value of a field holding a row of yes/no options (a radio button group).</summary>
    public class BooleanDataValue : FieldDataValue
    {
        public BooleanDataValue()
            : this(new bool[0])
        {
        }

        public BooleanDataValue(bool[] a_abValues)
        {
            Values = a_abValues;
        }

        public bool[] Values { get; set; }

        protected override bool CreateCopyHelper(FieldDataValue a_FieldDataValue)
        {
            ((BooleanDataValue)a_FieldDataValue).Values = (bool[])Values.Clone();
            return base.CreateCopyHelper(a_FieldDataValue);
        }
    }

    /// <summary>What a line of an edit field looked like before its trailing spaces were cut.</summary>
    public class LineContentAnalyzer
    {
        public LineContentAnalyzer(int a_iOriginalLength)
        {
            OriginalLength = a_iOriginalLength;
        }

        public int OriginalLength { get; private set; }
    }

    /// <summary>A chunk of coloured script output inside an edit line.</summary>
    public class CineChunk
    {
        public Color Color { get; set; }
        public string XmlCommand { get; set; }
    }

    /// <summary>One part of an edit line: plain text (spaces included) or a chunk.</summary>
    public class EditContentPart
    {
        public EditContentPart(string a_strText)
        {
            Text = a_strText ?? "";
        }

        public string Text { get; set; }

        public CineChunk CineChunk { get; set; }

        public int Length
        {
            get { return Text.Length; }
        }

        /// <summary>The part's text as saved: its spaces and characters as they are.</summary>
        public string GetSpecialSpaces()
        {
            return Text;
        }
    }

    /// <summary>One saved edit line of a field's history.</summary>
    public class FieldDataEditLine
    {
        public FieldDataEditLine(XmlNode a_Node)
        {
            ID = a_Node.ParseStringAttribute("ID");
            bool b;
            Locked = bool.TryParse(a_Node.ParseStringAttribute("Locked"), out b) && b;
            OverrideLocked = bool.TryParse(a_Node.ParseStringAttribute("OverrideLocked"), out b) && b;
            EditLineValue = a_Node.ParseStringAttribute("EditLineValue") ?? a_Node.InnerText;
            IsTitle = a_Node.ParseStringAttribute("IsTitle") == "true";
        }

        public string ID { get; set; }
        public bool Locked { get; set; }
        public bool OverrideLocked { get; set; }
        public string EditLineValue { get; set; }
        public bool IsTitle { get; set; }
    }
}
