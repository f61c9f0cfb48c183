using System;
using System.IO;
using System.Xml;

namespace Eldefen.Common.IO
{
    /// <summary>
    /// Loads the suite's data files (sketches, SuperX variable files) as XML documents.
    /// </summary>
    public static class SuperXDataReader
    {
        /// <summary>
        /// The file as an XmlDocument: an XML file is loaded as it is; a SuperX INI file
        /// ("[Section]" lines followed by "Key=Value" lines) becomes &lt;SuperX&gt; with an element per
        /// section holding an element per key. Null when the file cannot be read or is neither.
        /// </summary>
        public static XmlDocument ConvertFiletoXmlDocument(string strFile)
        {
            string strText;
            try
            {
                strText = File.ReadAllText(strFile);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return null;
            }

            XmlDocument xmlDocument = new XmlDocument { XmlResolver = null };
            if (strText.TrimStart().StartsWith("<", StringComparison.Ordinal))
            {
                try
                {
                    xmlDocument.LoadXml(strText);
                    return xmlDocument;
                }
                catch (XmlException)
                {
                    return null;
                }
            }

            XmlElement root = xmlDocument.CreateElement("SuperX");
            xmlDocument.AppendChild(root);
            XmlElement section = null;
            try
            {
                foreach (string strRawLine in strText.Split('\n'))
                {
                    string strLine = strRawLine.Trim();
                    if (strLine.Length == 0 || strLine.StartsWith(";", StringComparison.Ordinal))
                        continue;

                    if (strLine.StartsWith("[", StringComparison.Ordinal) && strLine.EndsWith("]", StringComparison.Ordinal))
                    {
                        section = (XmlElement)root.AppendChild(xmlDocument.CreateElement(XmlConvert.EncodeLocalName(strLine.Substring(1, strLine.Length - 2).Trim())));
                        continue;
                    }

                    int nEquals = strLine.IndexOf('=');
                    if (section == null || nEquals <= 0)
                        return null;

                    XmlElement key = xmlDocument.CreateElement(XmlConvert.EncodeLocalName(strLine.Substring(0, nEquals).Trim()));
                    key.InnerText = strLine.Substring(nEquals + 1).Trim();
                    section.AppendChild(key);
                }
            }
            catch (XmlException)
            {
                return null;
            }

            return root.HasChildNodes ? xmlDocument : null;
        }
    }
}
