using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// The members the comparison, text and focus parts (EqualTo, NotEqualTo, StringCompare,
    /// PlainText, SetFocusToField) are written on.
    /// </summary>
    public partial class ScriptPart
    {
        public enum TokenTypes
        {
            Unknown,
            PlainText
        }

        /// <summary>The tag a string comparison is written with.</summary>
        public const string StringEvaluateTag = "StringCompare";

        protected TokenTypes m_TokenType = TokenTypes.Unknown;
        protected string m_strOriginalScriptSource;

        /// <summary>The script text the part was read from.</summary>
        public string OriginalScriptSource
        {
            get { return m_strOriginalScriptSource; }
            set { m_strOriginalScriptSource = value; }
        }

        protected ScriptPart Left
        {
            get { return GetLeftHandSide(); }
        }

        protected ScriptPart Right
        {
            get { return GetRightHandSide(); }
        }

        /// <summary>The operands of the part.</summary>
        protected List<ScriptPart> ScriptParts
        {
            get { return SubScriptParts ?? new List<ScriptPart>(); }
        }

        /// <summary>A part missing one of its operands (the parser found nothing there).</summary>
        public bool HasError
        {
            get { return SubScriptParts != null && SubScriptParts.Contains(null); }
        }

        public object GetValue(EngineNavigation a_Navigation)
        {
            return CalculateValue(a_Navigation);
        }

        /// <summary>The variable (clause version) the two-clause parts work on; this engine keeps one.</summary>
        protected int m_CurrentVariableBitIndex = 0;

        protected List<ScriptPart> m_LeftClause
        {
            get { return new List<ScriptPart> { AsStringPart(GetLeftHandSide()) }; }
        }

        protected List<ScriptPart> m_RightClause
        {
            get { return new List<ScriptPart> { AsStringPart(GetRightHandSide()) }; }
        }

        private static ScriptPart AsStringPart(ScriptPart a_Part)
        {
            StringScriptPart sp = a_Part as StringScriptPart;
            if (sp == null) { sp = new StringScriptPart(); sp.AddString(a_Part); }
            return sp;
        }

        protected string GetStringData(EngineNavigation a_Navigation, List<ScriptPart> a_Clause)
        {
            return a_Clause[m_CurrentVariableBitIndex].CalculateValueAsString(a_Navigation, null);
        }

        protected static void AppendOpenCloseTag(StringBuilder a_sbValue, string a_strTag)
        {
            a_sbValue.Append(a_strTag);
        }

        /// <summary>Writes the part as name(first, second); false when it has no operands.</summary>
        public static bool WriteDefault(ScriptPart a_Part, StringBuilder a_sbValue)
        {
            if (a_Part.GetSubScriptPartCount() == 0)
                return false;
            return a_Part._UnParseBinaryHelper(a_sbValue, a_Part.UnParseHelperAutoNamePrefix);
        }

        /// <summary>
        /// Writes "left operator right" (operands swapped when asked), each operand bracketed
        /// when asked; false when the part has no operands.
        /// </summary>
        protected bool FormatSimpleArithmeticOperandsNoAssignment(StringBuilder a_sbValue, string a_strOperator, bool a_bBracketLeft, bool a_bBracketRight, bool a_bReverseOrder)
        {
            if (GetSubScriptPartCount() == 0)
                return false;
            ScriptPart spFirst = a_bReverseOrder ? Right : Left, spSecond = a_bReverseOrder ? Left : Right;
            if (a_bBracketLeft) a_sbValue.Append('(');
            spFirst.UnParseHelper(a_sbValue);
            if (a_bBracketLeft) a_sbValue.Append(')');
            a_sbValue.Append(a_strOperator);
            if (a_bBracketRight) a_sbValue.Append('(');
            spSecond.UnParseHelper(a_sbValue);
            if (a_bBracketRight) a_sbValue.Append(')');
            return true;
        }

        /// <summary>Sends a trace line of the part's work to the engine's debug messages.</summary>
        protected void AddDebugEntryStart(EngineNavigation a_Navigation, string a_strEntry)
        {
            if (a_Navigation != null && a_Navigation.Engine != null)
                a_Navigation.Engine.DebugMessage(a_strEntry);
        }

        /// <summary>
        /// The value of parameter a_iIndex as a T (a type with a text constructor is made from
        /// the value's text); false when there is no such parameter or it has no value.
        /// </summary>
        protected bool GetParameter<T>(int a_iIndex, out T ar_Value, EngineNavigation a_Navigation)
        {
            object o = (a_iIndex < GetSubScriptPartCount()) ? SubScriptParts[a_iIndex].CalculateValue(a_Navigation) : null;
            if (o == null || o is T)
                ar_Value = (T)o;
            else if (typeof(T).GetConstructor(new[] { typeof(string) }) != null)
                ar_Value = (T)Activator.CreateInstance(typeof(T), Convert.ToString(o, CultureInfo.InvariantCulture));
            else
                ar_Value = (T)ConvertStringToValueType(typeof(T), o);
            return o != null;
        }
    }

    /// <summary>The marker values scripts give for a missing item, an empty list and a number that cannot be worked out.</summary>
    public static class EngineInterface
    {
        public const int INVALIDITEM = -1;
        public const int LISTISEMPTY = 999999;
        public const double INVALIDNUMBER = -1.0;
    }

    /// <summary>A field named by a script (by its field name).</summary>
    public class ExtendableFieldState
    {
        public ExtendableFieldState(string a_strFieldName)
        {
            FieldName = a_strFieldName;
        }

        public string FieldName { get; private set; }
    }

    /// <summary>A request from a script to move the focus to a field.</summary>
    public class ExtendableFieldFocus
    {
        public ExtendableFieldFocus(ExtendableFieldState a_State)
        {
            State = a_State;
        }

        public ExtendableFieldState State { get; private set; }
    }

    /// <summary>The engine's view side as scripts see it: focus requests make the named field the current field.</summary>
    public class EngineViewer
    {
        private readonly ReportEngine m_Engine;

        public EngineViewer(ReportEngine a_Engine)
        {
            m_Engine = a_Engine;
        }

        public void RegisterFocus(ExtendableFieldFocus a_Focus)
        {
            if (a_Focus != null && a_Focus.State != null)
                m_Engine.SetCurrentFieldCommand(new EngineNavigation(m_Engine), a_Focus.State.FieldName);
        }
    }
}

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        private ScriptParts.EngineViewer m_Viewer;

        public ScriptParts.EngineViewer Viewer
        {
            get { return m_Viewer ?? (m_Viewer = new ScriptParts.EngineViewer(this)); }
        }
    }
}
