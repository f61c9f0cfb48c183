/*
 * Keeps the OpenedReports.xml history of opened reports and uses it to find other report files
 * that carry the same report description. Each public method loads the history file from disk,
 * edits the XML and saves it back, so successive calls see each other's changes and nothing is
 * held between calls. CheckForDuplicateReports drives the work. GetReportHistoryItems lists
 * DuplicateReports entries with the same description, and each candidate file is then opened and
 * checked. Failing candidates are dropped through RemoveFromDuplicateReports and
 * UpdateOpenedReportHistory, and survivors are tagged through UpdateDuplicateReportPath. The
 * history file must already exist and contain an /OpenReportsCollection/OpenReports element for
 * the opened-report updates to apply.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using eldefen.Common.Library;
using eldefen.Appraisal.Report;

namespace eldefen.WinTOTAL.Library
{
    public class DuplicateReports
    {
        #region Member Variables
        private UserSettings m_oUserSettings;
        private CommonSettings m_oCommonSettings;
        private ApplicationSettings m_oAppSettings;
        private SettingsManager m_oSettingsManager;    

        /// <summary>
        /// Full path of the history file, chosen once here; SaveReportHistoryFile works out the
        /// same location again instead of reading this field.
        /// </summary>
        private string m_strOpenedReportHistory;
        #endregion //Member Variables

        /// <summary>
        /// Constructor
        /// </summary>
        public DuplicateReports(SettingsManager oSettingsManager)
        {
            m_oSettingsManager = oSettingsManager;

            // With no per-user data folder, falls back to the UserSampleFiles copy under the
            // application folder; both branches end in Reports\OpenedReports.xml.
            if (this.m_oSettingsManager.UserAppDataPath != null)
                m_strOpenedReportHistory = this.m_oSettingsManager.UserAppDataPath + "\\Reports\\OpenedReports.xml";
            else
                m_strOpenedReportHistory = this.m_oSettingsManager.ApplicationPath + "\\UserSampleFiles\\Reports\\OpenedReports.xml";
        }        
        /// <summary>
        /// OpenReportHistory
        /// </summary>
        private XmlDocument OpenReportHistory()
        {
            XmlDocument oXmlDom = new XmlDocument();
            // Keeps the file's existing whitespace so the document is written back with its layout
            // unchanged. Load throws if the file is missing or is not well-formed XML, and only
            // GetReportHistoryItems catches that.
            oXmlDom.PreserveWhitespace = true;
            oXmlDom.Load(this.m_strOpenedReportHistory);
            return oXmlDom;
        }

        /// <summary>
        /// Moves a report's entry to the end of the OpenReports list, creating it when absent, so
        /// the most recently recorded report ends up last. Matching is on Path only and ignores
        /// case, so an existing entry keeps its old Description even when strDescription differs.
        /// An empty argument makes the call a no-op.
        /// </summary>
        public void UpdateOpenedReportHistory(string strDescription, string strPath)
        {
            if (string.IsNullOrEmpty(strPath) || string.IsNullOrEmpty(strDescription))
                return;

            XmlNode xNode;

            XmlDocument xDoc = this.OpenReportHistory();

            string strXPath1 = "/OpenReportsCollection/OpenReports/ReportsManager/Path";
            string strXPath3 = "/OpenReportsCollection/OpenReports";

            //update the Path.
            xNode = null;
            foreach (XmlNode xPathNode in xDoc.SelectNodes(strXPath1))
            {
                // The first match wins; a later entry with the same path stays where it is.
                if (string.Compare(xPathNode.InnerText, strPath, true) == 0)
                {
                    xNode = xPathNode;
                    break;
                }
            }

            XmlNode root = null;

            if (xNode != null)
            {
                // The whole ReportsManager element is detached together with its Path and
                // Description children, then re-appended below.
                root = xNode.ParentNode;

                // remove it, we'll insert it at the end of the list
                root.ParentNode.RemoveChild(root);
            }
            else
            {
                // create element, we'll insert it at the end of the list
                root = xDoc.CreateElement("ReportsManager");
                xNode = xDoc.CreateElement("Path");
                XmlNode xNewText = xDoc.CreateTextNode(strPath);

                xNode.AppendChild(xNewText);
                root.AppendChild(xNode);

                xNode = xDoc.CreateElement("Description");
                xNewText = xDoc.CreateTextNode(strDescription);

                xNode.AppendChild(xNewText);
                root.AppendChild(xNode);
            }

            // Requires the OpenReports element to exist, because SelectSingleNode returns null
            // when it does not.
            XmlNode xPathParent = xDoc.SelectSingleNode(strXPath3);
            xPathParent.AppendChild(root);

            this.SaveReportHistoryFile(xDoc);
            
            return;
        }
        /// <summary>
        /// UpdateDuplicateReportPath
        /// </summary>
        public void UpdateDuplicateReportPath(string strOldPath, string strNewPath)
        {
            // Marks the first DuplicateReports Path that matches strOldPath (ignoring case) with
            // active="2" and adds a second Path holding strNewPath to the same ReportsManager, so
            // that entry then carries both locations. No match or an empty argument returns before
            // anything is saved.
            if (string.IsNullOrEmpty(strNewPath) || string.IsNullOrEmpty(strOldPath))
                return;

            XmlNode xNode;
            XmlAttribute xAttr;

            XmlDocument xDoc = this.OpenReportHistory();

            string strXPath1 = "/OpenReportsCollection/DuplicateReports/ReportsManager/Path";

            //update the Path.
            xNode = null;
            foreach (XmlNode xPathNode in xDoc.SelectNodes(strXPath1))
            {
                if (string.Compare(xPathNode.InnerText, strOldPath, true) == 0)
                {
                    xNode = xPathNode;
                    break;
                }
            }

            if (xNode == null)
                return;

            xAttr = xDoc.CreateAttribute("active");
            xAttr.Value = "2";
            // SetNamedItem replaces an existing active attribute, so repeating the call leaves one
            // attribute but appends another Path each time.
            xNode.Attributes.SetNamedItem(xAttr);

            XmlNode xNewPath = xDoc.CreateElement("Path");
            xNewPath.AppendChild(xDoc.CreateTextNode(strNewPath));
            xNode.ParentNode.AppendChild(xNewPath);
            
            this.SaveReportHistoryFile(xDoc);

            return;
        }
        /// <summary>
        /// SaveReportHistoryFile
        /// </summary>
        /// <param name="xDoc"></param>
        private void SaveReportHistoryFile(XmlDocument xDoc)
        {
            // Writes the whole document back to the same location the constructor chose,
            // overwriting the previous file.
            string strReportFileXML = "";

            if (this.m_oSettingsManager.UserAppDataPath != null)
                strReportFileXML = this.m_oSettingsManager.UserAppDataPath + "\\Reports\\OpenedReports.xml";
            else
                strReportFileXML = this.m_oSettingsManager.ApplicationPath + "\\UserSampleFiles\\Reports\\OpenedReports.xml";

            xDoc.Save(strReportFileXML);

            return;
        }

        /// <summary>
        /// Deletes every DuplicateReports entry whose Path matches ignoring case, not just the
        /// first, and saves even when nothing matched.
        /// </summary>
        public void RemoveFromDuplicateReports(string strFilePath)
        {
            if (string.IsNullOrEmpty(strFilePath))
                return;

            XmlDocument xDoc = this.OpenReportHistory();

            // Matches are collected first and removed afterwards, so the node list being
            // enumerated is not changed during the loop.
            List<XmlNode> xRemoveNodes = new List<XmlNode>();
            foreach (XmlNode xNode in xDoc.SelectNodes("/OpenReportsCollection/DuplicateReports/ReportsManager/Path"))
            {
                if (string.Compare(xNode.InnerText, strFilePath, true) == 0)
                    xRemoveNodes.Add(xNode.ParentNode);
            }

            foreach (XmlNode xRoot in xRemoveNodes)
                xRoot.ParentNode.RemoveChild(xRoot);

            this.SaveReportHistoryFile(xDoc);
        }

        /// <summary>
        /// Returns the DuplicateReports entries that share strReportDescription but point at
        /// another file, one per path and sorted by path. Any exception is logged and gives null.
        /// The loaded document is returned through the out parameter, which stays null only if
        /// loading itself failed.
        /// </summary>
        private List<ReportHistoryItem> GetReportHistoryItems(string strReportFilePath, string strReportDescription, string strActualReportFilePath, out XmlDocument reportHistoryXmlDocument)
        {
            List<ReportHistoryItem> historyItems = new List<ReportHistoryItem>();
            reportHistoryXmlDocument = null;

            try
            {
                reportHistoryXmlDocument = this.OpenReportHistory();

                XmlNodeList xmlInactiveReportNodes = reportHistoryXmlDocument.SelectNodes("/OpenReportsCollection/DuplicateReports/ReportsManager");

                foreach (XmlNode node in xmlInactiveReportNodes)
                {
                    // Each ReportsManager element becomes a ReportHistoryItem; the description
                    // comparison is exact and case-sensitive, while the path check ignores case.
                    ReportHistoryItem item = new ReportHistoryItem(node);

                    // only entries with the same description, other than the report itself, are duplicates
                    if (item.Description == strReportDescription && string.Compare(item.Path, strReportFilePath, true) != 0)
                        historyItems.Add(item);
                }

                // Second filter against the path actually being opened; CheckForDuplicateReports
                // passes the same path for both arguments, so here it removes nothing the first
                // filter kept.
                historyItems.RemoveAll(item => string.Compare(item.Path, strActualReportFilePath, true) == 0);

                // keep one entry per file
                Dictionary<string, string> uniqueFiles = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                // Keeps the first entry seen for each path, compared ignoring case: for C:\A.zap,
                // c:\a.zap and C:\B.zap, only C:\A.zap and C:\B.zap remain.
                historyItems.RemoveAll(item =>
                {
                    if (uniqueFiles.ContainsKey(item.Path))
                        return true;

                    uniqueFiles.Add(item.Path, item.Description);
                    return false;
                });

                // The path order decides which duplicate CheckForDuplicateReports returns, since
                // it takes the first survivor.
                historyItems.Sort((x, y) => string.Compare(x.Path, y.Path, StringComparison.OrdinalIgnoreCase));
            }
            catch(Exception ex) 
            {
                DebugWriter.WriteDebugLog(ex.ToString());
                return null;
            }

            return historyItems;
        }

        /// <summary>
        /// Checks each candidate file and drops those that are missing, fail to open as a full form
        /// or now carry a different description. It tags the rest with the current path and returns
        /// the first survivor's path. It returns null when no candidate survives or the history
        /// could not be read.
        /// </summary>
        public string CheckForDuplicateReports(string strReportFilePath, string strReportDescription, bool notUsed) 
        {
            string strResult = null;

            XmlDocument xmlDom;
            List<ReportHistoryItem> historyItems = this.GetReportHistoryItems(strReportFilePath, strReportDescription, strReportFilePath, out xmlDom);

            if (historyItems == null)
                return strResult;

            //build a list of all the files of the history items
            List<string> duplicateFiles = new List<string>();
            foreach (ReportHistoryItem historyItem in historyItems)
                duplicateFiles.Add(historyItem.Path);

            for (var i = 0; i < duplicateFiles.Count; i++)
            {
                var item = duplicateFiles[i];
                //if the file does not exist remove it form our xml and our list
                if (!File.Exists(item))
                {
                    // After RemoveAt the next item shifts into index i, so the i-- below makes the
                    // loop look at that index again. Each drop also moves the current report's
                    // entry to the end of OpenReports.
                    duplicateFiles.RemoveAt(i);
                    this.RemoveFromDuplicateReports(item);
                    this.UpdateOpenedReportHistory(strReportDescription, strReportFilePath);
                    i--;
                }
                else // if its found on the file system we need to check and see if the description matches what is in the desc tags
                {
                    ReportFile duplicate = new ReportFile(item);
                    // Any status other than Success counts as invalid, and the file is then
                    // treated like a missing one.
                    bool bInvalidReport = duplicate.OpenReport(eFormTypes.FullForm) != eActionStatus.Success;
                    duplicate.Dispose();

                    if (bInvalidReport || duplicate.SubjectInformation.ReportDescription != strReportDescription)
                    {
                        duplicateFiles.RemoveAt(i);
                        this.RemoveFromDuplicateReports(item);
                        this.UpdateOpenedReportHistory(strReportDescription, strReportFilePath);
                        i--;
                    }
                }
            }

            //once all the files that dont exist are removed update the active state to 2, which will hide it later
            foreach (var item in duplicateFiles)
                this.UpdateDuplicateReportPath(item, strReportFilePath);

            // By now every survivor has been tagged with the current path through
            // UpdateDuplicateReportPath, with one load and one save of the history per file; only
            // the first survivor is returned.
            if (duplicateFiles.Count > 0)
            {
                strResult = duplicateFiles[0];

                // The first survivor in path order is opened as a ReportFile and given an email
                // event for the AMC destination that names the current report's path, then saved
                // back to disk.
                ReportFile find = new ReportFile(duplicateFiles[0]);
                find.AddEmailEvent("WinTOTAL Duplicate Reports", eEmailDestinations.AMC, "A duplicate was found for this file. Both this and the duplicate have been opened.", "A duplicate was found for the file located at " + strReportFilePath + ".  Both have been opened.");
                find.SaveReport();
                find.Dispose();
            }
            return strResult; 
        }
    }
}
