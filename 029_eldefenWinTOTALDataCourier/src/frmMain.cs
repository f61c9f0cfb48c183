/*
 * Shows a send dialog that packs a report's XML and PDF into a zip archive at the given XAP path,
 * adds a MISMO XML when the report's MAJORFORM has a stylesheet, and uploads the archive in chunks
 * to a web service. The constructor reads settings and report fields, looks for an existing
 * MISMOGSEXML attachment and picks the stylesheet. btnOK_Click then checks the addresses and calls
 * TransformReportXML when no MISMO attachment exists; that method fetches the stylesheet archive
 * through GetUADStyleSheetFDBPath. btnOK_Click then rebuilds the archive and runs InitiateUpload,
 * SendFileChunk and FinalizeUpload in that order. In debug mode the form calls btnOK_Click on
 * load, skips address checks, embeds the PDF into the MISMO file and copies the temp folder's XML
 * and PDF files to a chosen folder instead of uploading. The m_ fields are set in the constructor
 * and only read afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;

using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.WinTOTAL.DataCourier.wsDataCourierSvc;

namespace eldefen.WinTOTAL.DataCourier
{
    /// <summary>
    /// Send dialog built on EldefenForm. It is constructed with the customer number, the archive
    /// path, the report XML and PDF paths, a default recipient and the calling product.
    /// </summary>
    public class frmMain : EldefenForm
    {
        #region Member Variables

        /// <summary>
        /// Full path of the report XML. Its folder becomes m_strTempDir, and btnOK_Click may
        /// rewrite this file to add a MISMO attachment entry.
        /// </summary>
        private string m_strReportXML = String.Empty;
        private string m_strReportPDF = String.Empty; 
        /// <summary>
        /// Path of the zip archive that is deleted, rebuilt and uploaded by btnOK_Click. Delivery
        /// goes ahead only if a file already exists here.
        /// </summary>
        private string m_strXAPPath = String.Empty;
        private double m_dwCustomerNumber;
        private string m_strProgDir = String.Empty;
        private string m_strFormsDir = String.Empty;
        /// <summary>
        /// Folder holding the report XML. Stylesheets, the downloaded stylesheet archive and the
        /// MISMO output are all written here, and debug mode copies its *.xml and *.PDF files out.
        /// </summary>
        private string m_strTempDir = String.Empty;
        /// <summary>
        /// MAJORFORM attribute of the REPORT element. It drives the stylesheet choice in
        /// GetMISMOStyleSheetName.
        /// </summary>
        private string m_strMajorForm = String.Empty;
        private string m_strPropertyInformation = String.Empty;
        private string m_strReportDescription = string.Empty;
        private string m_strFileNo = string.Empty;
        private string m_strOtherFileNo = string.Empty;
        private string m_strClientFileNo = string.Empty;
        private string m_strInternalOrderNo = string.Empty;
        /// <summary>
        /// Form-specific stylesheet file name. An empty value means no MISMO transform is done and
        /// none is listed in lblPDF.
        /// </summary>
        private string m_strXSLFile = String.Empty;
        /// <summary>
        /// Bare file name (no folder) of the MISMO XML. It is either taken from an existing
        /// attachment or built from the PDF name in the constructor.
        /// </summary>
        private string m_strMISMOFileName = string.Empty;
        private string m_strDebugPath = string.Empty;

        /// <summary>
        /// Chooses where settings come from (an ini file via IniReader for eAurora, otherwise
        /// CommonSettings) and how the redundancy service is built.
        /// </summary>
        private enCallingProduct m_eCallingProgram;
        
        private CommonSettings m_commonSettings = null;
        /// <summary>
        /// Redundancy-file service used to look up the URLs for the stylesheet download (section
        /// UADSTYLESHEETS) and the upload (section UPLOADXAP).
        /// </summary>
        private Service m_svcalaRedun = null;
        /// <summary>
        /// True when the report XML already lists a MISMOGSEXML attachment whose file exists in
        /// m_strTempDir. In that case no transform is run and no new attachment entry is written.
        /// </summary>
        private bool m_bMISMOAlreadyInXAP = false;
        /// <summary>
        /// Debug mode skips e-mail validation, shows a folder picker and copies files locally
        /// instead of uploading. frmMain_Load also starts the send automatically in this mode.
        /// </summary>
        private bool m_bDebugMode = false;

        /// <summary>
        /// Win32 API that writes one key into an ini file. It is used to save the debug output
        /// folder when the caller is eAurora.
        /// </summary>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        #endregion

        #region Constructors

        /// <summary>
        /// class constructor
        /// </summary>
        public frmMain(double dwCustomerNumber, string strXAPPath, string strReportXML, string strReportPDF, string strClientAddress, enCallingProduct eCallingProgram)
            : base("DATACOURIER", new UserSettings("WINTOTAL"))
        {

            // Any failure here is logged and swallowed, so the form can still open with only some
            // fields set.
            try
            {
                // Creates the controls first, because the rest of the constructor fills txtFrom,
                // txtClient, lblPDF and cmbSubject.
                InitializeComponent();

                this.m_dwCustomerNumber = dwCustomerNumber;

                m_commonSettings = new CommonSettings(ProductInfo.Applications.TOTAL);

                // eAurora reads the program folder and debug settings from an ini file. Other
                // callers read them from CommonSettings, where the debug flag string is parsed by
                // Convert.ToBoolean.
                if (eCallingProgram == enCallingProduct.eAurora)
                {
                    m_strProgDir = IniReader.ReadString("eldefen.ini", "WINTOTAL", "ProgramDir", "");
                    m_bDebugMode = IniReader.ReadBoolean("eldefen.ini", "DataCourier", "DebugMode", false);
                    m_strDebugPath = IniReader.ReadString("eldefen.ini", "DataCourier", "DebugPath", string.Empty);
                }
                else
                {
                    m_strProgDir = m_commonSettings.ProgramDir;
                    m_bDebugMode = Convert.ToBoolean(m_commonSettings.GetValue("DATACOURIER", "DEBUGMODE", "false"));
                    m_strDebugPath = m_commonSettings.GetValue("DATACOURIER", "DEBUGPATH", string.Empty);
                }

                if (m_commonSettings != null)
                {
                    // Pre-fills the sender with the address saved by the last successful non-debug
                    // send.
                    txtFrom.Text = m_commonSettings.GetValue("DataCourier", "FromAddress", "");
                }

                // set report/sw locations
                m_strFormsDir = Utility.AppendPath(m_strProgDir, "Forms");
                // All working files go beside the report XML. For example, a report at
                // C:\Temp\Job\report.xml gives a temp folder of C:\Temp\Job.
                m_strTempDir = Path.GetDirectoryName(strReportXML);

                this.m_strReportXML = strReportXML;
                this.m_strReportPDF = strReportPDF;
                this.m_strXAPPath = strXAPPath; 
                this.m_eCallingProgram = eCallingProgram;

                // set the default client address
                txtClient.Text = strClientAddress;

                 //MISMO
                XmlNode xmlAttachmentsNode = XMLUtility.GetXMLNode(m_strReportXML, "REPORT//ADDENDA//ATTACHMENTS");
                // Scans each child of ATTACHMENTS and stops at the first MISMOGSEXML entry whose
                // FILENAME is found in the temp folder. An entry whose file is missing is ignored,
                // and a later one can still match.
                if (xmlAttachmentsNode != null)
                foreach (XmlNode node in xmlAttachmentsNode)
                {
                    if (XMLUtility.GetXmlAttributeValue(node, "TYPE") == "MISMOGSEXML")
                    {
                        XmlNode nodeFileName = XMLUtility.GetXMLNode(node, "FILENAME");
                        // Assumes every MISMOGSEXML attachment has a FILENAME child. If it is
                        // missing, this throws and the outer catch logs it.
                        string strMISMOFilename = nodeFileName.InnerText;
                        if (File.Exists(Path.Combine(m_strTempDir, strMISMOFilename)))
                        {
                            this.m_strMISMOFileName = strMISMOFilename;
                            this.m_bMISMOAlreadyInXAP = true;
                            break;
                        }
                    }
                }

                // With no usable attachment, the output name comes from the PDF name. "Report.pdf"
                // (any case) gives "MISMO_26_GSE.xml", and "Smith.pdf" gives "Smith.xml".
                if (!this.m_bMISMOAlreadyInXAP)
                {
                    //parse the report name from strReportPDF for creating output name MISMO.xml, if contain title "Report.pdf" use this string.
                    //else add '.xml'
                    string strMISMOOutputname = Path.GetFileNameWithoutExtension(m_strReportPDF);
                    if (strMISMOOutputname.ToUpper() == "REPORT")
                    {
                        this.m_strMISMOFileName = "MISMO_26_GSE.xml";
                    }
                    else
                    {
                        this.m_strMISMOFileName = strMISMOOutputname + ".xml";
                    }
                }

                // set the subject to the props address
                this.m_strPropertyInformation = XMLUtility.ReadXMLString(m_strReportXML, "REPORT//ORDER//LOCATION", "SUBPROPADDRESS", "");
                // Each value defaults to an empty string when the element or attribute is absent.
                this.m_strReportDescription = XMLUtility.ReadXMLString(m_strReportXML, "REPORT//ORDER//IDENTIFICATION", "DESCRIP", "");
                this.m_strFileNo = XMLUtility.ReadXMLString(m_strReportXML, "REPORT//ORDER//IDENTIFICATION", "FNMA_FILENUMBER", "");
                this.m_strOtherFileNo = XMLUtility.ReadXMLString(m_strReportXML, "REPORT//ORDER//IDENTIFICATION", "OTHERFILENUMBER", "");
                this.m_strClientFileNo = XMLUtility.ReadXMLString(m_strReportXML, "REPORT//ORDER//IDENTIFICATION", "CLIENT_FILE_NO", "");
                this.m_strInternalOrderNo = XMLUtility.ReadXMLString(m_strReportXML, "REPORT//ORDER//IDENTIFICATION", "ORDER_NO", "");
                                
                XmlNode nReport = XMLUtility.GetXMLNode(m_strReportXML, "REPORT");
                if (nReport != null)
                {
                    // GetMISMOStyleSheetName reads this field, so it must be set before the call
                    // below.
                    this.m_strMajorForm = XMLUtility.GetXmlAttributeValue(nReport, "MAJORFORM");
                }

                // determines the MISMOGSE XML XSL file based on Major Form
                m_strXSLFile = GetMISMOStyleSheetName();

                lblPDF.Text = Path.GetFileName(strReportPDF);
                // The MISMO file is listed only when a stylesheet exists for the major form. This
                // holds even when a MISMO attachment was found above.
                if (m_strXSLFile != String.Empty)
                {
                    lblPDF.Text += "; " + m_strMISMOFileName;
                }

                
                // Replaces the designer's item list with the two subject choices, and selects the
                // property address as the default text.
                cmbSubject.Items.Clear();
                cmbSubject.Items.Add("Property Information: " + m_strPropertyInformation);
                cmbSubject.Items.Add("Report Description: " + m_strReportDescription);
                cmbSubject.Text = "Property Information: " + m_strPropertyInformation;

                
                // eAurora points the service at a redundancy ini in the folder returned by
                // Utility.alaWinDir(). Other callers use the service's own default for its
                // application.
                if (this.m_eCallingProgram == enCallingProduct.eAurora)
                {
                    this.m_svcalaRedun = new Service(ProductInfo.Applications.CalcTotalPlugIn);
                    this.m_svcalaRedun.RedundancyFile = Utility.AppendPath(Utility.alaWinDir(), "alaredun.ini");
                }
                else
                {
                    this.m_svcalaRedun = new Service(ProductInfo.Applications.TOTAL);
                }
            }
            catch (Exception ex)
            {
                Logging.eLog(Logging.eLogProducts.WinTOTAL, ex);
            }
        }

        #endregion

        #region Service Methods

        /// <summary>
        /// Returns the path of the stylesheet archive. It first tries to download a fresh copy into
        /// the temp folder from the URL the redundancy service recommends for UADSTYLESHEETS. It
        /// falls back to the copy in the Forms folder when the download fails, the file does not
        /// appear, or an exception is logged.
        /// </summary>
        private string GetUADStyleSheetFDBPath()
        {
            // The fallback value, returned unchanged unless the download below succeeds.
            string strUADStyleSheetsFDBPath = Utility.AppendPath(m_strFormsDir, "UADStyleSheets.fdb");

            try { 
                string strSheetsLink = string.Empty; 
                if (this.m_svcalaRedun != null)
                {
                    // update redun file
                    this.m_svcalaRedun.UpdateRedundancyFile();

                    // load the UADStyleSheets
                    this.m_svcalaRedun.LoadSection("UADSTYLESHEETS");

                    // get the next available service
                    strSheetsLink = this.m_svcalaRedun.NextRecommendedService();
                }

                // download the uadstylesheets.fdb file from the network
                INet inet = new INet();

                // The download lands in the temp folder, next to where TransformReportXML extracts
                // the stylesheets.
                string strUADStyleSheetsFDBTempPath = Utility.AppendPath(m_strTempDir, "UADStyleSheets.fdb");
                if (inet.GetURLAsFile(strSheetsLink, strUADStyleSheetsFDBTempPath))
                {
                    // The local Forms copy is replaced only if GetURLAsFile reports success and
                    // the file is actually there.
                    if (File.Exists(strUADStyleSheetsFDBTempPath))
                    {
                        strUADStyleSheetsFDBPath = strUADStyleSheetsFDBTempPath;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.eLog(Logging.eLogProducts.WinTOTAL, e);
            }
            return strUADStyleSheetsFDBPath;
        }

        /// <summary>
        /// transform the report xml into a mismo xml file based on major form
        /// </summary>
        /// <returns></returns>
        private string TransformReportXML()
        {       
            // return transformed MISMO xml
            String strXMLFile = String.Empty;
            
            // return empty xml file name if we don't need to transform
            if (m_strXSLFile == String.Empty)
            {
                // m_strXSLFile is empty on this path, so the empty string is returned.
                return m_strXSLFile;
            }

            // Shared stylesheet extracted next to the form-specific one, before the form-specific
            // sheet is loaded.
            String strCommonXSL = "TOTAL_To_MISMO_2-6_COMMON.xsl";
            strXMLFile = String.Empty;

            Zip objZip = new Zip();
            XmlReaderSettings objReaderSettings = new XmlReaderSettings();
            // DTDs are parsed, but with XmlResolver set to null no external DTD or entity is
            // fetched.
            objReaderSettings.DtdProcessing = DtdProcessing.Parse;
            objReaderSettings.XmlResolver = null;
            XPathDocument objXPathDoc = null;
            // The report XML is read outside the try. A missing or malformed file throws to the
            // caller instead of returning an empty string.
            using (XmlReader objReader = XmlReader.Create(m_strReportXML, objReaderSettings))
            {
                objXPathDoc = new XPathDocument(objReader);
            }
            XslTransform objXslTrans = new XslTransform();
            XmlTextWriter objWriter = null;
        
            try
            {
                // get the stylesheets
                string strFDBPath = GetUADStyleSheetFDBPath();
                // Both sheets are unpacked from the same archive into the temp folder, so the Load
                // call below finds them there.
                objZip.UnZIPFilesDecrypt(strFDBPath, m_strTempDir, m_strXSLFile, "ZIP_PASSWORD_PLACEHOLDER");
                objZip.UnZIPFilesDecrypt(strFDBPath, m_strTempDir, strCommonXSL, "ZIP_PASSWORD_PLACEHOLDER");

                // set the output XML file to above
                strXMLFile = Utility.AppendPath(m_strTempDir, m_strMISMOFileName);

                // load the MISMO XSL file
                objXslTrans.Load(Utility.AppendPath(m_strTempDir, m_strXSLFile));

                // A null encoding makes XmlTextWriter write UTF-8.
                objWriter = new XmlTextWriter(strXMLFile, null);

                // transform the report XML to MISMO XML
                objXslTrans.Transform(objXPathDoc, null, objWriter);
                
                // write the XML file
                if (objWriter != null)
                    objWriter.Close();
            }
            catch (Exception e)
            {
                Logging.eLog(Logging.eLogProducts.WinTOTAL, e);
                // On failure the writer is closed first so the partial output file can be deleted.
                // The method then returns an empty string.
                if (objWriter != null)
                    objWriter.Close();
                if (File.Exists(strXMLFile))
                    File.Delete(strXMLFile);
                strXMLFile = String.Empty;
            }
            finally
            {
                objZip = null;
                objWriter = null;
                objXslTrans = null;
            }
            

            return strXMLFile;
        }

        #endregion

        #region Control Events

        /// <summary>
        /// Send handler. It asks for the debug folder, validates the From and To addresses, then
        /// either copies files locally (debug) or rebuilds and uploads the archive. Early returns
        /// during validation leave the form open. Every exit after the status dialog appears closes
        /// the form in the finally block.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            String strDebugOutputPath = String.Empty;
            // The chosen debug folder is saved back: to the ini file for eAurora, otherwise to
            // CommonSettings. Cancelling the picker keeps the previous or preset path.
            if (m_bDebugMode)
            {
                FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                folderBrowserDialog1.Description = "DEV MODE: Select the path to save the XML and PDF files.";
                if (this.m_strDebugPath != String.Empty)
                {
                    folderBrowserDialog1.SelectedPath = this.m_strDebugPath;
                }
                folderBrowserDialog1.ShowDialog();
                strDebugOutputPath = folderBrowserDialog1.SelectedPath;
                string strAppName = "eldefen.ini";
                if (this.m_eCallingProgram == enCallingProduct.eAurora)
                {
                    string strWindir = Utility.alaWinDir();
                    string strFilename = Path.Combine(strWindir, strAppName);
                    WritePrivateProfileString("DataCourier", "DebugPath", strDebugOutputPath, strFilename);
                }
                else
                {
                    m_commonSettings.SetValue("DATACOURIER", "DEBUGPATH", strDebugOutputPath);
                }
            }

                // Outside debug mode, an invalid sender stops the send and leaves the form open.
                if (!this.IsEmailAddress(txtFrom.Text) && !m_bDebugMode)
                {
                    AlaMessage.SecondaryMessage = "Please ensure that the e-mail address you entered in the ’From:’ field is valid.";
                    AlaMessage.Show("Your e-mail address is invalid.");
                    return;
                }

            String strTo   = txtClient.Text.Replace(" ", "");
            string[] toArray = strTo.Split(';');
            if (toArray.Length == 1)
            {
                if (!this.IsEmailAddress(strTo) && !m_bDebugMode)
                {
                    AlaMessage.SecondaryMessage = "Please ensure that the e-mail address you entered in the ‘To:’ field is valid.";
                    AlaMessage.Show("The ’To:’ e-mail address you entered is not valid.");
                    return;
                }
            }
            else
            {
                foreach (string email in toArray)
                {
                    if (!this.IsEmailAddress(email.Trim()) && !m_bDebugMode)
                    {
                        AlaMessage.SecondaryMessage = "Please ensure that all e-mail addresses you entered in the ‘To:’ field are valid.";
                        AlaMessage.Show("'" + email + "' e-mail addresses is not valid.");
                        return;
                    }
                }
            }

            // Debug mode shows a marquee dialog and hides this form. Normal mode shows a 0–100
            // progress bar with a Cancel button that the upload loop polls.
            StatusDialog objStatus = null;

                    objStatus = new StatusDialog("DataCourier", this, true, true);
                if (!m_bDebugMode)
                {
                    objStatus.StatusBarStyle = ProgressBarStyle.Continuous;
                    objStatus.MaxProgress = 100;
                    objStatus.ShowCancelButton = true;
                    objStatus.StatusText("Your report is being delivered.");
                }
                else
                {
                    objStatus.StatusBarStyle = ProgressBarStyle.Marquee;
                    objStatus.MarqueeAnimationSpeed = 1000;
                    objStatus.StatusText("Output files being copied to " + strDebugOutputPath + ".");  
                    this.Visible = false;
                }
                objStatus.StatusShow(true);
                objStatus.Refresh();

                string strXAP_URL = string.Empty;

                try
                {

                    // One GUID ties InitiateUpload, each SendFileChunk and FinalizeUpload to the
                    // same upload.
                    System.Guid guidUpload = Guid.NewGuid();

                    DataCourierSvc objDataCourier = new DataCourierSvc();

                    string strMISMOFilename = string.Empty;

                    // A MISMO attachment already in the report is reused from the temp folder.
                    // Otherwise the transform runs, and it may return an empty string.
                    if (!this.m_bMISMOAlreadyInXAP)
                    {
                        strMISMOFilename = TransformReportXML();
                    }
                    else
                    {
                        strMISMOFilename = Utility.AppendPath(m_strTempDir, this.m_strMISMOFileName);  
                    }

                    if (m_bDebugMode)
                    {
                        // An empty debug folder ends the send. The finally block still closes the
                        // form.
                        if (strDebugOutputPath == string.Empty)
                        {
                            return;
                        }
                        // Debug only: the PDF is stored as base64 text in EMBEDDED_FILE/DOCUMENT
                        // under /VALUATION_RESPONSE/REPORT, and the MISMO file is overwritten in
                        // place.
                        if (File.Exists(strMISMOFilename))
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.XmlResolver = null;
                            doc.Load(strMISMOFilename);
                            doc.PreserveWhitespace = true;
                            XmlNode node = doc.SelectSingleNode("/VALUATION_RESPONSE/REPORT");
                            XmlNode nodeEF = doc.CreateElement("EMBEDDED_FILE");
                            XmlNode nodeDoc = doc.CreateNode(XmlNodeType.Element, "DOCUMENT", null);
                            
                            // read bytes from the file
                            byte[] bytes = File.ReadAllBytes(m_strReportPDF);

                            if (bytes != null)
                            {
                                nodeDoc.InnerText = Convert.ToBase64String(bytes);
                            }
                            
                            nodeEF.AppendChild(nodeDoc);
                            node.AppendChild(nodeEF);
                            doc.Save(strMISMOFilename);
                        }

                        //Copy all files in temp to output folder
                        string[] filesXML = Directory.GetFiles(m_strTempDir, "*.xml");
                        foreach (string f in filesXML)
                        {
                            if (File.Exists(Path.Combine(strDebugOutputPath, Path.GetFileName(f))))
                            {
                                File.Delete(Path.Combine(strDebugOutputPath, Path.GetFileName(f)));
                            }
                            File.Copy(f, Path.Combine(strDebugOutputPath, Path.GetFileName(f)));
                        }
                        string[] filesPDF = Directory.GetFiles(m_strTempDir, "*.PDF");
                        foreach (string f in filesPDF)
                        {
                            if (File.Exists(Path.Combine(strDebugOutputPath, Path.GetFileName(f))))
                            {
                                File.Delete(Path.Combine(strDebugOutputPath, Path.GetFileName(f)));
                            }
                            File.Copy(f, Path.Combine(strDebugOutputPath, Path.GetFileName(f)));
                        }
                    }
                    else
                    {
                        // Goes ahead when the MISMO file exists or when no MISMO was produced, so
                        // an empty name sends only the report XML and PDF.
                        if (File.Exists(strMISMOFilename) || strMISMOFilename == string.Empty)
                        {
                            if (File.Exists(m_strXAPPath))
                            {
                                // Only a freshly produced MISMO gets an ATTACHMENT entry (NUM 2,
                                // TYPE MISMOGSEXML) in the report XML. The entry is saved before
                                // the report XML is zipped, so the archive lists it, and the
                                // constructor finds it on a later run.
                                if (!this.m_bMISMOAlreadyInXAP && strMISMOFilename != string.Empty)
                                {
                                    // add MISMO to the XAP
                                    XmlDocument doc = new XmlDocument();
                                    doc.XmlResolver = null;
                                    doc.Load(m_strReportXML);
                                    XmlNode nodeAdd = XMLUtility.GetXMLNode(doc, "REPORT//ADDENDA", "ATTACHMENTS");
                                    XmlNode nodeAdd2 = doc.CreateElement("ATTACHMENT");
                                    XMLUtility.WriteXmlAttribute(nodeAdd2, "NUM", "2");
                                    XMLUtility.WriteXmlAttribute(nodeAdd2, "TYPE", "MISMOGSEXML");
                                    XMLUtility.WriteXMLNode(nodeAdd2, "NAME", "MISMO XML");
                                    XMLUtility.WriteXMLNode(nodeAdd2, "FILENAME", m_strMISMOFileName);
                                    XMLUtility.WriteXMLNode(nodeAdd2, "FILETYPE", "XML");
                                    nodeAdd.AppendChild(nodeAdd2);
                                    doc.PreserveWhitespace = true;
                                    doc.Save(m_strReportXML);
                                }

                                if (File.Exists(m_strXAPPath))
                                {
                                    // The old archive is removed so the archive rebuilt below
                                    // holds only the files added here.
                                    File.Delete(m_strXAPPath);
                                }

                                // Counts the files actually added, so the wait loop below knows
                                // how many archive members to expect.
                                int nExpectedZipMembers = 0;
                                //Add attachment to xap
                                Zip zip = new Zip();
                                Zip.ZIPRESPONSE eResponse = Zip.ZIPRESPONSE.ZE_OK;
                                if (File.Exists(m_strReportXML))
                                {
                                    nExpectedZipMembers++;
                                    // Paths are wrapped in double quotes before being passed to
                                    // ZipFiles. Any nonzero response aborts delivery with a logged
                                    // error.
                                    eResponse = zip.ZipFiles(m_strXAPPath, "\"" + m_strReportXML + "\"");
                                    if (eResponse != 0)
                                    {
                                        AlaMessage.SecondaryMessage = "DataCourier encountered an error during delivery.  Please check your Internet connection and try again.  If the problem continues, please contact technical support.";
                                        AlaMessage.Show("Your report was not delivered.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        Exception ex = new Exception(m_strReportXML + " could not be included in XAP: " + eResponse.ToString());
                                        Logging.eLog(Logging.eLogProducts.WinTOTAL, ex);
                                        return;
                                    }
                                }
                                if (File.Exists(m_strReportPDF))
                                {
                                    nExpectedZipMembers++;
                                    eResponse = zip.ZipFiles(m_strXAPPath, "\"" + m_strReportPDF + "\"");
                                    if (eResponse != 0)
                                    {
                                        AlaMessage.SecondaryMessage = "DataCourier encountered an error during delivery.  Please check your Internet connection and try again.  If the problem continues, please contact technical support.";
                                        AlaMessage.Show("Your report was not delivered.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        Exception ex = new Exception(m_strReportPDF + " could not be included in XAP: " + eResponse.ToString());
                                        Logging.eLog(Logging.eLogProducts.WinTOTAL, ex);
                                        return;
                                    }
                                }
                                if (strMISMOFilename != string.Empty && File.Exists(strMISMOFilename))
                                {
                                    nExpectedZipMembers++;
                                    eResponse = zip.ZipFiles(m_strXAPPath, "\"" + strMISMOFilename + "\"");
                                    if (eResponse != 0)
                                    {
                                        AlaMessage.SecondaryMessage = "DataCourier encountered an error during delivery.  Please check your Internet connection and try again.  If the problem continues, please contact technical support.";
                                        AlaMessage.Show("Your report was not delivered.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        Exception ex = new Exception(strMISMOFilename + " could not be included in XAP: " + eResponse.ToString());
                                        Logging.eLog(Logging.eLogProducts.WinTOTAL, ex);
                                        return;
                                    }
                                }

                                //Wait to make sure all the members made it into the xap before upload
                                DateTime expire = DateTime.Now + TimeSpan.FromSeconds(30.0);
                                // Polls the archive's member count for up to 30 seconds.
                                // Application.DoEvents keeps the UI responsive, and delivery fails
                                // if the count never reaches the expected number.
                                while (zip.CountAllZipMembers(m_strXAPPath) < nExpectedZipMembers)
                                {
                                    if (DateTime.Now > expire)
                                    {
                                        AlaMessage.SecondaryMessage = "DataCourier encountered an error during delivery.  Please check your Internet connection and try again.  If the problem continues, please contact technical support.";
                                        AlaMessage.Show("Your report was not delivered.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        Exception ex = new Exception("Some files could not be included in XAP.");
                                        Logging.eLog(Logging.eLogProducts.WinTOTAL, ex);
                                        return;
                                    }
                                    Application.DoEvents();
                                }

                                FileInfo fi = new FileInfo(m_strXAPPath);
                                // 31457280 bytes is 30 × 1024 × 1024, the 30MB limit named in the
                                // message.
                                if (fi.Length > 31457280)
                                {
                                    AlaMessage.SecondaryMessage = "Make sure all your images have been optimized using the Image Optimizer and please try again.";
                                    AlaMessage.Show("The report you are attempting to send via DataCourier exceeds the 30MB size limit and cannot be delivered. This can happen when there are several large images in your report.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }

                                Byte[] bUploadBuffer = File.ReadAllBytes(m_strXAPPath);

                                //call to alaRedun.ini
                                strXAP_URL = string.Empty;
                                if (this.m_svcalaRedun != null)
                                {
                                    // update redun file
                                    this.m_svcalaRedun.UpdateRedundancyFile();

                                    // load the UploadXAP
                                    this.m_svcalaRedun.LoadSection("UPLOADXAP");

                                    // get the next available service
                                    strXAP_URL = this.m_svcalaRedun.NextRecommendedService();
                                }

                                // A positive Timeout setting overrides the service object's
                                // default. A non-numeric value throws and is reported by the outer
                                // catch.
                                int timeout = Convert.ToInt32(m_commonSettings.GetValue("DataCourier", "Timeout", "0"));
                                if (timeout > 0)
                                {
                                    objDataCourier.Timeout = timeout;
                                }

                                // The recommended UPLOADXAP URL is used when one is returned.
                                // Otherwise the service object keeps its default Url.
                                if (!String.IsNullOrEmpty(strXAP_URL))
                                {
                                    objDataCourier.Url = strXAP_URL;
                                }

                                retUploadXAP retData = null;

                                    // Starts the upload with the sender, recipients, subject (with
                                    // control characters stripped) and body, all tied to the GUID.
                                    objDataCourier.InitiateUpload(this.m_dwCustomerNumber, txtFrom.Text, strTo, RemoveNonPrintableCharacters(cmbSubject.Text), txtBody.Text, 0, guidUpload.ToString());

                                // The archive goes up in 20480-byte chunks. For example, 50000
                                // bytes are sent as 20480, 20480 and 9040.
                                int iChunkSize = 20480;

                                int offset = 0;

                                while (offset < bUploadBuffer.Length)
                                {
                                    // The Cancel button is checked only between chunks, so the
                                    // chunk in flight always completes.
                                    if (objStatus.Cancelled == true)
                                    {
                                        break;
                                    }
                                    
                                    int iRead = 0;

                                    if (bUploadBuffer.Length - offset > iChunkSize)
                                    {
                                        iRead = iChunkSize;
                                    }
                                    else
                                    {
                                        iRead = bUploadBuffer.Length - offset;
                                    }

                                    byte[] chunkBuffer = new byte[iRead]; // prepare the chunk buffer
                                    Buffer.BlockCopy(bUploadBuffer, offset, chunkBuffer, 0, chunkBuffer.Length); // use buffer copy
                                    offset += chunkBuffer.Length; // update offset

                                    retData = objDataCourier.SendFileChunk(guidUpload, chunkBuffer);

                                    // Any nonzero iRet from a chunk stops the upload at once and
                                    // shows the service's error text.
                                    if (retData.iRet != 0)
                                    {
                                        MessageBox.Show("An exception occurred!\r\n" + retData.szError);
                                        return;
                                    }
                                    else
                                    {
                                        // Progress is the share of bytes sent. For example, 40960
                                        // of 102400 gives 0.4, which shows as 40.
                                        double doubleOffset = offset;
                                        double doubleBytes = bUploadBuffer.Length;
                                        double chunkDividend = doubleOffset / doubleBytes;
                                        objStatus.StatusProgress((int)(chunkDividend * 100));
                                    }
                                }
                                objStatus.Visible = false;
                                
                                // On cancel the service object's Abort is called and
                                // FinalizeUpload is skipped.
                                if (objStatus.Cancelled == true)
                                {
                                    objDataCourier.Abort();
                                    
                                    AlaMessage.SecondaryMessage = "DataCourier delivery cancelled by user.";
                                    AlaMessage.Show("Cancelled.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    // FinalizeUpload is called only after the last chunk reported
                                    // success.
                                    if (retData.iRet == 0)
                                    {
                                        retUploadXAP retFinalize = objDataCourier.FinalizeUpload(guidUpload);

                                        if (retFinalize.iRet != 0)
                                        {
                                            AlaMessage.SecondaryMessage = "DataCourier encountered an error during delivery.  Please check your Internet connection and try again.  If the problem continues, please contact technical support.";
                                            AlaMessage.Show("Your report was not delivered.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            Exception ex = new Exception(retFinalize.szError);
                                            Logging.eLog(Logging.eLogProducts.WinTOTAL, ex);
                                        }
                                        else
                                        {
                                            AlaMessage.SecondaryMessage = "DataCourier successfully delivered your report.";
                                            AlaMessage.Show("Success!", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                    }
                                }

                                // save from address
                                m_commonSettings.SetValue("DataCourier", "FromAddress", txtFrom.Text);
                            }
                            else
                            {
                                // Reached when the archive path does not exist, so nothing is
                                // rebuilt or sent.
                                AlaMessage.SecondaryMessage = "DataCourier encountered an error during delivery.  Please check your Internet connection and try again.  If the problem continues, please contact technical support.";
                                AlaMessage.Show("Your report was not delivered.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                Exception ex = new Exception(m_strXAPPath + " or " + strMISMOFilename + " were not found.");
                                Logging.eLog(Logging.eLogProducts.WinTOTAL, ex);
                            }
                        }
                        else
                        {
                            // Reached when the MISMO name is not empty but the file is missing.
                            AlaMessage.SecondaryMessage = "DataCourier encountered an error during delivery.  Please check your Internet connection and try again.  If the problem continues, please contact technical support.";
                            AlaMessage.Show("Your report was not delivered.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            Exception ex = new Exception(m_strXAPPath + " or " + strMISMOFilename + " were not found.");
                            Logging.eLog(Logging.eLogProducts.WinTOTAL, ex);
                        }
                    }
                }
                catch (Exception eA)
                {
                    AlaMessage.SecondaryMessage = "DataCourier encountered an error during delivery.  Please check your Internet connection and try again.  If the problem continues, please contact technical support.";
                    AlaMessage.Show("Your report was not delivered.", "DataCourier", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                    Logging.eLog(Logging.eLogProducts.WinTOTAL, eA);
                }
                finally
                {
                    // Closes the form after any path through the try, including early returns,
                    // before the status dialog is disposed.
                    Close();
                    objStatus.Dispose();
                    objStatus = null;
                }
        }

        /// <summary>
        /// Also runs on Escape, because btnCancel is the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the PDF with its associated program. It does nothing if the file is missing and
        /// logs any launch error. The icon beside the file list uses the same handler.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(m_strReportPDF))
                {
                    System.Diagnostics.Process.Start(m_strReportPDF); 
                }
            }
            catch (Exception eB)
            {
                Logging.eLog(Logging.eLogProducts.WinTOTAL, eB);
            }
        }

        private bool IsEmailAddress(string email)
        {
            if (String.IsNullOrEmpty(email)) return false;
            // check for valid email address
            const string MatchEmailPattern =
                @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                @".)+))([a-zA-Z]{2,}|[0-9]{1,3})(\]?)$";

            Regex regex = new Regex(MatchEmailPattern, RegexOptions.IgnoreCase);
            if (!regex.IsMatch(email))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens an info page using the program registered for .HTM, or the shell when none is
        /// registered. The URL comes from the redundancy entry URLS/WHYUSEDATACOURIER, with a
        /// built-in default. All errors are ignored, and the link is hidden by the designer
        /// settings.
        /// </summary>
        private void linkWhyUseDataCourier_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string strBrowserPath = FileAssociation.Get(".HTM");
                string strInternetFolder = Service.GetRedunEntry("URLS", "WHYUSEDATACOURIER", @"http://www.courier-vendor.example/appraiser/datacourier", false);

                if (strBrowserPath.Length > 0)
                    System.Diagnostics.Process.Start(strBrowserPath, strInternetFolder);
                else
                    System.Diagnostics.Process.Start(strInternetFolder);
            }
            catch
            {
            }
        }

        // get the MISMO Stylesheet based on the reportXML majorForm
        private string GetMISMOStyleSheetName()
        {
            String objXSLFile = string.Empty;

            // An exact, case-sensitive match on MAJORFORM. For example, "1004UAD" selects
            // "1004_TOTAL_To_MISMO_2-6_UAD.xsl", while "1004uad" or any unlisted form returns an
            // empty string, which turns off the MISMO transform. The codes 1025, 1004C, 2090 and
            // 2095 also map to files ending in _UAD.
            switch (m_strMajorForm)
            {
                case "1004UAD":
                    objXSLFile = "1004_TOTAL_To_MISMO_2-6_UAD.xsl";
                    break;
                case "2055UAD":
                    objXSLFile = "2055_TOTAL_To_MISMO_2-6_UAD.xsl";
                    break;
                case "1073UAD":
                    objXSLFile = "1073_TOTAL_To_MISMO_2-6_UAD.xsl";
                    break;
                case "1075UAD":
                    objXSLFile = "1075_TOTAL_To_MISMO_2-6_UAD.xsl";
                    break;
                case "1025":
                    objXSLFile = "1025_TOTAL_To_MISMO_2-6_UAD.xsl";
                    break;
                case "1004C":
                    objXSLFile = "1004C_TOTAL_To_MISMO_2-6_UAD.xsl";
                    break;
                case "2090":
                    objXSLFile = "2090_TOTAL_To_MISMO_2-6_UAD.xsl";
                    break;
                case "2095":
                    objXSLFile = "2095_TOTAL_To_MISMO_2-6_UAD.xsl";
                    break;
            }

            return objXSLFile;
        }

        /// <summary>
        /// In debug mode the send starts on load with null arguments, so the user never clicks
        /// Send.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            if (m_bDebugMode)
            {
                btnOK_Click(null, null);
            }
        }

        /// <summary>
        /// Keeps only characters whose low byte is 32 or more. (byte)c keeps just the low 8 bits,
        /// so tabs, line breaks and other control characters are dropped. A character such as
        /// U+0109, whose low byte is 9, is dropped too.
        /// </summary>
        private string RemoveNonPrintableCharacters(string strParam)
        {
            StringBuilder sb = new StringBuilder();
            for (int x = 0; x < strParam.Length; x++)
            {
                char c = strParam[x];
                Byte b = (byte)c;
                if (b >= 32)
                    sb.Append(c);
            }
            return sb.ToString();
        }
        
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container. Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private eldefen.Common.Controls.HeaderPanel hdrMain;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label lblInclude;
        private System.Windows.Forms.Label lblSubject;
        private eldefen.Common.Controls.GlassButton btnPreview;
        private System.Windows.Forms.Label lblTo;
        private eldefen.Common.Controls.GlassButton btnOK;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.Common.Controls.ShadowLine shadowLine3;
        private System.Windows.Forms.Label lblPDF;
        private System.Windows.Forms.Label lblDeliveryDetails;
        private System.Windows.Forms.ComboBox cmbSubject;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.LinkLabel linkWhyUseDataCourier;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The state codes loaded into cmbSubject here are cleared and replaced by
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.hdrMain = new eldefen.Common.Controls.HeaderPanel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.txtFrom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmbSubject = new System.Windows.Forms.ComboBox();
            this.lblPDF = new System.Windows.Forms.Label();
            this.lblDeliveryDetails = new System.Windows.Forms.Label();
            this.shadowLine3 = new eldefen.Common.Controls.ShadowLine();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.lblInclude = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.btnPreview = new eldefen.Common.Controls.GlassButton();
            this.lblTo = new System.Windows.Forms.Label();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.btnOK = new eldefen.Common.Controls.GlassButton();
            this.btnCancel = new eldefen.Common.Controls.GlassButton();
            this.linkWhyUseDataCourier = new System.Windows.Forms.LinkLabel();
            this.hdrMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // hdrMain
            // 
            this.hdrMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(246)))), ((int)(((byte)(246)))));
            this.hdrMain.CloseButton = false;
            this.hdrMain.Closed = false;
            this.hdrMain.Controls.Add(this.pictureBox2);
            this.hdrMain.Controls.Add(this.txtFrom);
            this.hdrMain.Controls.Add(this.label1);
            this.hdrMain.Controls.Add(this.pictureBox1);
            this.hdrMain.Controls.Add(this.cmbSubject);
            this.hdrMain.Controls.Add(this.lblPDF);
            this.hdrMain.Controls.Add(this.lblDeliveryDetails);
            this.hdrMain.Controls.Add(this.shadowLine3);
            this.hdrMain.Controls.Add(this.txtClient);
            this.hdrMain.Controls.Add(this.lblInclude);
            this.hdrMain.Controls.Add(this.lblSubject);
            this.hdrMain.Controls.Add(this.btnPreview);
            this.hdrMain.Controls.Add(this.lblTo);
            this.hdrMain.Controls.Add(this.txtBody);
            this.hdrMain.CornerFactor = 7;
            this.hdrMain.HeaderBackColor = System.Drawing.Color.Black;
            this.hdrMain.HeaderCornerFactor = 2;
            this.hdrMain.HeaderForeColor = System.Drawing.Color.White;
            this.hdrMain.HeaderHeight = 10;
            this.hdrMain.HeaderInnerBorderColor = System.Drawing.Color.Transparent;
            this.hdrMain.HeaderOuterBorderColor = System.Drawing.Color.Black;
            this.hdrMain.HeaderOverhang = 0;
            this.hdrMain.HeaderShape = eldefen.Common.Controls.GlassDraw.ButtonShape.RoundRectTop;
            this.hdrMain.HeaderVisible = true;
            this.hdrMain.Location = new System.Drawing.Point(10, 10);
            this.hdrMain.Name = "hdrMain";
            this.hdrMain.ShadowColor = System.Drawing.Color.Gray;
            this.hdrMain.Shape = eldefen.Common.Controls.GlassDraw.ButtonShape.RoundRect;
            this.hdrMain.Size = new System.Drawing.Size(720, 345);
            this.hdrMain.TabIndex = 0;
            this.hdrMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.hdrMain.TextShadow = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(564, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(152, 32);
            this.pictureBox2.TabIndex = 233;
            this.pictureBox2.TabStop = false;
            // 
            // txtFrom
            // 
            this.txtFrom.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFrom.Location = new System.Drawing.Point(66, 53);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(642, 22);
            this.txtFrom.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.label1.Location = new System.Drawing.Point(9, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 14);
            this.label1.TabIndex = 232;
            this.label1.Text = "From:";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new System.Drawing.Point(66, 149);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(17, 14);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 231;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // cmbSubject
            // 
            this.cmbSubject.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbSubject.FormattingEnabled = true;
            this.cmbSubject.Items.AddRange(new object[] {
            " ",
            "AL",
            "AK",
            "AZ",
            "AR",
            "CA",
            "CO",
            "CT",
            "DC",
            "DE",
            "FL",
            "GA",
            "HI",
            "ID",
            "IL",
            "IN",
            "IA",
            "KS",
            "KY",
            "LA",
            "ME",
            "MD",
            "MA",
            "MI",
            "MN",
            "MS",
            "MO",
            "MT",
            "NE",
            "NV",
            "NH",
            "NJ",
            "NM",
            "NY",
            "NC",
            "ND",
            "OH",
            "OK",
            "OR",
            "PA",
            "PR",
            "RI",
            "SC",
            "SD",
            "TN",
            "TX",
            "UT",
            "VT",
            "VA",
            "VI",
            "WA",
            "WV",
            "WI",
            "WY",
            "AB",
            "BC",
            "MB",
            "NB",
            "NL",
            "NS",
            "NT",
            "NU",
            "ON",
            "PE",
            "QC",
            "SK",
            "YT"});
            this.cmbSubject.Location = new System.Drawing.Point(66, 113);
            this.cmbSubject.Name = "cmbSubject";
            this.cmbSubject.Size = new System.Drawing.Size(642, 22);
            this.cmbSubject.TabIndex = 2;
            // 
            // lblPDF
            // 
            this.lblPDF.AutoSize = true;
            this.lblPDF.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPDF.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblPDF.Location = new System.Drawing.Point(87, 149);
            this.lblPDF.Name = "lblPDF";
            this.lblPDF.Size = new System.Drawing.Size(0, 14);
            this.lblPDF.TabIndex = 4;
            // 
            // lblDeliveryDetails
            // 
            this.lblDeliveryDetails.AutoSize = true;
            this.lblDeliveryDetails.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeliveryDetails.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblDeliveryDetails.Location = new System.Drawing.Point(9, 17);
            this.lblDeliveryDetails.Name = "lblDeliveryDetails";
            this.lblDeliveryDetails.Size = new System.Drawing.Size(111, 17);
            this.lblDeliveryDetails.TabIndex = 224;
            this.lblDeliveryDetails.Text = "Delivery Details";
            // 
            // shadowLine3
            // 
            this.shadowLine3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.shadowLine3.BackColor = System.Drawing.Color.Transparent;
            this.shadowLine3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(177)))), ((int)(((byte)(177)))));
            this.shadowLine3.Location = new System.Drawing.Point(12, 34);
            this.shadowLine3.Name = "shadowLine3";
            this.shadowLine3.Orientation = eldefen.Common.Controls.ShadowLine.ORIENTATION.Horizontal;
            this.shadowLine3.Shadow = true;
            this.shadowLine3.ShadowColor = System.Drawing.Color.Gainsboro;
            this.shadowLine3.Size = new System.Drawing.Size(695, 8);
            this.shadowLine3.TabIndex = 227;
            this.shadowLine3.TabStop = false;
            this.shadowLine3.Text = "shadowLine3";
            // 
            // txtClient
            // 
            this.txtClient.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtClient.Location = new System.Drawing.Point(66, 81);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(642, 22);
            this.txtClient.TabIndex = 1;
            // 
            // lblInclude
            // 
            this.lblInclude.AutoSize = true;
            this.lblInclude.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInclude.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblInclude.Location = new System.Drawing.Point(9, 149);
            this.lblInclude.Name = "lblInclude";
            this.lblInclude.Size = new System.Drawing.Size(51, 14);
            this.lblInclude.TabIndex = 3;
            this.lblInclude.Text = "Include:";
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubject.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblSubject.Location = new System.Drawing.Point(9, 116);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(53, 14);
            this.lblSubject.TabIndex = 17;
            this.lblSubject.Text = "Subject:";
            // 
            // btnPreview
            // 
            this.btnPreview.CornerFactor = 5;
            this.btnPreview.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(189)))), ((int)(((byte)(255)))));
            this.btnPreview.HoverEnabled = true;
            this.btnPreview.IgnoreSpaceKey = false;
            this.btnPreview.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnPreview.Location = new System.Drawing.Point(625, 145);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.OuterBorderColor = System.Drawing.Color.Black;
            this.btnPreview.RapidClickInterval = ((long)(500));
            this.btnPreview.ShineColor = System.Drawing.Color.White;
            this.btnPreview.Size = new System.Drawing.Size(83, 23);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Text = "&Preview PDF";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblTo.Location = new System.Drawing.Point(9, 84);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(26, 14);
            this.lblTo.TabIndex = 9;
            this.lblTo.Text = "To:";
            // 
            // txtBody
            // 
            this.txtBody.Location = new System.Drawing.Point(12, 177);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.Size = new System.Drawing.Size(696, 149);
            this.txtBody.TabIndex = 6;
            this.txtBody.Text = "Type your message here.";
            // 
            // btnOK
            // 
            this.btnOK.CornerFactor = 5;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(189)))), ((int)(((byte)(255)))));
            this.btnOK.HoverEnabled = true;
            this.btnOK.IgnoreSpaceKey = false;
            this.btnOK.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(574, 365);
            this.btnOK.Name = "btnOK";
            this.btnOK.OuterBorderColor = System.Drawing.Color.Black;
            this.btnOK.RapidClickInterval = ((long)(500));
            this.btnOK.ShineColor = System.Drawing.Color.White;
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Send";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.CornerFactor = 5;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.GlowColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(189)))), ((int)(((byte)(255)))));
            this.btnCancel.HoverEnabled = true;
            this.btnCancel.IgnoreSpaceKey = false;
            this.btnCancel.InnerBorderColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(655, 365);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.OuterBorderColor = System.Drawing.Color.Black;
            this.btnCancel.RapidClickInterval = ((long)(500));
            this.btnCancel.ShineColor = System.Drawing.Color.White;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // linkWhyUseDataCourier
            // 
            this.linkWhyUseDataCourier.AutoSize = true;
            this.linkWhyUseDataCourier.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkWhyUseDataCourier.Location = new System.Drawing.Point(16, 367);
            this.linkWhyUseDataCourier.Name = "linkWhyUseDataCourier";
            this.linkWhyUseDataCourier.Size = new System.Drawing.Size(206, 16);
            this.linkWhyUseDataCourier.TabIndex = 3;
            this.linkWhyUseDataCourier.TabStop = true;
            this.linkWhyUseDataCourier.Text = "Critical: Why use DataCourier?";
            this.linkWhyUseDataCourier.Visible = false;
            this.linkWhyUseDataCourier.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWhyUseDataCourier_LinkClicked);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(740, 397);
            this.Controls.Add(this.linkWhyUseDataCourier);
            this.Controls.Add(this.hdrMain);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.ShowIcon = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DataCourier by Sample Delivery Co";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.hdrMain.ResumeLayout(false);
            this.hdrMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
