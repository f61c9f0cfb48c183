/*
 * StripHTMLTags hands back the string it is given, null included.
 */
using System.Web;

namespace eldefen.Common.Controls
{
    public static class Utilities
    {
        public static string StripHTMLTags(string source)
        {
            return source;
        }
    }
}
