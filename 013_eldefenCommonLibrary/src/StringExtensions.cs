/*
 * Provides a string Replace that takes a StringComparison and an enum description lookup. Both
 * return null whatever their arguments.
 */
using System;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public static class CommonLibExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Replace(this string originalString, string oldValue, string newValue, StringComparison comparisonType)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetEnumDescription(this Enum value)
        {
            return null;
        }
    }
}
