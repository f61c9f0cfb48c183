/*
 * Fills a DataTable with one row per .zap report file in a folder, taking each row's values from
 * the zap header entry stored inside the file. Fill rebuilds the table's columns, imports rows
 * saved earlier in the folder's cache XML (located through FileCacheManager) and then adds rows
 * for files the table lacks. StartBackgroundVerify later reconciles the same table with the disk
 * on a worker thread, deleting, refreshing and adding rows, saving the cache and raising events.
 * Fill must run first, since it sets the table, the folder path and the cache file that the other
 * members use. A static constructor loads form codes from Infrastructure.xml and UserForms.xml.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
    public class FileDataAdaptor
    {
        #region Constants
        /// <summary>
        /// Number of changes after which VerifyFileList raises an interim update; the check is cnt
        /// &gt; KFILLLIMIT, so an update goes out on the 21st change and the counter then restarts.
        /// </summary>
        private const int KFILLLIMIT = 20;
        private const string BAD_ZAP_HEADER = "Error retrieving information from file.";
        #endregion //Constants

        #region Member Variables
        private string m_strDataCacheFolder         = null;
        private FileCacheManager m_FileCache        = null;
        /// <summary>
        /// The caller's table handed to Fill; it is kept by reference and changed later by the
        /// verify thread and by AddReport and UpdateReport.
        /// </summary>
        private DataTable m_dtReports               = null;

        private Zip m_oZip;
        /// <summary>
        /// Folder set by Fill; headers are read from this folder by file name, whatever full path a
        /// FileInfo carries.
        /// </summary>
        private string m_strFolderPath              = null;
        /// <summary>
        /// The running verify thread, or null. VerifyFileList stops its loops when this no longer
        /// refers to itself, and on exit clears it only if it still does, so an older verify does
        /// not clear a newer one.
        /// </summary>
        private Thread m_FolderSyncThread           = null;
        /// <summary>
        /// Set by StopBackGroundVerify to ask the loops in VerifyFileList to stop;
        /// StartBackgroundVerify resets it.
        /// </summary>
        private bool m_bCancelBackgroundVerify      = false;
        private SettingsManager m_oSettingsManager  = null;
        #endregion //Member Variables


        #region Class MajorFormInfo
        /// <summary>
        /// Code, description and form number of one form read from the form XML files; the static
        /// constructor fills missing elements with empty strings.
        /// </summary>
        private class MajorFormInfo
        {
            #region Member Variables
	        private string m_strFormCode;
	        private string m_strFormDesc;
            private string m_strFormNum;
            #endregion //Member Variables

            public MajorFormInfo()
            {
                m_strFormCode = null;
                m_strFormDesc = null;
                m_strFormNum  = null;
            }

            public MajorFormInfo(string strFormCode, string strFormDesc, string strFormNum)
            {
                m_strFormCode = strFormCode;
                m_strFormDesc = strFormDesc;
                m_strFormNum  = strFormNum;
            }

            public string FormCode
            {
                get{return m_strFormCode;}
                set{m_strFormCode = value;}
            }

            public string FormDesc
            {
                get{return m_strFormDesc;}
                set{m_strFormDesc = value;}
            }

            public string FormNum
            {
                get{return m_strFormNum;}
                set{m_strFormNum = value;}
            }
        }
        #endregion //Class MajorFormInfo

        /// <summary>
        /// Shared by every instance and keyed by form code; the static constructor fills it once.
        /// </summary>
        private static Dictionary<string, MajorFormInfo> m_MajorForms = null;
        // used to load m_MajorForms
        static FileDataAdaptor()
        {
            // build static member of dictionary of form codes to names
            m_MajorForms = new Dictionary<string, MajorFormInfo>();

            // Infrastructure.xml is loaded outside any try block. A missing or malformed file, or
            // two forms with the same Code (Dictionary.Add throws), fails the static constructor,
            // and each later use of the type then throws TypeInitializationException.
            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(Application.StartupPath + "\\Infrastructure.xml");

            XmlNodeList nList = xDoc.SelectNodes("/Infrastructure/ClientForms/Form");

            foreach (XmlNode xNode in nList)
            {
                // Absent Code, Description or FormNumber elements become empty strings, so two
                // forms without a Code collide on the empty key.
                MajorFormInfo oForm = new MajorFormInfo((xNode.SelectSingleNode("Code") != null) ? xNode.SelectSingleNode("Code").InnerText : String.Empty,
                    (xNode.SelectSingleNode("Description") != null) ? xNode.SelectSingleNode("Description").InnerText : String.Empty,
                    (xNode.SelectSingleNode("FormNumber") != null) ? xNode.SelectSingleNode("FormNumber").InnerText : String.Empty);
                
                m_MajorForms.Add(oForm.FormCode, oForm);
            }

            try
            {
                // User-defined forms are optional. An error here, including a Code already taken
                // by a built-in form, is logged and stops the reading of the rest of
                // UserForms.xml, while forms already added stay.
                if (File.Exists(Application.StartupPath + "\\UserSampleFiles\\UserForms.xml"))
                {
                    xDoc.Load(Application.StartupPath + "\\UserSampleFiles\\UserForms.xml");
                    nList = xDoc.SelectNodes("/UserDefinedForms/Form");

                    foreach (XmlNode xNode in nList)
                    {
                        MajorFormInfo oForm = new MajorFormInfo((xNode.SelectSingleNode("Code") != null) ? xNode.SelectSingleNode("Code").InnerText : String.Empty,
                            (xNode.SelectSingleNode("Description") != null) ? xNode.SelectSingleNode("Description").InnerText : String.Empty,
                            (xNode.SelectSingleNode("FormNumber") != null) ? xNode.SelectSingleNode("FormNumber").InnerText : String.Empty);

                        m_MajorForms.Add(oForm.FormCode, oForm);
                    }
                }
            }
            catch (Exception oE)
            {
                DebugWriter.WriteDebugLog(oE.ToString());
            }
        }

        private void LoadMajorFormInfo()
        {
            
        }

        /// <summary>
        /// True from StartBackgroundVerify until VerifyFileList's finally block clears the thread
        /// reference.
        /// </summary>
        public bool InBackgroundVerify
        {
            get { return (m_FolderSyncThread != null); }
        }

        #region Internal Functions
        /// <summary>
        /// PopulateFilesSync - fill dataset synchronously
        /// </summary>
        /// <returns></returns>
        private int PopulateFilesSync(bool bUpdateZapHeaders)
        {
            // Adds a row for each *.zap file in the folder that has no row of that name yet, and
            // returns the number of .zap files found, not of rows added. BeginLoadData and
            // EndLoadData suspend notifications, index maintenance and constraints while rows go
            // in.
            Debug.Assert(this.m_dtReports != null);
            this.m_dtReports.BeginLoadData();
            int nReturnValue = 0;

            // add the files on HDD that are not in the table yet
            DirectoryInfo oDI = new DirectoryInfo(m_strFolderPath);
            foreach (FileInfo oFI in oDI.GetFiles("*.zap"))
            {
                if (this.GetDataRowByFileName(this.m_dtReports, oFI.Name) == null)
                    this.AddReportRow(oFI, bUpdateZapHeaders);

                nReturnValue++;
            }

            this.m_dtReports.EndLoadData();
            m_oZip = null;
            DebugWriter.WriteDebugLog(String.Format("Zip file count:{0}", nReturnValue));

            return nReturnValue;
        }
        /// <summary>
        /// PopulateFilesASync - fill dataset asynchronously
        /// </summary>
        /// <returns></returns>
        private int PopulateFilesASync(bool bUpdateZapHeaders)
        {
            // Runs on the calling thread like the sync version; it differs by skipping the scan
            // when the cache is clean and by clearing the dirty flag after a scan.
            Debug.Assert(this.m_dtReports != null);
            int nCount = 0;

            if (!m_FileCache.IsDirty)
            {
                // With a clean cache it reports 100 of 100 rows loaded through OnFillStatus and
                // returns 0, so Fill returns 0 and the table holds only the rows imported from the
                // cache file.
                FileAdaptorFillStatusEventsArgs evtArgs = new FileAdaptorFillStatusEventsArgs(100, 100);
                this.RaiseFillStatus(this, evtArgs);
                return 0;
            }
            else
                DebugWriter.WriteDebugLog("File cache dirty,refresh ");

            // populate the data table with files on HDD
            this.m_dtReports.BeginLoadData();
            DirectoryInfo oDI = new DirectoryInfo(m_strFolderPath);
            foreach (FileInfo oFI in oDI.GetFiles("*.zap"))
            {
                if (this.GetDataRowByFileName(this.m_dtReports, oFI.Name) == null)
                    this.AddReportRow(oFI, bUpdateZapHeaders);

                nCount++;
            }
            this.m_dtReports.EndLoadData();
            m_oZip = null;

            // Cleared only after the scan, so a later Fill with no change in between goes straight
            // to the cached rows.
            this.m_FileCache.IsDirty = false;

            return nCount;
        }

        /// <summary>
        /// VerifyFileList - background thread process routine
        /// compares data table and disk contents, adds, deletes and changes
        /// entries in dataset as needed. Uses list change events.
        /// </summary>
        /// <remarks>
        /// Compares the rows of the data table with the zap files on disk and gets:
        /// rows deleted from data table,
        /// new files found on disk.
        /// changed time stamp.
        /// </remarks>
        private void VerifyFileList(object oUpdateZapHeaders)
        {
            // The argument is the bool boxed by StartBackgroundVerify. When it is true, the header
            // of each changed or new file is written back into its .zap file, and refreshed rows
            // are counted as updated rather than modified.
            bool bUpdateZapHeaders = (bool)oUpdateZapHeaders;

            int nModify = 0;
            int nUpdate = 0;
            int nAdd = 0;
            int nDelete = 0;

            DebugWriter.WriteDebugLog("Background verify started");
            FileAdaptorBackgroundVerifyEventArgs oEvtArgs = new FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes.Started);
            this.RaiseBackGroundVerifyStarted(this, oEvtArgs);

            GC.Collect();

            try
            {
                // extract all my info about the files on disk
                DirectoryInfo oDI = new DirectoryInfo(m_strFolderPath);
                FileInfo[] zapFileInfoAry = oDI.GetFiles("*.zap");

                // Disk files keyed by name ignoring case; entries are removed as matching rows are
                // found, so what remains after the row loop are files with no row.
                Dictionary<string, FileInfo> zapFiles = new Dictionary<string, FileInfo>(StringComparer.OrdinalIgnoreCase);
                foreach (FileInfo fileinfo in zapFileInfoAry)
                    zapFiles[fileinfo.Name] = fileinfo;

                int nCachedFiles = m_dtReports.Rows.Count;
                int cnt = 0;

                // Walks rows from last to first so RemoveAt never shifts a row not yet visited.
                // The loop stops early on cancel or when another thread has replaced
                // m_FolderSyncThread.
                for (int i = m_dtReports.Rows.Count - 1; i >= 0 && !m_bCancelBackgroundVerify && m_FolderSyncThread == Thread.CurrentThread; i--)
                {
                    DataRow oRow = m_dtReports.Rows[i];
                    string strFilename = oRow["FileName"] as string;

                    FileInfo found = null;

                    // if we didn't find this file in the newly found file list, remove it
                    if (strFilename == null || !zapFiles.TryGetValue(strFilename, out found))
                    {
                        // A row with no FileName, or whose file is gone from disk, is deleted.
                        m_dtReports.Rows.RemoveAt(i);
                        ++nDelete;
                        ++cnt;
                    }
                    else
                    {
                        // what stays in the list are the new files
                        zapFiles.Remove(strFilename);

                        // check timestamp for modification
                        if (found.LastWriteTime.ToString() != oRow["FileLastModifiedDateTime"].ToString())
                        {
                            // Timestamps are compared as default DateTime strings, so both sides
                            // use the same culture format. A changed file is read again; if its
                            // header cannot be read, the row keeps its old values and is not
                            // counted.
                            if (UpdateReportRow(oRow, found, bUpdateZapHeaders))
                            {
                                if (bUpdateZapHeaders)
                                    ++nUpdate;
                                else
                                    ++nModify;

                                ++cnt;
                            }
                        }
                    }

                    // With cnt > KFILLLIMIT an interim StatusUpdate goes out on every 21st change:
                    // 50 deletions give updates after the 21st and 42nd, and the last 8 appear
                    // only in the final update.
                    if (cnt > KFILLLIMIT)
                    {
                        // refresh datasource after so many rows are added/deleted/modified
                        oEvtArgs = new FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes.StatusUpdate, nCachedFiles, zapFileInfoAry.Length, nModify, nAdd, nUpdate, nDelete);
                        this.RaiseBackGroundVerifyUpdate(this, oEvtArgs);
                        // Reset our counter...
                        cnt = 0;
                    }
                }

                // Now find new files
                foreach (FileInfo info in zapFiles.Values)
                {
                    if (m_bCancelBackgroundVerify || m_FolderSyncThread != Thread.CurrentThread)
                        break;

                    // New files are added only when their header can be read; an unreadable file
                    // is skipped and not counted.
                    if (AddReportRow(info, bUpdateZapHeaders))
                    {
                        ++nAdd;
                        ++cnt;
                    }

                    if (cnt > KFILLLIMIT)
                    {
                        oEvtArgs = new FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes.StatusUpdate, nCachedFiles, zapFileInfoAry.Length, nModify, nAdd, nUpdate, nDelete);
                        this.RaiseBackGroundVerifyUpdate(this, oEvtArgs);
                        cnt = 0;
                    }
                }

                // Saving runs even after a cancel, so a partial reconcile is written to the cache
                // file too.
                SaveDataXMLFile(m_dtReports);
                this.m_FileCache.Save();
                // refresh datasource one last time 
                // process changes on the UI thread
                oEvtArgs = new FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes.StatusUpdate, nCachedFiles, zapFileInfoAry.Length, nModify, nAdd, nUpdate, nDelete, m_dtReports);
                // Only this last update carries the table itself, and it is raised on the worker
                // thread.
                this.RaiseBackGroundVerifyUpdate(this, oEvtArgs);

                // Fire status event
                if (this.m_bCancelBackgroundVerify)
                    oEvtArgs = new FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes.Aborted, true);
                else
                    oEvtArgs = new FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes.Finished);

                // The final event is Aborted when the cancel flag was set and Finished otherwise;
                // a loop that stopped because another thread took over still reports Finished.
                this.RaiseBackGroundVerifyFinished(this, oEvtArgs);

                DebugWriter.WriteDebugLog("Background verify finished");
            }
            catch(Exception oE)
            {
                // Any exception ends the verify with an Aborted event and no save.
                oEvtArgs = new FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes.Aborted, true);
                this.RaiseBackGroundVerifyFinished(this, oEvtArgs);
                DebugWriter.WriteDebugLog("Background verify aborted:" + oE.ToString());
            }
            finally
            {
                // Clears the reference only when it still points at this thread, so a verify
                // started in the meantime keeps InBackgroundVerify true.
                if (m_FolderSyncThread == Thread.CurrentThread)
                    m_FolderSyncThread = null;
            }
        }

        /// <summary>
        /// Reads the header entry from the named .zap in m_strFolderPath and parses it into a
        /// ZapHeader. An empty file or a DataCorrupt error gives null; other errors, such as a
        /// missing file, propagate to the caller.
        /// </summary>
        private ZapHeader GetZapHeader(string strFileName)
        {
            ZapHeader oZap = null;

            try
            {
                // get the file size - 0 means it's been placeholdered, no access to zapheader
                FileInfo fi = new FileInfo(Path.Combine(this.m_strFolderPath, strFileName));
                if (0 == fi.Length)
                    return null;

                using (Stream stream = Zip.GetStreamFromZipFile(this.m_strFolderPath, Constants.KZAPHEADERNAME, strFileName))
                {
                    oZap = new ZapHeader(stream);
                }
            }
            catch (DataCorrupt dcEx)
            {
                oZap = null;
            }

            return oZap;
        }
        /// <summary>
        /// Returns true only when the header entry loads as XML whose root element has the local
        /// name Document; any failure returns false after a debug assertion.
        /// </summary>
        private bool ValidateAthenaZapHeader(string strFileName)
        {
            // We read this file and make sure it's format matches the current EldeFen Zap Header Format...
            // It may be badly formatted OR contain TalismaNet info OR be inValid!!
            XmlDocument oXmlDoc = null;
            Stream stream = null;

            try
            {
                stream = Zip.GetStreamFromZipFile(this.m_strFolderPath, Constants.KZAPHEADERNAME, strFileName);
                StreamReader reader = new StreamReader(stream);

                oXmlDoc = new XmlDocument();
                oXmlDoc.Load(stream);   // Check readability
                reader.Close();

                // Check to see that we have a Docfile
                XmlNode root = oXmlDoc.DocumentElement;
                if (!root.LocalName.Equals("Document"))
                    return false;
            }
            catch (Exception)
            {
                System.Diagnostics.Debug.Assert(false);
                return false;
            }
            finally
            {
                if (stream != null)
                    stream.Close(); // Need to call the Close() on the stream
            }

            return true;
        }
        /// <summary>
        /// Builds a ZapHeader from the compiled document nodes of the header entry. It returns null
        /// unless the XPath selects exactly 17 nodes, which are then read by position through the
        /// XMLDocElements indexes.
        /// </summary>
        private ZapHeader RebuildAthenaZapHeader(string strFileName)
        {
            ZapHeader zapHeader = new ZapHeader();

            Stream stream = Zip.GetStreamFromZipFile(this.m_strFolderPath, Constants.KZAPHEADERNAME, strFileName, false);
            StreamReader reader = new StreamReader(stream);

            XmlDocument xDoc = new XmlDocument();
            xDoc.Load(stream);   // Check readability
            reader.Close();

            XmlNodeList nList = xDoc.SelectNodes(Constants.KCOMPILEDDOCUMENTXPATH);
            int nCount = nList.Count;

            if (nCount != 17)
            {
                return null;
            }

            // These presence checks pick the branch. A 1004C document takes the order number and
            // lender fields, and 2055 variants take the client order and inspection firm. Other
            // forms use the lender name node as the client file number.
            bool bIs1004C = (nList[XMLDocElements.OC1004] != null);
            bool bIs2055CF = (nList[XMLDocElements.OC2055] != null);
            bool bIs2055 = (nList[XMLDocElements.LS2055C] != null);

            // TotalNet docs have 4 assignments not including the Client order nums: 
            //  - borrower;
            //  - 2 x cross-reference: loan and corp-quality control

            // Fill in non-TotalNet forms
            if (!bIs1004C)
            {
                if (bIs2055 || bIs2055CF)
                {
                    zapHeader.ClientFileNumber = nList[XMLDocElements.ClientOrder].InnerText;
                    zapHeader.ClientNameOrder = nList[XMLDocElements.InspectionFirmName].InnerText;
                }
                else
                    zapHeader.ClientFileNumber = nList[XMLDocElements.LenderName].InnerText;
            }
            else
            {
                // split into database
                String fileName = nList[XMLDocElements.UniversalOrder].InnerText;
                zapHeader.ClientFileNumber = fileName;
                // Keeps the text before the first " [" when that is not at the start: "ABC123
                // [Loan 9]" gives "ABC123", while " [X]" stays whole.
                int index = fileName.IndexOf(" [");
                if (index > 0)
                {
                    zapHeader.ClientFileNumber = fileName.Substring(0, index);
                }


                // NOTE: This info is only populated in TL header data ...
                zapHeader.SupplementalOrderNumber = nList[XMLDocElements.AMCOrder].InnerText;
                // Slashes and backslashes become '&': "Bank/Trust" gives "Bank&Trust".
                zapHeader.AMCLenderName = nList[XMLDocElements.Lender].InnerText.Replace("/", "&").Replace("\\", "&");
            }
            zapHeader.PropertyFileNumber = nList[XMLDocElements.FileNum].InnerText;

            // Handle the form name...All merged forms have "Merged - " prefix appended to report
            Char[] delimiters = {'-'};
            string[] parts = nList[XMLDocElements.FormName].InnerText.Split(delimiters);

            // Exactly one '-' in the form name selects the FormCode node: "Merged - 1004" splits
            // into 2 parts and uses FormCode, while "1004" or "A-B-C" keep FormName.
            zapHeader.ClientFormName = nList[(parts.Length == 2) ? XMLDocElements.FormCode : XMLDocElements.FormName].InnerText;

            return zapHeader;
        }

        /// <summary>
        /// Finds the row whose FileName equals strFileName through a DataTable filter. Single
        /// quotes are doubled, so O'Brien.zap is searched as 'O''Brien.zap', and null searches for
        /// an empty name. Zero matches and two or more matches both give null.
        /// </summary>
        private DataRow GetDataRowByFileName(DataTable dtReports, string strFileName)
        {
            DataRow[] dataRows = dtReports.Select(String.Format("FileName = '{0}'", (strFileName ?? String.Empty).Replace("'", "''")));

            if (dataRows.Length == 1)
                return dataRows[0];

            return null;
        }

        /// <summary>
        /// Parses with the current culture; any text that cannot be parsed gives DateTime.MaxValue,
        /// the same value GetInspectionDate uses for no date.
        /// </summary>
        private DateTime StringToDateTime(string strValue)
        {
            try
            {
                return Convert.ToDateTime(strValue);
            }
            catch (Exception)
            {
                return DateTime.MaxValue;
            }
        }

        /// <summary>
        /// These overloads default to the adaptor's own table and to not rewriting the header.
        /// </summary>
        private bool AddReportRow(FileInfo oFI)
        {
            return AddReportRow(oFI, this.m_dtReports, false);
        }

        private bool AddReportRow(FileInfo oFI, bool bUpdateHeader)
        {
            return AddReportRow(oFI, this.m_dtReports, bUpdateHeader);
        }

        private bool AddReportRow(FileInfo oFI, DataTable dtReports)
        {
            return AddReportRow(oFI, dtReports, false);
        }

        /// <summary>
        /// Empty or purely numeric values give DateTime.MaxValue. Month-year forms gain a day of 1
        /// before parsing: "5/2020" becomes "5/1/2020" and "5-2020" becomes "5-1-2020". Full dates
        /// such as "5/3/2020" pass through unchanged.
        /// </summary>
        private DateTime GetInspectionDate(string inspectDate) 
        {
            DateTime retval = DateTime.MaxValue;
            double serial;

            if (!string.IsNullOrEmpty(inspectDate) && !Double.TryParse(inspectDate, out serial))
            {
                string[] splitDate = inspectDate.Split('/');
                if (splitDate.Length == 2)
                    inspectDate = splitDate[0] + "/1/" + splitDate[1];

                splitDate = inspectDate.Split('-');
                if (splitDate.Length == 2)
                    inspectDate = splitDate[0] + "-1-" + splitDate[1];

                retval = StringToDateTime(inspectDate);
            }

            return retval;
        }

        /// <summary>
        /// Creates the row from the table, fills it through UpdateReportRow and adds it only when
        /// that succeeds, so unreadable files leave the table unchanged. Exceptions are logged with
        /// the file name and give false.
        /// </summary>
        private bool AddReportRow(FileInfo oFI, DataTable dtReports, bool bUpdateHeader)
        {
            bool bAdded = false;

            try
            {
                // add entry with the header info of the file to table
                DataRow oRow = dtReports.NewRow();

                if (this.UpdateReportRow(oRow, oFI, bUpdateHeader))
                {
                    dtReports.Rows.Add(oRow);
                    bAdded = true;
                }
            }
            catch (Exception Oex)
            {
                Console.WriteLine(Oex.Message);
                DebugWriter.WriteDebugLog("Error processing report file " + oFI.Name);
            }

            return bAdded;
        }

        /// <summary>
        /// UpdateReportRow - row corresponds to information in FileInfo
        /// </summary>
        /// <remarks>Uses ZapHeader objects to get critical info from the raw form information in TOTAL zap files.</remarks>
        /// <param name="oRow"></param>
        /// <param name="oFI"></param>
        /// <returns></returns>
        public bool UpdateReportRow(DataRow oRow, FileInfo oFI)
        {
            return UpdateReportRow(oRow, oFI, false);
        }

        /// <summary>
        /// Reads the header of oFI.Name from m_strFolderPath and returns false, leaving the row
        /// untouched, when none can be read. Otherwise it copies header fields into columns named
        /// by ReportsListCols, which must match the FileCacheCols names BuildReportsTable uses. It
        /// returns true even if the optional header rewrite below fails.
        /// </summary>
        public bool UpdateReportRow(DataRow oRow, FileInfo oFI, bool bUpdateHeader)
        {
            bool bUpdatedRow = false;

            try
            {
                ZapHeader oZapHead = null;

                if (oZapHead == null)
                {
                    // Read header from file and parse the ZapHeader
                    oZapHead = this.GetZapHeader(oFI.Name);
                    if (oZapHead == null)
                        return false;
                }

                oRow[ReportsListCols.FileName.ToString()] = oFI.Name;
                oRow[ReportsListCols.FileLastModifiedDateTime.ToString()] = oFI.LastWriteTime;  // file modified time
                // InspectionDate is stored as a parsed DateTime, with MaxValue when the header
                // value is empty, numeric or cannot be parsed.
                oRow[ReportsListCols.InspectionDate.ToString()] = this.GetInspectionDate(oZapHead.InspectionDate);
                oRow[ReportsListCols.DocCreatedDate.ToString()] = oZapHead.CreatedDate;

                oRow[ReportsListCols.DocCreatedMachineName.ToString()] = oZapHead.CreatedOnMachine;
                oRow[ReportsListCols.DocModifiedDate.ToString()] = oZapHead.ModifiedDate;
                oRow[ReportsListCols.DocModifiedMachineName.ToString()] = oZapHead.ModifiedOnMachine;
                oRow[ReportsListCols.ReportDescription.ToString()] = oZapHead.Title;

                oRow[ReportsListCols.ClientFileNumber.ToString()] = oZapHead.ClientFileNumber;
                oRow[ReportsListCols.SupplementalClientOrderNumber.ToString()] = oZapHead.SupplementalOrderNumber;
                oRow[ReportsListCols.PropertyFileNumber.ToString()] = oZapHead.PropertyFileNumber;

                oRow[ReportsListCols.CompanyClientName.ToString()] = oZapHead.ClientNameOrder;
                oRow[ReportsListCols.FormCode.ToString()] = oZapHead.ClientFormName;
                oRow[ReportsListCols.AMCName.ToString()] = oZapHead.AMCName;
                oRow[ReportsListCols.AMCLenderName.ToString()] = oZapHead.AMCLenderName;
                oRow[ReportsListCols.AMCBorrowerFirstName.ToString()] = oZapHead.BorrowerFirstName;
                oRow[ReportsListCols.AMCBorrowerLastName.ToString()] = oZapHead.BorrowerLastName;
                oRow[ReportsListCols.SubjectPropertyStreetAddress.ToString()] = oZapHead.StreetAddress;
                oRow[ReportsListCols.SubjectPropertyCity.ToString()] = oZapHead.City;
                oRow[ReportsListCols.SubjectPropertyState.ToString()] = oZapHead.State;
                oRow[ReportsListCols.SubjectPropertyZip.ToString()] = oZapHead.Zip;
                oRow[ReportsListCols.ContractAmount.ToString()] = oZapHead.ContractAmount;
                oRow[ReportsListCols.FreddieMacAppraiserNumberSmart.ToString()] = oZapHead.FreddieMacAppraiserNumberSmart;
                oRow[ReportsListCols.AppraiserName.ToString()] = oZapHead.AppraiserName;
                oRow[ReportsListCols.AppraiserLicenseNumber.ToString()] = oZapHead.AppraiserLicNum;
                oRow[ReportsListCols.SendClientMLS.ToString()] = oZapHead.SendClientMLS;
                oRow[ReportsListCols.SendClient.ToString()] = oZapHead.SendClient;
                oRow[ReportsListCols.SendAMC.ToString()] = oZapHead.SendAMC;
                oRow[ReportsListCols.UserSendTo.ToString()] = oZapHead.FordReportID;
                oRow[ReportsListCols.VRSendTo.ToString()] = oZapHead.FordReportIDSent;

                bUpdatedRow = true;

                // With bUpdateHeader the header is written back into the .zap file. A non-zero
                // result from UpdateZapHeader is logged and raised through the message box as a
                // LogMessage error; success marks the folder cache dirty.
                if (bUpdateHeader || oZapHead == null)
                {   // Resave the file
                    int nResult;
                    if ((nResult = UpdateZapHeader(oZapHead, oFI.Name)) != 0)
                    {
                        DebugWriter.WriteDebugLog("Unable to save zap header file .\\zapheader\\" + oFI.Name + "\n (" + nResult.ToString() + ")", "Warning");
                        eldefen.Utilities.MessageBox oMB = new eldefen.Utilities.MessageBox();
                        oMB.StatusMaster.Add(eldefen.Utilities.MessageActions.LogMessage, eldefen.Utilities.MessageTypes.Error, "Save Error", 
                            "Unable to save zap header file .\\zapheader\\",
                            oFI.Name + "\r" + "Please check that WinTOTAL has write access to the file or that the file is in a writable folder and try again." +"\nCode:(" + nResult.ToString() + ")");
                        oMB.Dispose();
                    }
                    else
                        this.m_FileCache.IsDirty = true;
                }
            }
            catch (Exception Oex)
            {
                // An exception while columns are being set is logged and gives false; one thrown
                // during the rewrite comes after bUpdatedRow is set, so the method still returns
                // true.
                DebugWriter.WriteDebugLog(Oex.Message + "\r" + Oex.StackTrace);
            }

            return bUpdatedRow;
        }
        #endregion //Internal Functions

        /// <summary>
        /// Constructor
        /// </summary>
        public FileDataAdaptor(SettingsManager oSettingsManager, FileCacheManager a_FileCacheManager)
        {
            // Shares the caller's cache manager; the other constructor creates its own, whose
            // construction rebuilds and empties the cache when the folder list is missing or has
            // another version.
            this.m_oSettingsManager = oSettingsManager;
            this.m_FileCache = a_FileCacheManager;

            LoadMajorFormInfo();
        }

        public FileDataAdaptor(SettingsManager oSettingsManager)
        {
            this.m_oSettingsManager = oSettingsManager;
            this.m_FileCache = new FileCacheManager();

            LoadMajorFormInfo();
        }

        /// <summary>
        /// MajorForms - return the list of major form codes used to define reports
        /// in our datatable
        /// </summary>
        /// <returns></returns>
        public List<string> MajorForms
        {
            // Returns a new list of form codes on each call, so callers cannot change the shared
            // dictionary through it.
            get {return new List<string>(m_MajorForms.Keys);}
        }

        public string FolderPath
        {
            get { return this.m_strFolderPath;}
        }

        /// <summary>
        /// Reset to false at the end of Fill; StopBackGroundVerify waits while it or a verify is in
        /// progress.
        /// </summary>
        private bool m_bInFill = false;
	    public bool InFill
	    {
		    get{return m_bInFill;}
		    set{m_bInFill = value;}
	    }

        private bool m_bCancelFill = false;
	    public bool CancelFill
	    {
		    get{return m_bCancelFill;}
		    set{m_bCancelFill = value;}
	    }

        /// <summary>
        /// Cache file for the current folder, reset to null at the start of Fill and then set
        /// again; SaveDataXMLFile writes here.
        /// </summary>
        private string m_strDataXMLFile;
        public string DataXMLFile
        {
            get{return m_strDataXMLFile;}
        }

        #region Main Fill Function

        /// <summary>
        /// Defaults to the dirty-checked fill path without header rewriting.
        /// </summary>
        public int Fill(DataTable a_DataTable, string strFolderPath)
        {
            return Fill(a_DataTable, strFolderPath, false, false);
        }
        /// <summary>
        /// Fill - call this to fill a DataTable with the zap files and header info in a particular folder
        /// </summary>
        /// <param name="a_DataTable">DataTable to fill, its schema is (re)built here</param>
        /// <param name="strFolderPath">Full path to a folder</param>
        /// <param name="bSynchronousLoad">Set true to block until filled, false to start a background thread to fill 
        /// the table asynchronously. The return value is not valid if bSynchronousLoad is false</param>
        /// <param name="bUpdateZapHeaders">Set to true to extract Reports info by parsing the zap files themselves down to the assignment
        /// areas, set false to get info from the existing zapheader bundled in the folder, if missing or mal-formed
        /// the file is parsed..</param>
        /// <returns>The number of files found, or -1 if there were no files to read</returns>
        public int Fill(DataTable a_DataTable, string strFolderPath, bool bSynchronousLoad)
        {
            return this.Fill(a_DataTable, strFolderPath, bSynchronousLoad, false);
        }
        /// <summary>
        /// Stops a running verify, resolves the folder's cache file, rebuilds the caller's table
        /// schema and imports cached rows. It then adds rows for files missing from the table,
        /// either unconditionally or only when the cache is dirty. The table is kept as m_dtReports
        /// for later verify, AddReport and UpdateReport calls.
        /// </summary>
        public int Fill(DataTable a_DataTable, string strFolderPath, bool bSynchronousLoad, bool bUpdateZapHeaders)
        {
            this.m_strDataXMLFile = null;

            int nReturnValue = 0;

            // StopBackGroundVerify waits up to about ten seconds, polling once a second, and
            // returns even if the thread is still running.
            if (this.InBackgroundVerify)
                StopBackGroundVerify(1000);

            string strDataXMLName = this.m_FileCache.BuildUniqueDataFileName(strFolderPath);

            // When the folder is already listed, or has just been listed, the path comes from its
            // stored DataFile entry, which for a renamed folder still carries the old name. A null
            // or empty path or a failed Save falls back to the freshly built name.
            if (this.m_FileCache.AddFolderToCache(strFolderPath, strDataXMLName))
                this.m_strDataXMLFile     = this.m_FileCache.GetCachedFolderDataFile(strFolderPath);
            else
                this.m_strDataXMLFile     = this.m_FileCache.DataCacheFolder + strDataXMLName;


            GC.Collect();
            Int64 Cache1 = GC.GetTotalMemory(true);
            Int64 DataSet1 = GC.GetTotalMemory(true);

            // Clear table
            a_DataTable.Rows.Clear();
            // Clearing the columns as well as the rows lets BuildReportsTable add its columns to a
            // table that already had them.
            a_DataTable.Columns.Clear();

            BuildReportsTable(a_DataTable);

            // Fill data table from cache file if it exists
            if (System.IO.File.Exists(this.m_strDataXMLFile))
            {
                XmlDataDocument xmlDataDoc = new XmlDataDocument();
                xmlDataDoc.Load(this.m_strDataXMLFile);
                  
                // ImportRow copies each cached row's values and row state into the caller's table;
                // only the first table of the loaded data set is used.
                DataSet xmlDS = DataSetToXml.FromXmlDocument(xmlDataDoc);
                if (xmlDS.Tables.Count > 0)
                {
                    DataTable dt = xmlDS.Tables[0];

                    if  (dt.Rows.Count > 0)
                    {
                        int i=0;
                        for (i=0; i<dt.Rows.Count; i++)
                            a_DataTable.ImportRow(dt.Rows[i]);
                    }
                }
            }

            // From here the adaptor holds the caller's table, which the background verify later
            // edits from another thread.
            this.m_dtReports = a_DataTable;

            m_strFolderPath = strFolderPath;

            // The sync path returns the number of .zap files in the folder. The other path returns
            // the same count after a rescan, or 0 when the cache was clean.
            if (bSynchronousLoad)
                nReturnValue = PopulateFilesSync(bUpdateZapHeaders);
            else
                nReturnValue = PopulateFilesASync(bUpdateZapHeaders);

            GC.Collect();
            Int64 Cache2 = GC.GetTotalMemory(true);
            Int64 DataSet2 = GC.GetTotalMemory(true);

            DebugWriter.WriteDebugLog(String.Format("Cache:{0}Kb", ((Cache2-Cache1)/1000.0)));
            DebugWriter.WriteDebugLog(String.Format("DataSet:{0}Kb", ((DataSet2 - DataSet1)/1000.0)));
            DebugWriter.WriteDebugLog(String.Format("Total:{0}Kb", ((Cache2-Cache1)/1000.0 + (DataSet2 - DataSet1) / 1000.0)));

            // Warns when the data-set growth exceeds four times the cache growth: a cache growth
            // of 1000 bytes and a data-set growth of 5000 bytes give 5000 > 4000 and show the
            // memory message.
            if ((DataSet2-DataSet1) > ((Cache2-Cache1)*4))
            {
                DebugWriter.WriteDebugLog("Cached data memory exceeded allocated working set, program may fail, shut down other applications or memory consuming processes", "Error");
                eldefen.Utilities.MessageBox oMB = new eldefen.Utilities.MessageBox();
                oMB.StatusMaster.Add(eldefen.Utilities.MessageActions.SuppressAllMessage, eldefen.Utilities.MessageTypes.Maintenance, "Memory Warning",
                    "Cached Memory Exceeded", "Cached data memory exceeded allocated working set, program may fail, shut down EldeFen and other memory consuming processes."  +
                    "\nCached memory was (" + (Cache2 - Cache1).ToString() + ")" +
                    "\nDataSet memory was (" + (DataSet2 - DataSet1).ToString() + ")");
                oMB.Dispose();
            }

            this.m_bInFill = false;
            return (nReturnValue);
        }

        public int Fill(DataSet a_DataSet, string strFolderPath, bool bSynchronousLoad)
        {
            return this.Fill(a_DataSet, strFolderPath, bSynchronousLoad, false);
        }

        public int Fill(DataSet a_DataSet, string strFolderPath, bool bSynchronousLoad, bool bUpdateZapHeaders)
        {
            DataTable dt;

            // Fills the data set's first table; a data set with no tables throws here.
            int nResult = Fill(dt = a_DataSet.Tables[0], strFolderPath, bSynchronousLoad, bUpdateZapHeaders);

            return nResult;
        }

        #endregion //Main Fill Function

        public bool AddReport(string strReportPath)
        {
            return AddReport(strReportPath, this.m_dtReports);
        }

        /// <summary>
        /// Adds a row for an existing file without rewriting its header. The header is read by file
        /// name from the folder passed to Fill, so the file is expected to sit there.
        /// </summary>
        public bool AddReport(string strReportPath, DataTable dtReports)
        {
            bool bRetVal = false;
            if (File.Exists(strReportPath))
            {
                FileInfo oFI = new FileInfo(strReportPath);

                bRetVal = this.AddReportRow(oFI, dtReports, false);
            }
            return bRetVal;
        }

        /// <summary>
        /// Sets both cancel flags and polls once a second, for up to ten checks, while InFill or
        /// InBackgroundVerify is true. It does not interrupt the thread, and it logs when it gave
        /// up waiting.
        /// </summary>
        public void StopBackGroundVerify(int nWaitTime)
        {
            DebugWriter.WriteDebugLog("*** FileDataAdaptor Attempting to Abort File Cache Verify ***");
            this.m_bCancelFill = true;
            this.m_bCancelBackgroundVerify = true;

            int nAttempts = 0;

            while (this.InFill || this.InBackgroundVerify)
            {
                DebugWriter.WriteDebugLog(nAttempts.ToString() + ": Waiting on file cache verify to stop");
                Thread.Sleep(1000);
                if (++nAttempts >= 10)
                    break;
            }

            if (nAttempts >= 10)
                DebugWriter.WriteDebugLog("*** File Cache Verify may not have stopped correctly! ***");
            else
                DebugWriter.WriteDebugLog("*** File Cache Verify Aborted ***");
        }

        /// <summary>
        /// BackgroundVerify - reconciles the cached data with the current contents of
        /// the target folder.
        /// </summary>
        public void StartBackgroundVerify()
        {
            StartBackgroundVerify(false);   
        }


        /// <summary>
        /// Stops any running verify, resets the cancel flag and starts VerifyFileList on a new
        /// thread. Its events are raised on that worker thread, and as a foreground thread by
        /// default it keeps the process alive until it ends.
        /// </summary>
        public void StartBackgroundVerify(bool bUpgradZapHeaders)
        {
            if (this.InBackgroundVerify)
                StopBackGroundVerify(1000);

            this.m_bCancelBackgroundVerify = false;

            m_FolderSyncThread = new Thread(new ParameterizedThreadStart(this.VerifyFileList));

            // The bool is boxed because ParameterizedThreadStart passes a single object argument.
            object oUpgradZapHeaders = bUpgradZapHeaders;
            m_FolderSyncThread.Start(oUpgradZapHeaders);
        }

        /// <summary>
        /// UpdateFile - updates a file in the table, (removes entry with this filename, then adds actual file with info,
        /// none are added if file not found.
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
       public bool UpdateReport(string strFileName)
       {
            // Column 0 is FileName in the schema BuildReportsTable creates; every row with exactly
            // that name is removed before the file is added again.
            for (int i = m_dtReports.Rows.Count - 1; i >= 0; i--)
                if (m_dtReports.Rows[i][0].Equals(strFileName))
                    m_dtReports.Rows.RemoveAt(i);

            // The existence check uses ApplicationPath, while AddReportRow reads the header from
            // m_strFolderPath by name; the method returns true whether or not a row was added
            // again.
            string strFullPath = (this.m_oSettingsManager.ApplicationPath + "\\" + strFileName);
            
            if (File.Exists(strFullPath))
            {
                FileInfo oFI = new FileInfo(strFullPath);

                AddReportRow(oFI);

                // AcceptChanges commits every pending change in the table, including the new row's
                // Added state.
                m_dtReports.AcceptChanges();
            }

            return true;
        }

        /// <summary>
        /// Cleans the text through ValidateCurrencyString and parses the result: "$1,234.50" gives
        /// 1234.5, while null or text that cannot be parsed gives 0.0.
        /// </summary>
        public double CurrencyToDouble(string strInput)
        {
            if (strInput != null)
            {
                string strResult = ValidateCurrencyString(strInput);
                double dbValue;
                if (Double.TryParse(strResult, out dbValue))
                    return dbValue;
                else
                    return 0.0;
            }
            else
                return 0.0;
    }

        public string ValidateCurrencyString(string strInput)
        {   // No exceptions, return only Clean strings
            // Strips '$' and ',' and formats the parsed number again with the current culture, so
            // "$1,234.50" becomes "1234.5" where '.' is the decimal point. Null gives
            // KEMPTYSTRING, and text that cannot be parsed gives "0.0".
            string strResult = Constants.KEMPTYSTRING;

            if (strInput != null)
            {

                string strCleaner = strInput;

                strCleaner = strCleaner.Replace("$", "");
                strCleaner = strCleaner.Replace(",", "");

                double dbValue;
                if (Double.TryParse(strCleaner, out dbValue))
                    strResult = dbValue.ToString();
                else
                    strResult = "0.0";

            }

            return strResult;
        }
       
        /// <summary>
        /// Adds 30 columns in a fixed order with FileName first, which UpdateReport relies on when
        /// it reads column 0; the types are String, DateTime or bool. Returns the table's total
        /// column count, which is 30 for a cleared table.
        /// </summary>
        public static int BuildReportsTable(DataTable dtReports)
        {
            // Add Column: FileName
            dtReports.Columns.Add(FileCacheCols.FileName.ToString(), typeof(String));

            // Add Column: FileLastModifiedDateTime - Last Modified time on hard disk device
            dtReports.Columns.Add(FileCacheCols.FileLastModifiedDateTime.ToString(), typeof(DateTime));

            // Add Column: InspectionDate
            dtReports.Columns.Add(FileCacheCols.InspectionDate.ToString(), typeof(DateTime));

            // Add Column: DocCreatedDate
            dtReports.Columns.Add(FileCacheCols.DocCreatedDate.ToString(), typeof(DateTime));

            // Add Column: DocCreatedMachineName
            dtReports.Columns.Add(FileCacheCols.DocCreatedMachineName.ToString(), typeof(String));

            // Add Column: DocModifiedDate
            dtReports.Columns.Add(FileCacheCols.DocModifiedDate.ToString(), typeof(DateTime));

            // Add Column: DocModifiedMachineName
            dtReports.Columns.Add(FileCacheCols.DocModifiedMachineName.ToString(), typeof(String));

            // Add Column: ReportDescription
            dtReports.Columns.Add(FileCacheCols.ReportDescription.ToString(), typeof(String));

            // Add Column: ClientFileNumber
            dtReports.Columns.Add(FileCacheCols.ClientFileNumber.ToString(), typeof(String));

            // Add Column: SupplementalClientOrderNumber
            dtReports.Columns.Add(FileCacheCols.SupplementalClientOrderNumber.ToString(), typeof(String));

            // Add Column: PropertyFileNumber
            dtReports.Columns.Add(FileCacheCols.PropertyFileNumber.ToString(), typeof(String));

            // Add Column: CompanyClientName
            dtReports.Columns.Add(FileCacheCols.CompanyClientName.ToString(), typeof(String));

            // Add Column: FormCode
            dtReports.Columns.Add(FileCacheCols.FormCode.ToString(), typeof(String));

            // Add Column: AMCName
            dtReports.Columns.Add(FileCacheCols.AMCName.ToString(), typeof(String));

            // Add Column: AMCLenderName
            dtReports.Columns.Add(FileCacheCols.AMCLenderName.ToString(), typeof(String));

            // Add Column: AMCBorrowerFirstName
            dtReports.Columns.Add(FileCacheCols.AMCBorrowerFirstName.ToString(), typeof(String));

            // Add Column: AMCBorrowerLastName
            dtReports.Columns.Add(FileCacheCols.AMCBorrowerLastName.ToString(), typeof(String));

            // Add Column: SubjectPropertyStreetAddress
            dtReports.Columns.Add(FileCacheCols.SubjectPropertyStreetAddress.ToString(), typeof(String));

            // Add Column: SubjectPropertyCity
            dtReports.Columns.Add(FileCacheCols.SubjectPropertyCity.ToString(), typeof(String));

            // Add Column: SubjectPropertyState
            dtReports.Columns.Add(FileCacheCols.SubjectPropertyState.ToString(), typeof(String));

            // Add Column: SubjectPropertyZip
            dtReports.Columns.Add(FileCacheCols.SubjectPropertyZip.ToString(), typeof(String));

            // Add Column: ContractAmount
            dtReports.Columns.Add(FileCacheCols.ContractAmount.ToString(), typeof(String));

            // Add Column: FreddieMacAppraiserNumberSmart
            dtReports.Columns.Add(FileCacheCols.FreddieMacAppraiserNumberSmart.ToString(), typeof(bool));

            // Add Column: AppraiserName
            dtReports.Columns.Add(FileCacheCols.AppraiserName.ToString(), typeof(String));

            // Add Column: AppraiserLicenseNumber
            dtReports.Columns.Add(FileCacheCols.AppraiserLicenseNumber.ToString(), typeof(String));

            // Add Column: SendClientMLS
            dtReports.Columns.Add(FileCacheCols.SendClientMLS.ToString(), typeof(bool));

            // Add Column: SendClient
            dtReports.Columns.Add(FileCacheCols.SendClient.ToString(), typeof(bool));

            // Add Column: SendAMC
            dtReports.Columns.Add(FileCacheCols.SendAMC.ToString(), typeof(bool));

            // Add column: UserSendTo
            dtReports.Columns.Add(FileCacheCols.UserSendTo.ToString(), typeof(bool));

            // Add columns: VRSendTo
            dtReports.Columns.Add(FileCacheCols.VRSendTo.ToString(), typeof(bool));

            return dtReports.Columns.Count;
        }

        /// <summary>
        /// Update a ZapHeader in a zip file - assume always from this folder
        /// </summary>
        /// <param name="oZH"></param>
        /// <param name="strFullName"></param>
        /// <returns>0 if successful</returns>
        public int UpdateZapHeader(ZapHeader oZH, string strFullName)
        {
            // Returns 2 for a null header, otherwise the zip result of adding the header file,
            // where 0 means success.
            if (oZH == null)
                return (2);

            Zip oUpdateZipper = null;

            int nRetVal = 4;

            // A name ending in the zap extension is placed under ApplicationPath: "Smith.zap", as
            // passed by UpdateReportRow, becomes ApplicationPath joined with Smith. The header
            // file and the zip target are both derived from that base.
            if (String.Compare(Path.GetExtension(strFullName), Constants.KZAPEXTENSION, true) == 0)
            {
                strFullName = Path.GetFileNameWithoutExtension(strFullName);
                strFullName = this.m_oSettingsManager.ApplicationPath + Constants.BACKSLASH + strFullName;
            }

            // Write the file also
            using (FileStream zapStream = new FileStream(strFullName + Constants.KZAPHEADEREXTENSION,
                                                         FileMode.Create, FileAccess.Write))
            {
                // FileMode.Create overwrites any header file left by an earlier call before the
                // XML is written.
                StreamWriter zapWriter = new StreamWriter(zapStream);
                zapWriter.Write(oZH.GetXML);
                zapWriter.Close();
                zapStream.Close();
            }

            // add file to zip and remove zapfile
            oUpdateZipper = new eldefen.Common.Library.Zip(Path.GetDirectoryName(strFullName));
            nRetVal = oUpdateZipper.ExecuteZip(Path.GetFileNameWithoutExtension(strFullName) + Constants.KZAPEXTENSION,
                                                                                Path.GetFileName(strFullName + Constants.KZAPHEADEREXTENSION),
                                                                                UpdateFlags.Update);

            // One retry after 100 ms when the first zip update reports a non-zero code; the second
            // result is returned as it is.
            if (nRetVal != 0)
            {
                System.Threading.Thread.Sleep(100);
                nRetVal = oUpdateZipper.ExecuteZip(Path.GetFileNameWithoutExtension(strFullName) + Constants.KZAPEXTENSION,
                                                                                Path.GetFileName(strFullName + Constants.KZAPHEADEREXTENSION),
                                                                                UpdateFlags.Update);
            }

            return (nRetVal);
        }

        /// <summary>
        /// Serialize the current dataset's DataTable to an XML Schema file in the 
        /// current ReportCacheManager folder.
        /// </summary>
        public bool SaveDataXMLFile()
        {
            return SaveDataXMLFile(m_dtReports);
        }

        /// <summary>
        /// Serialize a DataTable to an XML Schema file in the current ReportCacheManager folder.
        /// </summary>
        /// <param name="l_dtReports"></param>
        private bool SaveDataXMLFile(DataTable l_dtReports)
        {
            // Returns false for a null table. The target is m_strDataXMLFile, which Fill sets;
            // before any Fill the stream cannot open, so the call logs and returns false.
            if (l_dtReports == null)
                return false;

            // Create folder if it doesn't exist
            if (!System.IO.Directory.Exists(this.m_FileCache.DataCacheFolder))
                System.IO.Directory.CreateDirectory(this.m_FileCache.DataCacheFolder);

            // Serialize datatable
            try
            {
                // FileMode.Create replaces the previous cache file for this folder.
                FileStream fstrm = new FileStream(this.m_strDataXMLFile, FileMode.Create);

                XmlDataDocument xmlDataDoc = DataSetToXml.FromDataTable(l_dtReports);
                xmlDataDoc.Save(fstrm);
                fstrm.Close();

                DebugWriter.WriteDebugLog("Saved cached file " + Path.GetFileName(m_strDataXMLFile));

                return true;
            }
            catch (Exception oE)
            {
                DebugWriter.WriteDebugLog(oE.ToString());
                return false;
            }
        }


        #region Local Event Stuff
        public delegate void BackGroundVerifyHandler(object sender, FileAdaptorBackgroundVerifyEventArgs e);

        public event BackGroundVerifyHandler OnBackGroundVerifyStarted;
        /// <summary>
        /// Each Raise method invokes its handlers on the calling thread, which for the verify
        /// events is the worker thread.
        /// </summary>
        internal void RaiseBackGroundVerifyStarted(object sender, FileAdaptorBackgroundVerifyEventArgs e)
        {
            if (OnBackGroundVerifyStarted != null)
                OnBackGroundVerifyStarted(sender, e);
        }

        public event BackGroundVerifyHandler OnBackGroundVerifyFinished;
        internal void RaiseBackGroundVerifyFinished(object sender, FileAdaptorBackgroundVerifyEventArgs e)
        {
            if (OnBackGroundVerifyFinished != null)
                OnBackGroundVerifyFinished(sender, e);
        }

        public event BackGroundVerifyHandler OnBackGroundVerifyUpdate;
        internal void RaiseBackGroundVerifyUpdate(object sender, FileAdaptorBackgroundVerifyEventArgs e)
        {
            if (OnBackGroundVerifyUpdate != null)
                OnBackGroundVerifyUpdate(sender, e);
        }



        // Fill Events
        public delegate void FileAdaptorFillStatusHandler(object sender, FileAdaptorFillStatusEventsArgs e);
        public event FileAdaptorFillStatusHandler OnFillStatus;
        internal void RaiseFillStatus(object sender, FileAdaptorFillStatusEventsArgs e)
        {
            if (OnFillStatus != null)
                OnFillStatus(sender, e);
        }

        #endregion
    }

    #region FileAdaptor EventsArgs Classes
    public class FileAdaptorFillStatusEventsArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="nRowsTotal"></param>
        /// <param name="nRowsLoaded"></param>
        public FileAdaptorFillStatusEventsArgs(int nRowsTotal, int nRowsLoaded)
        {
            RowsTotal = nRowsTotal;
            RowsLoaded = nRowsLoaded;
            // Truncated percentage: 100 of 100 gives 100 and 1 of 3 gives 33; a zero total leaves
            // no finite ratio to convert.
            PercentComplete = (int)(((double)nRowsLoaded / (double)nRowsTotal) * 100.0);
        }

        public FileAdaptorFillStatusEventsArgs(int nRowsTotal, int nRowsLoaded, bool bAborted)
        {
            RowsTotal = nRowsTotal;
            RowsLoaded = nRowsLoaded;
            PercentComplete = (int)(((double)nRowsLoaded / (double)nRowsTotal) * 100.0);
            Aborted = bAborted;
        }

        #region Member Variables
        private int m_nRowsTotal;
        private int m_nRowsLoaded;
        private int m_nPercentComplete;
        private bool m_bCancel;
        private bool m_bAborted;
        private int m_nErrorCode;
        #endregion //Member Variables

        /// <summary>
        /// RowsTotal
        /// </summary>
        public int RowsTotal
        {
            get { return m_nRowsTotal; }
            set { m_nRowsTotal = value; }
        }

        /// <summary>
        /// RowsLoaded
        /// </summary>
        public int RowsLoaded
        {
            get { return m_nRowsLoaded; }
            set { m_nRowsLoaded = value; }
        }

        /// <summary>
        /// PercentComplete
        /// </summary>
        public int PercentComplete
        {
            get { return m_nPercentComplete; }
            set { m_nPercentComplete = value; }
        }

        /// <summary>
        /// Cancel
        /// </summary>
        public bool Cancel
        {
            get { return m_bCancel; }
            set { m_bCancel = value; }
        }

        /// <summary>
        /// Aborted
        /// </summary>
        public bool Aborted
        {
            get { return m_bAborted; }
            set { m_bAborted = value; }
        }

        /// <summary>
        /// ErrorCode
        /// </summary>
        public int ErrorCode
        {
            get { return m_nErrorCode; }
            set { m_nErrorCode = value; }
        }
    }

    public class FileAdaptorBackgroundVerifyEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="eEventType"></param>
        public FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes eEventType)
        {
            Init(eEventType, 0, 0, 0, 0, 0, 0, null, false);
        }

        public FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes eEventType, bool bAborted)
        {
            Init(eEventType, 0, 0, 0, 0, 0, 0, null, bAborted);
        }

        public FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes eEventType, int nCachedFiles, int nDiskFiles)
        {
            Init(eEventType, nCachedFiles, nDiskFiles, 0, 0, 0, 0, null, false);
        }

        public FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes eEventType, int nCachedFiles, int nDiskFiles, int nRowsModified, int nRowsAdded, int nRowsUpdated, int nRowsDeleted)
        {
            Init(eEventType, nCachedFiles, nDiskFiles, nRowsModified, nRowsAdded, nRowsUpdated, nRowsDeleted, null, false);
        }

        public FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes eEventType, int nCachedFiles, int nDiskFiles, int nRowsModified, int nRowsAdded, int nRowsUpdated, int nRowsDeleted, DataTable dtReports)
        {
            Init(eEventType, nCachedFiles, nDiskFiles, nRowsModified, nRowsAdded, nRowsUpdated, nRowsDeleted, dtReports, false);
        }

        public FileAdaptorBackgroundVerifyEventArgs(BackgroundVerifyEventTypes eEventType, int nCachedFiles, int nDiskFiles, int nRowsModified, int nRowsAdded, int nRowsUpdated, int nRowsDeleted, DataTable dtReports, bool bAborted)
        {
            Init(eEventType, nCachedFiles, nDiskFiles, nRowsModified, nRowsAdded, nRowsUpdated, nRowsDeleted, dtReports, bAborted);
        }

        /// <summary>
        /// Every constructor goes through Init; counts not passed are 0, the table is null and
        /// Aborted is false unless given.
        /// </summary>
        private void Init(BackgroundVerifyEventTypes eEventType, int nCachedFiles, int nDiskFiles, int nRowsModified, int nRowsAdded, int nRowsUpdated, int nRowsDeleted, DataTable dtReports, bool bAborted)
        {
            m_eEventType = eEventType;
            m_nCachedFiles = nCachedFiles;
            m_nDiskFiles = nDiskFiles;
            m_nRowsModified = nRowsModified;
            m_nRowsAdded = nRowsAdded;
            m_nRowsUpdated = nRowsUpdated;
            m_nRowsDeleted = nRowsDeleted;
            m_bAborted = bAborted;
            m_dtReports = dtReports;
        }

        #region Member Variables
        private BackgroundVerifyEventTypes m_eEventType;
        private int m_nRowsAdded;
        private int m_nRowsDeleted;
        private int m_nRowsUpdated;
        private int m_nRowsModified;
        private DataTable m_dtReports;
        private bool m_bAborted;
        private int m_nCachedFiles;
        private int m_nDiskFiles;
        #endregion //Member Variables

        public BackgroundVerifyEventTypes EventType
        {
            get { return m_eEventType; }
            set { m_eEventType = value; }
        }

        /// <summary>
        /// Row count before the verify began; FilesOnDisk is the .zap count found on disk.
        /// </summary>
        public int CachedFiles
        {
            get { return m_nCachedFiles; }
            set { m_nCachedFiles = value; }
        }

        public int FilesOnDisk
        {
            get { return m_nDiskFiles; }
            set { m_nDiskFiles = value; }
        }

        public int RowsModified
        {
            get { return m_nRowsModified; }
            set { m_nRowsModified = value; }
        }

        public int RowsDeleted
        {
            get { return m_nRowsDeleted; }
            set { m_nRowsDeleted = value; }
        }

        public int RowsUpdated
        {
            get { return m_nRowsUpdated; }
            set { m_nRowsUpdated = value; }
        }

        public int RowsAdded
        {
            get { return m_nRowsAdded; }
            set { m_nRowsAdded = value; }
        }

        /// <summary>
        /// Set only on VerifyFileList's final status update; interim updates leave it null.
        /// </summary>
        public DataTable ReportsTable
        {
            get { return m_dtReports; }
            set { m_dtReports = value; }
        }

        public bool Aborted
        {
            get { return m_bAborted; }
            set { m_bAborted = value; }
        }
    }
    #endregion //Class FileAdaptorEventArgs
}
