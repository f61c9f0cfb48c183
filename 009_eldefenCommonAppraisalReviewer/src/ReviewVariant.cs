using System;

namespace eldefen.Common.Appraisal.Reviewer
{	
	/// <summary>
	/// Implement functionality to use the ReviewVariant class with approach similar to VB.
	/// </summary>
	public class ReviewVariant
	{		
		//
		//	Data field(s)
		//		
		private object m_Value;


		//
		//	Constructor(s)
		//
		public ReviewVariant( ReviewVariant a_ReviewVariant )
		{
			// The copy takes the other variant's stored value by reference, so both variants hold
			// the same object afterwards.
			m_Value = a_ReviewVariant.m_Value;
		}
		

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_strValue">Initialization value.</param>
		public ReviewVariant( string a_strValue )
		{
			m_Value = a_strValue;
		}
		

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="a_dValue">Initialization value.</param>
		public ReviewVariant( double a_dValue )
		{
			m_Value = a_dValue;
		}
		
		
		//
		//	Private method(s)

		/// <summary>
		/// Convert string to a double
		/// </summary>
		/// <param name="a_strValue">String to convert.</param>
		/// <returns>Returns a double value</returns>
		private static double ToDouble( string a_strValue )
		{
			// This mirrors GetValue for string operands: blank text becomes 0, anything else must
			// parse as a double. A null string throws here.
			if ( a_strValue.Trim() == "" )
					return 0;
				else
					return double.Parse( a_strValue.Trim() );				
		}
		
		
		//
		//	Operator overload(s)
		//		
		/// <summary>
		/// Concatenates a ReviewVariant and string value.
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="a_strValue">String value.</param>
		/// <returns>Returns a new ReviewVariant object.</returns>
		public static ReviewVariant operator +( ReviewVariant obj, string a_strValue )
		{
			// The + overloads taking a string or another variant concatenate text; only the double
			// overload adds numbers. For example "5" + "3" gives "53" but "5" + 3.0 gives 8.
			return new ReviewVariant( obj.ToString() + a_strValue );
		}
		
		public static ReviewVariant operator +( ReviewVariant left, ReviewVariant right )
		{
			return new ReviewVariant( left.ToString() + right.ToString() );
		}

		public static ReviewVariant operator +( ReviewVariant obj, double a_dValue )
		{
			// Numeric operators return a variant holding a double, so later string comparisons see
			// that double's culture-dependent ToString form.
			return new ReviewVariant( ( obj.GetValue() + a_dValue ) );
		}

		public static ReviewVariant operator -( ReviewVariant obj, string a_strValue )
		{
			double op1 = obj.GetValue();
			double op2 = ToDouble( a_strValue );
			
			return new ReviewVariant( ( op1 - op2 ) );
		}

		public static ReviewVariant operator -( ReviewVariant left, ReviewVariant right )
		{
			return new ReviewVariant( ( left.GetValue() - right.GetValue() ) );
		}

		public static ReviewVariant operator -( ReviewVariant obj, double a_dValue )
		{
			return new ReviewVariant( ( obj.GetValue() - a_dValue ) );
		}

		public static ReviewVariant operator %( ReviewVariant obj, string a_strValue )
		{
			double op1 = obj.GetValue();
			double op2 = ToDouble( a_strValue );
			
			// The remainder follows double rules: a zero divisor yields NaN rather than an
			// exception.
			return new ReviewVariant( ( op1 % op2 ) );
		}

		public static ReviewVariant operator %( ReviewVariant left, ReviewVariant right )
		{
			return new ReviewVariant( ( left.GetValue() % right.GetValue() ) );
		}

		public static ReviewVariant operator %( ReviewVariant obj, double a_dValue )
		{
			return new ReviewVariant( ( obj.GetValue() % a_dValue ) );
		}

		public static ReviewVariant operator *( ReviewVariant obj, string a_strValue )
		{
			double op1 = obj.GetValue();
			double op2 = ToDouble( a_strValue );
			
			return new ReviewVariant( ( op1 * op2 ) );
		}

		public static ReviewVariant operator *( ReviewVariant left, ReviewVariant right )
		{
			return new ReviewVariant( ( left.GetValue() * right.GetValue() ) );
		}

		public static ReviewVariant operator *( ReviewVariant obj, double a_dValue )
		{
			return new ReviewVariant( ( obj.GetValue() * a_dValue ) );
		}

		public static ReviewVariant operator /( ReviewVariant obj, string a_strValue )
		{		
			double op1 = obj.GetValue();
			double op2 = ToDouble( a_strValue );
			
			// Division by a blank operand divides by 0 and yields Infinity or NaN rather than
			// throwing, because the arithmetic is in double.
			return new ReviewVariant( ( op1 / op2 ) );
		}

		public static ReviewVariant operator /( ReviewVariant left, ReviewVariant right )
		{
			return new ReviewVariant( ( left.GetValue() / right.GetValue() ) );
		}

		public static ReviewVariant operator /( ReviewVariant obj, double a_dValue )
		{
			return new ReviewVariant( obj.GetValue() / a_dValue );
		}

		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="left">ReviewVariant value.</param>
		/// <param name="right">ReviewVariant value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator !=( ReviewVariant left, ReviewVariant right ) 
		{			
			// Equality and inequality between two variants compare text, ignoring case, not
			// numbers, so "1.0" and "1" are unequal while 1.0 and 1 given as doubles are equal.
			return ( string.Compare( left.ToString(), right.ToString(), true ) != 0 );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="a_strValue">String value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator !=( ReviewVariant obj, string a_strValue ) 
		{			
			return ( string.Compare( obj.ToString(), a_strValue, true ) != 0 );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="a_dValue">Double value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator !=( ReviewVariant obj, double a_dValue )
		{						
			return obj.GetValue() != a_dValue;
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="left">ReviewVariant value.</param>
		/// <param name="right">ReviewVariant value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator ==( ReviewVariant left, ReviewVariant right ) 
		{			
			return ( string.Compare( left.ToString(), right.ToString(), true ) == 0 );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="a_strValue">String value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator ==( ReviewVariant obj, string a_strValue ) 
		{			
			return ( string.Compare( obj.ToString(), a_strValue, true ) == 0 );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="a_dValue">Double value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator ==( ReviewVariant obj, double a_dValue )
		{						
			// The double overloads compare numerically, so a variant holding "" equals 0 here but
			// does not equal "0" under the string overload.
			return obj.GetValue() == a_dValue;
		}
		
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="left">ReviewVariant value.</param>
		/// <param name="right">ReviewVariant value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator <( ReviewVariant left, ReviewVariant right ) 
		{									
			// Ordering is always numeric, unlike ==, so < and > can disagree with == for the same
			// pair of values.
			return ( left.GetValue() < right.GetValue() );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="strValue">String value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator <( ReviewVariant obj, string strValue ) 
		{									
			return ( obj.GetValue() < ToDouble( strValue ) );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="a_dValue">Double value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator <( ReviewVariant obj, double a_dValue ) 
		{									
			return ( obj.GetValue() < a_dValue );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="left">ReviewVariant value.</param>
		/// <param name="right">ReviewVariant value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator >( ReviewVariant left, ReviewVariant right ) 
		{					
			return ( left.GetValue() > right.GetValue() );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="strValue">String value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator >( ReviewVariant obj, string strValue ) 
		{		
			return ( obj.GetValue() > ToDouble( strValue ) );
		}
		
		/// <summary>
		/// Boolean logical operator
		/// </summary>
		/// <param name="obj">ReviewVariant value.</param>
		/// <param name="a_dValue">Double value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool operator >( ReviewVariant obj, double a_dValue ) 
		{									
			return ( obj.GetValue() > a_dValue );
		}

		/// <summary>
		/// Return the string value of the object.
		/// </summary>
		/// <returns>Returns a string value of the object.</returns>
		public override string ToString()
		{
			// A null value prints as an empty string, so a variant made from a null string
			// compares equal to "".
			if ( m_Value == null )
				return "";
			
			return ( m_Value.ToString() );
		}
		
		//
		//	Private method(s)
		//
		/// <summary>
		/// Convert string value to double.
		/// </summary>
		/// <returns>Double value</returns>
		private double GetValue()
		{
			// A blank or whitespace-only value counts as 0, so arithmetic and ordering treat an
			// empty field as zero rather than failing.
			if ( m_Value.ToString().Trim() == "" )
				return 0;						
			
			// Any other text must parse under the current culture; currency signs, parentheses or
			// "~" make double.Parse throw FormatException, and a null value throws before this
			// line.
			return double.Parse( m_Value.ToString() );
		}
	}
}
