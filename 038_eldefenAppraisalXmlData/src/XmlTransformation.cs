using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using eldefen.Common.Library;
using System.Xml.Xsl;

namespace eldefen.Appraisal.XmlData
{
    public partial class XmlTransformation {
        private WebZipFileUpdate fileUpdate;

        /// <summary>
        /// Serialises Transform calls made through this instance; stylesheet loading sits outside
        /// the lock, so each call compiles its own stylesheet.
        /// </summary>
        private object m_ServiceLock = new object();

        public WebZipFileUpdate FileUpdate { get { return this.fileUpdate; } }

        public XmlTransformation() {}

		/// <summary>
		/// This constructor should be used by single applications that only use one xtf
		/// </summary>
		/// <param name="application"></param>
		public XmlTransformation(ProductInfo.Applications application) 
		{
			SetInitialValuesForSingleXtfUsage(ApplicationHelper.GetShortAppFromApplication(application), null, "1.0");
		}

		/// <summary>
		/// This constructor should NOT be used by single application usage.
		/// An example would be TrueScope.  This constructor works when we are using
		/// two xtfs. In TrueScope, AddenIQ and TrueScope have two seperate xtfs
		/// because while some xslt files are shared, others are not and therefore the xtf
		/// is not shared.
		/// </summary>
		/// <param name="fallbackXtfDir">Redunant files xtf</param>
		/// <param name="customXtfDir">Application specific xtf (could be used by all including fallback)</param>
		public XmlTransformation(string fallbackXtfDir, string customXtfDir)
		{
			SetInitialValuesForSingleXtfUsage(ApplicationHelper.GetShortAppFromApplication(ProductInfo.Applications.None), fallbackXtfDir, customXtfDir, "1.0");
		}

		/// <summary>
		/// This constructor should NOT be used by single application usage.
		/// An example would be TrueScope.  This constructor works when we are using
		/// two xtfs. In TrueScope, AddenIQ and TrueScope have two seperate xtfs
		/// because while some xslt files are shared, others are not and therefore the xtf
		/// is not shared.
		/// </summary>
		/// <param name="fallbackXtfDir">Redunant files xtf</param>
		/// <param name="customXtfDir">Application specific xtf (could be used by all including fallback)</param>
		/// <param name="application"></param>
		public XmlTransformation(string fallbackXtfDir, string customXtfDir, ProductInfo.Applications application)
		{
			SetInitialValuesForSingleXtfUsage(ApplicationHelper.GetShortAppFromApplication(application), fallbackXtfDir, customXtfDir, "1.0");
		}

		/// <summary>
		/// This constructor should be used by single applications that only use one xtf, but have a custom xtf name
		/// </summary>
		/// <param name="xtfFileName">File name of xtf for application</param>
		public XmlTransformation(string fallbackXtfDir, string customXtfDir, string xtfFileName, string alaRedunXtfSection) 
		{
			this.SetInitialValuesForDualXtfUsage(xtfFileName, xtfFileName, fallbackXtfDir, customXtfDir, alaRedunXtfSection);
		}

		/// <summary>
		/// This constructor should be used by single applications that only use one xtf, but have a custom xtf name
		/// </summary>
		/// <param name="xtfFileName">File name of xtf for application</param>
		public XmlTransformation(string fallbackXtfDir, string customXtfDir, string xtfFileName, string alaRedunXtfSection, ProductInfo.Applications application) 
		{
			this.SetInitialValuesForDualXtfUsage(ApplicationHelper.GetShortAppFromApplication(application), xtfFileName, fallbackXtfDir, customXtfDir, alaRedunXtfSection);
		}

        /// <summary>
        /// Only path that sets fileUpdate from the shown constructors; members that dereference
        /// fileUpdate throw if it was never set.
        /// </summary>
        private XmlTransformation(WebZipFileUpdate fileUpdate) { this.fileUpdate = fileUpdate; }

        public string XtfPath { get { return fileUpdate.AppXslt; } }

        /// <summary>
        /// Returns null for an unknown type, which callers treat as "no stylesheet" rather than as
        /// an error.
        /// </summary>
        private Stream GetXsl(string strType, string strMajorForm) {
            Stream xslStream = null;
            switch (strType) {
                case "ACI":
					xslStream = fileUpdate.GetFileFromXtfByStream("AciReform.xsl");
                    break;
                case "Redun":
                    xslStream = fileUpdate.GetFileFromXtfByStream(strMajorForm + ".xsl");
                    break;
                case "XAP":
                    xslStream = fileUpdate.GetFileFromXtfByStream(strMajorForm + ".xsl");
                    break;
                case "UAD":
                    xslStream = fileUpdate.GetFileFromXtfByStream(strMajorForm + ".xsl");
                    break;
            }
            return xslStream;
        }

        /// <summary>
        /// ACI always supports exactly one entry, key "ACI"; unknown types give an empty
        /// case-insensitive list, so IsConversionSupported returns false instead of throwing.
        /// </summary>
        private SortedList GetSupportedMinorForms(string strType) {
            SortedList supportedForms;
            switch (strType) {
                case "ACI":
                    supportedForms = new SortedList(StringComparer.CurrentCultureIgnoreCase);
                    supportedForms.Add("ACI", "1.0");
                    break;
                case "Redun":
                    supportedForms = fileUpdate.XslMinFiles("Redun");
                    break;
                case "XAP":
                    supportedForms = fileUpdate.XslMinFiles("Xap");
                    break;
                case "UAD":
                    supportedForms = fileUpdate.XslMinFiles("Uad");
                    break;
                default:
                    supportedForms = new SortedList(StringComparer.CurrentCultureIgnoreCase);
                    break;
            }
            return supportedForms;
        }

        private string GetMajorForm(string strType, XmlDocument xmlSource) {
            string strCode = "";
            switch (strType) {
                case "ACI":
                    strCode = "ACI";
                    break;
                case "Redun":
                    // Throws if the Redun report lacks this attribute; the stored value "2055_" is
                    // mapped to the stylesheet name "2055Ext".
                    strCode = xmlSource.SelectSingleNode("/REPORT/GSE_FNMA_OTHER_FORMTYPE/XHATAG/@value").Value;
                    if (strCode == "2055_") strCode = "2055Ext";
                    break;
                case "XAP":
				case "UAD":
                    // Upper-cased so the stylesheet name matches, for example "1004uad" becomes
                    // "1004UAD.xsl"; a missing FormType element throws.
                    strCode = xmlSource.DocumentElement.SelectSingleNode("FormType").InnerText.ToUpper();
                    break;
            }
            return strCode;
        }

        public Stream ExtractStreamFromXtf(string strFileName) {
            return fileUpdate.GetFileFromXtfByStream(strFileName);
        }

        public bool GetFileFromXtf(string strFileName, string strExtractDir) {
            return File.Exists(fileUpdate.GetFileFromXtf(strFileName, strExtractDir));
        }

        public bool IsConversionSupported(string strType, string strMajorForm) {
            SortedList xslFiles = GetSupportedMinorForms(strType);
            // For ACI the major form is "ACI", which matches the single supported key "ACI".
            return (xslFiles != null && xslFiles.ContainsKey(strMajorForm));
        }

        public bool IsConversionSupported(string strType, XmlDocument xmlSource) {
            return IsConversionSupported(strType, (GetMajorForm(strType, xmlSource)));
        }

        public string GetXslFileName(string strType, string strMajorForm) {
            string strXslPath = null;
            switch (strType) {
                case "Redun":
                    strXslPath = strMajorForm + ".xsl";
                    break;
                case "XAP":
                    strXslPath = strMajorForm + ".xsl";
                    break;
                case "ACI":
                    strXslPath = "AciReform.xsl";
                    break;
                case "UAD":
                    strXslPath = strMajorForm + ".xsl";
                    break;
                default:
                    // Only the "Standard" type uses an upper-case extension, for example "1004"
                    // gives "1004.XSL".
                    strXslPath = strMajorForm + (strType == "Standard" ? ".XSL" : ".xsl");
                    break;
            }
            return strXslPath;
        }

        public XmlDocument ConvertXml(string strDirection, string strType, string strMajorForm, XmlDocument source) {
            // The root name decides the check: "FromAci" needs ACI03, and every other direction
            // needs REPORT.
            if (source == null || source.DocumentElement == null) throw new Exception("No table in source document");
            string transformTable = source.DocumentElement.Name;
            switch (strDirection) {
                case "FromAci":
                    if (transformTable != "ACI03") { throw new Exception("File is not ACI03"); }
                    break;
                default:
                    if (transformTable != "REPORT") { throw new Exception("File is not Redun"); }
                    break;
            }

			Stream xslStream = GetXsl(strType, strMajorForm);

            XmlDocument output = new XmlDocument();

            try {
				// With no stylesheet the source document itself is returned unchanged, not a copy,
				// so callers must not assume a new document.
				if (xslStream == null)
					return source;
				output = new XmlDocument();
				using (var writer = output.CreateNavigator().AppendChild())
				{
					var resolver = new XmlResourceResolver(this.fileUpdate);
					// Enables the document() function and embedded script, so stylesheets from the
					// archive can pull in more files through the resolver.
					var settings = new XsltSettings(true, true);
					// The debug flag from the application configuration decides whether the
					// stylesheet is compiled with debug information.
					var xslTransform = new XslCompiledTransform(ApplicationConfiguration.Instance.DebugMode);
					xslTransform.Load(new System.Xml.XmlTextReader(xslStream), settings, resolver);
					lock (m_ServiceLock) {
						xslTransform.Transform(source, null, writer, resolver);
					}
				}

                return output;

            } catch (XmlException e) {
                // Only XmlException is wrapped; XsltException from loading or running the
                // stylesheet passes through unchanged.
                throw new Exception("stylesheet exception: " + e.Message, e);
            }

        }

        public void ConvertXml(string strDirection, string strType, string strXmlSource, string strOutFile) {

            XmlDocument xmlSource = new XmlDocument {XmlResolver = fileUpdate.XmlResolver};
	        // FileShare.ReadWrite lets the source be read while another process still holds it
	        // open for writing.
	        using (var fs = new FileStream(strXmlSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
	            xmlSource.Load(fs);
            // The major form comes from the file itself, so GetMajorForm can throw before any
            // stylesheet lookup.
            string strMajorForm = GetMajorForm(strType, xmlSource);
            Stream resource = GetXsl(strType, strMajorForm);

            if (resource == null) {
                throw new Exception("XML data transform: no XSLT file !");
            } else {
                // That overload returns true or throws, so the "fail" exception below is reached
                // only if it ever returns false.
                if (!ConvertXml(strXmlSource, strOutFile, resource)) {
                    throw new Exception("XML data transform: fail !");
                }
            }
        }

        public void ConvertXml(string strDirection, string strType, string strXmlSource, string strOutFile, string strMajorForm) {
            // xmlSource is loaded but not used afterward; the overload that takes a stream reloads the
            // file itself.
            XmlDocument xmlSource = new XmlDocument { XmlResolver = fileUpdate.XmlResolver };
	        using (var fs = new FileStream(strXmlSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
	            xmlSource.Load(fs);
            Stream resource = GetXsl(strType, strMajorForm);

            if (resource == null) {
                throw new Exception("XML data transform: no XSLT file !");
            } else {
                if (!ConvertXml(strXmlSource, strOutFile, resource)) {
                    throw new Exception("XML data transform: fail !");
                }
            }
        }

        public bool ConvertXml(string strXmlSource, string strOutFile, Stream xslStream) {
            try {
                XmlDocument xmlDocument = new XmlDocument {XmlResolver = fileUpdate.XmlResolver};
	            using (var fs = new FileStream(strXmlSource, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
	                xmlDocument.Load(fs);
		        var settings = new XsltSettings(true, true);
		        var xslTransform = new XslCompiledTransform(ApplicationConfiguration.Instance.DebugMode);
                var resolver = new XmlResourceResolver(this.fileUpdate);
                xslTransform.Load(new XmlTextReader(xslStream), settings, resolver);
                lock (m_ServiceLock) {
                    // Uses the stylesheet's own output settings so its encoding, indent and method
                    // apply to the file written.
                    using (var writer = XmlWriter.Create(strOutFile, xslTransform.OutputSettings))
                        xslTransform.Transform(xmlDocument, null, writer, resolver);
                }
                return true;
            } catch (XsltException e) {
                throw new Exception("Exception in xsl file, " + e.Message, e);
            }
        }
    }

}
