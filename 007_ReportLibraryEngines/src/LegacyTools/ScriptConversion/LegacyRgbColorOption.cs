/*
 * Reads an RGB colour option as a delimited number and turns it into a Color. The base ParseHelper
 * extracts the text. A value such as "5" then selects entry 5 of ScriptDrawContext.sm_dispVals,
 * while non-numeric text or an index outside that table makes the parse return false.
 */
using System.Drawing;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    class LegacyRgbColorOption : LegacyOption
    {
        #region Parse Code
        public LegacyRgbColorOption()
        {
        }

        public Color RGBColor
        {
            // After a successful parse Value holds a Color; before that, this cast fails.
            get { return ((Color)Value); }
            set { Value = value; }
        }

        public override bool ParseHelper(ref string ar_strPostOptionNameContent)
        {
            if (base.ParseHelper(ref ar_strPostOptionNameContent))
            {
                if(base.Value != null)
                {
                    int nDispval0_220;
                    if (!int.TryParse((string)base.Value, out nDispval0_220))
                        return false;

                    if ((nDispval0_220 >= 0) && (nDispval0_220 < ScriptDrawContext.sm_dispVals.Length))
                    {
                        this.RGBColor = ScriptDrawContext.sm_dispVals[nDispval0_220];
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
