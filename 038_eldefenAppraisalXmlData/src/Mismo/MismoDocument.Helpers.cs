namespace eldefen.Appraisal.XmlData.Mismo
{
    using System;
    using System.Configuration;
    using System.Xml;

    /// <summary>
    /// The rest of MismoDocument: its configuration values and the TOTAL XML layout.
    /// </summary>
    public partial class MismoDocument
    {
        /// <summary>
        /// A value of the program's configuration (appSettings); empty when it has none.
        /// </summary>
        private string GetConfigurationValue(string strKey)
        {
            return ConfigurationManager.AppSettings[strKey] ?? string.Empty;
        }

        /// <summary>
        /// Puts the MISMO data in TOTAL XML layout: a REPORT root holding the configured data,
        /// product, lender, borrower and addenda XML (those not empty, in that order) followed by
        /// the MISMO element itself.
        /// </summary>
        private void ReformatDocument(XmlDocument xmlDocument, params string[] totalXmlParts)
        {
            XmlElement report = xmlDocument.CreateElement("REPORT");

            foreach (string strPart in totalXmlParts)
            {
                if (string.IsNullOrEmpty(strPart))
                    continue;
                XmlDocumentFragment fragment = xmlDocument.CreateDocumentFragment();
                fragment.InnerXml = strPart;
                report.AppendChild(fragment);
            }

            XmlElement mismo = xmlDocument.DocumentElement;
            if (mismo != null)
                report.AppendChild(xmlDocument.RemoveChild(mismo));
            xmlDocument.AppendChild(report);
        }
    }

    /// <summary>
    /// An XmlDocument whose file load and save failures name the file.
    /// </summary>
    public class ExceptionWrappedXmlDocument : XmlDocument
    {
        public override void Load(string filename)
        {
            try
            {
                base.Load(filename);
            }
            catch (XmlException e)
            {
                throw new XmlException("Cannot load XML from " + filename + ": " + e.Message, e);
            }
        }

        public override void Save(string filename)
        {
            try
            {
                base.Save(filename);
            }
            catch (Exception e) when (e is XmlException || e is System.IO.IOException)
            {
                throw new XmlException("Cannot save XML to " + filename + ": " + e.Message, e);
            }
        }
    }
}

namespace eldefen.Appraisal.Mismo
{
    /// <summary>
    /// MISMO mapping profiles.
    /// </summary>
    public class MappingProfile
    {
        /// <summary>
        /// The MISMO versions a mapping profile exists for.
        /// </summary>
        public enum MappingProfileType { MISMO23, MISMO231, MISMO26 }
    }
}
