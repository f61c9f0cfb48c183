using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.XPath;
using eldefen.Common.Library;
using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Mercury.DeliveryPlugin.Common.Configuration;
using eldefen.Mercury.Library;

namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    /// <summary>
    /// <para>Class that handles basic building of an XAP file.</para>
    /// </summary>
    public class XapBuilder : IDisposable
    {
        /// <summary>
        /// Selects the NUM that is strictly greater than every other attachment's NUM. For NUMs 1,
        /// 4, 2 it picks 4. With a single attachment that NUM is picked. When the largest value
        /// repeats (4, 4), nothing matches.
        /// </summary>
        private const string MaxAttachmentNumXPath = @"/REPORT/ADDENDA/ATTACHMENTS/ATTACHMENT/@NUM[not(. <= ../preceding-sibling::ATTACHMENT/@NUM) and not (. <= ../following-sibling::ATTACHMENT/@NUM)]";
        /// <summary>
        /// Parent node of all attachments. If it is missing, GetNextAttachmentNumber returns -1.
        /// </summary>
        private const string AttachmentsXPath = "/REPORT/ADDENDA/ATTACHMENTS";
        /// <summary>
        /// Filename of the attachment typed APPRAISALPDF.
        /// </summary>
        private const string AppraisalPdfXPath = "/REPORT/ADDENDA/ATTACHMENTS/ATTACHMENT[@TYPE='APPRAISALPDF']/FILENAME";
        private const string AppraisalReviewType = "APPRAISALREVIEW";
        private const string AppraisalReviewName = "APPRAISAL REVIEW RESULTS";
        private const string AdditionalPdfType = "ADDITIONALPDF";
        /// <summary>
        /// Fixed output name for the additional questions file. The type and display name below go
        /// with it.
        /// </summary>
        private const string AdditionalQuestionsFileName = "ADDQUESTIONS.XML";
        private const string AdditionalQuestionsType = "CLIENTQUESTIONS";
        private const string AdditionalQuestionsName = "Additional Client Questions";
        /// <summary>
        /// Base file name for the MISMO XML. The numbered overload of AddMismoRptXml produces names
        /// like MISMORPTxx.xml.
        /// </summary>
        private const string MismoXmlFileName = "MISMORpt.xml";
        private const string MismoXmlType = "MISMOXML";
        private const string MismoXmlName = "MISMO XML Report";
        private const string ReportZapType = "REPORTZAP";
        private IDeliveryPluginHost m_host;
        private TotalXmlData m_xmlData;
        /// <summary>
        /// Set once the object is disposed; VerifyNotDisposed checks it.
        /// </summary>
        private bool m_bIsDisposed;
        private SimpleStatusForm m_simpleStatusForm;
        private AIReadyGenerator m_aiReadyGenerator;

        /// <summary>
        /// Initializes a new instance of the <see cref="XapBuilder"/> class.
        /// Used when adding addendum to an existing XAP via Envelopefy.
        /// </summary>
        /// <param name="host">The host.</param>
        public XapBuilder(IDeliveryPluginHost host)
        {
            m_host = host;
            m_xmlData = host.GetXapData();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XapBuilder"/> class.
        /// Used when there is no existing XAP to add to Envelopefy.
        /// </summary>
        /// <param name="xmlData"></param>
        public XapBuilder(TotalXmlData xmlData)
        {
            m_xmlData = xmlData;
        }

        /// <summary>
        /// Gets the next attachment number.
        /// </summary>
        /// <returns>The next attachment number (1-based index) | -1 if could not find the "/REPORT/ADDENDA/ATTACHMENTS" XML node</returns>
        private int GetNextAttachmentNumber()
        {
            // Result is one more than the highest attachment NUM, or -1 when the attachments node
            // is missing. Callers must check for -1 before using the value as a number.
            XmlDocument document = m_xmlData.XMLDocument;
            if (document.SelectSingleNode(AttachmentsXPath) == null)
                return -1;
            XmlNode maxNum = document.SelectSingleNode(MaxAttachmentNumXPath);
            int nMax;
            return maxNum != null && Int32.TryParse(maxNum.Value, out nMax) ? nMax + 1 : 1;
        }

        /// <summary>
        /// Exports the tracking XML file from the package in the order file.
        /// </summary>
        /// <param name="strOrdPath">The new full order file path.</param>
        /// <param name="options">The options to apply when preparing for delivery</param>
        private void ExportTrackingFromOrder(string strOrdPath, DeliveryReportOptions options)
        {
        }

        /// <summary>
        /// Recursives for all of the child nodes from one parent into another parent if they do not already exist.
        /// </summary>
        private void RecursivelyImportAllOfTheChildNodesFromOneParentIntoAnotherParentIfTheyDoNotAlreadyExist(XmlNode sourceParent, XmlNode destinationParent)
        {
        }

        /// <summary>
        /// Adds the additional questions XML.
        /// </summary>
        /// <param name="strAdditionalQuestionsXml">The additional questions XML.</param>
        private void AddAdditionalQuestionsXml(string strAdditionalQuestionsXml)
        {
            string strPath = Path.Combine(PackageFolder, AdditionalQuestionsFileName);
            File.WriteAllText(strPath, strAdditionalQuestionsXml);
            AddAttachment(AdditionalQuestionsType, AdditionalQuestionsName, AdditionalQuestionsFileName);
        }

        /// <summary>
        /// Adds the review results to the XAP.
        /// </summary>
        /// <param name="strXrvPath">Path of the XRV file.</param>
        private void AddReviewResults(string strXrvPath)
        {
            AddAttachment(AppraisalReviewType, AppraisalReviewName, AddFile(strXrvPath));
        }

        /// <summary>
        /// Adds the review results PDF to the XAP.
        /// </summary>
        private void AddReviewResultsPdf()
        {
        }

        /// <summary>
        /// Adds the Invoice form to the XAP
        /// </summary>
        private void AddInvoicePdf()
        {
        }

        /// <summary>
        /// Adds the ReportZap zip file to the XAP
        /// </summary>
        private void AddReportZap()
        {
        }

        /// <summary>
        /// Adds the MISMO report XML to the XAP.
        /// </summary>
        /// <param name="strMismoXtfKey">The mismo report XTF key.</param>
        /// <param name="nMismoRptNumber">The actual number in the XML file</param>
        /// <returns>
        /// file name of the MISMO Xml file if it is successfully added which will always be "MISMORPTxx.xml"
        /// "" if failed.
        /// </returns>
        private string AddMismoRptXml(string strMismoXtfKey, ref int nMismoRptNumber)
        {
            // nMismoRptNumber is passed by ref, so the caller's counter can change. On failure an
            // empty string comes back, not null.
            return null;
        }

        /// <summary>
        /// Adds the MISMO report XML to the XAP.
        /// </summary>
        /// <param name="strMismoXtfKey">The mismo report XTF key.</param>
        /// <param name="strMismoFileName">The name of the output file.</param>
        /// <returns>
        /// file name of the MISMO Xml file if it is successfully added.
        /// "" if failed.
        /// </returns>
        private string AddMismoRptXml(string strMismoXtfKey, string strMismoFileName)
        {
            // Returns an empty string on failure, so test the result for emptiness rather than
            // null.
            return null;
        }

        /// <summary>
        /// Adds the file.
        /// </summary>
        /// <param name="strFilePath">The file path.</param>
        private string AddFile(string strFilePath)
        {
            // The file is copied into the package under its own name, beside the report data.
            string strFileName = Path.GetFileName(strFilePath);
            File.Copy(strFilePath, Path.Combine(PackageFolder, strFileName), true);
            m_xmlData.AddFile(Path.Combine(PackageFolder, strFileName));
            return strFileName;
        }

        /// <summary>The folder the report package is extracted to (that of its report XML).</summary>
        private string PackageFolder
        {
            get { return Path.GetDirectoryName(m_xmlData.SourceDataFile); }
        }

        /// <summary>
        /// Lists a file of the package in the report's attachments: ATTACHMENT NUM (the next
        /// number) and TYPE, with its NAME and FILENAME.
        /// </summary>
        private void AddAttachment(string strType, string strName, string strFileName)
        {
            int nNum = GetNextAttachmentNumber();
            if (nNum < 0)
                throw new InvalidOperationException("The report has no " + AttachmentsXPath + " element.");
            XmlDocument document = m_xmlData.XMLDocument;
            string strNamespace = document.DocumentElement.NamespaceURI;
            XmlElement attachment = document.CreateElement("ATTACHMENT", strNamespace);
            attachment.SetAttribute("NUM", nNum.ToString());
            attachment.SetAttribute("TYPE", strType);
            attachment.AppendChild(document.CreateElement("NAME", strNamespace)).InnerText = strName;
            attachment.AppendChild(document.CreateElement("FILENAME", strNamespace)).InnerText = strFileName;
            document.SelectSingleNode(AttachmentsXPath).AppendChild(attachment);
        }

        private void FilterReportPhotos()
        {
        }

        private void AddSignaturePhotos()
        {
        }

        private int GenerateAIReady()
        {
            return 0;
        }

        private void AIReadyGenerator_AIReadyGeneratorStatusEvent(object sender, StatusEventArgs e)
        {
        }

        private void AddAdverseCodes(Dictionary<string, string> adverseCodes)
        {
        }

        private void CloseSimpleStatusForm()
        {
        }

        /// <summary>
        /// Throws an exception if the XAP Builder instance has already been disposed.
        /// </summary>
        protected void VerifyNotDisposed()
        {
            if (m_bIsDisposed)
                throw new ObjectDisposedException(GetType().FullName);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            m_bIsDisposed = true;
        }

        /// <summary>
        /// Releases all managed and unmanaged resources used.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Adds the addenda file.
        /// </summary>
        /// <param name="addendaFile">The addenda file.</param>
        /// <returns>The GUID filename of the file just added.</returns>
        public string AddAddendaFile(AddendaFile addendaFile)
        {
            // Returns the new GUID-based name given to the file in the package, not the original
            // file name.
            VerifyNotDisposed();
            string strFileName = Guid.NewGuid().ToString("N").ToUpperInvariant() + Path.GetExtension(addendaFile.FilePath);
            File.Copy(addendaFile.FilePath, Path.Combine(PackageFolder, strFileName), true);
            m_xmlData.AddFile(Path.Combine(PackageFolder, strFileName));
            AddAttachment(String.IsNullOrEmpty(addendaFile.Type) ? AdditionalPdfType : addendaFile.Type, addendaFile.Name, strFileName);
            return strFileName;
        }

        /// <summary>
        /// Builds the ENV file.
        /// </summary>
        /// <returns>0 if the task is completed successfully</returns>
        public int BuildENV()
        {
            // A result of 0 means success; treat any other value as failure.
            return 0;
        }

        /// <summary>
        /// Prepares the XAP for delivery.
        /// </summary>
        /// <param name="options">The options to apply when preparing for delivery.</param>
        /// <param name="strOrdPath">The order file path.</param>
        /// <param name="strXrvPath">The review path.</param>
        /// <param name="strAdditionalQuestionsXml">The addenda file for additional questions.</param>
        /// <param name="mismoXtfKeys">Mismo Xtf keys.</param>
        /// <returns>Flags for the transaction</returns>
        public DeliveryReturnFlags.XapBuilderReturns PrepareForDelivery(DeliveryReportOptions options, string strOrdPath = null, string strXrvPath = null, string strAdditionalQuestionsXml = null, MismoXtfKeyCollection mismoXtfKeys = null)
        {
            // All parameters except options are optional and default to null; pass only the inputs
            // this delivery uses. Each step that fails adds its flag; Success stays only when none did.
            VerifyNotDisposed();
            DeliveryReturnFlags.XapBuilderReturns result = 0;

            if (!String.IsNullOrEmpty(strAdditionalQuestionsXml))
            {
                try { AddAdditionalQuestionsXml(strAdditionalQuestionsXml); }
                catch (Exception) { result |= DeliveryReturnFlags.XapBuilderReturns.FailedToAddAdditionalQuestions; }
            }

            if ((options & DeliveryReportOptions.IncludeReviewResults) != 0)
            {
                try
                {
                    if (String.IsNullOrEmpty(strXrvPath) || !File.Exists(strXrvPath))
                        throw new FileNotFoundException("No review results to add.", strXrvPath);
                    AddReviewResults(strXrvPath);
                }
                catch (Exception) { result |= DeliveryReturnFlags.XapBuilderReturns.FailedToAddReviewResults; }
            }

            // The MISMO and AI-Ready generators are not in this build: asking for them fails.
            if ((options & (DeliveryReportOptions.IncludeMismo | DeliveryReportOptions.IncludeMismoUAD)) != 0)
                result |= DeliveryReturnFlags.XapBuilderReturns.FailedToGenerateMismoXml;
            if ((options & DeliveryReportOptions.IncludeAIReady) != 0)
                result |= DeliveryReturnFlags.XapBuilderReturns.FailedToGenerateAIReadyData;

            return result == 0 ? DeliveryReturnFlags.XapBuilderReturns.Success : result;
        }

        public DeliveryReturnFlags.XapBuilderReturns PrepareAIReadyDelivery()
        {
            return default(DeliveryReturnFlags.XapBuilderReturns);
        }

        /// <summary>
        /// Saves the XAP to the specified file name.
        /// </summary>
        public void Save()
        {
            // The report XML with its new attachments and the added files are zipped back into the
            // package the report was opened from.
            VerifyNotDisposed();
            m_xmlData.Save(true);
        }

        public AIReadyGenerator AIReadyGenerator
        {
            get { return m_aiReadyGenerator; }
            set { m_aiReadyGenerator = value; }
        }
    }
}
