using System;

namespace eldefen.Common.Appraisal.Reviewer
{
	/// <summary>
	/// Defines common validation methods for the Reviewer validators. 
	/// </summary>
	public class ValidationLib
	{
		#region Data field(s)

		/// <summary>
		/// Currently selected form command object.
		/// </summary>
		private ReportLibrary.Engines.Reporting.Commands.FormCommand m_SelectedForm = null;

		#endregion

		#region Constructor(s)
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="oFC">Form command object.</param>
		public ValidationLib( ReportLibrary.Engines.Reporting.Commands.FormCommand oFC )
		{
			m_SelectedForm = oFC;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the selected form.
		/// </summary>
		public ReportLibrary.Engines.Reporting.Commands.FormCommand SelectedForm
		{
			get { return m_SelectedForm; }
			set { m_SelectedForm = value; }
		}

		#endregion

		#region Public methods

			#region Field validation
	
		/// <summary>
		/// Tests whether a field value is blank.
		/// </summary>
		/// <param name="a_strFieldName">Name of the field to test.</param>
		/// <returns>Returns a boolen value.</returns>
		public bool FieldIsBlank( string a_strFieldName )
		{
			// SelectElement must return an object for the name; its ToString is trimmed so
			// whitespace-only values count as blank.
			if ( m_SelectedForm.SelectElement( a_strFieldName.Trim() ).ToString().Trim() == "" )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Tests whether a field value is blank.
		/// </summary>
		/// <param name="a_BF">Base field command object to test.</param>
		/// <returns>Returns a boolen value.</returns>
		public bool FieldIsBlank( ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_BF )
		{
			if ( a_BF.ToString().Trim() == "" )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Tests whether any fields in the collection are blank.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool AnyFieldIsBlank( params string[] a_strFieldNames )
		{
			foreach( string str in a_strFieldNames )
			{
				if ( FieldIsBlank( str ) )
					return true;
			}
			
			return false;
		}
	
		/// <summary>
		/// Tests whether all fields in the collection are blank.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolen value.</returns>
		public bool AllFieldsAreBlank( params string[] a_strFieldNames )
		{
			int nBlankCount = 0;
			foreach( string str in a_strFieldNames )
			{
				if ( FieldIsBlank( str ) )
				{
					nBlankCount ++;
				}
			}
			
			// With no names passed the count and length are both 0, so an empty list counts as all
			// blank.
			if ( nBlankCount == a_strFieldNames.GetLength(0) )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Tests whether a field value is full.
		/// </summary>
		/// <param name="a_strFieldName">Name of the field to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool FieldIsFull( string a_strFieldName )
		{
			if ( m_SelectedForm.SelectElement( a_strFieldName.Trim() ).ToString().Trim() != "" )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Tests whether any fields in the collection are full.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool AnyFieldIsFull( params string[] a_strFieldNames )
		{
			foreach( string str in a_strFieldNames )
			{
				if ( FieldIsFull( str ) )
					return true;
			}
			
			return false;
		}
	
		/// <summary>
		/// Tests whether all fields are full.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool AllFieldsAreFull( params string[] a_strFieldNames )
		{
			int nFullCount = 0;
			
			foreach( string str in a_strFieldNames )
			{
				if ( FieldIsFull( str ) )
				{
					nFullCount ++;
				}
			}
			
			// As with AllFieldsAreBlank, an empty list of names returns true.
			if ( nFullCount == a_strFieldNames.GetLength(0) )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Test whether many fields are full.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool ManyFieldsAreFull( params string[] a_strFieldNames )
		{
			int nFullCount = 0;
			return ManyFieldsAreFull( ref nFullCount, a_strFieldNames );
		}
		
		/// <summary>
		/// Test whether many fields are full.
		/// </summary>
		/// <param name="a_nFullCount">Reference to the nFullcount integer.</param>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool ManyFieldsAreFull( ref int a_nFullCount, params string[] a_strFieldNames )
		{				
			foreach( string str in a_strFieldNames )
			{
				if ( FieldIsFull( str ) )
				{
					// The count adds to whatever the caller passed in by ref, so a nonzero
					// starting value shifts the result; the caller also reads the final count
					// back.
					a_nFullCount ++;
				}
			}
			
			// "Many" means at least two but not every field: with 3 names, 2 full returns true
			// while 3 full or 1 full returns false.
			if ( ( a_nFullCount > 1 ) && ( a_nFullCount != a_strFieldNames.GetLength(0) ) )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Test whether many fields are blank.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool ManyFieldsAreBlank( params string[] a_strFieldNames )
		{
			int nBlankCount = 0;
			return ManyFieldsAreBlank( ref nBlankCount, a_strFieldNames );
		}
		
		/// <summary>
		/// Test whether many fields are blank.
		/// </summary>
		/// <param name="a_nBlankCount">Reference to the nBlankcount integer.</param>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool ManyFieldsAreBlank( ref int a_nBlankCount, params string[] a_strFieldNames )
		{
			foreach( string str in a_strFieldNames )
			{
				if ( FieldIsBlank( str ) )
				{
					a_nBlankCount ++;
				}
			}
			
			// Same rule as ManyFieldsAreFull: more than one blank and fewer than all of them.
			if ( ( a_nBlankCount > 1 ) && ( a_nBlankCount != a_strFieldNames.GetLength(0) ) )
				return true;
			else
				return false;
		}

		/// <summary>
		/// Tests whether a field value is zero.
		/// </summary>
		/// <param name="a_strFieldName">Name of the field to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool FieldIsZero( string a_strFieldName )
		{
			// Only the exact text "0" after trimming counts as zero; "0.00" or "$0" do not.
			if ( m_SelectedForm.SelectElement( a_strFieldName.Trim() ).ToString().Trim() == "0" )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Test whether any fields are zero.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool AnyFieldIsZero( params string[] a_strFieldNames )
		{		
			foreach( string str in a_strFieldNames )
			{
				if ( FieldIsZero( str ) )
					return true;
			}			
			
			return false;
		}
	
		/// <summary>
		/// Test whether all fields are zero.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool AllFieldsAreZero( params string[] a_strFieldNames )
		{
			int nZeroCount = 0;
							
			foreach( string str in a_strFieldNames )
			{
				if ( FieldIsZero( str ) )
				{
					nZeroCount ++;
				}
			}
			
			// An empty list of names counts as all zero.
			if ( nZeroCount == a_strFieldNames.GetLength(0) )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Tests whether a field's format is valid.
		/// </summary>
		/// <param name="a_strFieldName">Field name to test.</param>
		/// <param name="eDateFormat">Accepted date format of the value.</param>
		/// <param name="eDateDelimeter">Field value's delimeter.</param>
		/// <returns>Returns a boolean value.</returns>
		public bool FieldIsDateFormatValid( string a_strFieldName, DateFormat eDateFormat, DateDelimeter eDateDelimeter )
		{
			return ValidateDateFormat( m_SelectedForm.SelectElement( a_strFieldName.Trim() ).ToString().Trim(), eDateFormat, eDateDelimeter );
		}
	
		#endregion

			#region Field comparison
	
		/// <summary>
		/// Tests a collection of fields and returns the maximum string value.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a string value.</returns>
		public string MaxText( params string[] a_strFieldNames )
		{
			return Max( a_strFieldNames ).ToString();
		}
	
		/// <summary>
		/// Tests a collection of fields and returns the maximum double value.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a double value.</returns>
		public double Max( params string[] a_strFieldNames )
		{
			ReviewVariant sngValue = null;
		
			// The running maximum starts at double.MinValue so any parsed field replaces it; blank
			// fields compare as 0.
			sngValue = new ReviewVariant( double.MinValue );
		
			foreach( string str in a_strFieldNames )
			{
				ReviewVariant rvTest = new ReviewVariant( m_SelectedForm.SelectElement( str.Trim() ).ToString().Trim() );
				// The > overload parses the field text, so a non-numeric field throws
				// FormatException here.
				if ( rvTest > sngValue )
					sngValue = rvTest;
			}			
			
			// With no names the result is double.MinValue. The value is round-tripped through its
			// text, so the parse must match the culture that produced it; a blank winning field
			// counts as 0.
			string strMax = sngValue.ToString().Trim();
			return ( strMax == "" ) ? 0 : double.Parse( strMax );
		}
	
		/// <summary>
		/// Tests a collection of fields and returns the minimum string value.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a string value.</returns>
		public string MinText( params string[] a_strFieldNames )
		{
			return Min( a_strFieldNames ).ToString();
		}
	
		/// <summary>
		/// Tests a collection of fields and returns the minimum double value.
		/// </summary>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a double value.</returns>
		public double Min( params string[] a_strFieldNames )
		{
			ReviewVariant rvVariant;
			double dblValue = 0;
			double dblMin = 0;
		
			// Starting at double.MaxValue makes that the answer when no names are given.
			dblMin = double.MaxValue;
			foreach( string str in a_strFieldNames )
			{				
				// As in Max, the field text is trimmed and a blank field counts as 0.
				rvVariant = new ReviewVariant( m_SelectedForm.SelectElement( str.Trim() ).ToString().Trim() );
				string strValue = rvVariant.ToString().Trim();
				dblValue = ( strValue == "" ) ? 0 : double.Parse( strValue );
			
				if ( dblValue < dblMin )
					dblMin = dblValue;
			}			
			return dblMin;
		}
	
		#endregion

			#region Mathematical methods

		/// <summary>
		/// Tests a string for proper date format.
		/// </summary>
		/// <param name="strDate">Date string to test.</param>
		/// <param name="eDateFormat">Accepted date format.</param>
		/// <param name="eDateDelimeter">Date delimeter.</param>
		/// <returns>Returns a bolean value.</returns>
		public static bool ValidateDateFormat( string strDate, DateFormat eDateFormat, DateDelimeter eDateDelimeter )
		{
			return ValidateDateFormat( strDate, eDateFormat, eDateDelimeter, true );
		}
	
		/// <summary>
		/// Tests a string for proper date format.
		/// </summary>
		/// <param name="strDate">Date string to test.</param>
		/// <param name="eDateFormat">Accepted date format.</param>
		/// <param name="eDateDelimeter">Date delimeter.</param>
		/// <param name="bAllowBlank">Do you want to allow a blank value?</param>
		/// <returns>Returns a bolean value.</returns>
		public static bool ValidateDateFormat( string strDate, DateFormat eDateFormat, DateDelimeter eDateDelimeter, bool bAllowBlank )
		{		
			bool bSuccess = false;
			// Null is treated as blank, and surrounding whitespace is removed before matching.
			strDate = ( strDate == null ) ? "" : strDate.Trim();

			string orgDate = strDate;
		
			if ( strDate == "" )
			{
				bSuccess = bAllowBlank;
			}
			else
			{
				// Any delimiter other than Dash, including None, first selects a slash; each date
				// case then drops it for None.
				string delimiter = (eDateDelimeter == DateDelimeter.Dash) ? "[-]":"[/]";
			
				switch ( eDateFormat )
				{
					case DateFormat.MMDDYY:
						//mm/dd/yy
						delimiter	= ( eDateDelimeter == DateDelimeter.None ) ? "" : delimiter ;

						// The year group allows zero to two digits, or 19 or 20 followed by up to
						// two more, so "1/5/" and "1/5/19" both match; month 1-12 and day 1-31 may
						// drop a leading zero.
						if ( System.Text.RegularExpressions.Regex.IsMatch(orgDate, @"^(0?[1-9]|1[012])"+delimiter+"(0?[1-9]|[12][0-9]|3[01])"+delimiter+@"((\d{0,2}|19\d{0,2}|20\d{0,2})$)") )
						{
							bSuccess = true;
						}					
						break;
					
					case DateFormat.MMDDYYYY:
						//mm/dd/yyyy
						delimiter	= ( eDateDelimeter == DateDelimeter.None ) ? "" : delimiter ;
						
						// Despite the four-digit name, a two-digit year also matches here.
						if ( System.Text.RegularExpressions.Regex.IsMatch(orgDate, @"^(0?[1-9]|1[012])"+delimiter+"(0?[1-9]|[12][0-9]|3[01])"+delimiter+@"((\d{2}|0\d{0,2}|19\d{0,2}|20\d{0,2})$)") )
						{
							bSuccess = true;
						}					
						break;
					
					case DateFormat.MMYY:
						//mm/yy
						delimiter	= ( eDateDelimeter == DateDelimeter.None ) ? "" : delimiter ;
						if ( System.Text.RegularExpressions.Regex.IsMatch(orgDate, @"^(0?[1-9]|1[012])"+delimiter+@"((\d{0,2}|0\d{0,2}|19\d{0,2}|20\d{0,2})$)") )
						{
							bSuccess = true;
						}					
						break;
					
					case DateFormat.MMYYYY:
						//mm/yyyy
						delimiter	= ( eDateDelimeter == DateDelimeter.None ) ? "" : delimiter ;
						if ( System.Text.RegularExpressions.Regex.IsMatch(orgDate, @"^(0?[1-9]|1[012])"+delimiter+@"((\d{0,2}|19\d{0,2}|20\d{0,2})$)") )
						{
							bSuccess = true;
						}
						break;

					// The YYYY case ignores the delimiter and also accepts an empty or two-digit
					// year; ApproximateYear has no case and always returns false for non-blank
					// input.
					case DateFormat.YYYY:
						//yyyy		
						if ( System.Text.RegularExpressions.Regex.IsMatch(orgDate, @"^(19\d{2}|20\d{2}|\d{2}|\d{0,2})$") )
						{
							bSuccess = true;
						}
						break;

				}
			}
		
			return bSuccess;		
		}
		
		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText )
		{		
			// The shortest overloads fix the defaults: blank allowed, 2 decimals, currency sign
			// allowed, approximate sign not, parentheses allowed, no suffix, 13 digits.
			return ValidateNumericFormat( strValidateText, true, 2, true, false, true, "", false, 13 );
		}

		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText, bool bAllowBlank )
		{		
			return ValidateNumericFormat( strValidateText, bAllowBlank, 2, true, false, true, "", false, 13 );
		}
	
		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <param name="nMaxDecimals">Number of decimals to allow.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText, bool bAllowBlank, int nMaxDecimals )
		{	
			return ValidateNumericFormat( strValidateText, bAllowBlank, nMaxDecimals, true, false, true, "", false, 13 );
		}
	
		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <param name="nMaxDecimals">Number of decimals to allow.</param>
		/// <param name="bAllowCurrencySymbol">True to allow currency symbol.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText, bool bAllowBlank, int nMaxDecimals, bool bAllowCurrencySymbol)
		{			
			return ValidateNumericFormat( strValidateText, bAllowBlank, nMaxDecimals, bAllowCurrencySymbol, false, true, "", false, 13 );
		}
	
		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <param name="nMaxDecimals">Number of decimals to allow.</param>
		/// <param name="bAllowCurrencySymbol">True to allow currency symbol.</param>
		/// <param name="bAllowApproximateSymbol">True to allow approximate symbol.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText, bool bAllowBlank, int nMaxDecimals, bool bAllowCurrencySymbol, bool bAllowApproximateSymbol)
		{			
			return ValidateNumericFormat( strValidateText, bAllowBlank, nMaxDecimals, bAllowCurrencySymbol, bAllowApproximateSymbol, true, "", false, 13 );
		}
	
		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <param name="nMaxDecimals">Number of decimals to allow.</param>
		/// <param name="bAllowCurrencySymbol">True to allow currency symbol.</param>
		/// <param name="bAllowApproximateSymbol">True to allow approximate symbol.</param>
		/// <param name="bAllowParentheses">True to allow parentheses.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText, bool bAllowBlank, int nMaxDecimals, bool bAllowCurrencySymbol, bool bAllowApproximateSymbol, bool bAllowParentheses )
		{			
			return ValidateNumericFormat( strValidateText, bAllowBlank, nMaxDecimals, bAllowCurrencySymbol, bAllowApproximateSymbol, bAllowParentheses, "", false, 13 );
		}

		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <param name="nMaxDecimals">Number of decimals to allow.</param>
		/// <param name="bAllowCurrencySymbol">True to allow currency symbol.</param>
		/// <param name="bAllowApproximateSymbol">True to allow approximate symbol.</param>
		/// <param name="bAllowParentheses">True to allow parentheses.</param>
		/// <param name="strAllowedSuffix">Suffix for the value.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText, bool bAllowBlank, int nMaxDecimals, bool bAllowCurrencySymbol, bool bAllowApproximateSymbol, bool bAllowParentheses, string strAllowedSuffix )
		{			
			return ValidateNumericFormat( strValidateText, bAllowBlank, nMaxDecimals, bAllowCurrencySymbol, bAllowApproximateSymbol, bAllowParentheses, strAllowedSuffix, false, 13 );
		}
	
		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <param name="nMaxDecimals">Number of decimals to allow.</param>
		/// <param name="bAllowCurrencySymbol">True to allow currency symbol.</param>
		/// <param name="bAllowApproximateSymbol">True to allow approximate symbol.</param>
		/// <param name="bAllowParentheses">True to allow parentheses.</param>
		/// <param name="strAllowedSuffix">Suffix for the value.</param>
		/// <param name="bSuffixRequired">True to make suffix required.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText, bool bAllowBlank, int nMaxDecimals, bool bAllowCurrencySymbol, bool bAllowApproximateSymbol, bool bAllowParentheses, string strAllowedSuffix, bool bSuffixRequired )
		{			
			return ValidateNumericFormat( strValidateText, bAllowBlank, nMaxDecimals, bAllowCurrencySymbol, bAllowApproximateSymbol, bAllowParentheses, strAllowedSuffix, bSuffixRequired, 13 );
		}

		/// <summary>
		/// Test a string for a numeric format.
		/// </summary>
		/// <param name="strValidateText">String to test.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <param name="nMaxDecimals">Number of decimals to allow.</param>
		/// <param name="bAllowCurrencySymbol">True to allow currency symbol.</param>
		/// <param name="bAllowApproximateSymbol">True to allow approximate symbol.</param>
		/// <param name="bAllowParentheses">True to allow parentheses.</param>
		/// <param name="strAllowedSuffix">Suffix for the value.</param>
		/// <param name="bSuffixRequired">True to make suffix required.</param>
		/// <param name="nMaxDigits">Maximum number of digits allowed (plus the decimal)</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumericFormat( string strValidateText, bool bAllowBlank, int nMaxDecimals, bool bAllowCurrencySymbol, bool bAllowApproximateSymbol, bool bAllowParentheses, string strAllowedSuffix, bool bSuffixRequired, int nMaxDigits )
		{			
			bool bSuccess = false;
			string strPattern = "";
			System.Text.RegularExpressions.Regex r = null;

			strValidateText = ( strValidateText == null ) ? "" : strValidateText.Trim();

			if ( strValidateText == "" )
			{
				bSuccess = bAllowBlank;
			}
			else
			{
				//	check if strValidate contains *, ~ for approximate symbol
				if ( bAllowApproximateSymbol )
				{
					// Every "~" and "*" is removed anywhere in the text, not only at the start.
					strValidateText = System.Text.RegularExpressions.Regex.Replace( strValidateText, @"(~|\*)", "" );
				}
			
				//	Test for parentheses if set to true.
				if ( bAllowParentheses )
				{
					// Parentheses are only checked for presence, not order or count: "5)(" passes
					// this test once both are present.
					if ( ( strValidateText.IndexOf("(") >= 0  )|| ( strValidateText.IndexOf(")") >= 0 ) )
					{
						// Hold value to see if ( and ) matches
						if ( ( strValidateText.IndexOf("(") < 0  )|| ( strValidateText.IndexOf(")") < 0 ) )
							return false;
					
						// Remove () to match the rest of the pattern
						strValidateText = System.Text.RegularExpressions.Regex.Replace( strValidateText, @"(\(|\))", "" );
					}
				}
			
				// Test for numbers
				strPattern =  @"^(?:[$]?(?:0|[1-9]\d{0,"+(nMaxDigits-nMaxDecimals-1).ToString()+@"}))(?:\x2E\d{0,"+ nMaxDecimals.ToString() +@"})?$";
				r = new System.Text.RegularExpressions.Regex( strPattern );
				bSuccess = r.IsMatch( strValidateText );
			
				//	No luck, now testing for currency symbol.
				if ( ( ! bSuccess ) && ( bAllowCurrencySymbol ) )
				{					
					// This second pattern accepts exactly the same strings as the first, so it
					// never changes the result.
					strPattern = @"^(?:[$]?(?:0|[1-9]\d{0,"+(nMaxDigits-nMaxDecimals-1).ToString()+@"})(?:\x2E\d{0,"+nMaxDecimals.ToString()+@"})?)$";
					r = new System.Text.RegularExpressions.Regex( strPattern );
				
					bSuccess = r.IsMatch( strValidateText );
				}
			
				//	test for ability to enter in decimal places without a leading zero
				if ( ( ! bSuccess ) && ( nMaxDecimals > 0 ) )
				{
					char[] aChar = new char[1];
					aChar[0] = '.';
					string[] aStrParts = strValidateText.Split( aChar );
					bool bTest = true;
				
				
					//test for only 1 decimal place.
					if ( aStrParts.GetLength( 0 ) <= 2 )
					{
						bTest = true;
					
						// first check for an empty first value when a decimal is included.
						if ( aStrParts.GetLength( 0 ) > 1  )
						{
							// When a point is present, the part before it must be empty for this
							// path to pass.
							if ( aStrParts[0].Trim() == "" )
								bTest = true;
							else
								bTest = false;
						}
					
						//second if first test passes, test the remaining value determined by split
						//	to see if it's a numeric value.
						if ( bTest )
						{
							int nAscii;
						
							foreach( char c in aStrParts[aStrParts.GetLength( 0 )-1].Trim() )
							{
								nAscii = (int) c;
								// Codes 48 to 57 are the ASCII digits 0-9; any other character
								// fails.
								if ( ! ( ( nAscii > 47 ) && ( nAscii < 58 ) ) )
								{
									bTest = false;
									break;
								}
							}
						}
					
						//	A whole number without a point may not exceed the integer digits allowed.
						if ( bTest && ( aStrParts.GetLength( 0 ) == 1 ) && ( aStrParts[0].Trim().Length > nMaxDigits - nMaxDecimals ) )
							bTest = false;

						//	This means the first test passed that a leading 0 was not present
						//	and the second test passed that all the following numbers were numeric
						if ( bTest )
							bSuccess = true;
					}
				
					if ( bAllowCurrencySymbol )
					{
						//check for currency symbol
						if ( aStrParts[0].Trim().IndexOf("$") == 0 )
						{
							char[] aChar2 = new char[1];
							aChar2[0] = '$';
							string[] aStrParts2 = aStrParts[0].Trim().Split( aChar2 );
						
							//check that a numeric value follows the currency symbol
							if ( aStrParts2[aStrParts2.GetLength(0)-1].Trim().Length == 0 )
								bTest = false;
							else
							{
								// split to test value for any other currency symbols
								aChar2[0] = '$';
								aStrParts2 = aStrParts[0].Trim().Split( aChar2 );
							
								// More than two pieces means a second "$" appeared, which is
								// rejected.
								if ( aStrParts2.GetLength(0) > 2 )
								{
									bTest = false;
								}
								else
								{
									bTest = true;
								}
							}
						}
						if ( bTest )
						{							
							int nAscii;							
							// The digit check runs on the last piece after the point, or the whole
							// text when there is none.
							foreach( char c in aStrParts[aStrParts.GetLength( 0 )-1].Trim() )
							{
								nAscii = (int) c;
								if ( ! ( ( nAscii > 47 ) && ( nAscii < 58 ) ) )
								{
									bTest = false;
									break;
								}
							}
						}
					
						//done testing the value
						if ( bTest )
						{
							bSuccess = true;
						}
					}
				}
			}
			return bSuccess;
		}
	
		/// <summary>
		/// Tests the number of decimals against a string.
		/// </summary>
		/// <param name="strValue">String to test.</param>
		/// <param name="nMaxDecimalPlaces">Maximum number of decimals.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool ValidateNumberOfDecimalPlaces(string strValue, int nMaxDecimalPlaces)
		{
			bool bSuccess = false;
			char[] aChar = new char[1];
			
			aChar[0] = '.';
			// A null string throws here. At most one point is allowed, so "12" with no decimals
			// passes and "1.2.3" fails.
			string[] aStrParts = strValue.Split( aChar );

			// a whole number has no decimal places.
			if ( aStrParts.GetLength( 0 ) == 1 )
				bSuccess = true;

			// test for only 1 decimal place.
			if ( aStrParts.GetLength( 0 ) == 2 )
			{
				// For example "3.14" with a limit of 2 passes; "3.141" fails.
				if ( aStrParts[1].Length <= nMaxDecimalPlaces )
				{
					bSuccess = true;
				}
			}
		
			return bSuccess;
		}

			#endregion
		
			#region Field validation methods

		/// <summary>
		/// Tests the format of a field value against the formatting rules.
		/// </summary>
		/// <param name="a_bfField">Field command object to test.</param>
		/// <param name="eDateFormat">Accepted date format the value should conform to.</param>
		/// <param name="eDateDelimeter">Accepted date delimeter the value should conform to.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool FieldValidateDateFormat( ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_bfField, DateFormat eDateFormat, DateDelimeter eDateDelimeter )
		{
			return FieldValidateDateFormat( a_bfField, eDateFormat, eDateDelimeter, true );
		}
	
		/// <summary>
		/// Tests the format of a field value against the formatting rules.
		/// </summary>
		/// <param name="a_bfField">Field command object to test.</param>
		/// <param name="eDateFormat">Accepted date format the value should conform to.</param>
		/// <param name="eDateDelimeter">Accepted date delimeter the value should conform to.</param>
		/// <param name="bAllowBlank">True to allow blank values.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool FieldValidateDateFormat( ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_bfField, DateFormat eDateFormat, DateDelimeter eDateDelimeter, bool bAllowBlank )
		{			
			// The field's Value must not be null, or ToString throws before validation.
			return ValidateDateFormat( a_bfField.Value.ToString(), eDateFormat, eDateDelimeter, bAllowBlank );
		}
	
		/// <summary>
		/// Test a field to see if it's full.
		/// </summary>
		/// <param name="a_bfField">Field command object to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool FieldIsFull( ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_bfField )
		{
			// Like the instance FieldIsFull but reads Value directly from the field rather than
			// looking up a name on a form.
			if ( a_bfField.Value.ToString().Trim() != "" )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Test a field to see if it has a value of zero.
		/// </summary>
		/// <param name="a_bfField">Field command object to test.</param>
		/// <returns>Returns a boolean value.</returns>
		public static bool FieldIsZero( ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_bfField )
		{
			if ( a_bfField.Value.ToString().Trim() == "0" )
				return true;
			else
				return false;
		}
	
		/// <summary>
		/// Tests a collection of fields to see if any of them are blank.
		/// </summary>
		/// <param name="a_FormCommand">Form command object to test.</param>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		static public bool AnyFieldIsBlank( ReportLibrary.Engines.Reporting.Commands.FormCommand a_FormCommand, params string[] a_strFieldNames )
		{
			eldefen.Common.Appraisal.Reviewer.ValidationLib vlFieldValidators = null;
			// Each static helper builds a throwaway ValidationLib around the given form so it can
			// call the instance checks.
			vlFieldValidators = new eldefen.Common.Appraisal.Reviewer.ValidationLib( a_FormCommand );
		
			return vlFieldValidators.AnyFieldIsBlank( a_strFieldNames );
		}
	
		/// <summary>
		/// Tests a collection of fields to see if all are blank.
		/// </summary>
		/// <param name="a_FormCommand">Form command object to test.</param>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		static public bool AllFieldsAreBlank( ReportLibrary.Engines.Reporting.Commands.FormCommand a_FormCommand, params string[] a_strFieldNames )
		{
			eldefen.Common.Appraisal.Reviewer.ValidationLib vlFieldValidators = null;
			vlFieldValidators = new eldefen.Common.Appraisal.Reviewer.ValidationLib( a_FormCommand );
									
			return vlFieldValidators.AllFieldsAreBlank( a_strFieldNames );
		}
	
		/// <summary>
		/// Tests a collection of fields to see if many of the fields are full.
		/// </summary>
		/// <param name="a_FormCommand">Form command object to test.</param>
		/// <param name="a_strFieldNames">Collection of field names to test.</param>
		/// <returns>Returns a boolean value.</returns>
		static public bool ManyFieldsAreFull( ReportLibrary.Engines.Reporting.Commands.FormCommand a_FormCommand, params string[] a_strFieldNames )
		{
			eldefen.Common.Appraisal.Reviewer.ValidationLib vlFieldValidators = null;
			vlFieldValidators = new eldefen.Common.Appraisal.Reviewer.ValidationLib( a_FormCommand );

			return vlFieldValidators.ManyFieldsAreFull( a_strFieldNames );
		}		

			#endregion
		
		#endregion
	}

	/// <summary>
	/// Date formats supported
	/// </summary>
	public enum DateFormat
	{
		/// <summary>
		/// MM/DD/YY
		/// </summary>
		MMDDYY = 1,

		/// <summary>
		/// MM/DD/YYYY
		/// </summary>
		MMDDYYYY = 2,

		/// <summary>
		/// MM/YY
		/// </summary>
		MMYY = 3,

		/// <summary>
		/// MM/YYYY
		/// </summary>
		MMYYYY = 4,

		/// <summary>
		/// YYYY
		/// </summary>
		YYYY = 5,

		/// <summary>
		/// Approximate year.
		/// </summary>
		ApproximateYear = 6
	}

	/// <summary>
	/// Date delimeters supported
	/// </summary>
	public enum DateDelimeter
	{
		/// <summary>
		/// None
		/// </summary>
		None,

		/// <summary>
		/// /
		/// </summary>
		Slash,

		/// <summary>
		/// -
		/// </summary>
		Dash
	}

}
