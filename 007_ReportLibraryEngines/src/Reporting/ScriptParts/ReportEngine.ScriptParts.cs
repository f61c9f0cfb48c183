using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        /// <summary>
        /// Turns the flat list of parts read from a script, in source order, into one tree:
        /// commas split it into a parameter list, operators take the value before them and the
        /// value after them (left to right), and values that follow each other are joined as text.
        /// </summary>
        public static ScriptPart AssimilateScriptParts(List<ScriptPart> a_lsScriptParts)
        {
            if (a_lsScriptParts == null || a_lsScriptParts.Count == 0)
                return null;

            List<List<ScriptPart>> groups = new List<List<ScriptPart>> { new List<ScriptPart>() };
            foreach (ScriptPart sp in a_lsScriptParts)
            {
                if (sp is CommaScriptPart && sp.GetSubScriptPartCount() == 0)
                    groups.Add(new List<ScriptPart>());
                else
                    groups[groups.Count - 1].Add(sp);
            }

            if (groups.Count == 1)
                return AssimilateOperators(groups[0]);

            CommaScriptPart spList = new CommaScriptPart();
            foreach (List<ScriptPart> group in groups)
                spList.AddSubScriptPart(AssimilateOperators(group) ?? new ScriptPart());
            return spList;
        }

        /// <summary>The colour key of a colour: its HTML form ("#RRGGBB" or its name).</summary>
        public static string MakeColorKey(System.Drawing.Color a_Color)
        {
            return System.Drawing.ColorTranslator.ToHtml(a_Color);
        }

        /// <summary>The empty text part the parser puts before a script that starts with a word.</summary>
        private static bool IsEmptyText(ScriptPart a_Part)
        {
            return a_Part is StringScriptPart && a_Part.GetSubScriptPartCount() == 0
                && string.IsNullOrEmpty(a_Part.ValueDataObject as string);
        }

        private static bool IsOpenOperator(ScriptPart a_Part)
        {
            return a_Part.OriginatedFromOperator && a_Part.GetSubScriptPartCount() == 0
                && (a_Part is InnerOperatorBaseScriptPart || a_Part is BooleanFieldBaseScriptPart || a_Part is EqualToScriptPart || a_Part is NotEqualToScriptPart);
        }

        private static ScriptPart AssimilateOperators(List<ScriptPart> a_lsParts)
        {
            ScriptPart spResult = null;
            ScriptPart spPendingOperator = null;
            foreach (ScriptPart sp in a_lsParts)
            {
                if (IsOpenOperator(sp))
                {
                    sp.AddSubScriptPart(spResult ?? new ScriptPart());
                    spResult = spPendingOperator = sp;
                }
                else if (spPendingOperator != null)
                {
                    spPendingOperator.AddSubScriptPart(sp);
                    spPendingOperator = null;
                }
                else if (spResult == null || IsEmptyText(spResult))
                {
                    spResult = sp;
                }
                else
                {
                    StringScriptPart spJoined = new StringScriptPart();
                    spJoined.AddString(spResult);
                    spJoined.AddString(sp);
                    spResult = spJoined;
                }
            }
            return spResult;
        }
    }
}
