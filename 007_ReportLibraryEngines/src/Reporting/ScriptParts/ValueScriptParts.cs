using System;
using System.Globalization;
using System.Text;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// Text in a script: a quoted string, or a container joining the plain words that follow
    /// each other (with single spaces).
    /// </summary>
    public class StringScriptPart : ScriptPart
    {
        private char m_cQuoteCharacter;

        public StringScriptPart()
        {
        }

        public StringScriptPart(string a_strScriptText, string a_strContent)
            : this(a_strScriptText, a_strContent, '\0', null)
        {
        }

        public StringScriptPart(string a_strScriptText, string a_strContent, char a_cQuoteCharacter, Type a_RootSystemType)
            : base(a_strContent, a_RootSystemType)
        {
            m_cQuoteCharacter = a_cQuoteCharacter;
            SurroundWithCharacterOnExport = a_cQuoteCharacter;
        }

        /// <summary>Adds the next word of a run of plain text.</summary>
        public void AddString(ScriptPart a_Part)
        {
            AddSubScriptPart(a_Part);
        }

        public override bool IsSimpleValue()
        {
            return GetSubScriptPartCount() == 0;
        }

        /// <summary>Empty text is null; a run of words is null when each of its words is.</summary>
        public override bool HasNullValue(ReportEngine a_ReportEngine)
        {
            if (GetSubScriptPartCount() == 0)
                return string.IsNullOrEmpty(ValueDataObject as string);
            return SubScriptParts.TrueForAll(sp => sp.HasNullValue(a_ReportEngine));
        }

        public override bool UnParseHelper(StringBuilder a_sbValue)
        {
            if (GetSubScriptPartCount() == 0)
            {
                if (m_cQuoteCharacter != '\0') a_sbValue.Append(m_cQuoteCharacter);
                a_sbValue.Append(Convert.ToString(ValueDataObject, CultureInfo.InvariantCulture));
                if (m_cQuoteCharacter != '\0') a_sbValue.Append(m_cQuoteCharacter);
                return true;
            }
            for (int i = 0; i < GetSubScriptPartCount(); i++)
            {
                if (i > 0) a_sbValue.Append(' ');
                SubScriptParts[i].UnParseHelper(a_sbValue);
            }
            return true;
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            if (GetSubScriptPartCount() == 0)
                return Convert.ToString(ValueDataObject, CultureInfo.InvariantCulture) ?? "";
            // A single word keeps its own value (a number stays a number).
            if (GetSubScriptPartCount() == 1)
                return SubScriptParts[0].CalculateValue(a_Navigation);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < GetSubScriptPartCount(); i++)
            {
                if (i > 0) sb.Append(' ');
                sb.Append(SubScriptParts[i].CalculateValueAsString(a_Navigation, ""));
            }
            return sb.ToString();
        }

        public override Type DefaultType
        {
            get { return typeof(string); }
        }
    }

    /// <summary>A number written in a script (invariant culture, "." as decimal point).</summary>
    public class NumericScriptPart : ScriptPart
    {
        private readonly string m_strText;

        public NumericScriptPart(string a_strText, Type a_RootSystemType)
            : base(double.Parse(a_strText, NumberStyles.Float, CultureInfo.InvariantCulture), a_RootSystemType)
        {
            m_strText = a_strText;
        }

        public override bool IsSimpleValue()
        {
            return true;
        }

        public override bool UnParseHelper(StringBuilder a_sbValue)
        {
            a_sbValue.Append(m_strText);
            return true;
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            return ValueDataObject;
        }

        public override Type DefaultType
        {
            get { return typeof(double); }
        }
    }

    /// <summary>
    /// A plain word in a script: the value of the field of that name on the current form, or
    /// the word itself when no field has that name.
    /// </summary>
    public class WordScriptPart : ScriptPart
    {
        public WordScriptPart(string a_strWord, Type a_RootSystemType)
            : base(a_strWord, a_RootSystemType)
        {
        }

        public string Word
        {
            get { return (string)ValueDataObject; }
        }

        /// <summary>A word naming a field is null while that field is empty.</summary>
        private BaseFieldCommand FindField(ReportEngine a_ReportEngine)
        {
            if (a_ReportEngine == null)
                return null;
            System.Collections.Generic.List<BaseFieldCommand> lsFields = a_ReportEngine.GetFields(new string[] { Word }, true);
            return (lsFields.Count > 0) ? lsFields[0] : null;
        }

        public override bool HasNullValue(ReportEngine a_ReportEngine)
        {
            BaseFieldCommand field = FindField(a_ReportEngine);
            return field != null && string.IsNullOrEmpty(field.GetFieldDataValueAsString(false));
        }

        public override bool IsSimpleValue()
        {
            return true;
        }

        public override bool UnParseHelper(StringBuilder a_sbValue)
        {
            a_sbValue.Append(Word);
            return true;
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            BaseFieldCommand field = FindField((a_Navigation != null) ? a_Navigation.Engine : null);
            if (field == null)
                return Word;
            string strValue = field.GetFieldDataValueAsString(false);
            double dValue;
            if (double.TryParse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture, out dValue))
                return dValue;
            return strValue;
        }
    }

    /// <summary>A script part holding an object (another part, a list, a value) as one argument.</summary>
    public class ObjectPart : ScriptPart
    {
        public ObjectPart(object a_Object)
            : base(a_Object)
        {
        }

        public object Object
        {
            get { return ValueDataObject; }
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            ScriptPart sp = Object as ScriptPart;
            return (sp != null) ? sp.CalculateValue(a_Navigation) : Object;
        }
    }
}
