namespace eldefen.Appraisal.Reviewer
{
  using System;
  using System.Globalization;

  /// <summary>
  /// A variant class.
  /// </summary>
  public class ReviewVariant
  {
    /// <summary>
    /// Holds a string, a double, or null when built from a null string. It is never reassigned
    /// after construction, so each instance keeps one fixed value.
    /// </summary>
    private object m_Value;

    /// <summary>
    /// Initializes a new instance of the ReviewVariant class.
    /// </summary>
    /// <param name="a_ReviewVariant">
    /// An instance of ReviewVariant to clone.
    /// </param>
    public ReviewVariant(ReviewVariant a_ReviewVariant)
    {
      // Shares the stored reference, which is enough because the value never changes afterwards; a
      // null argument throws.
      this.m_Value = a_ReviewVariant.m_Value;
    }

    /// <summary>
    /// Initializes a new instance of the ReviewVariant class.
    /// </summary>
    /// <param name="a_strValue">
    /// The string to use.
    /// </param>
    public ReviewVariant(String a_strValue)
    {
      this.m_Value = a_strValue;
    }

    /// <summary>
    /// Initializes a new instance of the ReviewVariant class.
    /// </summary>
    /// <param name="a_dValue">
    /// The value to use.
    /// </param>
    public ReviewVariant(double a_dValue)
    {
      this.m_Value = a_dValue;
    }

    /// <summary>
    /// Parses the string operands of the operators. A fresh NumberFormatInfo fixes '.' as the
    /// decimal separator and ',' for thousands whatever the current culture, e.g. "1,250.50" gives
    /// 1250.5. Null, empty or unparseable text gives 0 rather than an error.
    /// </summary>
    private static double ToDouble(String a_strValue)
    {
      double Value;

      if (!double.TryParse(
        a_strValue,
        NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowThousands,
        new NumberFormatInfo(),
        out Value))
      {
        Value = 0;
      }

      return Value;
    }

    /// <summary>
    /// Adds a string value.
    /// </summary>
    /// <param name="obj">
    /// The variant to use.
    /// </param>
    /// <param name="a_strValue">
    /// The string to add to the value.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator +(ReviewVariant obj, String a_strValue)
    {
      // Every arithmetic operator reads both sides as doubles and returns a new variant holding a
      // double. Neither operand changes, and text that fails to parse counts as 0.
      double Value = obj.GetValue();
      Value += ReviewVariant.ToDouble(a_strValue);

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Adds two variants.
    /// </summary>
    /// <param name="left">
    /// The variant the variant to add to.
    /// </param>
    /// <param name="right">
    /// The string to add.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator +(ReviewVariant left, ReviewVariant right)
    {
      double Value = left.GetValue();
      Value += right.GetValue();

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Adds a double value.
    /// </summary>
    /// <param name="obj">
    /// The variant to use.
    /// </param>
    /// <param name="a_dValue">
    /// The value to add to the object.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator +(ReviewVariant obj, double a_dValue)
    {
      double Value = obj.GetValue();
      Value += a_dValue;

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Substracts two variants.
    /// </summary>
    /// <param name="obj">
    /// The variant the variant to subtract from.
    /// </param>
    /// <param name="a_strValue">
    /// The string to subtract.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator -(ReviewVariant obj, String a_strValue)
    {
      double Value = obj.GetValue();
      Value -= ReviewVariant.ToDouble(a_strValue);

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Substracts two variants.
    /// </summary>
    /// <param name="left">
    /// The variant the variant to subtract from.
    /// </param>
    /// <param name="right">
    /// The variant to subtract.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator -(ReviewVariant left, ReviewVariant right)
    {
      double Value = left.GetValue();
      Value -= right.GetValue();

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Substracts two variants.
    /// </summary>
    /// <param name="obj">
    /// The variant the variant to subtract from.
    /// </param>
    /// <param name="a_dValue">
    /// The value to subtract.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator -(ReviewVariant obj, double a_dValue)
    {
      double Value = obj.GetValue();
      Value -= a_dValue;

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Modulates two variants.
    /// </summary>
    /// <param name="obj">
    /// The variant the variant to use.
    /// </param>
    /// <param name="a_strValue">
    /// The string to use.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator %(ReviewVariant obj, String a_strValue)
    {
      double Value = obj.GetValue();
      // A string that fails to parse becomes 0, and x % 0 gives NaN for doubles rather than an
      // exception.
      Value %= ReviewVariant.ToDouble(a_strValue);

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Modulates two variants.
    /// </summary>
    /// <param name="left">
    /// The variant the variant to use.
    /// </param>
    /// <param name="right">
    /// The variant to use.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator %(ReviewVariant left, ReviewVariant right)
    {
      double Value = left.GetValue();
      Value %= right.GetValue();

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Modulates two variants.
    /// </summary>
    /// <param name="obj">
    /// The variant the variant to use.
    /// </param>
    /// <param name="a_dValue">
    /// The value to use.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator %(ReviewVariant obj, double a_dValue)
    {
      double Value = obj.GetValue();
      Value %= a_dValue;

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Multiplies two variants.
    /// </summary>
    /// <param name="obj">
    /// The variant the variant to multiply to.
    /// </param>
    /// <param name="a_strValue">
    /// The string to multiply.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator *(ReviewVariant obj, String a_strValue)
    {
      double Value = obj.GetValue();
      Value *= ReviewVariant.ToDouble(a_strValue);

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Multiplies two variants.
    /// </summary>
    /// <param name="left">
    /// The variant the variant to multiply to.
    /// </param>
    /// <param name="right">
    /// The variant to multiply.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator *(ReviewVariant left, ReviewVariant right)
    {
      double Value = left.GetValue();
      Value *= right.GetValue();

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Multiplies two variants.
    /// </summary>
    /// <param name="obj">
    /// The variant the variant to multiply to.
    /// </param>
    /// <param name="a_dValue">
    /// The value to multiply.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator *(ReviewVariant obj, double a_dValue)
    {
      double Value = obj.GetValue();
      Value *= a_dValue;

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Divides two variants.
    /// </summary>
    /// <param name="obj">
    /// The variant the variant to divide.
    /// </param>
    /// <param name="a_strValue">
    /// The string to divide by.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator /(ReviewVariant obj, String a_strValue)
    {
      double Value = obj.GetValue();
      // Division follows double rules: dividing by zero, or by text that parses to 0, gives
      // Infinity, or NaN for 0 / 0, with no exception.
      Value /= ReviewVariant.ToDouble(a_strValue);

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Divides two variants.
    /// </summary>
    /// <param name="left">
    /// The variant the variant to divide.
    /// </param>
    /// <param name="right">
    /// The variant to divide by.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator /(ReviewVariant left, ReviewVariant right)
    {
      double Value = left.GetValue();
      Value /= right.GetValue();

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Divides two variants.
    /// </summary>
    /// <param name="obj">
    /// The variant the variant to divide.
    /// </param>
    /// <param name="a_dValue">
    /// The value to divide by.
    /// </param>
    /// <returns>
    /// A new variant containing the results.
    /// </returns>
    public static ReviewVariant operator /(ReviewVariant obj, double a_dValue)
    {
      double Value = obj.GetValue();
      Value /= a_dValue;

      return new ReviewVariant(Value);
    }

    /// <summary>
    /// Determines not equality.
    /// </summary>
    /// <param name="left">
    /// The left hand operator.
    /// </param>
    /// <param name="right">
    /// The right hand operator.
    /// </param>
    /// <returns>
    /// True if the do no match.
    /// </returns>
    public static bool operator !=(ReviewVariant left, ReviewVariant right)
    {
      // Because == is false whenever either side is null, != is true even when both sides are
      // null.
      return !(left == right);
    }

    /// <summary>
    /// Determines not equality.
    /// </summary>
    /// <param name="obj">
    /// The left hand operator.
    /// </param>
    /// <param name="a_strValue">
    /// The string to compare.
    /// </param>
    /// <returns>
    /// True if the do no match.
    /// </returns>
    public static bool operator !=(ReviewVariant obj, String a_strValue)
    {
      // Unlike the variant-to-variant overload, this compares numbers, so a variant holding 5
      // matches both "5" and "5.00".
      double Value = ReviewVariant.ToDouble(a_strValue);

      return obj.GetValue() != Value;
    }

    /// <summary>
    /// Determines not equality.
    /// </summary>
    /// <param name="obj">
    /// The left hand operator.
    /// </param>
    /// <param name="a_dValue">
    /// The string to compare.
    /// </param>
    /// <returns>
    /// True if the do no match.
    /// </returns>
    public static bool operator !=(ReviewVariant obj, double a_dValue)
    {
      return obj.GetValue() != a_dValue;
    }

    /// <summary>
    /// Determines equality.
    /// </summary>
    /// <param name="left">
    /// The left hand operator.
    /// </param>
    /// <param name="right">
    /// The right hand operator.
    /// </param>
    /// <returns>
    /// True if they match.
    /// </returns>
    public static bool operator ==(ReviewVariant left, ReviewVariant right)
    {
      // Two null references are also treated as not equal.
      if (object.ReferenceEquals(left, null) || object.ReferenceEquals(right, null))
      {
        return false;
      }

      // Compares the text forms, not the numbers. Doubles print with two decimals, so 1.004 and
      // 1.001 both give "1.00" and are equal, while the string "5" and the double 5 give "5" and
      // "5.00" and are not.
      return left.ToString() == right.ToString();
    }

    /// <summary>
    /// Determines equality.
    /// </summary>
    /// <param name="obj">
    /// The left hand operator.
    /// </param>
    /// <param name="a_strValue">
    /// The string to compare.
    /// </param>
    /// <returns>
    /// True if they match.
    /// </returns>
    public static bool operator ==(ReviewVariant obj, String a_strValue)
    {
      double Value = ReviewVariant.ToDouble(a_strValue);

      return obj.GetValue() == Value;
    }

    /// <summary>
    /// Determines equality.
    /// </summary>
    /// <param name="obj">
    /// The left hand operator.
    /// </param>
    /// <param name="a_dValue">
    /// The value to compare.
    /// </param>
    /// <returns>
    /// True if they match.
    /// </returns>
    public static bool operator ==(ReviewVariant obj, double a_dValue)
    {
      return obj.GetValue() == a_dValue;
    }

    /// <summary>
    /// Determines less than.
    /// </summary>
    /// <param name="left">
    /// The left operator.
    /// </param>
    /// <param name="right">
    /// The right operator.
    /// </param>
    /// <returns>
    /// True if the left value is less than the right.
    /// </returns>
    public static bool operator <(ReviewVariant left, ReviewVariant right)
    {
      return left.GetValue() < right.GetValue();
    }

    /// <summary>
    /// Determines less than.
    /// </summary>
    /// <param name="obj">
    /// The left operator.
    /// </param>
    /// <param name="strValue">
    /// The right operator.
    /// </param>
    /// <returns>
    /// True if the left value is less than the right.
    /// </returns>
    public static bool operator <(ReviewVariant obj, String strValue)
    {
      double dValue = ReviewVariant.ToDouble(strValue);
      return obj.GetValue() < dValue;
    }

    /// <summary>
    /// Determines less than.
    /// </summary>
    /// <param name="obj">
    /// The left operator.
    /// </param>
    /// <param name="a_dValue">
    /// The right operator.
    /// </param>
    /// <returns>
    /// True if the left value is less than the right.
    /// </returns>
    public static bool operator <(ReviewVariant obj, double a_dValue)
    {
      return obj.GetValue() < a_dValue;
    }

    /// <summary>
    /// Determines less than.
    /// </summary>
    /// <param name="a_nValue">
    /// The left operator.
    /// </param>
    /// <param name="obj">
    /// The right operator.
    /// </param>
    /// <returns>
    /// True if the left value is less than the right.
    /// </returns>
    public static bool operator <(int a_nValue, ReviewVariant obj)
    {
      return a_nValue < obj.GetValue();
    }

    /// <summary>
    /// Determines greater than.
    /// </summary>
    /// <param name="left">
    /// The left operator.
    /// </param>
    /// <param name="right">
    /// The right operator.
    /// </param>
    /// <returns>
    /// True if the left value is greater than the right.
    /// </returns>
    public static bool operator >(ReviewVariant left, ReviewVariant right)
    {
      return left.GetValue() > right.GetValue();
    }

    /// <summary>
    /// Determines greater than.
    /// </summary>
    /// <param name="obj">
    /// The left operator.
    /// </param>
    /// <param name="strValue">
    /// The right operator.
    /// </param>
    /// <returns>
    /// True if the left value is greater than the right.
    /// </returns>
    public static bool operator >(ReviewVariant obj, String strValue)
    {
      double dValue = ReviewVariant.ToDouble(strValue);
      return obj.GetValue() > dValue;
    }

    /// <summary>
    /// Determines greater than.
    /// </summary>
    /// <param name="obj">
    /// The left operator.
    /// </param>
    /// <param name="a_dValue">
    /// The right operator.
    /// </param>
    /// <returns>
    /// True if the left value is greater than the right.
    /// </returns>
    public static bool operator >(ReviewVariant obj, double a_dValue)
    {
      return obj.GetValue() > a_dValue;
    }

    /// <summary>
    /// Determines greater than.
    /// </summary>
    /// <param name="a_nValue">
    /// The left operator.
    /// </param>
    /// <param name="obj">
    /// The right operator.
    /// </param>
    /// <returns>
    /// True if the left value is greater than the right.
    /// </returns>
    public static bool operator >(int a_nValue, ReviewVariant obj)
    {
      return a_nValue > obj.GetValue();
    }

    /// <summary>
    /// Returns a double value.
    /// </summary>
    /// <param name="obj">
    /// The object to convert.
    /// </param>
    /// <returns>
    /// A double value.
    /// </returns>
    public static explicit operator double(ReviewVariant obj)
    {
      // Text values go through GetValue, so text that fails to parse converts to 0.
      return obj.GetValue();
    }

    /// <summary>
    /// Converts to a string.
    /// </summary>
    /// <returns>
    /// A string.
    /// </returns>
    public override String ToString()
    {
      // A null value prints as this marker, so two variants with null values compare equal under
      // ==.
      if (this.m_Value == null)
      {
        return "***Nothing***";
      }

      string Return;

      if (this.m_Value.GetType() == typeof(String))
      {
        Return = (string)this.m_Value;
      }
      else if (this.m_Value.GetType() == typeof(double))
      {
        // Two fixed decimals with the current culture's separator; this rounding is what ==
        // compares.
        Return = ((double)this.m_Value).ToString("F2");
      }
      else
      {
        Return = null;
      }

      return Return;
    }

    /// <summary>
    /// Reads the stored value as a double. A null value makes GetType throw, so every operator
    /// needs a variant built from a non-null string or a number.
    /// </summary>
    private double GetValue()
    {
      double Return;
      if (this.m_Value.GetType() == typeof(String))
      {
        try
        {
          // Read as US text ("$", ',' and '.') whatever the current culture, like the operands.
          Return = Double.Parse((String)this.m_Value, System.Globalization.NumberStyles.Currency, CultureInfo.GetCultureInfo("en-US"));
        }
        catch (Exception)
        {
          Return = 0;
        }
      }
      else
      {
        Return = (double)this.m_Value;
      }

      return Return;
    }

    /// <summary>
    /// Generates a hash code for the object.
    /// </summary>
    /// <returns>
    /// A hash code value.
    /// </returns>
    public override int GetHashCode()
    {
      // Hashes the text form, which is what Equals compares.
      return this.ToString().GetHashCode();
    }

    /// <summary>
    /// Determines if the object is equal to the other.
    /// </summary>
    /// <param name="obj">
    /// The object to compare to.
    /// </param>
    /// <returns>
    /// True of if they are equal.
    /// </returns>
    public override bool Equals(object obj)
    {
      // Only null or a ReviewVariant can be passed: null gives false, and any other type fails the
      // cast.
      return this == (ReviewVariant)obj;
    }
  }
}
