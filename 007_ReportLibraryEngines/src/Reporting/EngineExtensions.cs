// EngineExtensions: small helpers the engine files call as extension methods (dictionary lookup
// that gives null/default for a missing key, dispose that tolerates null, capitalising a word).
using System;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting
{
    internal static class EngineExtensions
    {
        /// <summary>The value stored under a_Key, or default(TValue) when there is none.</summary>
        public static TValue Get<TKey, TValue>(this IDictionary<TKey, TValue> a_Dictionary, TKey a_Key)
        {
            TValue value;
            return a_Dictionary.TryGetValue(a_Key, out value) ? value : default(TValue);
        }

        /// <summary>Disposes a_Object when it is not null.</summary>
        public static void SafeDispose(this IDisposable a_Object)
        {
            if (a_Object != null)
                a_Object.Dispose();
        }

        /// <summary>The text with its first letter upper case and the rest lower case.</summary>
        public static string Capitalize(this string a_strText)
        {
            if (string.IsNullOrEmpty(a_strText))
                return a_strText;
            return char.ToUpper(a_strText[0]) + a_strText.Substring(1).ToLower();
        }
    }
}
