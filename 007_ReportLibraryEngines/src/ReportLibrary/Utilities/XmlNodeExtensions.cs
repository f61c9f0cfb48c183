/*
 * Reads an XML attribute as a typed value, converting its text with the invariant culture; the
 * given default comes back when the node, its attributes or the attribute are missing, or the text
 * does not convert.
 */
using System;
using System.Globalization;
using System.Xml;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Typed reads of XML attributes.
    /// </summary>
    public static class XmlNodeExtensions
    {
        public static T GetAttributeValue<T>(this XmlNode a_Node, string a_strName, T a_Default)
        {
            return a_Node?.Attributes == null ? a_Default : a_Node.Attributes.GetOptionalAttributeValue(a_strName, a_Default);
        }

        public static T GetOptionalAttributeValue<T>(this XmlAttributeCollection a_Attributes, string a_strName, T a_Default)
        {
            XmlAttribute attr = a_Attributes?[a_strName];
            if (attr == null)
                return a_Default;
            try
            {
                // Text such as "yes" read as bool throws FormatException, so it yields the
                // default.
                return (T)Convert.ChangeType(attr.Value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                return a_Default;
            }
        }
    }
}
