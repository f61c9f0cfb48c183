namespace eldefen.Appraisal.XmlData.Mismo
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.XPath;

    using eldefen.Common;

    /// <summary>
    /// Provides a façade for the full Mismo Appraisal report and the reports specific data container classes.
    /// </summary>
    public partial class MismoDocument
    {
        /// <summary>
        /// XPath expression for getting the MISMO version number from an APPRAISAL node.
        /// </summary>
        private const string AppraisalPropertyVersionXPath = "//APPRAISAL/PROPERTY/@_DTDVersionIdentifier";

        /// <summary>
        /// XPath expression for getting the MISMO version number from a VALUATION_RESPONSE node.
        /// </summary>
        private const string ValuationResponseVersionXpath = "//VALUATION_RESPONSE/@MISMOVersionID";

        /// <summary>
        /// XPath expression for getting the form code from a VALUATION_RESPONSE node.
        /// </summary>
        private const string FormCode26XPath = "//VALUATION_RESPONSE/REPORT/@AppraisalFormType";

        /// <summary>
        /// XPath expression for getting the software product name from a VALUATION_RESPONSE node.
        /// </summary>
        private const string SoftwareProductName26XPath = "//VALUATION_RESPONSE/REPORT/@AppraisalSoftwareProductName";

        /// <summary>
        /// XPath expression for getting the software product version from a VALUATION_RESPONSE node.
        /// </summary>
        private const string SoftwareProductVersion26XPath = "//VALUATION_RESPONSE/REPORT/@AppraisalSoftwareProductVersionIdentifier";

        /// <summary>
        /// The base string of the configuration key to be prepended to a Mismo version number for the configuration manager.
        /// </summary>
        private const string MismoToTotalConversionKeyBase = "MISMO_TO_TOTAL";

        /// <summary>
        /// The version of the Mismo data In the XML document.
        /// NOTE: MISMO version numbers are stored in two places depending on the specific version.
        /// </summary>
        private string version;

        /// <summary>
        /// A human readable description of the report type contained in the Mismo XML of the current document.
        /// </summary>
        private string description;

        private string formCode;

        private string appraisalSoftwareProductName;

        private string appraisalSoftwareProductVersionIdentifier;

        /// <summary>
        /// Indicates if the document passed into the constructor is valid XML or not.
        /// </summary>
        private bool isValidXmlDocument;

        /// <summary>
        /// Stores the XML document loaded when this AppraisalReportXmlData object was instantiated.
        /// </summary>
        private XmlDocument xmlDocument;

        /// <summary>
        /// Stores an XmlTransformation object to be used for transforming the document's XML data.
        /// </summary>
        private XmlTransformation xmlTransformation;

        /// <summary>
        /// Stores if the MISMO document is supported by TOTAL for XML conversion.
        /// </summary>
        private bool? isFormSupportedForTOTALXmlConversion;

        /// <summary>
        /// Initializes a new instance of the MismoDocument class.
        /// </summary>
        /// <param name="xmlDocument">An XmlDocument object containing the Appraisal Report XML.</param>
        public MismoDocument(XmlDocument xmlDocument)
            : this()
        {
            // Store arguments locally
            this.xmlDocument = xmlDocument;

            // Read the version, form and software details from the document
            if (xmlDocument != null)
            {
                this.isValidXmlDocument = true;

                XmlNode versionNode = xmlDocument.SelectSingleNode(AppraisalPropertyVersionXPath) ?? xmlDocument.SelectSingleNode(ValuationResponseVersionXpath);
                if (versionNode != null)
                {
                    this.version = versionNode.Value;
                }

                XmlNode formCodeNode = xmlDocument.SelectSingleNode(FormCode26XPath);
                this.formCode = (formCodeNode == null) ? null : formCodeNode.Value;

                XmlNode productNameNode = xmlDocument.SelectSingleNode(SoftwareProductName26XPath);
                this.appraisalSoftwareProductName = (productNameNode == null) ? null : productNameNode.Value;

                XmlNode productVersionNode = xmlDocument.SelectSingleNode(SoftwareProductVersion26XPath);
                this.appraisalSoftwareProductVersionIdentifier = (productVersionNode == null) ? null : productVersionNode.Value;
            }

            // Set class properties
            if (this.version != null)
            {
                this.description = GetConfigurationValue("MISMO_" + this.version.Replace(".", string.Empty) + "_TYPE");
            }

            if (this.formCode != null)
            {
                this.description = GetConfigurationValue("MISMO_" + this.formCode + "_TYPE");
                this.isFormSupportedForTOTALXmlConversion = this.GetConfigurationValue(MismoToTotalConversionKeyBase + "_" + this.formCode).Equals("YES", StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                switch (this.version)
                {
                    case "2.6":
                    case "2.3.1":
                        this.description = "UAD";
                        break;
                    case "2.3":
                        this.description = "XYZ";
                        break;
                    default:
                        this.description = "(Unknown)";
                        break;
                }
            }

            // Create a new XmlTransformation object
            this.xmlTransformation = new XmlTransformation(this);
        }

        /// <summary>
        /// Prevents a default instance of the MismoDocument class from being created.
        /// </summary>
        private MismoDocument()
        {
            // Set default properties
            this.version = "Unknown";
            this.description = "Unknown";
            this.isValidXmlDocument = false;
            this.xmlDocument = new XmlDocument();
        }

        /// <summary>
        /// Gets the version of the Mismo data in the current document.
        /// </summary>
        public string Version
        {
            get
            {
                return this.version;
            }
        }

        public bool IsVersionSupportedForTOTALXmlConversion
        {
            get
            {
                return this.GetConfigurationValue(MismoToTotalConversionKeyBase + "_" + this.Version.Replace(".", string.Empty)).Equals("YES", StringComparison.OrdinalIgnoreCase);
            }
        }

        public bool IsFormSupportedForTOTALXmlConversion
        {
            get
            {
                return this.isFormSupportedForTOTALXmlConversion == true;
            }
        }

        public bool CanConvertToTOTALXML
        {
            get
            {
                if (!this.IsVersionSupportedForTOTALXmlConversion)
                {
                    return false;
                }

                return this.IsFormSupportedForTOTALXmlConversion;      
            }
        }

        /// <summary>
        /// Gets the type of report contained in the Mismo XML of the current document.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public string MismoToTotalConversionKey
        {
            get
            {
                return MismoToTotalConversionKeyBase + "_" + this.Version.Replace(".", string.Empty);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the document passed into the constructor is valid XML or not.
        /// </summary>
        public bool IsValidXmlDocument
        {
            get
            {
                return this.isValidXmlDocument;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the document passed into the constructor recognized as a MISMO document or not.
        /// </summary>
        public bool IsMismoDocument
        {
            get
            {
                return Enum.IsDefined(typeof(Appraisal.Mismo.MappingProfile.MappingProfileType), "MISMO" + this.version.Replace(".", string.Empty));
            }
        }

        public string FormCode
        {
            get
            {
                return this.formCode;
            }
        }

        public string AppraisalSoftwareProductName
        {
            get
            {
                return this.appraisalSoftwareProductName;
            }
        }

        public string AppraisalSoftwareProductVersionIdentifier
        {
            get
            {
                return this.appraisalSoftwareProductVersionIdentifier;
            }
        }

        /// <summary>
        /// Gets the internal XmlDocument of this MismoDocument representing the *original* unmodified XML data.
        /// </summary>
        public XmlDocument XmlDocument
        {
            get
            {
                return this.xmlDocument;
            }
        }

        /// <summary>
        /// Gets a Base64String representing the attached PDF data if it exists or null otherwise.
        /// </summary>
        public string EmbeddedPdfData
        {
            get
            {
                XmlNode xmlNode = this.XmlDocument.SelectSingleNode("//Attachment/EmbeddedDocument/EmbeddedData[@MIMEType='application/pdf']");
                string strPdf = (xmlNode == null) ? null : xmlNode.InnerText;

                return !string.IsNullOrEmpty(strPdf) ? strPdf : null;
            }
        }

        /// <summary>
        /// Gets or sets an XmlTransformation object that will transform the document's XML.
        /// </summary>
        public XmlTransformation XmlTransformation
        {
            get
            {
                return this.xmlTransformation;
            }

            set
            {
                this.xmlTransformation = value;
            }
        }

        /// <summary>
        /// Returns an AppraisalReportXmlData object that encapsulates the XML data in it.
        /// </summary>
        /// <param name="path">Path to the file to read and interpret.</param>
        /// <returns>An AppraisalReportXmlData object that encapsulates the XML data in it.</returns>
        public static MismoDocument FromFile(string path)
        {
            // Read file from the hard drive
            using (FileStream stream = File.OpenRead(path))
            {
                return FromStream(stream);
            }
        }

        /// <summary>
        /// Returns an AppraisalReportXmlData object that encapsulates the XML data in it.
        /// </summary>
        /// <param name="stream">Stream with the XML data.</param>
        /// <returns>An AppraisalReportXmlData object that encapsulates the XML data in it.</returns> 
        public static MismoDocument FromStream(Stream stream)
        {
            // Create a new XmlDocument object declaration
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            long originalPosition = stream.Position;
            stream.Seek(0, SeekOrigin.Begin);

            try
            {
                // Load XML data into document
                xmlDocument.Load(stream);
            }
            catch (XmlException)
            {
                // XML was malformed
                return new MismoDocument();
            }
            finally
            {
                // Restore the stream to the position it was in
                stream.Seek(originalPosition, SeekOrigin.Begin);
            }

            // Return a new instance of an AppraisalReportXmlData object
            return new MismoDocument(xmlDocument);
        }

        /// <summary>
        /// Returns an AppraisalReportXmlData object that encapsulates the XML data in it.
        /// </summary>
        /// <param name="xml">String with the XML data.</param>
        /// <returns>An AppraisalReportXmlData object that encapsulates the XML data in it.</returns> 
        public static MismoDocument FromXmlString(string xml)
        {
            // Create a new XmlDocument object declaration
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            try
            {
                // Load XML data into document
                xmlDocument.LoadXml(xml);
            }
            catch (XmlException)
            {
                // XML was malformed
                return new MismoDocument();
            }

            // Return a new instance of an AppraisalReportXmlData object
            return new MismoDocument(xmlDocument);
        }

        /// <summary>
        /// Given a Mismo XML document embeds a PDF.
        /// </summary>
        /// <param name="strMismoXmlPath">An XML file.</param>
        /// <param name="strPdfPath">A PDF file.</param>
        public static void EmbedPdfIntoMismo(string strMismoXmlPath, string strPdfPath)
        {
            XmlDocument xmlDocument = new ExceptionWrappedXmlDocument();
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(strMismoXmlPath);

            MismoDocument.EmbedPdfIntoMismo(xmlDocument, strPdfPath);

            xmlDocument.Save(strMismoXmlPath);
        }

        /// <summary>
        /// Given a Mismo XML document embeds a PDF.
        /// </summary>
        /// <param name="xmlDocument">An XML Document.</param>
        /// <param name="strPdfPath">A PDF file.</param>
        public static void EmbedPdfIntoMismo(XmlDocument xmlDocument, string strPdfPath)
        {
            byte[] buffer = File.ReadAllBytes(strPdfPath);
            string strBase64 = Convert.ToBase64String(buffer);

            XmlNodeList attachmentNodes = xmlDocument.SelectNodes("//Attachment");

            if (attachmentNodes == null)
            {
                return;
            }

            XmlNode newAttachmentNode = xmlDocument.CreateNode(XmlNodeType.Element, "Attachment", null);

            XmlAttribute xmlAttribute = xmlDocument.CreateAttribute("AttachmentType");
            xmlAttribute.Value = "UADAppraisalFormPDF";
            var attributes = newAttachmentNode.Attributes;
            if (attributes != null)
            {
                attributes.Append(xmlAttribute);
            }

            XmlNode embeddedDocumentNode = xmlDocument.CreateNode(XmlNodeType.Element, "EmbeddedDocument", null);

            XmlAttribute xmlTypeAtt = xmlDocument.CreateAttribute("MIMEType");
            xmlTypeAtt.Value = "application/pdf";
            XmlAttribute xmlPtAtt = xmlDocument.CreateAttribute("PublicationType");
            xmlPtAtt.Value = "Full";
            XmlAttribute xmlHeightAtt = xmlDocument.CreateAttribute("Height");
            xmlHeightAtt.Value = "11";
            XmlAttribute xmlWidthAtt = xmlDocument.CreateAttribute("Width");
            xmlWidthAtt.Value = "8.5";
            var embeddedNodeAtt = embeddedDocumentNode.Attributes;
            if (embeddedNodeAtt != null)
            {
                embeddedNodeAtt.Append(xmlTypeAtt);
                embeddedNodeAtt.Append(xmlPtAtt);
                embeddedNodeAtt.Append(xmlHeightAtt);
                embeddedNodeAtt.Append(xmlWidthAtt);
            }
            
            XmlElement embeddedDataNode = xmlDocument.CreateElement("EmbeddedData");
            embeddedDataNode.SetAttribute("MIMEType", "application/pdf");

            embeddedDataNode.InnerText = strBase64;

            embeddedDocumentNode.AppendChild(embeddedDataNode);
            newAttachmentNode.AppendChild(embeddedDocumentNode);

            XmlNode firstAttachmentNode = attachmentNodes[0];

            if (firstAttachmentNode != null && firstAttachmentNode.ParentNode != null)
            {
                firstAttachmentNode.ParentNode.InsertBefore(newAttachmentNode, firstAttachmentNode);
            }
        }

        /// <summary>
        /// Embeds the given PDF into the Mismo data document represented by this object.
        /// </summary>
        /// <param name="strPdfPath">A path to a PDF.</param>
        public void EmbedPdfIntoMismo(string strPdfPath) 
        {
            MismoDocument.EmbedPdfIntoMismo(this.XmlDocument, strPdfPath);
            this.xmlTransformation = new XmlTransformation(this);
        }

        /// <summary>
        /// Removes embedded pdf data from the Mismo data document represented by this object.
        /// </summary>
        /// <returns>True if it was removed or not true otherwise.</returns>
        public bool RemovePdfFromMismo()
        {
            XmlDocument xmlDocument = this.XmlDocument;
            XmlNodeList attachments = xmlDocument.SelectNodes("//Attachment");

            if (attachments != null)
            {
                for (int i = 0; i < attachments.Count; ++i)
                {
                    XmlNode attachment = attachments[i];
                    XmlNode embeddedData = attachment.SelectSingleNode("./EmbeddedDocument[EmbeddedData/@MIMEType='application/pdf']");

                    if (embeddedData != null)
                    {
                        attachment.RemoveChild(embeddedData);
                        this.xmlTransformation = new XmlTransformation(this);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Converts the document's MISMO XML data into TOTAL XML.
        /// </summary>
        /// <returns>An XmlDocument containing the entire TOTAL XML data for the project.</returns>
        public XmlDocument ConvertToTOTALXml()
        {
            // Create a clone of the original document's XML data
            XmlDocument xmlDocumentConverted = (XmlDocument)this.xmlDocument.CloneNode(true);

            // Get the TOTAL XML format to convert to
            string format = this.GetConfigurationValue("TOTAL_XML_FORMAT");

            // Get some common Xml data
            string totalDataXml = this.GetConfigurationValue("TOTAL_DATA_" + format);
            string totalProductXml = this.GetConfigurationValue("TOTAL_PRODUCT_" + format);
            string totalLenderXml = this.GetConfigurationValue("TOTAL_LENDER_" + format);
            string totalBorrowerXml = this.GetConfigurationValue("TOTAL_BORROWER_" + format);
            string totalAddendaXml = this.GetConfigurationValue("TOTAL_ADDENDA_" + format);

            // Handle document conversion
            this.ReformatDocument(xmlDocumentConverted, totalDataXml, totalProductXml, totalLenderXml, totalBorrowerXml, totalAddendaXml);

            // Return the converted document
            return xmlDocumentConverted;
        }
    }
}
