using System.Collections.Generic;

namespace Mercury.Library
{
    /// <summary>
    /// User-facing texts by key. A key with no entry reads as the caller's default text.
    /// </summary>
    public static class Vocabulary
    {
        public static readonly Dictionary<string, string> Entries = new Dictionary<string, string>();

        public static string Lookup(string strKey, string strDefault)
        {
            string strText;
            return strKey != null && Entries.TryGetValue(strKey, out strText) ? strText : strDefault;
        }
    }
}
