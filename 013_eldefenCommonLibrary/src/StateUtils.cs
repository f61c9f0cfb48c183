using System.Text.RegularExpressions;

namespace eldefen.Common.Library
{
    public static class StateUtils
    {
        /// <summary>Text ending in a US state or territory postal abbreviation (as its own word).</summary>
        public static readonly Regex USStateInfoRegEx = new Regex(
            @"(?:^|[\s,])(AL|AK|AZ|AR|CA|CO|CT|DE|DC|FL|GA|HI|ID|IL|IN|IA|KS|KY|LA|ME|MD|MA|MI|MN|MS|MO|MT|NE|NV|NH|NJ|NM|NY|NC|ND|OH|OK|OR|PA|RI|SC|SD|TN|TX|UT|VT|VA|WA|WV|WI|WY|PR|GU|VI|AS|MP)$",
            RegexOptions.IgnoreCase);
    }
}
