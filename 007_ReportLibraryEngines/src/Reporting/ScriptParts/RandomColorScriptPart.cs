using System;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    public class RandomColorScriptPart : FunctionBaseScriptPart
    {
        /// <summary>
        /// A single shared Random keeps the values from repeating when instances are created close
        /// together. Random is not thread-safe.
        /// </summary>
        private static Random sm_Rand = new Random();

        public RandomColorScriptPart()
        {
            FunctionSymbol = "RANDOMCOLOR";
        }
        //--------------------------------------------------------------------------------
        protected override string UnParseHelperAutoNamePrefix
        {
            get { return "RandomColorScriptPart-"; }
        }
        //--------------------------------------------------------------------------------
        /// <summary>
        /// This function can be leveraged to generate random colors in script, it doesn't return
        /// black or white, it tries to generate saturated colors.
        /// </summary>
        /// <param name="a_Navigation">context navigation data</param>
        /// <returns>one of a few randomly generated colors overridden as in script parts/literals</returns>
        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            // Gives a value from 16581375 up to 16777214; the upper bound of Next is exclusive.
            return sm_Rand.Next(16581375, 16777215);
        }
        //--------------------------------------------------------------------------------
    }
}
