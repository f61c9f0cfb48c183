/*
 * Builds the script parts for the built-in one-parameter functions while a report script is
 * parsed. Each public helper passes the name read from the script, together with the name it
 * accepts, to Create. Create compares the two names ignoring case and returns null on a mismatch,
 * so a caller can try helpers in turn until one gives a part. Sqrt and the named list chain
 * several candidates with ??, and the first match wins. The quote check and the PLAINTEXT reader
 * stand apart from that path.
 */
using System;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// The report script's own parse helpers: quote detection and the creators of the built-in
    /// one-parameter functions (IsFieldEmpty, Log10, Ceiling, FormatNumber).
    /// </summary>
    public static class ParseReportLib
    {
        /// <summary>The quote (" or ') the text starts and ends with, or '\0' when it is not quoted.</summary>
        public static char GetQuoteCharacterFromText(string a_strText)
        {
            // Fewer than two characters cannot hold both an opening and a closing quote, so a lone
            // quote character returns '\0' rather than counting as quoted.
            if (string.IsNullOrEmpty(a_strText) || a_strText.Length < 2)
                return '\0';
            char c = a_strText[0];
            // Both ends must carry the same quote character: "abc" gives the double quote, while
            // "abc' gives '\0'.
            if ((c == '"' || c == '\'') && a_strText[a_strText.Length - 1] == c)
                return c;
            return '\0';
        }

        private static FunctionBaseScriptPart Create<T>(string a_strExpectedName, string a_strName, ScriptPart a_Parameter)
            where T : FunctionBaseScriptPart, new()
        {
            // A null or differently named a_strName yields null, which lets the ?? chains fall
            // through to the next candidate; "log10" still matches "Log10".
            if (!string.Equals(a_strName, a_strExpectedName, StringComparison.OrdinalIgnoreCase))
                return null;
            T sp = new T();
            // A null parameter leaves the part without sub parts. A comma part that has no sub
            // parts falls to the else branch and is added itself as the single parameter.
            if (a_Parameter != null)
            {
                // A comma list given as the one parameter becomes the function's parameters.
                if (a_Parameter is CommaScriptPart && a_Parameter.GetSubScriptPartCount() > 0)
                    foreach (ScriptPart sub in a_Parameter.SubScriptParts)
                        sp.AddSubScriptPart(sub);
                else
                    sp.AddSubScriptPart(a_Parameter);
            }
            return sp;
        }

        public static FunctionBaseScriptPart ParseReportHelper_IsFieldEmpty_Func1Params_Simple(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType)
        {
            return Create<IsFieldEmptyScriptPart>("IsFieldEmpty", a_strName, a_Parameter);
        }

        public static FunctionBaseScriptPart ParseReportHelper_Log10_Func1Params_Simple(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType)
        {
            return Create<Log10ScriptPart>("Log10", a_strName, a_Parameter);
        }

        public static FunctionBaseScriptPart ParseReportHelper_Ceiling_Func1Params_Simple(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType)
        {
            return Create<CeilingScriptPart>("Ceiling", a_strName, a_Parameter);
        }

        public static FunctionBaseScriptPart ParseReportHelper_FormatNumber_Func1Params_Simple(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType)
        {
            return Create<FormatNumberScriptPart>("FormatNumber", a_strName, a_Parameter);
        }

        public static FunctionBaseScriptPart ParseReportHelper_Sqrt_Func1Params_Simple(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType)
        {
            // Both spellings build the same part, with Sqrt tried first; case is ignored, so
            // "sqrt_" matches as well.
            return Create<SqrtScriptPart>("Sqrt", a_strName, a_Parameter) ?? Create<SqrtScriptPart>("SQRT_", a_strName, a_Parameter);
        }

        public static FunctionBaseScriptPart ParseReportHelper_Exp_Func1Params_Simple(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType)
        {
            return Create<ExpScriptPart>("Exp", a_strName, a_Parameter);
        }

        public static FunctionBaseScriptPart ParseReportHelper_SetFocusToField_Func1Params_Simple(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType)
        {
            return Create<SetFocusToFieldScriptPart>("SetFocusToField", a_strName, a_Parameter);
        }

        /// <summary>The functions called by name with their parameters: Abs, Acos, Concat, IndexOf, ReflectSign, EditAlign, ConfirmFieldStates, MessageBox.</summary>
        public static FunctionBaseScriptPart ParseReportHelper_Named_Func1Params_Simple(string a_strName, ScriptPart a_Parameter, Type a_RootSystemType)
        {
            // Candidates are tried in the order written, so a name matching none of the eight
            // returns null.
            return Create<AbsScriptPart>("Abs", a_strName, a_Parameter) ?? Create<AcosScriptPart>("Acos", a_strName, a_Parameter)
                ?? Create<ConcatScriptPart>("Concat", a_strName, a_Parameter) ?? Create<IndexOfScriptPart>("IndexOf", a_strName, a_Parameter)
                ?? Create<ReflectSignScriptPart>("ReflectSign", a_strName, a_Parameter) ?? Create<EditAlignScriptPart>("EditAlign", a_strName, a_Parameter)
                ?? Create<ConfirmFieldStatesScriptPart>("ConfirmFieldStates", a_strName, a_Parameter) ?? Create<MessageBoxScriptPart>("MessageBox", a_strName, a_Parameter);
        }

        /// <summary>PLAINTEXT(text): the text between the brackets, kept as written.</summary>
        public static FunctionBaseScriptPart ParseReportHelper_PlainText(string a_strValue)
        {
            string strName, strText;
            // The value must pass the bracket helper and name PLAINTEXT in any case; otherwise
            // null is returned and the caller can try other readers.
            if (!ReportLibrary.Utilities.ParseHelperLib.ParseHelper_Func1Params_BracketOnly(a_strValue, out strName, out strText)
                || !string.Equals(strName, "PLAINTEXT", StringComparison.OrdinalIgnoreCase))
                return null;
            // The bracket text is stored in OriginalScriptSource as written, not broken into sub
            // parts.
            return new PlainTextScriptPart { OriginalScriptSource = strText };
        }
    }
}
