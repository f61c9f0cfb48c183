using System;
using System.Text;

namespace ReportLibrary.Engines.Reporting.ScriptParts {
	/// <summary>Returns the result of comparing the string in Field A with the string in Field B.</summary>
	internal class StringCompareScriptPart : ScriptPart {
		/// <summary>Default Constructor.</summary>
		public StringCompareScriptPart()
		{
		}

		/// <summary>Return the default string. Meant for debugging only.</summary>
		protected override string UnParseHelperAutoNamePrefix {
			// CalculateValueHelper returns the int from string.Compare. It is negative when the
			// left string sorts first, zero when both are equal, and positive otherwise. The
			// ordering is culture-sensitive and case-sensitive, and a null string sorts before any
			// other.
			get {
				// No Assert needed; contains no security-sensitive code
				return "StringCompare";
			}
		}

		/// <summary>Unparse this part of the string.</summary>
		public override bool UnParseHelper(StringBuilder a_sbValue) {
			// No Assert needed; contains no security-sensitive code

			// Add our starting tag. Get the result of the comparisons.
			AppendOpenCloseTag(a_sbValue, ScriptPart.StringEvaluateTag + " ");

			// Unparse both clauses.
			return ((StringScriptPart)m_LeftClause[m_CurrentVariableBitIndex]).UnParseHelper(a_sbValue) && ((StringScriptPart)m_RightClause[m_CurrentVariableBitIndex]).UnParseHelper(a_sbValue);
		}

		/// <summary>Perform the calculation for this field.</summary>
		/// <param name="a_Navigation">EngineNavigation class to use for expansion of fields if necessary..</param>
		/// <returns>The result of comparing the left string with the right string.</returns>
		/// <exception cref="ArgumentException">If the field specified cannot be found.</exception>
		protected override object CalculateValueHelper(EngineNavigation a_Navigation) {
			// Well, that wasn't so bad now, was it?
			return string.Compare(GetStringData(a_Navigation, m_LeftClause), GetStringData(a_Navigation, m_RightClause));
		}
	}

	/// <summary>Returns either a 1 or 0 depending on whether Field A is less than B.</summary>
	public class LessThanScriptPart : BooleanFieldBaseScriptPart {
		/// <summary>Default Constructor.</summary>
		public LessThanScriptPart()
		{
		}

		/// <summary>Return what this should be called when a ShareNotFoundException is thrown. Meant for debugging.</summary>
		protected override string UnParseHelperAutoNamePrefix {
			// The comparison is done on doubles, so equal values give false, and NaN on either
			// side also gives false.
			get {
				// No Assert needed; contains no security-sensitive code
				return "LessThan";
			}
		}

		/// <summary>Calculate a boolean value based on the two specified doubles passed in for this ScriptPart.</summary>
		/// <param name="a_dValue1">Left value to use in the calculation.</param>
		/// <param name="a_dValue2">Right value to use in the calculation.</param>
		/// <returns>True if the clause is true, false otherwise.</returns>
		protected override bool CalculateBooleanScriptPart(double a_dValue1, double a_dValue2) {
			// No Assert needed; contains no security-sensitive code

			// return it
			return a_dValue1 < a_dValue2;
		}
	}


	/// <summary>Returns whether the last calculation caused another calculation to occur.</summary>
	public class LastCalcCausedChangeScriptPart : FunctionBaseScriptPart {
		/// <summary>Default Constructor.</summary>
		public LastCalcCausedChangeScriptPart()
		{
		}


		/// <summary>Return the default string. Meant for debugging only.</summary>
		protected override string UnParseHelperAutoNamePrefix {
			// The value is a boxed int, 1 or 0, not a bool, so it can be used in numeric
			// expressions like other parts.
			get {
				// No Assert needed; contains no security-sensitive code
				return "LastCalcCausedChangeScriptPart";
			}
		}

		/// <summary>Perform the math in this.</summary>
		/// <param name="a_Navigation">EngineNavigation class to use for expansion of fields if necessary..</param>
		protected override object CalculateValueHelper(EngineNavigation a_Navigation) {
			// No Assert needed; contains no security-sensitive code

			// Right. That's it.
			return a_Navigation.LastCalcCausedRecalculation ? 1 : 0;
		}
	}


	/// <summary>Performs an exp operation on the field specified.</summary>
	public class ExpScriptPart : OneFieldBaseScriptPart {
		/// <summary>Default Constructor.</summary>
		public ExpScriptPart()
		{
		}

		/// <summary>Return what this should be called when a ShareNotFoundException is thrown. Meant for debugging.</summary>
		protected override string UnParseHelperAutoNamePrefix {
			// Math.Exp gives PositiveInfinity for inputs above about 709.78 and goes toward 0 for
			// large negative inputs. NaN passes through. For example, Exp(1) is about 2.71828.
			get {
				// No Assert needed; contains no security-sensitive code
				return "Exp";
			}
		}

		/// <summary>Calculate using the specified fields that are needed (see OneFieldBase and TwoFieldBase for the types of scripts that need at least one).</summary>
		/// <param name="a_dField">Field that is to be used by this ScriptPart.</param>
		/// <returns>The return value from this calculation.</returns>
		protected override double PerformOneFieldCalculation(double a_dField) {
			// No Assert needed; contains no security-sensitive code
			return Math.Exp(a_dField);
		}
	}
}
