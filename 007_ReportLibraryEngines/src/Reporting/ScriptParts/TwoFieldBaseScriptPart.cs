using System;

namespace ReportLibrary.Engines.Reporting.ScriptParts
{
    /// <summary>
    /// Base of the functions taking two numbers (Min, Pow, RandomNumber): both arguments are
    /// calculated as doubles (missing ones as 0.0) and handed to PerformTwoFieldCalculation.
    /// </summary>
    public class TwoFieldBaseScriptPart : FunctionBaseScriptPart
    {
        protected virtual double PerformTwoFieldCalculation(double a_dField1, double a_dField2)
        {
            return 0.0;
        }

        protected override object CalculateValueHelper(EngineNavigation a_Navigation)
        {
            int iCount = GetSubScriptPartCount();
            double dField1 = (iCount > 0) ? SubScriptParts[0].CalculateValueAsDouble(a_Navigation, 0.0) : 0.0;
            double dField2 = (iCount > 1) ? SubScriptParts[1].CalculateValueAsDouble(a_Navigation, 0.0) : 0.0;
            return PerformTwoFieldCalculation(dField1, dField2);
        }

        public override Type DefaultType
        {
            get { return typeof(double); }
        }
    }
}
