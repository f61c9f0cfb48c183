using System;
using System.Drawing;
using System.Globalization;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// The member-value side of a script part: a command's attribute is kept as a script part
    /// holding either a plain value (ValueDataObject of DataType) or a script (ScriptedParameter),
    /// or a group of sub parts combined with And / Or.
    /// </summary>
    public partial class ScriptPart : ICloneable
    {
        public enum DataTypes
        {
            Unknown,
            String,
            Double,
            Int,
            Boolean,
            Color,
            HatchStyle,
            FontStyle
        }

        public enum ValueGroupingModes
        {
            None,
            And,
            Or
        }

        public const string SYMBOL_COMMA = ",";

        /// <summary>
        /// The operators a script may use (and the two-argument functions, by name, case
        /// ignored), and the signs a value may start with, unless the host set its own tables.
        /// </summary>
        static ScriptPart()
        {
            System.Collections.Hashtable htOperators = new System.Collections.Hashtable(StringComparer.OrdinalIgnoreCase);
            htOperators[SYMBOL_COMMA] = new CommaScriptPart();
            htOperators["+"] = new AddScriptPart();
            htOperators["-"] = new SubtractScriptPart();
            htOperators["*"] = new MultiplyScriptPart();
            htOperators["/"] = new DivScriptPart();
            htOperators["Pow"] = new PowScriptPart();
            htOperators["Min"] = new MinScriptPart();
            htOperators[">="] = new GreaterThanOrEqualToScriptPart();
            htOperators["<="] = new LessThanOrEqualToScriptPart();
            htOperators[">"] = new GreaterThanScriptPart();
            htOperators["<"] = new LessThanScriptPart();
            htOperators["=="] = new EqualToScriptPart();
            htOperators["!="] = new NotEqualToScriptPart();
            htOperators[StringEvaluateTag] = new StringCompareScriptPart();
            sm_OperatorsToScriptPart = htOperators;
            System.Collections.Hashtable htSigns = new System.Collections.Hashtable();
            htSigns["-"] = new NegateScriptPart();
            htSigns["+"] = new PosateScriptPart();
            sm_NegatePosateScriptPartStarters = htSigns;
        }

        /// <summary>Prefix written before the parts of an automatically named function.</summary>
        protected string m_UnparseHelperAutoNamePrefix;

        /// <summary>The operator text this part stands for (",", "GE", "RANDOMCOLOR" ...).</summary>
        protected string Symbol { get; set; }

        protected string FunctionSymbol
        {
            get { return Symbol; }
            set { Symbol = value; }
        }

        protected string FieldFunctionSymbol
        {
            get { return Symbol; }
            set { Symbol = value; }
        }

        private DataTypes m_DataType = DataTypes.Unknown;
        private string m_strContent;

        /// <summary>The plain value held by this part.</summary>
        public object ValueDataObject
        {
            get { return Value; }
            set { Value = value; }
        }

        public DataTypes DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }

        /// <summary>The parsed script this part evaluates, when it is scripted.</summary>
        public object ValueDataExpressionStack { get; set; }

        /// <summary>True when the value is a script to evaluate rather than a plain value.</summary>
        public bool ScriptedParameter { get; set; }

        /// <summary>The member name a sub part of an And / Or group refers to.</summary>
        public string Parameter { get; set; }

        public ValueGroupingModes ValueGroupingMode { get; set; }

        public System.Collections.Generic.List<ScriptPart> SubPartsList
        {
            get { return SubScriptParts; }
            set { SubScriptParts = value; }
        }

        /// <summary>The text of a text command's content, as written in the form.</summary>
        public string Content
        {
            get { return m_strContent ?? Convert.ToString(Value, CultureInfo.InvariantCulture); }
            set { m_strContent = value; }
        }

        public TextContent.ContentTypes ContentType { get; set; }

        /// <summary>The first operand of a two-operand part (a null value when it has none).</summary>
        protected ScriptPart _Part1
        {
            get { return GetLeftHandSide(); }
        }

        /// <summary>The second operand of a two-operand part (a null value when it has none).</summary>
        protected ScriptPart _Part2
        {
            get { return GetRightHandSide(); }
        }

        protected ScriptPart GetLeftHandSide()
        {
            return (GetSubScriptPartCount() > 0) ? SubScriptParts[0] : new ScriptPart();
        }

        protected ScriptPart GetRightHandSide()
        {
            return (GetSubScriptPartCount() > 1) ? SubScriptParts[1] : new ScriptPart();
        }

        /// <summary>Writes a two-operand part as name(first, second).</summary>
        protected bool _UnParseBinaryHelper(System.Text.StringBuilder a_sbValue, string a_strName)
        {
            a_sbValue.Append(a_strName).Append('(');
            GetLeftHandSide().UnParseHelper(a_sbValue);
            a_sbValue.Append(", ");
            GetRightHandSide().UnParseHelper(a_sbValue);
            a_sbValue.Append(')');
            return GetSubScriptPartCount() > 0;
        }

        /// <summary>The values of the given parts, calculated in list order.</summary>
        protected object[] CalculateValuesOfSubScriptParts(EngineNavigation a_Navigation, System.Collections.Generic.List<ScriptPart> a_Parts)
        {
            object[] aValues = new object[a_Parts.Count];
            for (int i = 0; i < a_Parts.Count; i++)
                aValues[i] = a_Parts[i].CalculateValue(a_Navigation);
            return aValues;
        }

        /// <summary>The part's script text (a_strDefault when it has none).</summary>
        public string GetCommandText(bool a_bAddBracketsIfNotSimpleValue, string a_strDefault)
        {
            string str = UnParse(a_bAddBracketsIfNotSimpleValue);
            return string.IsNullOrEmpty(str) ? a_strDefault : str;
        }

        /// <summary>The number of sub parts (arguments) of the part.</summary>
        public int NumParts
        {
            get { return GetSubScriptPartCount(); }
        }

        public ScriptPart this[int a_iIndex]
        {
            get { return SubScriptParts[a_iIndex]; }
        }

        /// <summary>Runs the part as a statement (its value is not used).</summary>
        public object Execute()
        {
            return CalculateValue(new EngineNavigation());
        }

        public object Clone()
        {
            ScriptPart sp = (ScriptPart)MemberwiseClone();
            sp.ID = Guid.NewGuid();
            if (SubScriptParts != null)
            {
                sp.m_SubScriptParts = null;
                foreach (ScriptPart sub in SubScriptParts)
                    sp.AddSubScriptPart((ScriptPart)sub.Clone());
            }
            return sp;
        }

        public void CopyFrom(ScriptPart a_From)
        {
            Value = a_From.Value;
            RootSystemType = a_From.RootSystemType;
            m_DataType = a_From.m_DataType;
            m_strContent = a_From.m_strContent;
            ValueDataExpressionStack = a_From.ValueDataExpressionStack;
            ScriptedParameter = a_From.ScriptedParameter;
            Parameter = a_From.Parameter;
            ValueGroupingMode = a_From.ValueGroupingMode;
            ContentType = a_From.ContentType;
            SubScriptParts = a_From.SubScriptParts;
        }

        /// <summary>The text an attribute holding this part is saved as: its script, unbracketed.</summary>
        public static string ScriptPartToStringForXml(ScriptPart a_ScriptPart)
        {
            if (a_ScriptPart == null)
                return null;
            return a_ScriptPart.UnParse(false);
        }

        /// <summary>
        /// Converts a value (often text from a form) to the type asked for: numbers with the
        /// invariant culture, enums by name, colours by name or #RRGGBB.
        /// </summary>
        public static object ConvertStringToValueType(Type a_Type, object a_Value)
        {
            if (a_Value == null || a_Type == null || a_Type.IsInstanceOfType(a_Value))
                return a_Value;
            string str = Convert.ToString(a_Value, CultureInfo.InvariantCulture).Trim();
            if (a_Type.IsEnum)
                return Enum.Parse(a_Type, str.Substring(str.LastIndexOf('.') + 1), true);
            if (a_Type == typeof(Color))
                return ColorTranslator.FromHtml(str);
            if (a_Type == typeof(bool))
            {
                double d;
                if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return d != 0.0;
                return str.Equals("true", StringComparison.OrdinalIgnoreCase) || str.Equals("yes", StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ChangeType(str, a_Type, CultureInfo.InvariantCulture);
        }
    }
}
