using System;
using ReportLibrary.Engines.Reporting.ScriptParts;
using ReportLibrary.Engines.LegacyTools.DataConversion;


namespace ReportLibrary.Engines.Reporting.ScriptParts
{
	/// <summary>
	/// This ScriptPart represents the Random function and returns a random 
	/// number between the two inputs.
	/// </summary>		
	public class RandomNumberScriptPart : TwoFieldBaseScriptPart
	{
		/// <summary>
		/// One generator is shared by all instances so that calls made in quick succession do not
		/// repeat the same sequence, as separate time-seeded instances can.
		/// </summary>
		private static Random m_Randomize = new Random();

		/// <summary>
		/// This is the constructor for this class.
		/// </summary>
		public RandomNumberScriptPart()		
		{		
		}

		/// <summary>
		/// This is a class specific prefix to be used when auto-grouping functions
		/// are forced to create a variable to handle calculations.
		/// </summary>
		protected override string UnParseHelperAutoNamePrefix
		{
			get { return "RANDOM";}
		}

		/// <summary>
		/// This routine performs the work of calculate a random number on the
		/// two inputs formula.
		/// </summary>
		/// <param name="a_dField1">This is the left hand side value.</param>
		/// <param name="a_dField2">This is the right hand side value.</param>
		protected override double PerformTwoFieldCalculation(double a_dField1, double a_dField2)
		{
			// The low bound is floored and the high bound ceiled, so 2.7 and 5.2 give the
			// inclusive range 2 to 6 before the +1 below.
			int min = (int) Math.Floor(a_dField1);
			int max = (int) Math.Ceiling(a_dField2) + 1; // Random does [min,max), the range wanted is [min,max]
			// Equal bounds still pass, since max is one above the ceiling: 3 and 3 give Next(3,
			// 4), which always returns 3. Only a high bound below the low one throws.
			if (max <= min)
				throw new ApplicationException("Report.RandomNumberScriptPart: range error: " + min + " >= " + max + "\r\n" + ToString());
			return m_Randomize.Next(min, max);
		}
	}


	/// <summary>
	/// This function returns the negative of the value passed in.  The function is not valid
	/// on strings.
	/// </summary>
	public class NegateScriptPart : OneFieldBaseScriptPart
	{
		/// <summary>
		/// This is the constructor for this class.
		/// </summary>
		public NegateScriptPart()
		{
		}

		/// <summary>
		/// This is a class specific prefix to be used when auto-grouping functions
		/// are forced to create a variable to handle calculations.
		/// </summary>
		protected override string UnParseHelperAutoNamePrefix
		{
			get
			{
				return "NEGATE";
			}
		}

		/// <summary>
		/// This routine performs the negation of the field value.
		/// </summary>
		/// <param name="a_dField">This is the field to negate.</param>
		/// <returns>The negative value.</returns>
		protected override double PerformOneFieldCalculation(double a_dField)
		{
			return -a_dField;
		}
	}
	
	/// <summary>
	/// Multiplication of the two input parts, numbers only (as division); an empty field counts
	/// as 0, as in the number functions.
	/// </summary>
	public class MultiplyScriptPart : InnerOperatorBaseScriptPart
	{
		protected override string OperationSymbol
		{
			get { return "*"; }
		}

		/// <summary>The operand's value, 0 for an empty one (a field that is empty).</summary>
		internal static object OperandValue(ScriptPart a_Operand, EngineNavigation a_Navigation)
		{
			object value = a_Operand.CalculateValue(a_Navigation);
			return "".Equals(value) ? 0m : value;
		}

		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			object LeftHandSide = OperandValue(GetLeftHandSide(), a_Navigation);
			object RightHandSide = OperandValue(GetRightHandSide(), a_Navigation);
			if (DataConversionTools.IsKnownNumericType(LeftHandSide) && DataConversionTools.IsKnownNumericType(RightHandSide))
				return DataConversionTools.ConvertToDecimal(LeftHandSide) * DataConversionTools.ConvertToDecimal(RightHandSide);
			throw new ReportLibrary.Engines.FunctionInvalidException("The Mul function only performs on numeric data types.\r\n" + ToString());
		}
	}

	/// <summary>
	/// Subtraction of the right input part from the left, numbers only (as division); an empty
	/// field counts as 0.
	/// </summary>
	public class SubtractScriptPart : InnerOperatorBaseScriptPart
	{
		protected override string OperationSymbol
		{
			get { return "-"; }
		}

		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			object LeftHandSide = MultiplyScriptPart.OperandValue(GetLeftHandSide(), a_Navigation);
			object RightHandSide = MultiplyScriptPart.OperandValue(GetRightHandSide(), a_Navigation);
			if (DataConversionTools.IsKnownNumericType(LeftHandSide) && DataConversionTools.IsKnownNumericType(RightHandSide))
				return DataConversionTools.ConvertToDecimal(LeftHandSide) - DataConversionTools.ConvertToDecimal(RightHandSide);
			throw new ReportLibrary.Engines.FunctionInvalidException("The Sub function only performs on numeric data types.\r\n" + ToString());
		}
	}

	/// <summary>
	/// This script part performs a division operation between the two input parts.
	/// </summary>
	public class DivScriptPart : InnerOperatorBaseScriptPart
	{
		/// <summary>
		/// This is the constructor for this class.
		/// </summary>
		public DivScriptPart()
		{
		}	

		/// <summary>
		/// This is a string representation of the supplied operation.
		/// </summary>
		protected override string OperationSymbol
		{
			get
			{
				return "/";
			}
		}

		/// <summary>
		/// This function performs the actual division on the inputs.
		/// </summary>
		/// <param name="a_Navigation">This is the navigation object used to perform calculations.</param>
		/// <returns>The result.</returns>
		protected override object CalculateValueHelper(EngineNavigation a_Navigation)
		{
			// Both sides are evaluated before either is type checked, so a failure in the right
			// hand side surfaces even when the left is not numeric.
			object LeftHandSide = GetLeftHandSide().CalculateValue(a_Navigation);
			object RightHandSide = GetRightHandSide().CalculateValue(a_Navigation);

			if (DataConversionTools.IsKnownNumericType(LeftHandSide))
			{
				if (DataConversionTools.IsKnownNumericType(RightHandSide))
				{
					decimal LeftDec = DataConversionTools.ConvertToDecimal(LeftHandSide);
					decimal RightDec = DataConversionTools.ConvertToDecimal(RightHandSide);
					// Division is done in decimal, so a zero right hand side raises
					// DivideByZeroException instead of yielding infinity or NaN as double division
					// would.
					return LeftDec / RightDec;
				}
			}
			// Reached whenever either side is not a known numeric type, strings included.
			throw new ReportLibrary.Engines.FunctionInvalidException("The Div function only performs on numeric data types.\r\n" + ToString());
		}
	}
}
