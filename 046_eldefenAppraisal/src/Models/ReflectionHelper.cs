using System.Text;

namespace eldefen.ReflectionHelper
{
    /// <summary>
    /// XML text helpers of the timeline models.
    /// </summary>
    public static class Xml
    {
        /// <summary>The text without the characters XML 1.0 does not allow.</summary>
        public static string xmlvalid(string text)
        {
            if (text == null)
                return null;
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                if (c == '\t' || c == '\n' || c == '\r' || (c >= 0x20 && c <= 0xD7FF) || (c >= 0xE000 && c <= 0xFFFD) || char.IsSurrogate(c))
                    sb.Append(c);
            }
            return sb.ToString();
        }
    }
}
