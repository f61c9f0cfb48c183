/*
 * Two SpreadsheetGear custom functions, each reached through its static singleton, turn a call
 * from a spreadsheet into a call on report code and write the answer into the calling cell as
 * text. Evaluate reads a four-item object array from the first argument: method name, two
 * parameter values and form name. A form name of "evallegacycalc" sends the values to a new
 * TotalEvaluator. Any other form name makes the code look up a public static method of alaReport
 * by name through reflection and invoke it. LinkFieldCalc passes four parameters and can build a
 * cell address; LinkCompField passes three.
 */
using System;
using System.Text;
using SpreadsheetGear.CustomFunctions;
using System.Reflection;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// class for linking fields on a report
    /// </summary>
    public class LinkFieldCalc : Function 
    {

        #region Singleton

        /// <summary>
        /// singleton for linking fields
        /// </summary>
        public static readonly LinkFieldCalc LinkFieldSingleton = new LinkFieldCalc ();
        #endregion
        #region Function Overrides

        /// <summary>
        /// Calls form object and calculates what information to return to spreadsheet
        /// </summary>
        /// <param name="arguments">arguments to calculate with</param>
        /// <param name="result">result to send back to spreadsheet</param>
        /// <remarks></remarks>
        public override void Evaluate(IArguments arguments, IValue result)
        {

            // Slots 0 and 1 come from the first argument. Slot 2 is filled only on the legacy
            // path, and slot 3 holds a cell address or an empty string. The method that gets
            // invoked must take exactly four parameters, or Invoke throws.
            object[] strParam = new object[4];
            // The first argument must hold an object array of at least four items. A shorter array
            // throws IndexOutOfRangeException and a value of another type throws
            // InvalidCastException, and neither is caught here.
            object[] custRef = (object[])arguments[0].Object;

            string strMethodName = custRef[0].ToString();
            strParam[0] = custRef[1].ToString();
            strParam[1] = custRef[2].ToString();
            string strFormName = custRef[3].ToString();


            // Lower-casing makes the form-name test case-insensitive. The legacy path does not
            // read the method name at all.
            if (strFormName.ToLower() == "evallegacycalc")
            {
                eldefen.Appraisal.Legacy.TotalEvaluator oTotal = new eldefen.Appraisal.Legacy.TotalEvaluator();
                // The text of the top-left cell of the second argument becomes the third
                // parameter, and slot 3 is left null.
                strParam[2] = arguments[1].GetString(0, 0);
                object x = oTotal.EvaluateLegacyCalc(strParam);
                result.Set(0, 0, x.ToString());
            }
            else 
            {
                // This test is exact and case-sensitive, unlike the method lookup further down,
                // which ignores case.
                if (strMethodName == "GetRangeValueFromCell")
                {
                    int nRow;
                    int nColumn;
                    // The second argument is read as a range, with the row in its first cell and
                    // the column in the cell to its right.
                    nRow=arguments[1].GetInt32(0, 0);
                    nColumn = arguments[1].GetInt32(0, 1);
                    // Adding 64 maps column 1 to 'A'. For example, row 12 and column 3 give
                    // (char)67 = 'C', so the address is "C12". Only columns 1 to 26 come out as
                    // letters.
                    strParam[3] = ((char)(nColumn + 64)).ToString() + nRow.ToString();
                    strFormName = custRef[3].ToString() + "DLL";
                    // The type name carries no assembly name, so Type.GetType searches only the
                    // calling assembly and mscorlib. A null result is reported in the cell rather
                    // than thrown.
                    Type oType = Type.GetType("eldefen.Appraisal.Report.alaReport");
                    if (oType == null)
                    {
                        result.Set(0, 0, "CLASS DOES NOT EXIST");
                    }
                    else
                    {
                        // Static and Public limit the search to public static methods, which is
                        // why Invoke passes a null target. IgnoreCase lets the name from the sheet
                        // differ in case.
                        BindingFlags oFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase;
                        // GetMethod by name alone throws AmbiguousMatchException if alaReport has
                        // overloads of that name.
                        MethodInfo oMethodInfo = oType.GetMethod(strMethodName, oFlags);
                        if (oMethodInfo == null)
                        {
                            result.Set(0, 0, "METHOD DOES NOT EXIST");
                        }
                        else
                        {
                            // An exception raised inside the invoked method comes out wrapped in
                            // TargetInvocationException and is not caught here.
                            object objRet = oMethodInfo.Invoke(null, strParam);
                            if (objRet == null)
                            {
                                result.Set(0, 0, "NOTHING RETURNED");
                            }
                            else
                            {
                                result.Set(0, 0, objRet.ToString());
                            }
                        }
                    }
                }
                else
                {
                    // The slot is set to an empty string so that the method still receives four
                    // arguments.
                    strParam[3] = "";
                    strFormName = custRef[3].ToString();
                    Type oType = Type.GetType("eldefen.Appraisal.Report.alaReport");
                    if (oType == null)
                    {
                        result.Set(0, 0, "CLASS DOES NOT EXIST");
                    }
                    else
                    {
                        BindingFlags oFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase;
                        MethodInfo oMethodInfo = oType.GetMethod(strMethodName, oFlags);
                        if (oMethodInfo == null)
                        {
                            result.Set(0, 0, "METHOD DOES NOT EXIST");
                        }
                        else
                        {
                            object objRet = oMethodInfo.Invoke(null, strParam);
                            if (objRet == null)
                            {
                                result.Set(0, 0, "NOTHING RETURNED");
                            }
                            else
                            {
                                result.Set(0, 0, objRet.ToString());
                            }
                        }
                    }

                }
            }




        }
        /// <summary>
        /// constructs linkfield object
        /// </summary>
        private LinkFieldCalc()
            : base(null, Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Variant)
        {
        }
        #endregion Function Overrides
    }
    /// <summary>
    /// Class for linking comp fields on a report
    /// </summary>
    public class LinkCompField : Function 
    {
        #region Members
        /// <summary>
        /// The private constructor fills this field, so the singleton keeps a single alaReport
        /// instance.
        /// </summary>
        public alaReport m_oReport; /// Calling report
        #endregion

        #region Singleton

        /// <summary>
        /// sibgleton for link comp fields
        /// </summary>
        public static readonly LinkCompField LinkCompFieldSingleton = new LinkCompField ();
        #endregion

        #region Function Overrides


        /// <summary>
        /// Calls form object and calculates what information to return to spreadsheet
        /// </summary>
        /// <param name="arguments">arguments to calculate with</param>
        /// <param name="result">result to send back to spreadsheet</param>
        /// <remarks></remarks>
        public override void Evaluate(IArguments arguments, IValue result)
        {

            // This array has only three slots, so any alaReport method reached from here must take
            // three parameters, unlike LinkFieldCalc's four.
            object[] strParam = new object[3];
            object[] custRef = (object[])arguments[0].Object;

            string strMethodName = custRef[0].ToString();
            strParam[0] = custRef[1].ToString();
            strParam[1] = custRef[2].ToString();
            string strFormName = custRef[3].ToString();

            // This is the same case-insensitive legacy test as in LinkFieldCalc.
            if (strFormName.ToLower() == "evallegacycalc")
            {
                eldefen.Appraisal.Legacy.TotalEvaluator oTotal = new eldefen.Appraisal.Legacy.TotalEvaluator();
                // The third slot is filled only on this path. On the reflection path it stays null
                // and is still passed to the method.
                strParam[2] = arguments[1].GetString(0, 0);
                object x = oTotal.EvaluateLegacyCalc(strParam);
                result.Set(0, 0, x.ToString());
            }
            else
            {
                strFormName = custRef[3].ToString();
                // The lookup works as in LinkFieldCalc, but there is no cell-address branch, so
                // every method name is handled the same way.
                Type oType = Type.GetType("eldefen.Appraisal.Report.alaReport");
                if (oType == null)
                {
                    result.Set(0, 0, "CLASS DOES NOT EXIST");
                }
                else
                {
                    BindingFlags oFlags = BindingFlags.Static | BindingFlags.Public | BindingFlags.IgnoreCase;
                    MethodInfo oMethodInfo = oType.GetMethod(strMethodName, oFlags);
                    if (oMethodInfo == null)
                    {
                        result.Set(0, 0, "METHOD DOES NOT EXIST");
                    }
                    else
                    {
                        object objRet = oMethodInfo.Invoke(null, strParam);
                        if (objRet == null)
                        {
                            result.Set(0, 0, "NOTHING RETURNED");
                        }
                        else
                        {
                            result.Set(0, 0, objRet.ToString());
                        }
                    }
                }
            }



        }
        /// <summary>
        /// Contructs linkcomp field
        /// </summary>
        private LinkCompField()
            : base(null, Volatility.Invariant, SpreadsheetGear.CustomFunctions.ValueType.Variant)
        {
            // This runs once, when the static singleton is created.
            m_oReport = new alaReport();
        }
        #endregion Function Overrides
    }
}
