/*
 * Splits a "city state zip" line from the right: a trailing ZIP code is cut off first, then the
 * state, and the rest becomes the city, each cut made by GetLastToken on the shared working
 * string.
 */
namespace eldefen.Common.Library
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Runtime.CompilerServices;
    using System.Text.RegularExpressions;

    public static class AddressParser
    {
        private static readonly Regex ZipRegEx = new Regex(@"\d{5}(-\d{4})?$");

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetLastToken(ref string str, char[] delimiters, bool remove)
        {
            // Example: for "Springfield IL" the last space is at index 11, so the token is "IL"
            // and, when removing, str becomes "Springfield".
            int foundIndex = str.LastIndexOfAny(delimiters);
            string substr = foundIndex == -1 && remove
                ? string.Empty
                : str.Substring(foundIndex == -1 ? 0 : foundIndex + 1);
            if (remove)
            {
                str = str.Substring(
                    0,
                    foundIndex > 0
                        ? foundIndex
                        : Math.Max(0, str.Length - substr.Length - (foundIndex == -1 ? 0 : 1)));

                // Trimming leftover delimiters keeps a double space from yielding an empty token
                // on the next call, since "Springfield " would otherwise give "" as its last
                // token.
                str = str.TrimEnd(delimiters);
            }

            return substr;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ParseCityStateZip(string address, out string city, out string state, out string zip)
        {
            // First parse the zip code
            char[] spaceChars = { ' ' };
            string ptr = address.Trim();
            // The last token is removed only if the text ends in a 5-digit or ZIP+4 code;
            // otherwise zip is empty and ptr is left unchanged.
            zip = ZipRegEx.IsMatch(ptr) ? GetLastToken(ref ptr, spaceChars, true) : string.Empty;

            // Parse the known states
            if (StateUtils.USStateInfoRegEx.IsMatch(ptr))
            {
                state = GetLastToken(ref ptr, spaceChars, true);
                city = ptr.TrimEnd(',');
            }
            else
            {
                // Without a recognised state, city is only the single word before the state; any
                // earlier words are dropped.
                state = GetLastToken(ref ptr, spaceChars, true);
                city = GetLastToken(ref ptr, spaceChars, true);
            }
        }
    }
}
