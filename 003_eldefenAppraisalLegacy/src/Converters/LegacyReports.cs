using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

using ICSharpCode.SharpZipLib.Zip;

using eldefen.Appraisal.Legacy.Containers;
using eldefen.Appraisal.Legacy.Converters;
using eldefen.Common.Library;

namespace eldefen.Appraisal.Legacy.Converters
{
    /// <summary>
    /// This class provides conversion of legacy reports into the new v2.0
    /// format. This translates all data in a .zap or .xap archive, extracts any EDI
    /// and X12 information contained within the archive, and create resulting XML
    /// output.
    /// 
    /// This class translates the following information from C++ to .NET runtimes in C#:
    ///   WorkfileManager    -- C++ code that reads the .pr2/.pr3/.p2k/.h2k files and 
    ///                        extracts the relevant report data for the heading area,
    ///                        page settings, project id, ....
    ///   SimpleDataWindow   -- Deals with the reading of the .pr4/.pr5 files and the
    ///                        file that contains all the subject report data.
    ///   CfnBase (SuperX)   -- Loads the data from .cfn files into a dictionary hash
    ///                        type structure for caching.
    ///   Zip processing     -- Zip open/close, file extraction are all handled here.
    ///
    /// The archive (or folder) holds:
    ///   REPORT.P2K (or .pr2/.pr3/.h2k) -- the workfile, a SuperX INI file: [Report] Identifier,
    ///        Proj2000ID, DemoID, Version, Description, MajorForm, Flags, UserCode, LastEditedBy,
    ///        DateEdited, DateSignedApp, DateSignedSup, ClientName, ClientAddress, Latitude,
    ///        Longitude; [Forms] Count; [FormN] FormCode, SecCode, FormDesc, FormFile, DataFile,
    ///        LockFile, NumPages, CompSlots, ListingSlots, RentalSlots, FirstComp, FirstListing,
    ///        FirstRental, Active; [Photos] Count; [PhotoN] Form, Num, Fld, Desc, File;
    ///        [Sketch] File, Flags
    ///   *.PR4/*.PR5 -- a form's data file, [Fields] FieldName=text (a "\n" in text is a line end)
    ///   *.LCK       -- a form's locked fields, [Locked] FieldName=1
    ///   *.CFN       -- the SuperX superform fields, &lt;SuperX&gt;&lt;Fields&gt;&lt;Name&gt;text...
    ///   HISTORY.DAT -- the report history, one "M/d/yyyy H:mm|user|text" line each
    ///   photos and the sketch file named by the workfile
    /// The result is the report in TOTAL XML (/REPORT/FORMS/FORM/FIELD, as 038 reads it), and,
    /// unless opened read only, the TOTAL package (Report.xml, photos, History/History.xml,
    /// Sketch/&lt;sketch&gt;)
    /// written beside the source as &lt;name&gt;.zip after the source is backed up.
    /// </summary>
    public class LegacyReports
    {

        #region Constants

        /// <summary>
        /// Report header flags with one bit per state, combined with | and tested with &amp;. The
        /// plain, B and ALT variants are separate bits, so testing PH_SIGNED says nothing about
        /// PH_SIGNEDB or PH_ALTSIGNED.
        /// </summary>
        private const int PH_SIGNED = 0x0001;
        private const int PH_SIGNEDB = 0x0002;
        private const int PH_ALTSIGNED = 0x0004;
        private const int PH_COMMERCIAL = 0x0010;
        private const int PH_HASSKETCH = 0x0020;
        private const int PH_FROMDEMO = 0x0040;
        private const int PH_EDI = 0x0080;
        private const int PH_HASEDI = 0x0100;
        private const int PH_HASX12 = 0x0200;
        private const int PH_ALTEDI = 0x0400;
        private const int PH_ALTX12 = 0x0800;
        private const int PH_REVIEWED = 0x1000;
        private const int PH_ALTREVIEW = 0x2000;

        // used by WorkfileManager to indicate status of report.

        private const int SF_HAS_AREAS = 0x0001;	// AutoCalc has been run on report, no need to force a Recalc
        private const int SF_AUTOLOAD = 0x0002;	// Autoload this file, operator is probably working on it
        private const int SF_CLC_WARNED = 0x0004;	// Warned user of abstracting outside of CLC
        private const int SF_NO_DIALOG = 0x0008;	// Don't show IDD_FILE_AGE
        /// <summary>
        /// This is the next bit after SF_NO_DIALOG (0x0008). Any new status flag must take 0x0020
        /// or higher to stay distinct from the others.
        /// </summary>
        private const int SF_AUTOLOAD_SITE = 0x0010;

        #endregion


        #region Enumerations and Structures

        /// <summary>
        /// Values are 0, 1 and 2 by position. Reordering the members changes what ReportType holds
        /// for a given report.
        /// </summary>
        public enum eReportType
        {
            RT_ZAP = 0,
            RT_XAP,
            RT_ORD
        };

        /// <summary>
        /// Same names and values (0 to 5) as eLegacyWorkfileTypes. Because they are separate types,
        /// comparing a value of one with the other needs a cast.
        /// </summary>
        enum eLegacyDirectFaxTypes
        {
            DW_GENERAL = 0x0000,	// /* A type that is unset                                */
            DW_TEXT,                // /* A type for standard text/data files                 */
            DW_IMAGE,               // /* A type for image editor documents                   */
            DW_WORKSHEET,           // /* A type for a worksheet                              */
            DW_EXTERNAL,            // /* A type for an external association like a PDF or BMP*/
            DW_ALAFORM              // /* A type for a report format (fax printer)            */
        };


        /// <summary>
        /// Numbered identically to eLegacyDirectFaxTypes. Changing one enum leaves the other's
        /// numbering unchanged, so any change must be made to both.
        /// </summary>
        enum eLegacyWorkfileTypes
        {
            DW_GENERAL = 0x0000,	// /* A type that is unset                                */
            DW_TEXT,                // /* A type for standard text/data files                 */
            DW_IMAGE,               // /* A type for image editor documents                   */
            DW_WORKSHEET,           // /* A type for a worksheet                              */
            DW_EXTERNAL,            // /* A type for an external association like a PDF or BMP*/
            DW_ALAFORM              // /* A type for a report format (fax printer)            */
        };

        /// <summary>
        /// Marshaled signature header. With Ansi marshaling each char takes one byte, so the fields
        /// before FormCRC take 4 + 50 + 25 + 20 + 12 + 12 + 3 = 126 bytes. Two bytes of padding
        /// then align the 8-byte C# longs at offset 128, giving a total of 144 bytes. Changing any
        /// field width moves both CRC fields.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private struct LegacyReportSigHeader
        {
            public int Version;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] Signer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
            public char[] Password;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] SignDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] FormName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SigFileName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] OrigSigExt;
            public long FormCRC, TocCRC;
        };

        #endregion

        #region Members

        private SettingsManager m_oSettingsManager = null;
        private eldefen.Common.Library.Logging.eLogProducts m_eLogProduct;
        private LegacyReport m_oLegacyReport;
        private string m_strDestProductVer;
        private string m_strAppName;
        private string m_strReportData;
        private string m_strFieldDataX;
        private string m_strLegacyReportTOCX;
        private string m_strLegacyReportP2KX;
        private string m_strLegacyReportREPX;
        private string m_strLegacyReportSUPX;
        private string m_strLegacyReportSettingsX;
        private string m_strReportXML;
        private string m_strSubjDataFile;
        private string m_strCompDataFile;
        private string m_strResCfnFile;
        private string m_strComCfnFile;
        private string m_strDetailViewFields;
        private eReportType m_ReportType;
        private string m_strBackupsDir;
        private string m_strBackupFile;
        private string m_strReportFile;
        private string m_strWorkingDir;
        private string m_strZapComment;
        private string m_strFormsDir;
        private List<string> m_lstTransferFieldNames;
        private eldefen.Appraisal.Library.ReportHistory m_oReportHistory;
        private bool m_bWriteLog;
        private List<string> m_lstDetailViewFields;
        private List<string> m_lstCfnFields;

        #endregion

        private string BackupFiles
        {
            // ------------------------------------------------------------------
            //  Constant Names: Descriptive string for backups to be created for
            //                  a given report.
            // ------------------------------------------------------------------
            get
            {
                return "*.zap;*.xap;*.ord";
            }
        }

        private string RemoveFiles
        {
            // The intermediate XML copies the conversion makes of the legacy files.
            get
            {
                return "*.p2kx;*.pr2x;*.pr3x;*.h2kx";
            }
        }


        private List<string> TransferFieldNames
        {
            get
            {
                return m_lstTransferFieldNames;
            }
        }


        public string SubjDataFile
        {
            get
            {
                return m_strSubjDataFile;
            }
        }


        // <summary>
        // *** WinTOTAL 9  DEPRECATED -  WINTOTAL 10 HAS AN XML FILE FOR THIS ***
        // Provides the data fields for the zip record - ind fields from cfn
        // </summary>
        public string CompDataFile
        {
            get
            {
                return m_strCompDataFile;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : GetDetailViewFields()
        // -----------------------------------------------------------------
        public List<string> DetailViewFields
        {
            get
            {
                return m_lstDetailViewFields;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : GetCfnFields()
        // -----------------------------------------------------------------
        public List<string> CfnFields
        {
            get
            {
                return m_lstCfnFields;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : GetLegacyReportObject()
        // -----------------------------------------------------------------
        public LegacyReport LegacyReportObject
        {
            get
            {
                return m_oLegacyReport;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : Get/SetReportType()
        // -----------------------------------------------------------------
        public eReportType ReportType
        {
            get
            {
                return m_ReportType;
            }
            set
            {
                m_ReportType = value;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : Init()
        // -----------------------------------------------------------------
        private void Init(string strFormsDir, string strPathToFileOrDir, SettingsManager oSettingsManager, int intUpdateNumber)
        {
            m_strFormsDir = strFormsDir;
            m_strReportFile = strPathToFileOrDir;
            m_oSettingsManager = oSettingsManager;
            m_strDestProductVer = intUpdateNumber.ToString();
            m_strAppName = "WinTOTAL";
            m_eLogProduct = eldefen.Common.Library.Logging.eLogProducts.WINTOTAL;
            m_bWriteLog = true;
            m_lstTransferFieldNames = new List<string>();
            m_lstDetailViewFields = new List<string>();
            m_lstCfnFields = new List<string>();

            switch (Path.GetExtension(strPathToFileOrDir ?? string.Empty).ToLowerInvariant())
            {
                case ".xap": m_ReportType = eReportType.RT_XAP; break;
                case ".ord": m_ReportType = eReportType.RT_ORD; break;
                default: m_ReportType = eReportType.RT_ZAP; break;
            }
        }


        // -----------------------------------------------------------------
        //  Function    : IsLegacyReport()
        // -----------------------------------------------------------------
        private bool IsLegacyReport(string strPathToFileOrDir)
        {
            // A folder counts when it holds a workfile; a file when it is a .zap/.xap/.ord zip.
            if (Directory.Exists(strPathToFileOrDir))
                return FindWorkfile(strPathToFileOrDir) != null;

            if (!File.Exists(strPathToFileOrDir))
                return false;

            string strExt = Path.GetExtension(strPathToFileOrDir).ToLowerInvariant();
            if (strExt != ".zap" && strExt != ".xap" && strExt != ".ord")
                return false;

            byte[] header = new byte[4];
            using (FileStream fs = File.OpenRead(strPathToFileOrDir))
                if (fs.Read(header, 0, 4) < 4)
                    return false;
            return header[0] == 'P' && header[1] == 'K' && header[2] == 3 && header[3] == 4;
        }

        private static string FindWorkfile(string strDir)
        {
            foreach (string strFile in Directory.GetFiles(strDir))
            {
                string strExt = Path.GetExtension(strFile).ToLowerInvariant();
                if (strExt == ".p2k" || strExt == ".pr2" || strExt == ".pr3" || strExt == ".h2k")
                    return strFile;
            }
            return null;
        }

        private static string FindFile(string strDir, string strName)
        {
            // Legacy names are matched ignoring case, as the DOS-era tools wrote them.
            if (string.IsNullOrEmpty(strName) || !Directory.Exists(strDir))
                return null;
            foreach (string strFile in Directory.GetFiles(strDir))
                if (string.Equals(Path.GetFileName(strFile), Path.GetFileName(strName), StringComparison.OrdinalIgnoreCase))
                    return strFile;
            return null;
        }


        // -----------------------------------------------------------------
        //  Function    : BackupConvertedFiles()
        // -----------------------------------------------------------------
        private int BackupConvertedFiles()
        {
            // The source archive is copied into Backups beside it before the package is written.
            if (!File.Exists(m_strReportFile))
                return 0;

            m_strBackupsDir = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(m_strReportFile)), "Backups");
            m_strBackupFile = CreateBackupFile(m_strReportFile, ".bak");
            WriteLog("Backed up " + m_strReportFile + " to " + m_strBackupFile);
            return m_strBackupFile != null ? 0 : 1;
        }


        // -----------------------------------------------------------------
        //  Function    : OpenZapFile()
        // -----------------------------------------------------------------
        private int OpenZapFile(string strFile, bool bFormsOnly)
        {
            // With bFormsOnly only the workfile and the form data, lock and SuperX files are
            // extracted, not photos, sketches or the history.
            string strRoot = Path.GetFullPath(m_strWorkingDir) + Path.DirectorySeparatorChar;
            try
            {
                using (ZipFile zip = new ZipFile(strFile))
                {
                    m_strZapComment = zip.ZipFileComment;
                    foreach (ZipEntry entry in zip)
                    {
                        if (!entry.IsFile)
                            continue;

                        string strName = Path.GetFileName(entry.Name.Replace('\\', '/'));
                        string strExt = Path.GetExtension(strName).ToLowerInvariant();
                        if (bFormsOnly && !(strExt == ".p2k" || strExt == ".pr2" || strExt == ".pr3" || strExt == ".h2k"
                                            || strExt == ".pr4" || strExt == ".pr5" || strExt == ".lck" || strExt == ".cfn"))
                            continue;

                        string strTarget = Path.GetFullPath(Path.Combine(m_strWorkingDir, strName));
                        if (!strTarget.StartsWith(strRoot, StringComparison.Ordinal))
                            continue;

                        using (Stream input = zip.GetInputStream(entry))
                        using (FileStream output = File.Create(strTarget))
                            input.CopyTo(output);
                    }
                }
            }
            catch (Exception e) when (e is ICSharpCode.SharpZipLib.Zip.ZipException || e is IOException)
            {
                WriteLog("Cannot open " + strFile + ": " + e.Message);
                return 1;
            }
            return 0;
        }


        private int CloseZapFile(string strFile)
        {
            // Packs the converted report: Report.xml, History.xml, the photos and the sketch.
            List<string> lstFiles = new List<string> { m_strReportXML };
            string strHistory = Path.Combine(m_strWorkingDir, "History.xml");
            if (File.Exists(strHistory))
                lstFiles.Add(strHistory);
            foreach (LegacyReportForm form in m_oLegacyReport.Forms)
                foreach (LegacyReportFormPhoto photo in form.GetFormPhotos())
                    lstFiles.Add(FindFile(m_strWorkingDir, photo.File));
            List<string> lstSketches = new List<string>();
            foreach (LegacyReportSketch sketch in m_oLegacyReport.Sketches)
                lstSketches.Add(FindFile(m_strWorkingDir, sketch.File));
            lstFiles.AddRange(lstSketches);

            try
            {
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(strFile)))
                {
                    foreach (string strPath in lstFiles)
                    {
                        if (strPath == null)
                            continue;
                        // The history and sketches go in folders of their own, so Report.xml stays the one
                        // XML file at the top.
                        string strEntry = (strPath == strHistory ? "History/" : lstSketches.Contains(strPath) ? "Sketch/" : string.Empty) + Path.GetFileName(strPath);
                        zip.PutNextEntry(new ZipEntry(strEntry) { DateTime = File.GetLastWriteTime(strPath) });
                        using (FileStream input = File.OpenRead(strPath))
                            input.CopyTo(zip);
                        zip.CloseEntry();
                    }
                }
            }
            catch (IOException e)
            {
                WriteLog("Cannot write " + strFile + ": " + e.Message);
                return 1;
            }
            return 0;
        }

        // -----------------------------------------------------------------
        //  Function    : ConvertReport()
        // -----------------------------------------------------------------
        private int ConvertReport(bool bFormsOnly)
        {
            if (!ReadLegacyWorkfile())
                return 1;

            foreach (LegacyReportForm form in m_oLegacyReport.Forms)
            {
                form.FieldData = new System.Collections.Hashtable();

                XmlDocument xData = Eldefen.Common.IO.SuperXDataReader.ConvertFiletoXmlDocument(FindFile(m_strWorkingDir, form.DataFile) ?? string.Empty);
                if (xData != null)
                {
                    foreach (XmlNode xField in xData.DocumentElement.SelectNodes("Fields/*"))
                    {
                        string strName = XmlConvert.DecodeName(xField.Name);
                        string strText = GetXMLString(xField).Replace("\\n", "\n");
                        form.FieldData[strName] = strText;
                        form.Fields.Add(new LegacyReportFormField { FieldName = strName, Text = strText });
                    }
                }

                form.LegacyLockedFields = LoadLegacyLockedFieldData(FindFile(m_strWorkingDir, form.LockFile));
                foreach (LegacyLockedField locked in form.LegacyLockedFields)
                {
                    LegacyReportFormField field = form.Fields.Find(f => f.FieldName == locked.FieldName);
                    if (field != null)
                        field.Locked = locked.Locked;
                }
            }

            foreach (string strFile in Directory.GetFiles(m_strWorkingDir, "*"))
                if (Path.GetExtension(strFile).Equals(".cfn", StringComparison.OrdinalIgnoreCase))
                    LoadSuperXData(strFile);

            if (!bFormsOnly)
                ConvertHistoryDATFile();

            m_oLegacyReport.DocTOTALXml = BuildTOTALXml(bFormsOnly);
            m_strReportXML = Path.Combine(m_strWorkingDir, "Report.xml");
            m_oLegacyReport.DocTOTALXml.Save(m_strReportXML);
            return 0;
        }

        /// <summary>
        /// The report in TOTAL XML: its forms with their fields (LOCKED="true" where locked) and
        /// photos, the header values, and the sketch.
        /// </summary>
        private XmlDocument BuildTOTALXml(bool bFormsOnly)
        {
            LegacyReport report = m_oLegacyReport;
            XmlDocument xDoc = new XmlDocument();
            XmlElement xReport = (XmlElement)xDoc.AppendChild(xDoc.CreateElement("REPORT"));

            xReport.AppendChild(xDoc.CreateElement("FormType")).InnerText = report.MajorForm ?? string.Empty;
            xReport.AppendChild(xDoc.CreateElement("DESCRIPTION")).InnerText = report.Description ?? string.Empty;
            XmlElement xV101 = (XmlElement)xReport.AppendChild(xDoc.CreateElement("V101"));
            xV101.AppendChild(xDoc.CreateElement("FILENAME")).InnerText = "Report.xml";
            xV101.AppendChild(xDoc.CreateElement("LEGACYVERSION")).InnerText = report.Version ?? string.Empty;
            xV101.AppendChild(xDoc.CreateElement("IDENTIFIER")).InnerText = report.Identifier ?? string.Empty;
            xV101.AppendChild(xDoc.CreateElement("PROJ2000ID")).InnerText = report.Proj2000ID ?? string.Empty;

            XmlElement xForms = (XmlElement)xReport.AppendChild(xDoc.CreateElement("FORMS"));
            foreach (LegacyReportForm form in report.Forms)
            {
                XmlElement xForm = (XmlElement)xForms.AppendChild(xDoc.CreateElement("FORM"));
                xForm.SetAttribute("NUM", form.FormNum.ToString());
                xForm.SetAttribute("ID", form.FormCode ?? string.Empty);
                xForm.SetAttribute("SECID", form.SecCode ?? string.Empty);
                xForm.SetAttribute("DESCRIPTION", form.FormDesc ?? string.Empty);
                xForm.SetAttribute("MAJOR", form.MajorForm.ToString().ToLowerInvariant());
                xForm.SetAttribute("COMPSLOTS", report.NumComps.ToString());
                xForm.SetAttribute("LISTINGSLOTS", report.NumListings.ToString());
                xForm.SetAttribute("RENTALSLOTS", report.NumRentals.ToString());
                xForm.SetAttribute("FIRSTCOMP", form.FirstComp.ToString());
                xForm.SetAttribute("FIRSTLISTING", form.FirstListing.ToString());
                xForm.SetAttribute("FIRSTRENTAL", form.FirstRental.ToString());

                foreach (LegacyReportFormField field in form.Fields)
                {
                    XmlElement xField = (XmlElement)xForm.AppendChild(xDoc.CreateElement("FIELD"));
                    xField.SetAttribute("NAME", field.FieldName);
                    if (field.Locked)
                        xField.SetAttribute("LOCKED", "true");
                    xField.InnerText = field.Text ?? string.Empty;
                }

                if (bFormsOnly)
                    continue;

                foreach (LegacyReportFormPhoto photo in form.GetFormPhotos())
                {
                    XmlElement xPhoto = (XmlElement)xForm.AppendChild(xDoc.CreateElement("PHOTO"));
                    xPhoto.SetAttribute("NUM", photo.Num ?? string.Empty);
                    xPhoto.SetAttribute("DESCRIPTION", photo.Desc ?? string.Empty);
                    xPhoto.SetAttribute("FIELD", photo.Fld ?? string.Empty);
                    xPhoto.InnerText = photo.File ?? string.Empty;
                }
            }

            if (!bFormsOnly)
                foreach (LegacyReportSketch sketch in report.Sketches)
                    xReport.AppendChild(xDoc.CreateElement("SKETCH_FILE")).InnerText = "Sketch/" + sketch.File;

            XmlElement xAddenda = (XmlElement)xReport.AppendChild(xDoc.CreateElement("ADDENDA"));
            xAddenda.AppendChild(xDoc.CreateElement("ATTACHMENTS"));
            xAddenda.AppendChild(xDoc.CreateElement("ESIGNATURES"));
            return xDoc;
        }


        // -----------------------------------------------------------------
        //  Function    : ReadLegacyWorkfile()
        // -----------------------------------------------------------------
        private bool ReadLegacyWorkfile()
        {
            string strWorkfile = FindWorkfile(m_strWorkingDir);
            if (strWorkfile == null)
            {
                WriteLog("No workfile in " + m_strReportFile);
                return false;
            }

            // The workfile is an INI file; its XML copy is what the SuperX reader takes.
            XmlDocument xWorkfile = Eldefen.Common.IO.SuperXDataReader.ConvertFiletoXmlDocument(strWorkfile);
            if (xWorkfile == null)
            {
                WriteLog("Workfile " + strWorkfile + " cannot be read");
                return false;
            }
            m_strLegacyReportP2KX = strWorkfile + "X";
            xWorkfile.Save(m_strLegacyReportP2KX);
            SuperXDataReader oWorkfile = new SuperXDataReader(m_strLegacyReportP2KX, m_eLogProduct);

            LegacyReport report = new LegacyReport();
            report.Identifier = oWorkfile.GetValue("Report", "Identifier", string.Empty);
            report.Proj2000ID = oWorkfile.GetValue("Report", "Proj2000ID", string.Empty);
            report.DemoID = oWorkfile.GetValue("Report", "DemoID", string.Empty);
            report.Version = oWorkfile.GetValue("Report", "Version", string.Empty);
            report.Description = oWorkfile.GetValue("Report", "Description", string.Empty);
            report.MajorForm = oWorkfile.GetValue("Report", "MajorForm", string.Empty);
            report.Flags = StringToInt(oWorkfile.GetValue("Report", "Flags", "0"));
            report.UserCode = oWorkfile.GetValue("Report", "UserCode", string.Empty);
            report.LastEditedBy = oWorkfile.GetValue("Report", "LastEditedBy", string.Empty);
            report.DateEdited = oWorkfile.GetValue("Report", "DateEdited", string.Empty);
            report.DateSignedApp = oWorkfile.GetValue("Report", "DateSignedApp", string.Empty);
            report.DateSignedSup = oWorkfile.GetValue("Report", "DateSignedSup", string.Empty);
            report.ClientName = oWorkfile.GetValue("Report", "ClientName", string.Empty);
            report.ClientAddress = oWorkfile.GetValue("Report", "ClientAddress", string.Empty);
            report.Latitude = oWorkfile.GetValue("Report", "Latitude", string.Empty);
            report.Longitude = oWorkfile.GetValue("Report", "Longitude", string.Empty);
            report.SuperFields = new Dictionary<string, SuperField>();

            int nForms = StringToInt(oWorkfile.GetValue("Forms", "Count", "0"));
            for (int i = 1; i <= nForms; i++)
            {
                string strSection = "Form" + i;
                LegacyReportForm form = new LegacyReportForm();
                form.FormNum = i;
                form.FormCode = oWorkfile.GetValue(strSection, "FormCode", string.Empty);
                form.SecCode = oWorkfile.GetValue(strSection, "SecCode", string.Empty);
                form.FormDesc = oWorkfile.GetValue(strSection, "FormDesc", string.Empty);
                form.FormFile = oWorkfile.GetValue(strSection, "FormFile", string.Empty);
                form.DataFile = oWorkfile.GetValue(strSection, "DataFile", string.Empty);
                form.LockFile = oWorkfile.GetValue(strSection, "LockFile", string.Empty);
                form.NumPages = StringToInt(oWorkfile.GetValue(strSection, "NumPages", "1"));
                form.FirstComp = StringToInt(oWorkfile.GetValue(strSection, "FirstComp", "0"));
                form.FirstListing = StringToInt(oWorkfile.GetValue(strSection, "FirstListing", "0"));
                form.FirstRental = StringToInt(oWorkfile.GetValue(strSection, "FirstRental", "0"));
                form.ActiveForm = oWorkfile.GetValue(strSection, "Active", "1") != "0";
                form.MajorForm = form.FormCode == report.MajorForm;
                report.NumComps = Math.Max(report.NumComps, StringToInt(oWorkfile.GetValue(strSection, "CompSlots", "0")));
                report.NumListings = Math.Max(report.NumListings, StringToInt(oWorkfile.GetValue(strSection, "ListingSlots", "0")));
                report.NumRentals = Math.Max(report.NumRentals, StringToInt(oWorkfile.GetValue(strSection, "RentalSlots", "0")));
                report.AddForm(form);
            }

            int nPhotos = StringToInt(oWorkfile.GetValue("Photos", "Count", "0"));
            for (int i = 1; i <= nPhotos; i++)
            {
                string strSection = "Photo" + i;
                LegacyReportForm form = report.Forms.Find(f => f.FormCode == oWorkfile.GetValue(strSection, "Form", string.Empty));
                if (form == null)
                    continue;
                form.AddFormPhoto(new LegacyReportFormPhoto
                {
                    Num = oWorkfile.GetValue(strSection, "Num", i.ToString()),
                    Fld = oWorkfile.GetValue(strSection, "Fld", string.Empty),
                    Desc = oWorkfile.GetValue(strSection, "Desc", string.Empty),
                    File = oWorkfile.GetValue(strSection, "File", string.Empty),
                });
            }

            string strSketch = oWorkfile.GetValue("Sketch", "File", string.Empty);
            if (strSketch.Length > 0)
                report.AddSketch(new LegacyReportSketch { File = strSketch, Flags = oWorkfile.GetValue("Sketch", "Flags", string.Empty) });

            m_oLegacyReport = report;
            return true;
        }


        // -----------------------------------------------------------------
        //  Function    : CreateBackupFile()
        // -----------------------------------------------------------------
        private string CreateBackupFile(string strSource, string strExt)
        {
            // Backups\<name><ext>, numbered (<name>.1<ext>, ...) when an earlier backup is there.
            Directory.CreateDirectory(m_strBackupsDir);
            string strBase = Path.Combine(m_strBackupsDir, Path.GetFileName(strSource));
            string strBackup = strBase + strExt;
            for (int n = 1; File.Exists(strBackup); n++)
                strBackup = strBase + "." + n + strExt;

            File.Copy(strSource, strBackup);
            return strBackup;
        }


        // -----------------------------------------------------------------
        //  Function    : CreateTempDir()
        // -----------------------------------------------------------------
        private string CreateTempDir(string strName)
        {
            string strDir = Path.Combine(Path.GetTempPath(), string.Format("Legacy_{0}_{1:x}", strName, DateTime.Now.Ticks));
            Directory.CreateDirectory(strDir);
            return strDir;
        }


        // -----------------------------------------------------------------
        //  Function    : WriteLog()
        // -----------------------------------------------------------------
        private void WriteLog(string strMsg)
        {
            if (m_bWriteLog)
                eldefen.Common.Library.Logging.Logger.LogIOEventToFile(m_strAppName + " legacy conversion: " + strMsg, m_eLogProduct, eldefen.Common.Library.Logging.eLogOutputType.file);
        }


        // -----------------------------------------------------------
        //  Function    : GetXMLBool()
        // -----------------------------------------------------------
        private bool GetXMLBool(System.Xml.XmlNode oNode)
        {
            string strValue = GetXMLString(oNode).Trim();
            return strValue == "1" || strValue.Equals("true", StringComparison.OrdinalIgnoreCase)
                || strValue.Equals("yes", StringComparison.OrdinalIgnoreCase) || strValue.Equals("Y", StringComparison.OrdinalIgnoreCase);
        }


        // -----------------------------------------------------------
        //  Function    : GetXMLString()
        // -----------------------------------------------------------
        private string GetXMLString(System.Xml.XmlNode oNode)
        {
            return oNode == null ? string.Empty : oNode.InnerText;
        }


        // -----------------------------------------------------------
        //  Function    : StringToInt()
        // -----------------------------------------------------------
        private int StringToInt(string strValue)
        {
            int nValue;
            return int.TryParse((strValue ?? string.Empty).Trim(), out nValue) ? nValue : 0;
        }


        // -----------------------------------------------------------------
        //  Function    : LoadSuperXData()
        // -----------------------------------------------------------------
        private bool LoadSuperXData(string strSuperX)
        {
            // The superform fields of a .cfn file: each element of its Fields section, kept in the
            // report's SuperFields and named in CfnFields.
            try
            {
                SuperXDataReader oSuperX = new SuperXDataReader(strSuperX, m_eLogProduct);
                XmlDocument xSuperX = new XmlDocument { XmlResolver = null };
                xSuperX.Load(strSuperX);
                string strVersion = oSuperX.GetValue("Report", "Version", m_oLegacyReport.Version);
                foreach (XmlNode xField in xSuperX.DocumentElement.SelectNodes("Fields/*"))
                {
                    string strName = XmlConvert.DecodeName(xField.Name);
                    if (m_oLegacyReport.SuperFields.ContainsKey(strName))
                        continue;
                    m_oLegacyReport.AddSuperField(new SuperField(strName, GetXMLString(xField), "SUPERX", strVersion));
                    m_lstCfnFields.Add(strName);
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is XmlException)
            {
                WriteLog("SuperX file " + strSuperX + " cannot be loaded: " + e.Message);
                return false;
            }
        }


        // ------------------------------------------------------------------
        //  Function    : LoadLegacyLockedFieldData()
        // ------------------------------------------------------------------
        private List<LegacyLockedField> LoadLegacyLockedFieldData(string strLockFile)
        {
            List<LegacyLockedField> lstLocked = new List<LegacyLockedField>();
            XmlDocument xLocks = strLockFile == null ? null : Eldefen.Common.IO.SuperXDataReader.ConvertFiletoXmlDocument(strLockFile);
            if (xLocks != null)
                foreach (XmlNode xField in xLocks.DocumentElement.SelectNodes("Locked/*"))
                    lstLocked.Add(new LegacyLockedField(XmlConvert.DecodeName(xField.Name), GetXMLBool(xField)));
            return lstLocked;
        }


        // -----------------------------------------------------------------------------
        //  Function    : RetrieveOrderInfo()
        // -----------------------------------------------------------------------------
        private System.Xml.XmlNode RetrieveOrderInfo(string strSourceORD)
        {
            XmlDocument xOrder = Eldefen.Common.IO.SuperXDataReader.ConvertFiletoXmlDocument(strSourceORD);
            return xOrder == null ? null : xOrder.DocumentElement;
        }


        // ------------------------------------------------------------
        //  Function    : ConvertHistoryDATFile()
        // ------------------------------------------------------------
        private void ConvertHistoryDATFile()
        {
            // HISTORY.DAT becomes the report's History.xml (004's ReportHistory).
            string strDat = FindFile(m_strWorkingDir, "HISTORY.DAT");
            m_oReportHistory = new eldefen.Appraisal.Library.ReportHistory(Path.Combine(m_strWorkingDir, "History.xml"), false);
            if (strDat != null)
                foreach (string strLine in File.ReadAllLines(strDat))
                    if (strLine.Trim().Length > 0)
                        AddHistoryItem(strLine);

            AddHistoryItem("Converted from " + Path.GetFileName(m_strReportFile) + " (version " + m_oLegacyReport.Version + ")", m_oLegacyReport.UserCode, DateTime.Now);
            m_oReportHistory.Save();
        }


        // ------------------------------------------------------------
        //  Function    : AddHistoryItem()
        // ------------------------------------------------------------
        private void AddHistoryItem(string strHistoryData)
        {
            // "date|user|text"; a line without the date and user is kept whole as the text.
            string[] parts = strHistoryData.Split(new[] { '|' }, 3);
            DateTime dateTime;
            if (parts.Length == 3 && DateTime.TryParse(parts[0], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateTime))
                AddHistoryItem(parts[2], parts[1], dateTime);
            else
                AddHistoryItem(strHistoryData, string.Empty, DateTime.MinValue);
        }

        /// <summary>
        /// Also records the user and the time of the entry. The one-argument overload takes only
        /// the text.
        /// </summary>
        private void AddHistoryItem(string strHistoryData, string strWinTOTALUser, DateTime dateTime)
        {
            m_oReportHistory.AddHistoryItem(strHistoryData, strWinTOTALUser, System.Environment.MachineName, dateTime);
        }

        /// <summary>
        /// Takes the same kind of path as Converter, either a single file or a folder.
        /// </summary>
        public bool ReportIsSigned(string strPathToFileOrDir)
        {
            LegacyReport report = ReadHeader(strPathToFileOrDir);
            return report != null && (report.Flags & (PH_SIGNED | PH_SIGNEDB | PH_ALTSIGNED)) != 0;
        }


        // ----------------------------------------------------------
        //  -- Function    : GetReportVersion()
        // ----------------------------------------------------------
        public string GetReportVersion(string strPathToFileOrDir)
        {
            return GetReportVersion(strPathToFileOrDir, false);
        }

        public string GetReportVersion(string strPathToFileOrDir, bool bZapHeader)
        {
            string strMajorForm = string.Empty;
            return GetReportVersion(strPathToFileOrDir, bZapHeader, ref strMajorForm);
        }

        public string GetReportVersion(string strPathToFileOrDir, bool bZapHeader, ref string strMajorForm)
        {
            // strMajorForm is passed by ref, so the caller must supply an initialized variable and
            // should expect it to be replaced.
            // With bZapHeader, the archive's comment (its zap header), when it has one, gives the
            // version instead of the workfile.
            LegacyReport report = ReadHeader(strPathToFileOrDir);
            if (report == null)
                return null;

            strMajorForm = report.MajorForm;
            if (bZapHeader && !string.IsNullOrEmpty(m_strZapComment))
                return m_strZapComment.Split('\n')[0].Trim();
            return report.Version;
        }

        /// <summary>
        /// Reads only the workfile of a report (file or folder) into a LegacyReport; null when it
        /// is no legacy report.
        /// </summary>
        private LegacyReport ReadHeader(string strPathToFileOrDir)
        {
            if (!IsLegacyReport(strPathToFileOrDir))
                return null;

            m_strReportFile = strPathToFileOrDir;
            m_strWorkingDir = CreateTempDir(Path.GetFileNameWithoutExtension(strPathToFileOrDir));
            try
            {
                if (!PrepareWorkingDir(strPathToFileOrDir, true))
                    return null;
                return ReadLegacyWorkfile() ? m_oLegacyReport : null;
            }
            finally
            {
                Directory.Delete(m_strWorkingDir, true);
            }
        }

        /// <summary>
        /// Fills the working folder from the archive, or with a copy of the report folder.
        /// </summary>
        private bool PrepareWorkingDir(string strPathToFileOrDir, bool bFormsOnly)
        {
            if (Directory.Exists(strPathToFileOrDir))
            {
                foreach (string strFile in Directory.GetFiles(strPathToFileOrDir))
                    File.Copy(strFile, Path.Combine(m_strWorkingDir, Path.GetFileName(strFile)));
                return true;
            }
            return OpenZapFile(strPathToFileOrDir, bFormsOnly) == 0;
        }



        // -----------------------------------------------------------------
        //  Function    : Converter()
        // -----------------------------------------------------------------
        public LegacyReport Converter(string strPathToFileOrDir)
        {
            return Converter(strPathToFileOrDir, false);
        }

        public LegacyReport Converter(string strPathToFileOrDir, bool bOpenReadOnly)
        {
            return Converter(strPathToFileOrDir, bOpenReadOnly, false);
        }

        /// <summary>
        /// The converted report, or null when the path is no legacy report or it cannot be read.
        /// Unless bOpenReadOnly, the source is backed up and its TOTAL package written beside it
        /// (a folder's package is &lt;folder&gt;.zip next to it).
        /// </summary>
        public LegacyReport Converter(string strPathToFileOrDir, bool bOpenReadOnly, bool bFormsOnly)
        {
            if (!IsLegacyReport(strPathToFileOrDir))
                return null;

            m_strReportFile = strPathToFileOrDir;
            m_strWorkingDir = CreateTempDir(Path.GetFileNameWithoutExtension(strPathToFileOrDir.TrimEnd('/', '\\')));
            try
            {
                if (!PrepareWorkingDir(strPathToFileOrDir, bFormsOnly) || ConvertReport(bFormsOnly) != 0)
                    return null;

                if (!bOpenReadOnly)
                {
                    if (BackupConvertedFiles() != 0)
                        return null;
                    string strPackage = Path.ChangeExtension(Path.GetFullPath(strPathToFileOrDir.TrimEnd('/', '\\')), ".zip");
                    if (CloseZapFile(strPackage) != 0)
                        return null;
                    LegacyCommon.ConversionHistory(Path.GetDirectoryName(strPackage), m_oLegacyReport.Version, m_strDestProductVer,
                                                   m_oLegacyReport.Description, m_oLegacyReport.Proj2000ID, m_oLegacyReport.MajorForm, strPackage);
                }

                WriteLog("Converted " + strPathToFileOrDir);
                return m_oLegacyReport;
            }
            finally
            {
                Directory.Delete(m_strWorkingDir, true);
            }
        }


        #region Constructors

        //  Constructor without a forms directory
        public LegacyReports(string strPathToFileOrDir, SettingsManager oSettingsManager, int intUpdateNumber)
        {
            Init(null, strPathToFileOrDir, oSettingsManager, intUpdateNumber);
        }


        // Constructor with a forms directory
        public LegacyReports(string strFormsDir, string strPathToFileOrDir, SettingsManager oSettingsManager, int intUpdateNumber)
        {
            Init(strFormsDir, strPathToFileOrDir, oSettingsManager, intUpdateNumber);
        }

        #endregion
    }
}
