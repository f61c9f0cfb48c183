/*
 * Converts loosely typed values into booleans, doubles, integers, strings and lengths, and
 * declares Win32 interop, DPI and metafile constants and static fields for the rest of the
 * reporting code. Length input flows from ObjectToInch or ObjectToPoints into
 * ObjectToMeasurmentUnitValue, which reads a number and an optional unit suffix through
 * GetValueStringAndMeasurementUnits and rescales it with ConvertUnits. ObjectToInt32 is built on
 * ObjectToDouble, so both accept the same text and differ only in a range check and truncation.
 * ObjectToBoolean, ObjectToDouble, ObjectToInt32, ObjectToString and the length converters return
 * a caller-supplied default for null input, and the parsing ones also return it for text they
 * cannot read. Where the result is a double, NaN serves internally as the failure sentinel.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using eldefen.Common.Library;
using ReportLibrary.Engines.Reporting.DataValues;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Rendering;
using static System.Collections.Specialized.BitVector32;
using System.Collections.Specialized;
using System.Security.Cryptography;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Drawing.Drawing2D;
using System.Reflection.Emit;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using static System.Net.WebRequestMethods;

namespace ReportLibrary.Utilities
{
   public partial class Utility
   {
      #region Fields

      private const string ASSEMBLYNAME = "eldefen.Appraisal.ReportLibrary";

      /// <summary>
      /// Public constants of 300 dots per inch on each axis. A const is copied into every calling
      /// assembly at compile time, so a changed value only reaches callers that are rebuilt.
      /// </summary>
      public const float DefaultMetafileDpiX = 300.0f;
      public const float DefaultMetafileDpiY = 300.0f;

      /// <summary>
      /// Unknown is the first member, so it is the enum's zero and default value. ConvertUnits
      /// passes a value through unchanged when either side is Unknown.
      /// GetValueStringAndMeasurementUnits only ever assigns the other four members.
      /// </summary>
      public enum MeasurementUnits
      {
         Unknown,
         Inches,
         Millimeters,
         Centimeters,
         Points
      };

      /// <summary>
      /// Text is the first member, so a default RtfContentType is Text.
      /// </summary>
      public enum RtfContentType
      {
         Text,
         SimpleRtf,
         ComplexRtf
      };

      /// <summary>
      /// MessageBeep from user32 plays the system sound picked by uType. The MB_ constants below
      /// are the standard Win32 values for that argument: MB_OK selects the default beep, and the
      /// icon values select the hand, question, exclamation and asterisk sounds.
      /// </summary>
      [DllImport("user32.dll")]
      static extern void MessageBeep(uint uType);
      public const uint MB_OK = 0x00000000;
      public const uint MB_ICONHAND = 0x00000010;
      public const uint MB_ICONQUESTION = 0x00000020;
      public const uint MB_ICONEXCLAMATION = 0x00000030;
      public const uint MB_ICONASTERISK = 0x00000040;

      /// <summary>
      /// GetDC with a zero window handle returns a device context for the whole screen. Every
      /// context obtained this way has to be handed back through ReleaseDC with the same window
      /// handle, or it stays allocated.
      /// </summary>
      [DllImport("user32.dll")]
      private static extern IntPtr GetDC(IntPtr hWnd);

      [DllImport("user32.dll")]
      private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);

      /// <summary>
      /// GetDeviceCaps reads one capability of a device context, picked by nIndex. With LOGPIXELSX
      /// or LOGPIXELSY it returns the logical pixels per inch on that axis.
      /// </summary>
      [DllImport("gdi32.dll")]
      private static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

      private const int LOGPIXELSX = 88;    /* Logical pixels/inch in X                 */
      /// <summary>
      /// Logical pixels per inch in Y, the vertical partner of the index above.
      /// </summary>
      private const int LOGPIXELSY = 90;

      /// <summary>
      /// Being static readonly, these two sizes can only be assigned by a static field initializer
      /// or by the static constructor of Utility. After that, every reader sees the same value.
      /// </summary>
      public static readonly SizeF MaximumMetafilePortraitSizeInInches;
      public static readonly SizeF MaximumMetafileLandscapeSizeInInches;

      /// <summary>
      /// These fields are public and not readonly, so other classes can replace these arrays or
      /// change their elements.
      /// </summary>
      public static string[] sm_strMeasurementUnitSuffixes;
      public static Color[] sm_LegacyTextColors;
      private static PointF sm_ptDefaultScreenDPI;
      private static Regex m_ObjectToDoubleRegEx;

      #endregion

      #region Methods
      /// <summary>
      /// The methods and accessors in this class carry NoInlining. It stops the JIT from folding a
      /// method into its caller, so each call keeps its own stack frame and appears in stack
      /// traces.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static double Distance( double a_dX1, double a_dY1, double a_dX2, double a_dY2)
      {
         return 0d;
      }// Distance()

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void Beep( )
      {
      }// Beep()

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void Ding( )
      {
      }// Ding()

      public static Color[] LegacyTextColors
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return null;
         }
      }// LegacyTextColors

      public static PointF DefaultScreenDPI
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set { }
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return default( PointF ); }
      }
      public static Dictionary<string, Color> SystemColorsKeyedByType
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set { }
         [MethodImpl(MethodImplOptions.NoInlining)]
         get { return null; }
      }

      static Dictionary<string, Color> sm_htSystemColorsKeyedByType = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
#pragma warning disable IDE1006 // Naming Styles
      static internal void ExecuteActionOnRichTextBox(System.Action<RichTextBox> action, bool a_bMultiLine)
#pragma warning restore IDE1006 // Naming Styles
      {
      }

		static private object sm_GlobalRichTextBoxLocker;

		static private RichTextBox sm_MultiLineGlobalRichTextBox = null;
		static private RichTextBox sm_SingleLineGlobalRichTextBox = null;

		[MethodImpl(MethodImplOptions.NoInlining)]
#pragma warning disable IDE1006 // Naming Styles
      internal static RichTextBox GetGlobalRichTextBox( bool a_bMultiLine )
#pragma warning restore IDE1006 // Naming Styles
      {
         return null;
      }// GetGlobalRichTextBox( bool a_bMultiLine )

      [MethodImpl(MethodImplOptions.NoInlining)]
#pragma warning disable IDE1006 // Naming Styles
      internal static void ClearGlobalRichTextBox()
#pragma warning restore IDE1006 // Naming Styles
      {
      }// ClearGlobalRichTextBox()

      private static Utility sm_PrivateUtilityInstance = null;
		private static Utility PrivateUtilityInstance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{ }
		}// PrivateUtilityInstance

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double Round( double a_dValue, int a_iPrecision )
		{
			return 0;
		}// Round( double a_dValue, int a_iPrecision )


		[MethodImpl(MethodImplOptions.NoInlining)]
		private static BitArray GetInQuoteBits( string a_strValue, char a_cQuoteRangeCharacterToIgnore )
		{
			return null;
		}// GetInQuoteBits()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int FindTailSuffixPosition( string a_strMasterString, string a_strPrefix, string a_strSuffix, int a_iPrefixPosition, char a_cQuoteRangeCharacterToIgnore )
		{
			return 0;
		}// FindTailSuffixPosition()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int FindWhiteSpaceInStringLeft( string a_strValue, int a_iFromIndex )
		{
			return 0;
		}// FindWhiteSpaceInStringLeft( string a_strValue, int a_iFromIndex )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int FindWhitespaceInStringRight( string a_strValue, int a_iFromIndex )
		{
			return 0;
		}// FindWhitespaceInStringRight( string a_strValue, int a_iFromIndex )

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int FindTailSuffixPosition( string a_strMasterString, string a_strPrefix, string a_strSuffix, int a_iPrefixPosition, char a_cQuoteRangeCharacterToIgnore, BitArray a_baInQuoteBits, bool a_bHaveAlreadySearchedQuote, bool a_bAlreadyQuoteStatus )
		{
			return 0;
		}// FindTailSuffixPosition(,,,,)
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int FastIndexOf( string source, string pattern )
		{
			return 0;
		}// FastIndexOf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int FastIndexOf( string source, string pattern, int startIndex )
		{
			return 0;
		}// FastIndexOf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RemoveWhitespace( string s )
		{
			return null;
		}// RemoveWhiteSpace()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetBetween( string s, char startChar, char endChar )
		{
			return null;
		}// GetBetween( string s, char startChar, char endChar )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int FindHeadPrefixPosition( string a_strMasterString, string a_strPrefix, char a_cQuoteRangeCharacterToIgnore, int a_iStartAtIndex )
		{
			return 0;
		}// FindHeadPrefixPosition( string a_strMasterString, string a_strPrefix, char a_cQuoteRangeCharacterToIgnore, int a_iStartAtIndex )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ParseString( string a_strMasterString, string a_strPrefix, string a_strSuffix, char a_cQuoteRangeCharacterToIgnore, ref string ar_strPrefix, ref string ar_strContent, ref string ar_strSuffix, ref int a_iResultParameterCount )
		{
			return false;
		}// ParseString()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] SplitString( string a_strValue, char[] a_cSplitters, bool a_bQuoteByPass, char a_cQuoteChar, bool a_bTrimValues, bool a_bFilterOutEmptyValues )
		{
			return null;
		}// SplitString()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string StringCollectionToCommaDelimitedString( StringCollection a_sc )
		{
			return null;

		}// StringCollectionToCommaDelimitedString()
		#region Object Retrieval Utilities

		#region ObjectToWBasics

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Type ObjectToSystemType( object a_Object, Type a_Default )
		{
			return null;
		}// ObjectToSystemType

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static DateTime ObjectToDateTime( object a_Object )
		{
			return default( DateTime );
		}//ObjectToDateTime

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Guid ObjectToGuid( object a_Object )
		{
			return default( Guid );
		}//ObjectToGuid

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ObjectToObject( object a_Object, object a_Default, Type a_Type )
		{
			return null;
		}//ObjectToObject

		/// <summary>
		/// A boxed bool is returned as it is. Otherwise the trimmed text is read: true or false in
		/// any letter case through bool.TryParse, then yes or 1 as true and no or 0 as false. Null,
		/// empty or whitespace-only input, and any other text such as 2 or on, give a_DefaultValue.
		/// A boxed int 1 also yields true, because its ToString is 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ObjectToBoolean( object a_Object, bool a_DefaultValue )
		{
			if( a_Object is bool ) return (bool)a_Object;
			// The null-conditional makes s null for a null object, and the next check turns that
			// into the default. Trimming lets a value such as " Yes " match below.
			string s = a_Object?.ToString().Trim();
			if( string.IsNullOrEmpty( s ) ) return a_DefaultValue;
			if( bool.TryParse( s, out bool b ) ) return b;
			// The ordinal comparisons give the same result under any thread culture. 1 and 0 must
			// match exactly, so 01 or 1.0 fall through to the default.
			if( s.Equals( "yes", StringComparison.OrdinalIgnoreCase ) || s == "1" ) return true;
			if( s.Equals( "no", StringComparison.OrdinalIgnoreCase ) || s == "0" ) return false;
			return a_DefaultValue;
		}// bool ObjectToBoolean( object a_Object, bool a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float ObjectToFloat( object a_Object, float a_DefaultValue )
		{
			return 0f;
		}//ObjectToFloat( object a_Object, float a_DefaultValue )

		#endregion ObjectToWBasics

		#region String

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string AddWrappersAsNeeded( string a_strContent, string a_strPrefixWrapper, string a_strSuffixWrapper )
		{
			return null;
		}// AddWrappersAsNeeded()

		/// <summary>
		/// Reads a number with an optional unit suffix ("in" or a double quote, "mm", "cm", "pt");
		/// ar_MeasurementUnit is set to the suffix's unit and left as passed in when there is none.
		/// Text that is no number gives a_dDefaultValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double GetValueStringAndMeasurementUnits(
			string a_strValue,
			ref Utility.MeasurementUnits ar_MeasurementUnit,
			double a_dDefaultValue )
		{
			// The pattern is anchored at both ends, so the whole text must be one number with at
			// most one unit. Group 1 takes an optional sign, optional integer digits, an optional
			// point, at least one digit and an optional exponent; group 2 takes the unit. "2.5 cm"
			// gives 2.5 and cm, and ".5in" gives 0.5 and in. "5.", "1,000" and "3 ft" fail and
			// return the default. A null string is read as empty, which also fails because the
			// number part needs a digit.
			Match m = Regex.Match( a_strValue ?? "", @"^\s*([-+]?[0-9]*\.?[0-9]+(?:[eE][-+]?[0-9]+)?)\s*(in|""|mm|cm|pt)?\s*$", RegexOptions.IgnoreCase );
			if( !m.Success ) return a_dDefaultValue;
			// ToLowerInvariant lets upper-case suffixes such as MM or PT, which the
			// case-insensitive pattern accepts, reach the lowercase cases under any culture.
			switch( m.Groups[2].Value.ToLowerInvariant() )
			{
				case "in": case "\"": ar_MeasurementUnit = MeasurementUnits.Inches; break;
				case "mm": ar_MeasurementUnit = MeasurementUnits.Millimeters; break;
				case "cm": ar_MeasurementUnit = MeasurementUnits.Centimeters; break;
				case "pt": ar_MeasurementUnit = MeasurementUnits.Points; break;
			}
			// The invariant culture keeps the point as the decimal separator whatever the thread
			// culture is. The match above has already limited the text to a form this parse reads,
			// so "1.5e2" yields 150.
			return double.Parse( m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture );
		}// GetValueStringAndMeasurementUnits()

		/// <summary>
		/// Converts through inches: 1 inch is 25.4 millimeters, 2.54 centimeters or 72 points. An
		/// Unknown unit leaves the value as it is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double ConvertUnits( double a_dValue, Utility.MeasurementUnits a_FromUnit, Utility.MeasurementUnits a_ToUnit )
		{
			// Equal units return early without a divide and multiply, so the value comes back
			// unchanged instead of picking up rounding. ConvertUnits(5, Unknown, Points) likewise
			// returns 5.
			if( a_FromUnit == a_ToUnit || a_FromUnit == MeasurementUnits.Unknown || a_ToUnit == MeasurementUnits.Unknown )
				return a_dValue;
			// The conversion goes through inches in two steps. Dividing by the source unit's
			// UnitsPerInch gives inches, and multiplying by the target's UnitsPerInch gives the
			// result, so each unit needs only its own per-inch factor.
			return a_dValue / UnitsPerInch( a_FromUnit ) * UnitsPerInch( a_ToUnit );
		}// ConvertUnits()

		/// <summary>
		/// The unit-specific converters read the object's text as a number with an optional unit
		/// suffix; a plain number is in a_DefaultMeasurementUnit.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double ObjectToInch(
			object a_Object,
			double a_dDefaultValue,
			Utility.MeasurementUnits a_DefaultMeasurementUnit )
		{
			// The target unit is fixed to Inches. ObjectToInch(3, 0, Inches) returns 3 because
			// source and target match, and ObjectToInch("abc", -1, Inches) returns -1.
			return ObjectToMeasurmentUnitValue( a_Object, a_dDefaultValue, MeasurementUnits.Inches, a_DefaultMeasurementUnit );
		}// ObjectToInch()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double ObjectToPoints(
			object a_Object,
			double a_dDefaultValue,
			Utility.MeasurementUnits a_DefaultMeasurementUnit )
		{
			// Works like ObjectToInch with Points as the target. A bare "12" with
			// a_DefaultMeasurementUnit Points comes back as 12, while "12 in" is rescaled from
			// Inches to Points through ConvertUnits.
			return ObjectToMeasurmentUnitValue( a_Object, a_dDefaultValue, MeasurementUnits.Points, a_DefaultMeasurementUnit );
		}// ObjectToPoints()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double ObjectToMillimeters(
			object a_Object,
			double a_dDefaultValue,
			Utility.MeasurementUnits a_DefaultMeasurementUnit )
		{
			return 0.0;
		}// ObjectToMillimeters()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double ObjectToCentimeters(
			object a_Object,
			double a_dDefaultValue,
			Utility.MeasurementUnits a_DefaultMeasurementUnit )
		{
			return 0.0;
		}//ObjectToCentimeters

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double ObjectToMeasurmentUnitValue(
			object a_Object,
			double a_dDefaultValue,
			Utility.MeasurementUnits a_ReturnAsMeasurementUnit,
			Utility.MeasurementUnits a_DefaultMeasurementUnit )
		{
			// Null gives the default before any parsing.
			if( a_Object == null ) return a_dDefaultValue;
			// Only a boxed double, int or float takes this direct path, where the number is taken
			// to be in a_DefaultMeasurementUnit. Other numeric types such as decimal or long go
			// through their text below and end the same way, because text without a suffix also
			// uses the default unit.
			if( a_Object is double || a_Object is int || a_Object is float )
				return ConvertUnits( Convert.ToDouble( a_Object ), a_DefaultMeasurementUnit, a_ReturnAsMeasurementUnit );
			// unit starts as the default and is overwritten only when the text carries a suffix.
			// So "12" is read in a_DefaultMeasurementUnit, and "12mm" is read in millimeters.
			MeasurementUnits unit = a_DefaultMeasurementUnit;
			// Invariant formatting turns a decimal such as 1.5 into "1.5" rather than a culture's
			// "1,5", which the parse below would reject.
			string s = Convert.ToString( a_Object, System.Globalization.CultureInfo.InvariantCulture );
			// This is only a coarse check on the start of the text. "12abc" passes here and is
			// rejected by the full pattern next, while "abc" or an empty string stop here with the
			// default.
			if( !Regex.IsMatch( s, @"^\s*[-+]?[0-9]*\.?[0-9]" ) ) return a_dDefaultValue;
			// NaN is the failure sentinel because the full pattern can never produce NaN from
			// text. A NaN result therefore means the parse failed, and it maps back to
			// a_dDefaultValue.
			double d = GetValueStringAndMeasurementUnits( s, ref unit, double.NaN );
			return double.IsNaN( d ) ? a_dDefaultValue : ConvertUnits( d, unit, a_ReturnAsMeasurementUnit );
		}// ObjectToMeasurmentUnitValue()


		/// <summary>
		/// Numbers convert directly; text is read invariantly (thousands separators allowed);
		/// anything else gives a_DefaultValue.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static double ObjectToDouble( object a_Object, double a_DefaultValue )
		{
			// Null is checked first because the text path below calls ToString on the object.
			if( a_Object == null ) return a_DefaultValue;
			if( a_Object is IConvertible && !(a_Object is string) && !(a_Object is bool) && !(a_Object is DateTime) )
				return Convert.ToDouble( a_Object, System.Globalization.CultureInfo.InvariantCulture );
			// Text is trimmed and read with Float and AllowThousands in the invariant culture. So
			// " 1,234.5 " gives 1234.5 and "1e3" gives 1000, while "12 mm" or "$5" give
			// a_DefaultValue. Objects that are not IConvertible take this path through their
			// ToString.
			return double.TryParse( a_Object.ToString().Trim(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands,
				System.Globalization.CultureInfo.InvariantCulture, out double d ) ? d : a_DefaultValue;
		}//ObjectToDouble( object a_Object, double a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static short ObjectToInt16( string a_Object, short a_DefaultValue )
		{
			return 0;
		}//ObjectToInt16( string a_Object, short a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static short ObjectToInt16( object a_Object, short a_DefaultValue )
		{
			return 0;
		}//ObjectToInt16( object a_Object, short a_DefaultValue )


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ObjectToInt32( string a_Object, int a_DefaultValue )
		{
			// The cast to object sends the call to the object overload. Without it, overload
			// resolution would pick this string overload again and recurse until the stack
			// overflows.
			return ObjectToInt32( (object)a_Object, a_DefaultValue );
		}//ObjectToInt32( string a_Object, int a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ObjectToInt32( object a_Object, int a_DefaultValue )
		{
			// Using NaN as the default lets a failed parse be told apart from any real number
			// before the range check.
			double d = ObjectToDouble( a_Object, double.NaN );
			// Values out of range, including infinities, give the default; the rest are truncated
			// toward zero. So "3.7" gives 3, -2.9 gives -2, and "1e10" or 2147483647.5 give
			// a_DefaultValue.
			return ( double.IsNaN( d ) || d < int.MinValue || d > int.MaxValue ) ? a_DefaultValue : (int)d;
		}//ObjectToInt32( object a_Object, int a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long ObjectToInt64( string a_Object, long a_DefaultValue )
		{
			return 0;
		}//ObjectToInt64( string a_Object, long a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static long ObjectToInt64( object a_Object, long a_DefaultValue )
		{
			return 0;
		}//ObjectToInt64( object a_Object, long a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Font ObjectToFont( object a_Object, string a_DefaultValue )
		{
			return null;
		}//ObjectToFont( object a_Object, string a_DefaultValue )

		private static Random sm_Random = null;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color RandomColor( )
		{
			return default( Color );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Color ObjectToColor( string a_strColor, Color a_DefaultValue )
		{
			return default( Color );
		}// ObjectToColor( string a_strColor, Color a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static HatchStyle ObjectToHatchStyle( object a_Object, HatchStyle a_DefaultValue )
		{
			return HatchStyle.Horizontal;
		}//ObjectToHatchStyle( object a_Object, HatchStyle a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static FontStyle ObjectToFontStyle( object a_Object, FontStyle a_DefaultValue )
		{
			return FontStyle.Regular;
		}//ObjectToFontStyle( object a_Object, FontStyle a_DefaultValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ObjectToEnum( Type a_EnumType, object a_Object, object a_Default )
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ObjectToEnum( Type a_EnumType, object a_Object,
			object a_Default, bool a_bIgnoreCase )
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ObjectToEnum( Type a_EnumType, string a_Object, object a_Default )
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object ObjectToEnum( Type a_EnumType, string a_Object, object a_Default, bool a_bIgnoreCase )
		{
			return null;
		}

		/// <summary>
		/// This delegate has the same parameter list and return type as LegacyTextToRtfOrText_Old,
		/// so that method can be bound to an instance of it.
		/// </summary>
		private delegate string DelegateLegacyTextToRtfOrText_Old(
		byte[] a_bytData,
		Font a_DefaultFont,
		Color a_TextColor,
		bool bKeepCRLF
			);

		/// <summary>
		/// The object's invariant text; a_strDefault for null, and for an empty text when
		/// a_bUseDefaultIfNullOrEmptyString is true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ObjectToString( string a_Object,
			string a_strDefault, bool a_bUseDefaultIfNullOrEmptyString )
		{
			// As in the string overload of ObjectToInt32, the cast to object routes the call to
			// the object overload instead of back into this one.
			return ObjectToString( (object)a_Object, a_strDefault, a_bUseDefaultIfNullOrEmptyString );

		}//ObjectToString( object a_Object, string a_strDefault, ( true or false )a_bUseDefaultIfEmptyString)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ObjectToString( object a_Object,
			string a_strDefault, bool a_bUseDefaultIfNullOrEmptyString )
		{
			if( a_Object == null ) return a_strDefault;
			// Invariant formatting fixes the text of numbers and dates regardless of thread
			// culture, so 1.5 gives "1.5".
			string s = Convert.ToString( a_Object, System.Globalization.CultureInfo.InvariantCulture );
			// Only a zero-length result counts as empty. Whitespace such as "  " is returned
			// unchanged even when the flag is true, and with the flag false an empty string is
			// returned as it is.
			return ( a_bUseDefaultIfNullOrEmptyString && s.Length == 0 ) ? a_strDefault : s;
		}//ObjectToString( object a_Object, string a_strDefault, ( true or false )a_bUseDefaultIfEmptyString)
		#endregion String

		#endregion Object Retrieval Utilities

		#region Object Utilities

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object CreateInstanceOfObject( Type a_Type )
		{
			return null;
		}// CreateInstanceOfObject( Type a_Type )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object CreateInstanceOfObject( string a_strTypeFullName )
		{
			return null;
		}// CreateInstanceOfObject( string a_strTypeFullName )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object CreateInstanceOfFullyNamedObject( string a_strTypeFullName )
		{
			return null;
		}// CreateInstanceOfFullyNamedObject( string a_strTypeFullName )

		#endregion Object Utilities

      #region Control Utilities

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static Control FindParentControlOfTypeFromControl( Type a_Type, Control a_Control )
      {
         return default;
      }// FindParentControlOfTypeFromControl()

      #endregion Control Utilities

      #region Type Utilities

      [MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsTypeDerivedFromRootType( Type a_Type, Type a_RootType )
		{
			return false;
		}// IsTypeDerivedFromRootType( Type a_Type, Type a_RootType )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Hashtable GetAllTypesDerivedFromRootType( Type a_RootType )
		{
			return null;
		}// GetAllTypesDerivedFromRootType()

		#endregion Type Utilities

		#region XML Utilities

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlText GetXmlTextNode( XmlNode a_Node )
		{
			return null;
		}// GetXmlTextNode()


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool AddXmlAttribute( ref XmlNode ar_Node, string a_strAttributeName, string a_strValue )
		{
			return false;
		}// AddXmlAttribute()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static XmlNode GetXmlChildOfType( XmlNode a_Node, XmlNodeType a_NodeType )
		{
			return null;
		}//GetXmlChildOfType()


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string MakeImageFileName()
		{
			return null;
		}// MakeImageFileName()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetXmlAttributeValue( XmlNode a_Node, string a_strAttributeName )
		{
			return null;
		}// GetXmlAttributeValue()

      #endregion XML Utilities

      #region Numbers & Strings

      #region Numbers & Strings

      [MethodImpl(MethodImplOptions.NoInlining)]
		public static string AddCommasToText( string a_strValue )
		{
			return null;
		}//AddCommasToText

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsDigitOnlyContent( string a_strValue )
		{
			return false;
		}//IsDigitOnlyContent( string a_strValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ObjectToDigitOnlyContent( object a_Object, bool a_bTrimPostDigiThenAlphaContent )
		{
			return null;
		}//ObjectToDigitOnlyContent

		#endregion Numbers & Strings
		#region Rtf & Text

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string AddCommasToRtf( string a_strValue )
		{
			return null;
		}//AddCommasToRtf( string a_strValue )

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ScaleRtfFonts( string a_strRtf, double a_dScale, bool a_bSelectedMode )
		{
			return null;
		}//ScaleRtfFonts()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfToText( string a_strText )
		{
			return null;
		}//RtfToText

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int RtfLength( string a_strText )
		{
			return 0;
		}//RtfLength()
      #region RichTextBox Rtf Utilities



      [MethodImpl(MethodImplOptions.NoInlining)]
		private static string[] SplitHelper( RichTextBox a_RichTextBox, string a_strText, string[] a_astrDelimters, int a_nLimit )
		{
			return null;
		}// SplitHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] Split( string a_strText, string[] a_astrDelimiters, int a_nLimit )
		{
			return null;
		}// Split()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string MidHelper( RichTextBox a_RichTextBox, string a_strText, int a_nStart, int a_nLen )
		{
			return null;
		}// MidHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Mid( string a_strText, int a_nStart )
		{
			return null;
		}// Mid()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string Mid( string a_strText, int a_nStart, int a_nLen )
		{
			return null;
		}// Mid()

		#endregion RichTextBox Rtf Utilities

		#region RichTextBox Rtf Formatting Utilities

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string AdoptFormatHelper( RichTextBox a_RichTextBox, string a_strRtfToAdopt, string a_strAdopteeText )
		{
			return null;
		}//AdoptFormatHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string AdoptFormat( string a_strRtfToAdopt, string a_strAdopteeText )
		{
			return null;
		}//AdoptFormat()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfToText( string a_strText, bool a_bAdjustCRLF )
		{
			return null;
		}// RtfToText( string a_strText, bool a_bAdjustCRLF )

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RtfToTextHelper( RichTextBox a_RichTextBox, string a_strText, bool a_bAdjustCRLF )
		{
			return null;
		}// RtfToTextHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TextToRtf( string a_strText, Font a_OptionalFont )
		{
			return null;
		}// TextToRtf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string TextToRtfHelper( RichTextBox a_RichTextBox, string a_strText, Font a_OptionalFont )
		{
			return null;
		}//TextToRtfHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int FindRtfPart( string a_strRtf, string a_strRtfPart, bool a_bSpaceOrSlashCheck )
		{
			return 0;
		}// FindRtfPart()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetMinimumRtfOrText( string a_strContent )
		{
			return null;
		}// GetMinimumRtfOrText()

		#endregion RichTextBox Rtf Formatting Utilities
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static RtfContentType AnalyzeRtfContent( string a_strText, Font a_DefaultFont, Color a_DefaultForeColor, Color a_DefaultBackColor, ref DefaultFontOverride ar_DefaultFontOverride )
		{
			return RtfContentType.Text;
		}//AnalyzeRtfContent()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool HasRtfContent( string a_strText )
		{
			return false;
		}//HasRtfContent()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int ContainsRtf( string a_strText )
		{
			return 0;
		}//ContainsRtf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool IsRtf( string a_strText )
		{
			return false;
		}//IsRtf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfSubString( string a_strString, int a_iStart )
		{
			return null;
		}//RtfSubString()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfSubString( string a_strString, int a_iStart, int a_iLength )
		{
			return null;
		}//RtfSubString()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RtfSubStringHelper( RichTextBox a_RichTextBox, string a_strString, int a_iStart, int a_iLength )
		{
			return null;
		}//RtfSubStringHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfConcat( params string[] a_strParams )
		{
			return null;
		}//RtfConcat()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfConcat( string a_strCurrentText, string a_strAppendedText )
		{
			return null;
		}//RtfConcat()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfConcat( string a_strCurrentText, string a_strAppendedText, bool a_bMultiLine )
		{
			return null;
		}//RtfConcat()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RtfConcatHelper( RichTextBox a_RichTextBox, string a_strCurrentText, string a_strAppendedText, bool a_bMultiLine, bool a_bCurrentIsRtf, bool a_bAppendedIsRtf )
		{
			return null;
		}// RtfConcatHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool RtfHasFormattingHelper( RichTextBox a_RichTextBox, string a_strRtf, FontCacheKey a_DefaultFontKey )
		{
			return false;
		}// RtfHasFormattingHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool RtfHasFormatting( string a_strRtf, FontCacheKey a_DefaultFontKey )
		{
			return false;
		}// RtfHasFormatting()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string[] RtfLines( string a_strRtf )
		{
			return null;
		}//RtfLines()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string[] RtfLinesHelper( RichTextBox a_RichTextBox, string a_strRtf )
		{
			return null;
		}// RtfLinesHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfTrim( string a_strText )
		{
			return null;
		}//RtfTrim()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RtfTrimHelper( RichTextBox a_RichTextBox, string a_strText )
		{
			return null;
		}//RtfTrimHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfTrimStart( string a_strText, char[] a_cTrimmers )
		{
			return null;
		}//RtfTrimStart()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RtfTrimStartHelper( RichTextBox a_RichTextBox,
			string a_strText, char[] a_cTrimmers )
		{
			return null;
		}//RtfTrimStartHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string RtfTrimEnd( string a_strText, char[] a_cTrimmers )
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string RtfTrimEndHelper( RichTextBox a_RichTextBox, string a_strText, char[] a_cTrimmers )
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int RtfIndexOf( string a_strText, string a_strSubText )
		{
			return 0;
		}//RtfIndexOf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int RtfIndexOf( string a_strText, string a_strSubText, int a_iStart )
		{
			return 0;
		}//RtfIndexOf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string LegacyTextToRtfOrText( byte[] a_bytData,
			Font a_DefaultFont, Color a_TextColor, bool bKeepCRLF )
		{
			return null;
		}// LegacyTextToRtfOrText()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string LegacyTextToRtfOrText_Old(
			byte[] a_bytData,
			Font a_DefaultFont,
			Color a_TextColor,
			bool bKeepCRLF
			)
		{
			return null;
		}//LegacyTextToRtfOrText_Old()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string LegacyTextToRtfOrText_OldHelper(
			RichTextBox a_RichTextBox,
			byte[] a_bytData,
			Font a_DefaultFont,
			Color a_TextColor,
			bool bKeepCRLF,
			bool a_bConvert
			)
		{
			return null;
		}// LegacyTextToRtfOrText_OldHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EditContent LegacyTextToEditContent( EditCommand a_Edit,
			byte[] a_bytData, FontCommand a_DefaultFont, Color a_TextColor, bool bKeepCRLF, bool a_bFontDeclaredOnForm )
		{
			return null;
		}// LegacyTextToEditContent()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static EditContent LegacyTextToEditContent( EditCommand a_Edit,
			byte[] a_bytData, FontCommand a_DefaultFont, Color a_TextColor, bool bKeepCRLF )
		{

			return null;
		}// LegacyTextToEditContent()

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsSpecialCharacter( byte b, bool bKeepCRLF )
		{
			return false;
		}// IsSpecialCharacter()
		#endregion Rtf & Text

		#region Other

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InvertRectangle( Graphics a_Graphics, int a_iX1, int a_iY1, int a_iX2, int a_Y2 )
		{
		}//InvertRectangle()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int StringCompare( string str1, string str2, bool bIgnoreCase )
		{
			return 0;
		}//StringCompare()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int StringCompare( string str1, string str2, bool bIgnoreCase, bool bNullEqualsEmpty )
		{
			return 0;
		}//StringCompare()

		#endregion Other
		#endregion Numbers & Strings

		#region Security Stuff
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ByteArrayToString( byte[] b )
		{
			return null;
		}//ByteArrayToString
		#endregion Security Stuff

		#region ScreenDPI

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void GetScreenDpi( out int dpiX, out int dpiY )
		{
			dpiX = 0;
			dpiY = 0;
		}// GetScreenDpi()

		#endregion ScreenDPI

		#region Metafiles

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Metafile LoadMetafile( string a_strFilename, bool bCheckForOldApexSketch )
		{
			return null;
		} // LoadMetafile( string a_strFilename, bool bCheckForOldApexSketch )

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static Metafile LoadMetafile( string a_strFilename )
      {
         return null;
      } //LoadMetafile()

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static Bitmap LoadImage(string a_strFilename)
      {
         return null;
      }// LoadImage()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Bitmap LoadMetaFileAsBitmap( string a_strFilename )
		{
			return null;
		}// LoadMetaFileAsBitmap()

		/// <summary>
		/// This attribute sits above a #region directive, but preprocessor lines do not separate an
		/// attribute from its target. It therefore applies to GetMetafileSizeInInches below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]

		#region GetMetafileSizeInInches()

		public static SizeF GetMetafileSizeInInches( Metafile metafile, string strMetafilePath )
		{
			return default( SizeF );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static SizeF CalculateMetafileSizeInInches( Metafile metafile, SizeF metafileSizeInInches,
			SizeF preferredSizeInInches )
		{
			return default( SizeF );
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static int InchToPixel( double a_dValue, double a_dDPI, double a_dRenderScale )
		{
			return 0;
		}
		#endregion

		#endregion Metafiles

      /// <summary>
      /// The type parameters are declared return type first. A caller that names them explicitly
      /// writes the result type before the object type, the reverse of the parameter order.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static TReturn GetIfNotNull<TReturn, TObject>(TObject obj, AlaFunc<TObject, TReturn> getAction)
         => default;

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static TReturn GetIfNotNull<TReturn, TObject>(TObject obj, AlaFunc<TObject, TReturn> getAction, AlaFunc<TReturn> getIfNullAction)
         => default;

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static void SetIfNotNull<TObject>(TObject obj, AlaAction<TObject> setAction)
      {
      }

      #endregion Methods
   }// Utility

}
