using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.ScriptParts;

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        /// <summary>
        /// Turns the flat list of parts read from a script, in source order, into one tree:
        /// commas split it into a parameter list, operators take the value before them and the
        /// value after them (by precedence, then left to right), signs take the value after them,
        /// and values that follow each other are joined as text.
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

        internal static bool IsOpenOperator(ScriptPart a_Part)
        {
            return a_Part.OriginatedFromOperator && a_Part.GetSubScriptPartCount() == 0
                && (a_Part is InnerOperatorBaseScriptPart || a_Part is BooleanFieldBaseScriptPart || a_Part is EqualToScriptPart || a_Part is NotEqualToScriptPart);
        }

        /// <summary>A sign read before a value (Negate or Posate), still waiting for the value.</summary>
        internal static bool IsOpenSign(ScriptPart a_Part)
        {
            return a_Part.OriginatedFromOperator && a_Part.GetSubScriptPartCount() == 0
                && (a_Part is NegateScriptPart || a_Part is PosateScriptPart);
        }

        /// <summary>
        /// How tightly an operator binds: * and / before + and -, and those before the
        /// comparisons; operators of one level go left to right.
        /// </summary>
        private static int PrecedenceOf(ScriptPart a_Operator)
        {
            if (a_Operator is MultiplyScriptPart || a_Operator is DivScriptPart)
                return 3;
            if (a_Operator is AddScriptPart || a_Operator is SubtractScriptPart)
                return 2;
            return 1;
        }

        private static ScriptPart AssimilateOperators(List<ScriptPart> a_lsParts)
        {
            // The operands (a sign taking the value after it, values that follow each other joined
            // as text) and the operators between them.
            List<ScriptPart> lsOperands = new List<ScriptPart>();
            List<ScriptPart> lsOperators = new List<ScriptPart>();
            ScriptPart spOperand = null;
            List<ScriptPart> lsSigns = new List<ScriptPart>();
            foreach (ScriptPart sp in a_lsParts)
            {
                if (IsOpenOperator(sp))
                {
                    lsOperands.Add(spOperand ?? new ScriptPart());
                    lsOperators.Add(sp);
                    spOperand = null;
                }
                else if (IsOpenSign(sp))
                    lsSigns.Add(sp);
                else
                {
                    ScriptPart spValue = sp;
                    for (int i = lsSigns.Count - 1; i >= 0; i--)
                    {
                        lsSigns[i].AddSubScriptPart(spValue);
                        spValue = lsSigns[i];
                    }
                    lsSigns.Clear();
                    if (spOperand == null || IsEmptyText(spOperand))
                        spOperand = spValue;
                    else
                    {
                        StringScriptPart spJoined = new StringScriptPart();
                        spJoined.AddString(spOperand);
                        spJoined.AddString(spValue);
                        spOperand = spJoined;
                    }
                }
            }
            if (lsOperators.Count == 0)
                return spOperand;
            lsOperands.Add(spOperand);

            // Each operator takes the value before it and the value after it (an operator at the
            // end takes only the one before it), tighter-binding operators first.
            Stack<ScriptPart> stValues = new Stack<ScriptPart>();
            Stack<ScriptPart> stOperators = new Stack<ScriptPart>();
            stValues.Push(lsOperands[0]);
            for (int i = 0; i < lsOperators.Count; i++)
            {
                while (stOperators.Count > 0 && PrecedenceOf(stOperators.Peek()) >= PrecedenceOf(lsOperators[i]))
                    ApplyOperator(stValues, stOperators.Pop());
                stOperators.Push(lsOperators[i]);
                stValues.Push(lsOperands[i + 1]);
            }
            while (stOperators.Count > 0)
                ApplyOperator(stValues, stOperators.Pop());
            return stValues.Pop();
        }

        private static void ApplyOperator(Stack<ScriptPart> a_stValues, ScriptPart a_Operator)
        {
            ScriptPart spRight = a_stValues.Pop();
            a_Operator.AddSubScriptPart(a_stValues.Pop());
            if (spRight != null)
                a_Operator.AddSubScriptPart(spRight);
            a_stValues.Push(a_Operator);
        }
    }
}
