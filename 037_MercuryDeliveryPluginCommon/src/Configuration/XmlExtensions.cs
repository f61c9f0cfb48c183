using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Mercury.DeliveryPlugin.Common.Configuration
{
    /// <summary>
    /// Reading a plug-in element's attributes: a required one must be there, an optional one falls
    /// back to its default when missing or not of the wanted type.
    /// </summary>
    public static class XElementExtensions
    {
        public static string GetRequiredAttributeValue(this XElement element, string strName)
        {
            XAttribute attribute = element.Attribute(strName);
            if (attribute == null)
                throw new IOException(String.Format("The {0} element has no {1} attribute.", element.Name, strName));
            return attribute.Value;
        }

        public static string GetOptionalAttributeValue(this XElement element, string strName)
        {
            XAttribute attribute = element.Attribute(strName);
            return attribute == null ? null : attribute.Value;
        }

        public static T GetOptionalAttributeValue<T>(this XElement element, string strName, T defaultValue)
        {
            string strValue = element.GetOptionalAttributeValue(strName);
            if (strValue == null)
                return defaultValue;
            try
            {
                return (T)Convert.ChangeType(strValue, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return defaultValue;
            }
        }

        public static string EmptyIfNull(this string strValue)
        {
            return strValue ?? String.Empty;
        }
    }
}

namespace RenraNor.Xml
{
    /// <summary>
    /// Reads an object from its XML text with the XmlSerializer.
    /// </summary>
    public static class XmlLoader
    {
        public static T Deserialize<T>(string strXml)
        {
            using (StringReader reader = new StringReader(strXml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    /// <summary>
    /// Writes an object to an XML file with the XmlSerializer.
    /// </summary>
    public static class XmlSaver
    {
        public static void Serialize<T>(T value, string strFilePath)
        {
            using (StreamWriter writer = new StreamWriter(strFilePath))
                new XmlSerializer(typeof(T)).Serialize(writer, value);
        }
    }
}
