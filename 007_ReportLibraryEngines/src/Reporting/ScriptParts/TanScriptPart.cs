using System;
using System.Runtime.CompilerServices;


namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// Part of a scriptn tha is a TAN function.
    /// Legacy wants to return the tan of what follows
    /// </summary>
    public class TanScriptPart : OneFieldBaseScriptPart
    {
        #region Constructors and Destructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TanScriptPart()
        {
        }

        #endregion

        #region Public Events & Members

        protected override string UnParseHelperAutoNamePrefix
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "TanScriptPart"; }
        }

        #endregion

        #region Protected Methods
        /// <summary>
        /// override for custom handling
        /// </summary>
        /// <param name="a_dField"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override double PerformOneFieldCalculation(double a_dField)
        {
            // The argument is in radians; large values near odd multiples of pi/2 give very large
            // results rather than an error.
            return System.Math.Tan(a_dField);
        }
        #endregion
    }
}
