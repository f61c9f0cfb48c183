using System;
using System.Text;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Utilities
{
    /// <summary>
    /// Splits "Name(parameter)" text into the function name and its parameter text.
    /// </summary>
    public delegate bool Func1ParamsSplitter(string a_strValue, out string ar_strName, out string ar_strParameter);

    /// <summary>
    /// Makes the function part for a name and its parsed parameter, or null when the name is not that function's.
    /// </summary>
    public delegate FunctionBaseScriptPart Func1ParamsCreator(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType);

    /// <summary>
    /// Reads a two-parameter function at ar_iPos; on success ar_iPos moves past it.
    /// </summary>
    public delegate ScriptPart Func2ParamsReader(ScriptPart a_Previous, string a_strValue, Type a_RootSystemType, ref int ar_iPos);

    /// <summary>
    /// Text scanning helpers of the script parser (ScriptPart.Parse).
    /// </summary>
    public static class ParseHelperLib
    {
        public static int MoveToFirstNonWhiteSpace(string a_strValue, int a_iPos)
        {
            while (a_iPos < a_strValue.Length && Char.IsWhiteSpace(a_strValue[a_iPos]))
                ++a_iPos;
            return a_iPos;
        }

        public static void TrimWhiteSpaceOffEnd(StringBuilder a_sb)
        {
            int i = a_sb.Length;
            while (i > 0 && Char.IsWhiteSpace(a_sb[i - 1]))
                --i;
            a_sb.Length = i;
        }

        /// <summary>
        /// Trims whitespace, then one leading and one trailing a_cSurround.
        /// </summary>
        public static string TrimWhiteSpaceAndSurroundingCharacterOffEnd(string a_strValue, char a_cSurround)
        {
            string s = a_strValue.Trim();
            if (s.Length > 0 && s[0] == a_cSurround)
                s = s.Substring(1);
            if (s.Length > 0 && s[s.Length - 1] == a_cSurround)
                s = s.Substring(0, s.Length - 1);
            return s;
        }

        /// <summary>
        /// The index of the a_cClose matching the a_cOpen at a_iPos (text in double quotes is
        /// skipped), or -1.
        /// </summary>
        public static int MoveToEndMatchingChar(string a_strValue, int a_iPos, char a_cOpen, char a_cClose)
        {
            int iDepth = 0;
            bool bQuoted = false;
            for (int i = a_iPos; i < a_strValue.Length; ++i)
            {
                char c = a_strValue[i];
                if (c == '"')
                    bQuoted = !bQuoted;
                else if (bQuoted)
                    continue;
                else if (c == a_cOpen)
                    ++iDepth;
                else if (c == a_cClose && --iDepth == 0)
                    return i;
            }
            return -1;
        }

        public static bool IsBracketSurroundedText(string a_strValue)
        {
            string s = a_strValue.Trim();
            return s.Length > 1 && s[0] == '(' && MoveToEndMatchingChar(s, 0, '(', ')') == s.Length - 1;
        }

        /// <summary>
        /// "Name(parameter)" where the bracket after the name closes at the end of the text.
        /// </summary>
        public static bool ParseHelper_Func1Params_BracketOnly(string a_strValue, out string ar_strName, out string ar_strParameter)
        {
            ar_strName = ar_strParameter = null;
            string s = a_strValue.Trim();
            int iOpen = s.IndexOf('(');
            if (iOpen <= 0 || MoveToEndMatchingChar(s, iOpen, '(', ')') != s.Length - 1)
                return false;
            ar_strName = s.Substring(0, iOpen).Trim();
            foreach (char c in ar_strName)
                if (!Char.IsLetterOrDigit(c) && c != '_')
                    return false;
            ar_strParameter = s.Substring(iOpen + 1, s.Length - iOpen - 2).Trim();
            return true;
        }

        public static FunctionBaseScriptPart ParseHelper_Func1Params_Simple(Func1ParamsSplitter a_Splitter, Func1ParamsCreator a_Creator,
            string a_strValue, Type a_RootSystemType, bool a_bParseParameter)
        {
            if (!a_Splitter(a_strValue, out string strName, out string strParameter))
                return null;
            ScriptPart spParameter = a_bParseParameter ? ScriptPart.Parse(strParameter, a_RootSystemType) : null;
            return a_Creator(strName, spParameter, a_RootSystemType);
        }

        public static ScriptPart ParseHelper_Func2Params_Simple(Func2ParamsReader a_Reader, ScriptPart a_Previous, string a_strValue,
            Type a_RootSystemType, ref int ar_iPos)
        {
            return a_Reader(a_Previous, a_strValue, a_RootSystemType, ref ar_iPos);
        }

        /// <summary>
        /// "Name(first, second)" at ar_iPos, where Name is a function registered in
        /// ScriptPart.OperatorsToScriptPart: the function part with both parsed parameters.
        /// </summary>
        public static ScriptPart ParseHelper_Func2Params_Comma(ScriptPart a_Previous, string a_strValue, Type a_RootSystemType, ref int ar_iPos)
        {
            int iOpen = ar_iPos;
            while (iOpen < a_strValue.Length && (Char.IsLetterOrDigit(a_strValue[iOpen]) || a_strValue[iOpen] == '_'))
                ++iOpen;
            if (iOpen == ar_iPos || iOpen >= a_strValue.Length || a_strValue[iOpen] != '(' || ScriptPart.OperatorsToScriptPart == null)
                return null;
            object prototype = ScriptPart.OperatorsToScriptPart[a_strValue.Substring(ar_iPos, iOpen - ar_iPos)];
            int iClose = MoveToEndMatchingChar(a_strValue, iOpen, '(', ')');
            if (prototype == null || iClose < 0)
                return null;
            string strInner = a_strValue.Substring(iOpen + 1, iClose - iOpen - 1);
            int iComma = FindTopLevelComma(strInner);
            if (iComma < 0)
                return null;
            ScriptPart spFunction = Activator.CreateInstance(prototype.GetType()) as ScriptPart;
            if (spFunction == null)
                return null;
            spFunction.AddSubScriptPart(ScriptPart.Parse(strInner.Substring(0, iComma).Trim(), a_RootSystemType));
            spFunction.AddSubScriptPart(ScriptPart.Parse(strInner.Substring(iComma + 1).Trim(), a_RootSystemType));
            ar_iPos = iClose + 1;
            return spFunction;
        }

        private static int FindTopLevelComma(string a_strValue)
        {
            int iDepth = 0;
            bool bQuoted = false;
            for (int i = 0; i < a_strValue.Length; ++i)
            {
                char c = a_strValue[i];
                if (c == '"') bQuoted = !bQuoted;
                else if (bQuoted) continue;
                else if (c == '(') ++iDepth;
                else if (c == ')') --iDepth;
                else if (c == ',' && iDepth == 0) return i;
            }
            return -1;
        }

        /// <summary>
        /// Drops the text before ar_iPos (so operators are matched at the front), then reads the
        /// next plain token (a quoted string, or text up to whitespace, a bracket, a comma or an
        /// operator; a '-' inside a name, as in "Comp1-1A", or an exponent, as in "1e-5", stays in
        /// the token) and removes it. Null when the front is an operator or bracket, which the
        /// parser then reads itself.
        /// </summary>
        public static ScriptPart ParseHelper_ContainerString(ScriptPart a_Container, ref string ar_strValue, Type a_RootSystemType, ref int ar_iPos)
        {
            ar_strValue = ar_strValue.Substring(ar_iPos);
            ar_iPos = 0;
            if (StartsWithOperator(ar_strValue, 0))
                return null;
            int iEnd = 0;
            if (ar_strValue.Length > 0 && (ar_strValue[0] == '"' || ar_strValue[0] == '\''))
            {
                iEnd = ar_strValue.IndexOf(ar_strValue[0], 1);
                iEnd = iEnd < 0 ? ar_strValue.Length : iEnd + 1;
            }
            else
            {
                bool bName = Char.IsLetter(ar_strValue[0]) || ar_strValue[0] == '_';
                while (iEnd < ar_strValue.Length && !Char.IsWhiteSpace(ar_strValue[iEnd]) && "(),".IndexOf(ar_strValue[iEnd]) < 0
                       && (!StartsWithOperator(ar_strValue, iEnd) || (ar_strValue[iEnd] == '-'
                           && (bName || ar_strValue[iEnd - 1] == 'e' || ar_strValue[iEnd - 1] == 'E'))))
                    ++iEnd;
            }
            if (iEnd == 0)
                return null;
            string strToken = ar_strValue.Substring(0, iEnd);
            ar_strValue = ar_strValue.Substring(iEnd);
            return ScriptPart.ParseContent(strToken, a_RootSystemType);
        }

        private static bool StartsWithOperator(string a_strValue, int a_iPos)
        {
            if (ScriptPart.OperatorsToScriptPart == null)
                return false;
            foreach (object key in ScriptPart.OperatorsToScriptPart.Keys)
            {
                string op = key as string;
                if (!string.IsNullOrEmpty(op) && !Char.IsLetter(op[0]) && string.CompareOrdinal(a_strValue, a_iPos, op, 0, op.Length) == 0)
                    return true;
            }
            return false;
        }
    }
}
