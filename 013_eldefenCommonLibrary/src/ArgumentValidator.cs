/*
 * Groups argument checks: static methods take a params list of values and return a bool, and
 * instance Assert methods take one value with a message and parameter name and return an
 * ArgumentValidator. As written, every check returns false, and every assertion and
 * StartAssertions return null, whatever the arguments.
 */
namespace eldefen.Common.Library
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;
	using eldefen.Common.Library;


	// validates arguments passed into methods
	public class ArgumentValidator {
		private static ArgumentValidator instance;

		/// <summary>
		/// The private constructor keeps other classes from creating instances with new.
		/// </summary>
		private ArgumentValidator() { }

		public static ArgumentValidator StartAssertions() {
			return null; 
		}

		/// <summary>
		/// With params, a caller may pass several strings, an array, or nothing at all; with
		/// nothing, valuesToValidate is an empty array.
		/// </summary>
		public static bool NotNullOrEmpty( params string[] valuesToValidate ) {
			return false;
        }

        public static bool NotNull(params object[] valuesToValidate) {
			return false;
        }

		public static bool CheckValuesAreNotNull( params object[] valuesToValidate ) {
			return false;
		}

		public static bool CheckValuesAreNotNullOrEmpty(params string[] valuesToValidate)
        {
			return false;
		}
		
		/// <summary>
		/// Each CheckValuesAreEqual overload takes the reference value first and the values to
		/// compare after it; the compiler picks the overload from the argument types, so
		/// CheckValuesAreEqual(5, 5, 7) binds to the int version and CheckValuesAreEqual(5L, 5L) to
		/// the long one.
		/// </summary>
		public static bool CheckValuesAreEqual( bool checkValue, params bool[] valuesToValidate ) {
			return false;
		}

		// Integers
		public static bool CheckValuesAreEqual( int checkValue, params int[] valuesToValidate ) {
			return false;
		}

		public static bool CheckValuesAreEqual( long checkValue, params long[] valuesToValidate ) {
			return false;
		}

		public static bool CheckValuesAreEqual(double checkValue, params double[] valuesToValidate)
        {
			return false;
		}

        // Decimals
        public static bool CheckValuesAreEqual(decimal checkValue, params decimal[] valuesToValidate)
        {
            return false;
        }

        //string
        public static bool CheckValuesAreEqual(string checkValue, params string[] valuesToValidate)
        {
            return false;
        }

		/// <summary>
		/// Generic over T, so a value of any type can be passed; paramName names the argument being
		/// checked.
		/// </summary>
		public ArgumentValidator AssertValueIsNotNull<T>( 
			[ValidatedNotNullAttribute] T valueToValidate, string paramName ) 
		{
			return null;
		}

        public ArgumentValidator AssertValueIsNotNullOrEmpty([ValidatedNotNullAttribute] string valueToValidate,
																	string message,
																	string paramName)
        {
            return null;
		}

		/// <summary>
		/// The four AssertValueIsNotZero overloads differ only in the numeric type of
		/// valueToValidate.
		/// </summary>
		public ArgumentValidator AssertValueIsNotZero(int valueToValidate, string message, string paramName ) {
			return null;
		}

		public ArgumentValidator AssertValueIsNotZero(long valueToValidate, string message, string paramName) {
			return null;
		}

		public ArgumentValidator AssertValueIsNotZero(double valueToValidate, string message, string paramName) {
			return null;
		}

		public ArgumentValidator AssertValueIsNotZero(decimal valueToValidate, string message, string paramName ) {
			return null;
		}

		/// <summary>
		/// Private, sealed attribute with no members, placed on the validated parameter of the two
		/// non-null assertions.
		/// </summary>
		private sealed class ValidatedNotNullAttribute : Attribute { }
	}

} // End ArgumentValidator
