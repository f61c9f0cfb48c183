/*
 * Parses report script text into a tree of ScriptPart nodes, evaluates that tree, and writes it
 * back out as text. Parse first tries to read the whole text as one built-in function call.
 * Failing that, ParseExpression reads the text into a flat list of values, operators, bracket
 * groups and calls, and ReportEngine.AssimilateScriptParts joins that list into one tree. The
 * Calculate* methods evaluate a part through the virtual CalculateValueHelper and convert the
 * result, falling back to a caller's default when the part is null. The two static operator tables
 * are shared by every parse and must be assigned through their properties before parsing. The
 * subclasses here write function calls as Name(args) and compute Log10, Ceiling, IsFieldEmpty and
 * FormatNumber over their sub parts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using ReportLibrary.Utilities;
using System.Drawing;
using System.Reflection;
using ReportLibrary.Engines;
using System.Xml;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public partial class ScriptPart
    {
        /// <summary>
        /// Maps operator text to a sample part. Parsing never hands out the stored object; it
        /// builds a new instance of the stored object's runtime type for each match.
        /// </summary>
        private   static Hashtable           sm_OperatorsToScriptPart             = null;
        private   static object              sm_OperatorsToScriptPartLock         = new Object();
        /// <summary>
        /// Maps the first character of a sign to a sample part of the sign's type. It is used only
        /// where a sign cannot be a binary operator, and IsNegateOrPosate uses it too.
        /// </summary>
        private   static Hashtable           sm_NegatePosateScriptPartStarters    = null;
        private   static char[]              sm_cSingleCharOperatorPrefixes       = null;
        private   static char[]              sm_cEquationSplitters                = null;

        /// <summary>
        /// A new Guid is given by every constructor, so two parts with equal text still have
        /// different IDs.
        /// </summary>
        private Guid m_gID = Guid.Empty;
        /// <summary>
        /// Set by AddSubScriptPart, and for the first child only by the SubScriptParts setter.
        /// </summary>
        private ScriptPart m_ParentScriptPart = null;
        /// <summary>
        /// Passed down while parsing: each new part takes the root type of the part read just
        /// before it, or the caller's type at the start.
        /// </summary>
        private Type m_RootSystemType = null;
        /// <summary>
        /// The literal of a leaf part. The base CalculateValueHelper returns it unchanged, and the
        /// base UnParseHelper writes it out.
        /// </summary>
        private object m_Value = null;
        /// <summary>
        /// Stays null until the first AddSubScriptPart, so code reads the count through
        /// GetSubScriptPartCount, which treats null as zero children.
        /// </summary>
        private List<ScriptPart> m_SubScriptParts = null;
        /// <summary>
        /// -1 means unset. Any other value is pushed down to all descendants by the property
        /// setters.
        /// </summary>
        private int m_iOrderOfOperationPriority = -1;
        /// <summary>
        /// Set to true on sign, operator, bracket, function-call and comma-function parts as
        /// ParseExpression reads them.
        /// </summary>
        private bool m_bOriginatedFromOperator = false;
        private bool m_bSkipInOrdering = false;
        /// <summary>
        /// '\0' means no character. Otherwise UnParseHelper writes this character once before the
        /// part's text and once after it.
        /// </summary>
        private char m_cSurroundWithCharacterOnExport = '\0';


        /// <summary>
        /// Read by FunctionBaseScriptPart.UnParseHelper to choose the argument separator: with RTF
        /// on it is a backslash followed by a comma, otherwise a plain comma.
        /// </summary>
        protected bool m_bUseRtf = false;

        private static Dictionary<string, ConstructorInfo> contentTypes = null;

        /// <summary>
        /// Decides whether text is a number written with brackets, dots, signs or spaces. It strips
        /// those characters and checks that only digits remain. Numeric text comes back trimmed but
        /// otherwise as given; anything else comes back with those characters removed. For example,
        /// " (1.5) " returns "(1.5)" because "15" is all digits, while "a-b" returns "ab". Empty or
        /// all-space input leaves nothing to test, so it counts as numeric and returns "".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string CalculateNumericOrStringValue(string a_strValue)
        {
            string strNumericValue = a_strValue.Trim();
            string strNonNumericValue = strNumericValue.Replace("(", "");
            strNonNumericValue = strNonNumericValue.Replace(")", "");
            strNonNumericValue = strNonNumericValue.Replace(".", "");
            strNonNumericValue = strNonNumericValue.Replace("+", "");
            strNonNumericValue = strNonNumericValue.Replace("-", "");
            strNonNumericValue = strNonNumericValue.Replace(" ", "");
            bool bNumeric = true;
            for (int iStringPos = 0; iStringPos < strNonNumericValue.Length; ++iStringPos)
            {
                char cCurChar = strNonNumericValue[iStringPos];
                switch (cCurChar)
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        break;
                    default:
                        bNumeric = false;
                        // Setting the index to the length ends the loop at the first non-digit;
                        // one such character is enough to decide.
                        iStringPos = strNonNumericValue.Length;
                        break;
                }
            }

            return bNumeric ? strNumericValue : strNonNumericValue;
        }

        /// <summary>
        /// Makes an empty leaf: no value, no parent, no children and no root type. The property
        /// setters are used, and a priority of -1 pushes nothing down.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ScriptPart()
        {
            ID = Guid.NewGuid();
            ParentScriptPart = null;
            Value = null;
            RootSystemType = null;
            SubScriptParts = null;
            OrderOfOperationPriority = -1;
            UseRtf = false;
        }

        /// <summary>
        /// Makes a leaf holding the given literal as its Value. Parent, children and root type
        /// start empty, and the priority is the unset -1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ScriptPart(object a_Value)
        {
            ID = Guid.NewGuid();
            ParentScriptPart = null;
            Value = a_Value;
            RootSystemType = null;
            SubScriptParts = null;
            OrderOfOperationPriority = -1;
            UseRtf = false;
        }

        /// <summary>
        /// Like the one-argument constructor, but also records the root type that later parsing
        /// passes on to the next part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ScriptPart(object a_Value, Type a_RootSystemType)
        {
            ID = Guid.NewGuid();
            ParentScriptPart = null;
            Value = a_Value;
            RootSystemType = a_RootSystemType;
            SubScriptParts = null;
            OrderOfOperationPriority = -1;
            UseRtf = false;
        }

        /// <summary>
        /// Returns zero both when the child list was never made and when it is empty.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetSubScriptPartCount()
        {
            return (SubScriptParts == null) ? 0 : SubScriptParts.Count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return UnParse(true);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool HasNullValue(ReportEngine a_ReportEngine)
        {
            // A part with sub parts (an operator or a function call) has the value it calculates.
            return (Value == null) && (GetSubScriptPartCount() == 0);
        }

        /// <summary>
        /// The evaluation hook that subclasses override. The base returns the stored literal, and
        /// every typed CalculateValueAs* method gets its raw result from here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            return Value;
        }

        /// <summary>
        /// A leaf returns its Value directly without calling the override. A subclass that computes
        /// its result therefore gets its Value back when it has no children; for example, an
        /// IsFieldEmptyScriptPart with no children returns null here, not false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object CalculateValueAsAutoType(EngineNavigation a_Navigation)
        {
            return GetSubScriptPartCount() == 0 ? Value : CalculateValueHelper(a_Navigation);
        }

        /// <summary>
        /// Always goes through the override, even for leaves, unlike CalculateValueAsAutoType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object CalculateValue(EngineNavigation a_Navigation)
        {
            return CalculateValueHelper(a_Navigation);
        }

        /// <summary>
        /// All the typed getters below follow one pattern. If HasNullValue says the part is null,
        /// the default is returned without evaluating. Otherwise the part is evaluated, and a null
        /// result also gives the default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string CalculateValueAsString(EngineNavigation a_Navigation, string a_Default)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? objValue.ToString() : a_Default;
        }

        /// <summary>
        /// The last argument passed to Utility.ConvertToPoints is Points for string results and
        /// Inches for any other type. CalculateValueAsDoubleInch passes the opposite pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double CalculateValueAsDoublePoints(EngineNavigation a_Navigation, double a_Default, Utility.MeasurementUnits a_DefaultMeasurementUnit)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? Utility.ConvertToPoints(objValue.ToString(), a_Default, a_DefaultMeasurementUnit, ((objValue is string) ? Utility.MeasurementUnits.Points : Utility.MeasurementUnits.Inches)) : a_Default;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double CalculateValueAsDoubleInch(EngineNavigation a_Navigation, double a_Default, Utility.MeasurementUnits a_DefaultMeasurementUnit)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? Utility.ConvertToInches(objValue.ToString(), a_Default, a_DefaultMeasurementUnit, ((objValue is string) ? Utility.MeasurementUnits.Inches : Utility.MeasurementUnits.Points)) : a_Default;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double CalculateValueAsDouble(EngineNavigation a_Navigation, double a_Default)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? Convert.ToDouble(objValue) : a_Default;
        }

        /// <summary>
        /// Convert.ToInt16 rounds fractional values to the nearest even number, so 2.5 gives 2 and
        /// 3.5 gives 4. It throws OverflowException beyond the range -32768 to 32767.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public short CalculateValueAsInt16(EngineNavigation a_Navigation, short a_Default)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? Convert.ToInt16(objValue) : a_Default;
        }

        /// <summary>
        /// Rounds fractions the same way as Convert.ToInt16, so 2.5 gives 2, and throws
        /// OverflowException outside the Int32 range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CalculateValueAsInt32(EngineNavigation a_Navigation, int a_Default)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? Convert.ToInt32(objValue) : a_Default;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long CalculateValueAsInt64(EngineNavigation a_Navigation, long a_Default)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? Convert.ToInt64(objValue) : a_Default;
        }

        /// <summary>
        /// ColorTranslator.FromHtml accepts "#RRGGBB" forms and known color names, such as
        /// "#FF0000" or "Red".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Color CalculateValueAsColor(EngineNavigation a_Navigation, Color a_Default, bool a_bAsPrinter)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? ColorTranslator.FromHtml(Convert.ToString(objValue)) : a_Default;
        }

        /// <summary>
        /// The result is cast straight to string, so a result of any other type throws
        /// InvalidCastException. Enum.Parse then needs an exact HatchStyle member name and throws
        /// ArgumentException for unknown text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Drawing.Drawing2D.HatchStyle CalculateValueAsHatchStyle(EngineNavigation a_Navigation, System.Drawing.Drawing2D.HatchStyle a_Default)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return objValue != null ? (System.Drawing.Drawing2D.HatchStyle)Enum.Parse(typeof(System.Drawing.Drawing2D.HatchStyle), (string)objValue) : a_Default;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool CalculateValueAsBoolean(EngineNavigation a_Navigation, bool a_Default)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? Convert.ToBoolean(objValue) : a_Default;
        }

        /// <summary>
        /// A null a_Type converts the value to its own runtime type. The conversion itself is done
        /// by ConvertStringToValueType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object CalculateValueAsObjectOfType(EngineNavigation a_Navigation, object a_Default, Type a_Type)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? ScriptPart.ConvertStringToValueType((a_Type == null) ? objValue.GetType() : a_Type, objValue) : a_Default;
        }

        /// <summary>
        /// Works like CalculateValueAsObjectOfType, but returns null instead of a caller's default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object CalculateValueAsType(EngineNavigation a_Navigation, Type a_Type)
        {
            if (HasNullValue(a_Navigation.Engine))
                return null;
            object objValue = CalculateValueHelper(a_Navigation);
            return objValue != null ? ScriptPart.ConvertStringToValueType((a_Type == null) ? objValue.GetType() : a_Type, objValue) : null;
        }

        /// <summary>
        /// The result goes through Convert.ToString, and Enum.Parse accepts comma-separated flag
        /// names, so "Bold, Italic" gives both styles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FontStyle CalculateValueAsFontStyle(EngineNavigation a_Navigation, FontStyle a_Default)
        {
            if (HasNullValue(a_Navigation.Engine))
                return a_Default;
            object objValue = CalculateValueHelper(a_Navigation);
            return (objValue != null) ? (FontStyle)Enum.Parse(typeof(FontStyle), Convert.ToString(objValue)) : a_Default;
        }

        /// <summary>
        /// Removes whitespace outside quoted runs and keeps it inside them. For example, with '"'
        /// as the quote, the text  "a b"  + x  (with surrounding spaces) becomes "a b"+x. A quote
        /// left open keeps everything after it unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string TrimWhiteSpaceOutSideQuotedText(string a_strValue, char a_cQuoteChar)
        {
            bool bInQuotedText = false;
            StringBuilder sbTrimmed = new StringBuilder();
            for (int iPos = ParseHelperLib.MoveToFirstNonWhiteSpace(a_strValue, 0); iPos < a_strValue.Length; ++iPos)
            {
                char cCurChar = a_strValue[iPos];
                if (cCurChar == a_cQuoteChar)
                {
                    // An opening quote starts a quoted run. The quote character itself is appended
                    // below, because the run is now open.
                    if (bInQuotedText == false)
                    {
                        ParseHelperLib.TrimWhiteSpaceOffEnd(sbTrimmed);
                        bInQuotedText = true;
                    }
                    else
                    {
                        // A closing quote is appended, and then the scan jumps past any spaces
                        // that follow. The next character is handled in this same pass by the
                        // unquoted branch below, so the loop's ++iPos does not skip it.
                        sbTrimmed.Append(a_cQuoteChar);
                        bInQuotedText = false;
                        iPos = ParseHelperLib.MoveToFirstNonWhiteSpace(a_strValue, ++iPos);
                        // Reaching the end after a closing quote returns at once, because
                        // a_strValue[iPos] would be out of range.
                        if (iPos == a_strValue.Length)
                            return sbTrimmed.ToString();
                        cCurChar = a_strValue[iPos];
                    }
                }
                if (bInQuotedText)
                    sbTrimmed.Append(cCurChar);
                else
                {
                    // Whitespace outside quotes is never appended.
                    if (Char.IsWhiteSpace(cCurChar))
                        continue;
                    sbTrimmed.Append(cCurChar);
                }
            }
            return sbTrimmed.ToString();
        }

        static readonly char[] WhiteSpaceCharacters = new char[] { ' ', '\r', '\n', '\t', '\f', '\v', '\b', '\a', '\t' };
        
        /// <summary>
        /// The shared operator table read by CreateScriptPartFromOperator. It has to be assigned
        /// before any expression containing operators is parsed.
        /// </summary>
        public static Hashtable OperatorsToScriptPart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return sm_OperatorsToScriptPart;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                sm_OperatorsToScriptPart = value;
            }
        }

        /// <summary>
        /// The shared sign table. It is read while parsing and by IsNegateOrPosate, so it must be
        /// assigned before either runs.
        /// </summary>
        public static Hashtable NegatePosateScriptPartStarters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return sm_NegatePosateScriptPartStarters;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                sm_NegatePosateScriptPartStarters = value;
            }
        }

        /// <summary>
        /// Reads one sign or operator from the front of ar_strOperator and removes that text
        /// through the ref parameter. It returns a new part of the matched type, or null with the
        /// text unchanged when nothing matches.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static ScriptPart CreateScriptPartFromOperator(ref string ar_strOperator, ScriptPart a_PreviousPart)
        {
            // Where no value comes before it (at the start, or after an operator or another sign),
            // a sign cannot be a binary operator: it is the sign of the value after it (Negate or
            // Posate). A lone sign leaves nothing, so null is returned. Both tables must have been
            // assigned through the static properties before parsing, or these lookups throw.
            if (a_PreviousPart == null || ReportEngine.IsOpenOperator(a_PreviousPart) || ReportEngine.IsOpenSign(a_PreviousPart))
            {
                // Only the first character is looked up. The Hashtable indexer gives null for a
                // missing key, and the code then falls through to the operator search.
                object objSign = sm_NegatePosateScriptPartStarters[ar_strOperator.Substring(0, 1)];
                if (objSign != null)
                {
                    ar_strOperator = ar_strOperator.Substring(1);
                    // The sign character has already been removed from the caller's text, so a
                    // sign followed only by spaces consumes the sign and produces no part.
                    if (String.IsNullOrEmpty(ar_strOperator.Trim()))
                        return null;
                    // Builds a new part of the same type as the table entry, which needs a public
                    // parameterless constructor.
                    ScriptPart spSign = Activator.CreateInstance(objSign.GetType()) as ScriptPart;
                    spSign.OriginatedFromOperator = true;
                    return spSign;
                }
            }

            // Tries the longest prefix first, then shorter ones. For example, if the table held
            // both "<" and "<=", the text "<= 5" would test "<= 5", then "<= ", then "<=", which
            // matches before "<" is tried. A longer operator therefore always wins over its own
            // prefix.
            int iOperatorLength = ar_strOperator.Length;
            while (iOperatorLength > 0)
            {
                object objScriptPart = OperatorsToScriptPart[ar_strOperator.Substring(0, iOperatorLength)];
                // A named operator (a function name) is no operator at the start of a longer word.
                if (objScriptPart != null && Char.IsLetter(ar_strOperator[0]) && iOperatorLength < ar_strOperator.Length
                    && (Char.IsLetterOrDigit(ar_strOperator[iOperatorLength]) || ar_strOperator[iOperatorLength] == '_'))
                    objScriptPart = null;
                if (objScriptPart != null)
                {
                    // Removes the matched operator from the caller's text, so ParseExpression goes
                    // on from the character after it.
                    ar_strOperator = ar_strOperator.Remove(0, iOperatorLength);
                    System.Type SystemType = objScriptPart.GetType();
                    ScriptPart spNew = Activator.CreateInstance(SystemType) as ScriptPart;
                    if (spNew != null)
                        spNew.OriginatedFromOperator = true;

                    return spNew;
                }
                --iOperatorLength;
            }

            return null;
        }

        /// <summary>
        /// Turns one trimmed piece of text into a leaf. Empty text gives null. A leading digit or
        /// '.' gives a NumericScriptPart, and any other text gives a WordScriptPart if no quote
        /// character is found and a StringScriptPart if one is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static ScriptPart ParseContent(string a_strContent, Type a_RootSystemType)
        {
            string strContent = a_strContent.Trim();
            if (String.IsNullOrEmpty(strContent))
                return null;

            char cQuoteCharacter = ParseReportLib.GetQuoteCharacterFromText(strContent);
            if (cQuoteCharacter != '\0')
                strContent = ParseHelperLib.TrimWhiteSpaceAndSurroundingCharacterOffEnd(strContent, cQuoteCharacter);

            // If nothing is left after trimming, the result is still an empty StringScriptPart
            // that carries the quote character, not null.
            if (strContent.Length == 0)
                return new StringScriptPart(null, String.Empty, cQuoteCharacter, a_RootSystemType);

            // This test only looks at the first character and runs on the trimmed text whether or
            // not a quote was found. So ".5" and "12abc" both become NumericScriptPart.
            if (Char.IsDigit(strContent[0]) || strContent[0] == '.')
                return new NumericScriptPart(strContent, a_RootSystemType);

            // A quoted value keeps two forms of the text: the raw argument with whitespace outside
            // quotes removed, and the trimmed content.
            return cQuoteCharacter == '\0' ? new WordScriptPart(strContent, a_RootSystemType) 
                                           : new StringScriptPart(ScriptPart.TrimWhiteSpaceOutSideQuotedText(a_strContent, cQuoteCharacter), strContent, cQuoteCharacter, a_RootSystemType);
        }

        /// <summary>
        /// Writes a leaf's text into the builder: the surround character, then Value, then the
        /// surround character again. A null Value appends nothing, and the base version always
        /// returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool UnParseHelper(StringBuilder a_sbValue)
        {
            if (m_cSurroundWithCharacterOnExport != '\0')
                a_sbValue.Append(m_cSurroundWithCharacterOnExport);

            a_sbValue.Append(Value);

            if (m_cSurroundWithCharacterOnExport != '\0')
                a_sbValue.Append(m_cSurroundWithCharacterOnExport);

            return true;
        }

        /// <summary>
        /// Writes the part through the overridable UnParseHelper and returns the text. ToString
        /// uses the same path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string UnParse(bool a_bAddBracketsIfNotSimpleValue)
        {
            StringBuilder sbValue = new StringBuilder();
            UnParseHelper(sbValue);
            return sbValue.ToString();
        }

        /// <summary>
        /// Stores the part's unparsed text as an attribute, which Utility.AddAttributeNode adds to
        /// a_XmlNode. It always returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddToXmlNodeAsXmlAttribute(XmlDocument a_Document, string a_strXmlAttributeName, XmlNode a_XmlNode, bool a_bExcludeBrackets)
        {
            XmlAttribute xaLabelBinding = Utility.AddAttributeNode(a_Document, a_XmlNode, a_strXmlAttributeName);
            xaLabelBinding.Value = a_bExcludeBrackets ? UnParse(false) : UnParse(true);
            return true;
        }

        /// <summary>
        /// True only for a leaf that is not nested in another part.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool IsSimpleValue()
        {
            return (GetSubScriptPartCount() == 0) && (ParentScriptPart == null);
        }

        /// <summary>
        /// Parses without forcing brackets.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ScriptPart Parse(string a_strValue, Type a_RootSystemType)
        {
            return ScriptPart.Parse(a_strValue, a_RootSystemType, false);
        }

        /// <summary>
        /// Null or empty text gives null. A whole-text function call is tried before the brackets
        /// are added, so a_bForceBrackets only affects text that is not a single call. For example,
        /// "a+b" becomes "(a+b)", while text already surrounded by brackets is left as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static ScriptPart Parse(string a_strValue, Type a_RootSystemType, bool a_bForceBrackets)
        {
            if (String.IsNullOrEmpty(a_strValue))
                return null;

            // Tried first on the whole text, so a text that is one call never reaches the
            // tokenizer.
            FunctionBaseScriptPart spFunctionBase = ParseFunctionCall(a_strValue, a_RootSystemType);
            if (spFunctionBase != null)
                return spFunctionBase;

            if (a_bForceBrackets && !ParseHelperLib.IsBracketSurroundedText(a_strValue))
                a_strValue = "(" + a_strValue + ")";

            return ParseExpression(a_strValue, a_RootSystemType);
        }

        /// <summary>
        /// The text as one call of a built-in one-parameter function ("Sqrt(Area)"), or null.
        /// </summary>
        private static FunctionBaseScriptPart ParseFunctionCall(string a_strValue, Type a_RootSystemType)
        {
            // The recognisers run in a fixed order and the first non-null result wins. Where two
            // of them could match the same text, moving one changes which part is built.
            FunctionBaseScriptPart spFunctionBase = ParseHelperLib.ParseHelper_Func1Params_Simple(ParseHelperLib.ParseHelper_Func1Params_BracketOnly, ParseReportLib.ParseReportHelper_IsFieldEmpty_Func1Params_Simple, a_strValue, a_RootSystemType, true);
            if (spFunctionBase != null)
                return spFunctionBase;

            spFunctionBase = ParseHelperLib.ParseHelper_Func1Params_Simple(ParseHelperLib.ParseHelper_Func1Params_BracketOnly, ParseReportLib.ParseReportHelper_Log10_Func1Params_Simple, a_strValue, a_RootSystemType, true);
            if (spFunctionBase != null)
                return spFunctionBase;

            spFunctionBase = ParseHelperLib.ParseHelper_Func1Params_Simple(ParseHelperLib.ParseHelper_Func1Params_BracketOnly, ParseReportLib.ParseReportHelper_Ceiling_Func1Params_Simple, a_strValue, a_RootSystemType, true);
            if (spFunctionBase != null)
                return spFunctionBase;

            spFunctionBase = ParseHelperLib.ParseHelper_Func1Params_Simple(ParseHelperLib.ParseHelper_Func1Params_BracketOnly, ParseReportLib.ParseReportHelper_FormatNumber_Func1Params_Simple, a_strValue, a_RootSystemType, true);
            if (spFunctionBase != null)
                return spFunctionBase;

            // The last fallback, ParseReportHelper_PlainText, is tried only after every
            // named-function recogniser has returned null.
            spFunctionBase = ParseHelperLib.ParseHelper_Func1Params_Simple(ParseHelperLib.ParseHelper_Func1Params_BracketOnly, ParseReportLib.ParseReportHelper_Sqrt_Func1Params_Simple, a_strValue, a_RootSystemType, true)
                          ?? ParseHelperLib.ParseHelper_Func1Params_Simple(ParseHelperLib.ParseHelper_Func1Params_BracketOnly, ParseReportLib.ParseReportHelper_Exp_Func1Params_Simple, a_strValue, a_RootSystemType, true)
                          ?? ParseHelperLib.ParseHelper_Func1Params_Simple(ParseHelperLib.ParseHelper_Func1Params_BracketOnly, ParseReportLib.ParseReportHelper_SetFocusToField_Func1Params_Simple, a_strValue, a_RootSystemType, true)
                          ?? ParseHelperLib.ParseHelper_Func1Params_Simple(ParseHelperLib.ParseHelper_Func1Params_BracketOnly, ParseReportLib.ParseReportHelper_Named_Func1Params_Simple, a_strValue, a_RootSystemType, true)
                          ?? ParseReportLib.ParseReportHelper_PlainText(a_strValue);
            return spFunctionBase;
        }

        /// <summary>
        /// Reads the text into a flat list of parts in source order (values, operators, bracket
        /// groups, function calls), which the engine turns into one tree.
        /// </summary>
        private static ScriptPart ParseExpression(string a_strValue, Type a_RootSystemType)
        {
            int iOrderOfLevel = 0;
            List<ScriptPart> lsScriptParts = new List<ScriptPart>();

            // Holds the priority given to each part read at this depth. It starts with -1, the
            // unset value, and parts read here take the value on top.
            Stack<int> sOrderOfOperationLevelStack = new Stack<int>();
            sOrderOfOperationLevelStack.Push(-1);

            // The last part read. Its RootSystemType is the type passed on to the next part.
            ScriptPart spPrevious = null;
            // The StringScriptPart being built from neighbouring plain-text pieces. Every
            // operator, sign or call that is read closes it by setting it to null.
            ScriptPart spCurrentStringContainer = null;
            // iPos is moved forward by the branches below, some of them through ref helpers, and
            // a_strValue itself is shortened when operators are read.
            for (int iPos = 0; iPos < a_strValue.Length; )
            {
                char cCurChar = a_strValue[iPos];
                if (Char.IsWhiteSpace(cCurChar))
                {
                    ++iPos;
                    continue;
                }

                if (cCurChar == '(')
                {
                    int iEndMatchingCharPos = ParseHelperLib.MoveToEndMatchingChar(a_strValue, iPos, '(', ')');
                    // A '(' with no matching ')' stops the scan, and the parts read so far are
                    // still joined into a tree.
                    if (iEndMatchingCharPos == -1)
                        break;

                    // A bracket closes any open text container. If nothing came before, the loop
                    // continues without moving iPos, so the next pass sees the same '(' with the
                    // container closed and parses the bracket group.
                    if (spCurrentStringContainer != null)
                    {
                        spCurrentStringContainer = null;
                        if (spPrevious == null)
                        {
                            continue;
                        }
                    }

                    // The text inside the brackets is parsed again through Parse, so it may be a
                    // single call or a whole expression. Its root type comes from the part before
                    // it.
                    ScriptPart spBracketScriptPart = ScriptPart.Parse(a_strValue.Substring(iPos+1, iEndMatchingCharPos - (iPos + 1)).Trim(), (spPrevious == null) ? a_RootSystemType : spPrevious.RootSystemType, false);
                    // Empty brackets such as "()" parse to null and are skipped over without
                    // adding a part.
                    if (spBracketScriptPart == null)
                    {
                        iPos = iEndMatchingCharPos + 1;
                        continue;
                    }
                    spBracketScriptPart.OrderOfOperationPriority = sOrderOfOperationLevelStack.Peek();
                    spBracketScriptPart.OriginatedFromOperator = true;
                    lsScriptParts.Add(spBracketScriptPart);
                    spPrevious = spBracketScriptPart;
                    iPos = iEndMatchingCharPos + 1;
                    continue;
                }

                // A call of a built-in one-parameter function inside the text ("Sqrt(Area) + 1") is
                // one value.
                int iName = iPos;
                // Scans a run of letters, digits and '_'. It counts as a call only if the run is
                // not empty and is followed at once by '(' that has a matching ')'. For
                // "Sqrt(Area) + 1" at position 0, the name runs to 4, the bracket closes at 9, and
                // "Sqrt(Area)" is handed to ParseFunctionCall.
                while (iName < a_strValue.Length && (Char.IsLetterOrDigit(a_strValue[iName]) || a_strValue[iName] == '_'))
                    ++iName;
                int iCallEnd = (iName > iPos && iName < a_strValue.Length && a_strValue[iName] == '(') ? ParseHelperLib.MoveToEndMatchingChar(a_strValue, iName, '(', ')') : -1;
                FunctionBaseScriptPart spCall = (iCallEnd > 0) ? ParseFunctionCall(a_strValue.Substring(iPos, iCallEnd + 1 - iPos), (spPrevious == null) ? a_RootSystemType : spPrevious.RootSystemType) : null;
                if (spCall != null)
                {
                    spCurrentStringContainer = null;
                    spCall.OrderOfOperationPriority = sOrderOfOperationLevelStack.Peek();
                    spCall.OriginatedFromOperator = true;
                    lsScriptParts.Add(spCall);
                    spPrevious = spCall;
                    iPos = iCallEnd + 1;
                    continue;
                }

                // Tries a two-argument function written with a comma, using the previous part.
                // When it matches, the helper moves iPos forward by ref.
                ScriptPart spSeparatedFunction = ParseHelperLib.ParseHelper_Func2Params_Simple(ParseHelperLib.ParseHelper_Func2Params_Comma, spPrevious, a_strValue, spPrevious == null ? a_RootSystemType : spPrevious.RootSystemType, ref iPos);
                if (spSeparatedFunction != null)
                {
                    spPrevious = spSeparatedFunction;
                    spSeparatedFunction.OrderOfOperationPriority = sOrderOfOperationLevelStack.Peek();
                    spSeparatedFunction.OriginatedFromOperator = true;
                    lsScriptParts.Add(spSeparatedFunction);
                    continue;
                }

                // Operator matching edits a_strValue by ref, removing the matched text from its
                // front.
                // Operators are matched at the front of the text, so the skipped spaces go first.
                if (iPos > 0) { a_strValue = a_strValue.Substring(iPos); iPos = 0; }
                // The part read last tells a sign from a binary operator.
                ScriptPart spNew = ScriptPart.CreateScriptPartFromOperator(ref a_strValue, (lsScriptParts.Count > 0) ? lsScriptParts[lsScriptParts.Count - 1] : null);
                if (spNew != null)
                {
                    spCurrentStringContainer = null;
                    spPrevious = spNew;
                    spNew.OrderOfOperationPriority = sOrderOfOperationLevelStack.Peek();
                    lsScriptParts.Add(spNew);
                    continue;
                }

                // Reads a plain-text piece, moving iPos and possibly a_strValue by ref.
                ScriptPart spStringPart = ParseHelperLib.ParseHelper_ContainerString(spCurrentStringContainer, ref a_strValue, (spPrevious == null) ? a_RootSystemType : spPrevious.RootSystemType, ref iPos);
                if (spStringPart != null)
                {
                    // While a container is open, it is the last part in the list, so the new piece
                    // is merged into it instead of being added as a separate part.
                    if (spCurrentStringContainer != null)
                    {
                        StringScriptPart ssPreviousStringPart = (StringScriptPart)lsScriptParts[lsScriptParts.Count - 1];
                        ssPreviousStringPart.AddString(spStringPart);
                        spPrevious = spStringPart;
                        spStringPart.OrderOfOperationPriority = sOrderOfOperationLevelStack.Peek();
                        continue;
                    }

                    spCurrentStringContainer = null;

                    // When the text starts with a plain piece, an empty StringScriptPart is put in
                    // the list before the container.
                    if (spPrevious == null)
                    {
                        spPrevious = new StringScriptPart(null, String.Empty);
                        spPrevious.OrderOfOperationPriority = sOrderOfOperationLevelStack.Peek();
                        lsScriptParts.Add(spPrevious);
                    }

                    spCurrentStringContainer = new StringScriptPart();
                    spCurrentStringContainer.OrderOfOperationPriority = sOrderOfOperationLevelStack.Peek();
                    spCurrentStringContainer.AddSubScriptPart(spStringPart);
                    lsScriptParts.Add(spCurrentStringContainer);
                    continue;
                }
            }
            return ReportEngine.AssimilateScriptParts(lsScriptParts);
        }

        /// <summary>
        /// Creates the child list on first use, appends the child and makes this part its parent. A
        /// null child is stored as it is, and the method always returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddSubScriptPart(ScriptPart a_SubScriptPart)
        {
            if (SubScriptParts == null)
                SubScriptParts = new List<ScriptPart>();
            SubScriptParts.Add(a_SubScriptPart);
            if (a_SubScriptPart != null)
                a_SubScriptPart.ParentScriptPart = this;
            return true;
        }

        /// <summary>
        /// List.Insert places the child before the element now at that index. For example, [A, B]
        /// with position 1 becomes [A, X, B]. Any index outside 0 to Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool AddSubScriptPart(ScriptPart a_SubScriptPart, int a_iInsertAfterPosition)
        {
            if (SubScriptParts == null)
                SubScriptParts = new List<ScriptPart>();
            SubScriptParts.Insert(a_iInsertAfterPosition, a_SubScriptPart);
            if (a_SubScriptPart != null)
                a_SubScriptPart.ParentScriptPart = this;
            return true;
        }

        public Guid ID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_gID;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_gID = value;
            }
        }

        public bool UseRtf
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_bUseRtf;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_bUseRtf = value;
            }
        }

        /// <summary>
        /// The part that holds this one as a child, or null for a root. IsSimpleValue uses it to
        /// tell a standalone leaf from a nested one.
        /// </summary>
        protected ScriptPart ParentScriptPart
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_ParentScriptPart;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_ParentScriptPart = value;
            }
        }

        /// <summary>
        /// The stored literal. CalculateValueAsAutoType returns it directly for leaves.
        /// </summary>
        protected object Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_Value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_Value = value;
            }
        }

        public Type RootSystemType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_RootSystemType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_RootSystemType = value;
            }
        }

        /// <summary>
        /// Replacing the list pushes any set priority down to the new children. It makes this part
        /// the parent of the first child only.
        /// </summary>
        public List<ScriptPart> SubScriptParts
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get 
            { 
                return m_SubScriptParts; 
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected set 
            { 
                // The field is assigned before the count is read, so the loop below walks the new
                // list.
                m_SubScriptParts = value;
                int iContentPartCount = GetSubScriptPartCount();
                if (m_iOrderOfOperationPriority != -1)
                {
                    for (int iSubPart = 0; iSubPart < iContentPartCount; ++iSubPart)
                        SubScriptParts[iSubPart].OrderOfOperationPriority = m_iOrderOfOperationPriority;
                }

                if (iContentPartCount > 0)
                    SubScriptParts[0].ParentScriptPart = this;
            }
        }

        protected virtual string UnParseHelperAutoNamePrefix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return String.Empty;
            }
        }

        protected virtual string UnParseHelperAutoNameSuffix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Setting any value other than -1 passes it to each child, whose own setter passes it on,
        /// so the whole subtree gets it. For example, setting 3 on a part with two children that
        /// each have one child gives all five parts 3. Setting -1 leaves descendants unchanged.
        /// </summary>
        public int OrderOfOperationPriority
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_iOrderOfOperationPriority;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                m_iOrderOfOperationPriority = value;
                int iContentPartCount = GetSubScriptPartCount();
                if (m_iOrderOfOperationPriority != -1)
                {
                    for (int iSubPart = 0; iSubPart < iContentPartCount; ++iSubPart)
                        SubScriptParts[iSubPart].OrderOfOperationPriority = m_iOrderOfOperationPriority;
                }
            }
        }

        /// <summary>
        /// The type a part's result is expected to have. The base says string, and
        /// OneFieldBaseScriptPart says double.
        /// </summary>
        public virtual Type DefaultType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return typeof(string);
            }
        }

        /// <summary>
        /// Marks parts that parsing built from an operator, sign, bracket group or call rather than
        /// from plain text.
        /// </summary>
        public bool OriginatedFromOperator
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_bOriginatedFromOperator; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_bOriginatedFromOperator = value; }
        }

        public bool SkipInOrdering
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return m_bSkipInOrdering; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_bSkipInOrdering = value; }
        }

        /// <summary>
        /// '\0' means nothing is written. Any other character wraps the part's text on both sides
        /// when it is unparsed.
        /// </summary>
        public char SurroundWithCharacterOnExport
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return m_cSurroundWithCharacterOnExport;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { m_cSurroundWithCharacterOnExport = value; }
        }

        /// <summary>
        /// Unparses the part and looks the text up as a key in the sign table, so it throws if that
        /// table was never assigned.
        /// </summary>
        public bool IsNegateOrPosate
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return sm_NegatePosateScriptPartStarters.ContainsKey(ToString());
            }
        }
    }
    /// <summary>
    /// Base for function parts. Its text has the form Prefix(arg, arg…), built from the prefix and
    /// suffix properties of the subclass and the unparsed children.
    /// </summary>
    public class FunctionBaseScriptPart : ScriptPart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FunctionBaseScriptPart()
        {
        }

        /// <summary>
        /// The first child is written without a separator. Each later child gets ", " (with a
        /// backslash before the comma when UseRtf is on). If a suffix exists, the space is dropped
        /// before the last child and " suffix" is written before ')'. With children 3.14159 and 2,
        /// FormatNumber gives "FormatNumber(3.14159, 2)". It returns true only if there was at
        /// least one child.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool UnParseHelper(StringBuilder a_sbValue)
        {
            if (SurroundWithCharacterOnExport != '\0')
                a_sbValue.Append(SurroundWithCharacterOnExport);

            a_sbValue.Append(UnParseHelperAutoNamePrefix);
            int iContentPartCount = GetSubScriptPartCount();
            bool bFirst = true;
            bool bUnParseHelperAutoNameSuffix = (UnParseHelperAutoNameSuffix != String.Empty);
            a_sbValue.Append('(');
            for (int iSubPart = 0; iSubPart < iContentPartCount; ++iSubPart)
            {
                if (bFirst == true)
                {
                    bFirst = false;
                    SubScriptParts[iSubPart].UnParseHelper(a_sbValue);
                    continue;
                }
                StringBuilder sbTemp = new StringBuilder();
                // The separator is trimmed and its space is then added back on its own, so the
                // space can be left out for the last child when a suffix follows.
                string strTemp = (m_bUseRtf) ? @"\, " : ", ";
                strTemp = strTemp.Trim();
                sbTemp.Append(strTemp);
                if (!bUnParseHelperAutoNameSuffix || iSubPart + 1 != iContentPartCount)
                    sbTemp.Append(' ');
                SubScriptParts[iSubPart].UnParseHelper(sbTemp);
                a_sbValue.Append(sbTemp.ToString());
            }

            if (bUnParseHelperAutoNameSuffix)
            {
                a_sbValue.Append(' ');
                a_sbValue.Append(UnParseHelperAutoNameSuffix);
            }

            a_sbValue.Append(')');
            if (SurroundWithCharacterOnExport != '\0')
                a_sbValue.Append(SurroundWithCharacterOnExport);

            return (iContentPartCount > 0);
        }
    }
    /// <summary>
    /// Base for one-argument numeric functions. It evaluates the first child as a double, with 0.0
    /// as the default, and passes it to PerformOneFieldCalculation. Any extra children are ignored.
    /// </summary>
    public class OneFieldBaseScriptPart : FunctionBaseScriptPart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OneFieldBaseScriptPart()
        {
        }

        /// <summary>
        /// Subclasses override this with the real calculation. The base returns 0.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual double PerformOneFieldCalculation(double a_dField)
        {
            return 0.0;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            // A call with no arguments gives 0.0 without calling PerformOneFieldCalculation.
            if (GetSubScriptPartCount() == 0)
                return 0.0;

            ScriptPart siFirst = SubScriptParts[0];
            double dField = siFirst.CalculateValueAsDouble(a_Navigation, 0.0);
            return PerformOneFieldCalculation(dField);
        }

        public override Type DefaultType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return typeof(double);
            }
        }
    }
    /// <summary>
    /// Log10(x). Math.Log10 gives 2 for 100, -Infinity for 0 and NaN for negative values, and these
    /// pass through as the result.
    /// </summary>
    public class Log10ScriptPart : OneFieldBaseScriptPart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Log10ScriptPart()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "Log10"; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override double PerformOneFieldCalculation(double a_dField)
        {
            return Math.Log10(a_dField);
        }
    }
    /// <summary>
    /// IsFieldEmpty(x). It returns true when the argument has no value, as decided by the
    /// argument's own HasNullValue.
    /// </summary>
    public class IsFieldEmptyScriptPart : FunctionBaseScriptPart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public IsFieldEmptyScriptPart()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "IsFieldEmpty"; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            // With no argument the result is false.
            if (GetSubScriptPartCount() == 0)
                return false;

            ScriptPart spValue = SubScriptParts[0];
            // With the base HasNullValue, an argument that has children never counts as empty, so
            // only a leaf with a null Value gives true.
            return spValue.HasNullValue(a_Navigation.Engine);
        }
    }
    /// <summary>
    /// FormatNumber(value, digits). It formats the first child as fixed-point with as many decimals
    /// as the second child gives.
    /// </summary>
    public class FormatNumberScriptPart : FunctionBaseScriptPart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FormatNumberScriptPart()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "FormatNumber"; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            // With fewer than two arguments it returns the double 0.0, not a formatted string.
            if (GetSubScriptPartCount() < 2)
                return 0.0;

            ScriptPart siFirst = SubScriptParts[0];
            double dField = siFirst.CalculateValueAsDouble(a_Navigation, 0.0);

            ScriptPart siSecond = SubScriptParts[1];
            int iNumDigitsAfterDecimalPoint = siSecond.CalculateValueAsInt32(a_Navigation, 0);
            // For 3.14159 and 2 the format is "{0:f2}", which gives "3.14". String.Format uses the
            // current culture's decimal separator, and a negative digit count makes an invalid
            // format string that throws FormatException.
            return String.Format("{0:f" + iNumDigitsAfterDecimalPoint + "}", dField);
        }
    }
    /// <summary>
    /// Ceiling(x). It rounds up to the next whole number, so 2.1 gives 3 and -2.1 gives -2.
    /// </summary>
    public class CeilingScriptPart : OneFieldBaseScriptPart
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CeilingScriptPart()
        {
        }

        protected override string UnParseHelperAutoNamePrefix
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "Ceiling"; }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override double PerformOneFieldCalculation(double a_dField)
        {
            return Math.Ceiling(a_dField);
        }
    }
}
