/*
 * Holds the typed parameters of a form function, a splitter that breaks call text into a name and
 * arguments, and two helpers that write a command's attribute onto an XML node or read it back.
 * Each helper has one constructor for writing (node plus value) and one for reading (command plus
 * attribute). SetState writes and ParseState reads, so each must be called on an instance made by
 * the matching constructor.
 */
using System.Collections.Generic;
using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>A parameter of a form function (FunctionCommand.ParameterList); one class per value type.</summary>
    public abstract class BaseParameter
    {
        public string Name { get; set; }
    }

    public class BoolParameter : BaseParameter
    {
        public bool Value { get; set; }
    }

    public class DecimalParameter : BaseParameter
    {
        public double Value { get; set; }
    }

    public class IntParameter : BaseParameter
    {
        public long Value { get; set; }
    }

    public class StringParameter : BaseParameter
    {
        public string Value { get; set; }
    }

    /// <summary>
    /// Splits a function call "Name(first, "second, with comma", (3, 4))" into its name and
    /// parameters: commas inside quotes or brackets do not split. Text without a bracket is split
    /// at its commas.
    /// </summary>
    public class SplitParser
    {
        /// <summary>
        /// The trimmed input; the public SplitString splits all of it, name and brackets included.
        /// </summary>
        private readonly string m_strContent;
        /// <summary>
        /// The function name first (when the text had brackets), then each argument; Count and the
        /// indexer read from here.
        /// </summary>
        private readonly List<string> m_Items = new List<string>();

        public SplitParser(string a_strContent)
        {
            m_strContent = (a_strContent ?? "").Trim();
            string strInner = m_strContent;
            int iOpen = m_strContent.IndexOf('(');
            // Brackets count only when there is a "(" and the text ends with ")"; the first "("
            // ends the name. Example: "Sum(1, \"a,b\", (2, 3))" gives "Sum", "1", "\"a,b\"" and
            // "(2, 3)", so Count is 4.
            if (iOpen >= 0 && m_strContent.EndsWith(")"))
            {
                m_Items.Add(m_strContent.Substring(0, iOpen).Trim());
                // The length leaves out both the opening bracket and the final closing one.
                strInner = m_strContent.Substring(iOpen + 1, m_strContent.Length - iOpen - 2);
            }
            // A blank argument list adds nothing, so "F()" has Count 1 instead of an extra empty
            // item.
            if (strInner.Trim().Length > 0)
                m_Items.AddRange(SplitString(strInner, ','));
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public string this[int a_iIndex]
        {
            get { return m_Items[a_iIndex]; }
        }

        public string[] SplitString(char a_cSeparator)
        {
            return SplitString(m_strContent, a_cSeparator).ToArray();
        }

        private static List<string> SplitString(string a_strText, char a_cSeparator)
        {
            List<string> lsParts = new List<string>();
            // iDepth counts open brackets, and cQuote holds the open quote character ('\0' outside
            // quotes); a separator splits only at depth 0 outside quotes.
            int iDepth = 0, iStart = 0;
            char cQuote = '\0';
            for (int i = 0; i < a_strText.Length; i++)
            {
                char c = a_strText[i];
                // Inside a quote everything up to the same quote character is skipped, so
                // brackets, separators and the other quote character there are plain text.
                if (cQuote != '\0') { if (c == cQuote) cQuote = '\0'; }
                else if (c == '"' || c == '\'') cQuote = c;
                else if (c == '(') iDepth++;
                else if (c == ')') iDepth--;
                else if (c == a_cSeparator && iDepth == 0)
                {
                    lsParts.Add(a_strText.Substring(iStart, i - iStart).Trim());
                    iStart = i + 1;
                }
            }
            // The text after the last separator is always added, so "a," gives "a" and an empty
            // item, and empty text gives one empty item.
            lsParts.Add(a_strText.Substring(iStart).Trim());
            return lsParts;
        }
    }

    /// <summary>The "Touched" attribute of a command: whether the user has changed its value (fields only; others are never touched).</summary>
    public class XAttribute_TouchedState
    {
        private readonly XmlNode m_Node;
        private readonly XmlAttribute m_Attribute;
        private readonly BaseCommand m_Command;

        public XAttribute_TouchedState(XmlNode a_Node, BaseCommand a_Command)
        {
            m_Node = a_Node;
            m_Command = a_Command;
        }

        public XAttribute_TouchedState(BaseCommand a_Command, XmlAttribute a_Attribute)
        {
            m_Command = a_Command;
            m_Attribute = a_Attribute;
        }

        public void SetState()
        {
            BaseFieldCommand field = m_Command as BaseFieldCommand;
            XmlAttribute xa = m_Node.OwnerDocument.CreateAttribute(BaseFieldCommand.XOER_TOUCHED);
            // A command that is not a field is written as not touched.
            xa.Value = (field != null && field.Touched) ? BaseFieldCommand.XTV_YES : BaseFieldCommand.XTV_NO;
            m_Node.Attributes.Append(xa);
        }

        public void ParseState()
        {
            BaseFieldCommand field = m_Command as BaseFieldCommand;
            // Any value but the yes value reads as not touched; commands that are not fields are
            // left unchanged.
            if (field != null)
                field.Touched = m_Attribute.Value == BaseFieldCommand.XTV_YES;
        }
    }

    /// <summary>The "FunctionName" attribute of a CallFunction command: the form function it calls.</summary>
    public class XAttribute_FunctionName
    {
        private readonly XmlNode m_Node;
        private readonly string m_strFunctionName;
        private readonly CallFunctionCommand m_Command;
        private readonly XmlAttribute m_Attribute;

        public XAttribute_FunctionName(XmlNode a_Node, string a_strFunctionName)
        {
            m_Node = a_Node;
            m_strFunctionName = a_strFunctionName;
        }

        public XAttribute_FunctionName(CallFunctionCommand a_Command, XmlAttribute a_Attribute)
        {
            m_Command = a_Command;
            m_Attribute = a_Attribute;
        }

        public void SetState()
        {
            XmlAttribute xa = m_Node.OwnerDocument.CreateAttribute("FunctionName");
            xa.Value = m_strFunctionName;
            m_Node.Attributes.Append(xa);
        }

        public void ParseState()
        {
            m_Command.FunctionName = m_Attribute.Value;
        }
    }
}
