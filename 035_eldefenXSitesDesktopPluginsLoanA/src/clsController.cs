using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Mail;
using System.Xml;
using eldefen.Common.Controls;
using eldefen.XSitesDesktop.Common;
using eldefen.Mortgage.LoanApp.Calyx;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
   public class clsController
   {
      #region "Declarations"

      public event LoanAppLoadCompleteDelegate LoanAppLoadComplete;
      public delegate void LoanAppLoadCompleteDelegate();
      private List<ctlLoanApp> m_lstLoanApps;
      private clsSettings m_oSettings;
      private string m_strToken;
      private string m_strFindFilter;
      private string m_strAlphaFilter;
      private string m_strLOFilter;
      private FilterGroup m_oGroupFilter;
      private string m_strLastFilter;
      private List<clsLoanApp> m_arrLoanApps = new List<clsLoanApp>();
      private List<string> m_arrDownloadedLoanApps = new List<string>();
      private bool m_bLoanAppsChanged;

      /// <summary>
      /// The Point file fields an exported loan application fills and an imported one is read
      /// from, each with the loan application element it holds.
      /// </summary>
      private static readonly KeyValuePair<int, string>[] s_arrCalyxFields = new KeyValuePair<int, string>[]
      {
         new KeyValuePair<int, string>((int)PointFile.LoanMap.LOANNUMBER, "LoanApplicationID"),
         new KeyValuePair<int, string>((int)PointFile.LoanMap.AMOUNT, "LoanAmount"),
         new KeyValuePair<int, string>((int)PointFile.PersonalMap.FIRST_NAME, "BOFirst"),
         new KeyValuePair<int, string>((int)PointFile.PersonalMap.LAST_NAME, "BOLast"),
         new KeyValuePair<int, string>((int)PointFile.PersonalMap.COBORROWER_FIRST, "COBOFirst"),
         new KeyValuePair<int, string>((int)PointFile.PersonalMap.COBORROWER_LAST, "COBOLast"),
         new KeyValuePair<int, string>((int)PointFile.AddressMap.SUBPROPADDRESS_STREET, "SubPropStreet"),
         new KeyValuePair<int, string>((int)PointFile.AddressMap.SUBPROPADDRESS_CITY, "SubPropCity"),
         new KeyValuePair<int, string>((int)PointFile.AddressMap.SUBPROPADDRESS_STATE, "SubPropState"),
         new KeyValuePair<int, string>((int)PointFile.AddressMap.SUBPROPADDRESS_ZIP, "SubPropZip")
      };

      /// <summary>
      /// The milestones of a Point file's status page, in the order a loan reaches them (the sort
      /// order of the status that replaces the loan's): the field of its date and its name.
      /// </summary>
      private static readonly KeyValuePair<int, string>[] s_arrCalyxStatuses = new KeyValuePair<int, string>[]
      {
         new KeyValuePair<int, string>((int)PointFile.StatusMap.OPENED_DATE, "Opened"),
         new KeyValuePair<int, string>((int)PointFile.StatusMap.SUBMITTED_DATE, "Submitted"),
         new KeyValuePair<int, string>((int)PointFile.StatusMap.APPROVED_DATE, "Approved"),
         new KeyValuePair<int, string>((int)PointFile.StatusMap.CLEARTOCLOSE_DATE, "Clear to Close"),
         new KeyValuePair<int, string>((int)PointFile.StatusMap.DOCUMENTS_DATE, "Documents"),
         new KeyValuePair<int, string>((int)PointFile.StatusMap.FUNDED_DATE, "Funded"),
         new KeyValuePair<int, string>((int)PointFile.StatusMap.RECORDED_DATE, "Recorded"),
         new KeyValuePair<int, string>((int)PointFile.StatusMap.CLOSED_DATE, "Closed")
      };

      /// <summary>
      /// The user-defined milestones of a Point file: the field of the name, then of the date.
      /// </summary>
      private static readonly KeyValuePair<int, int>[] s_arrCalyxUserStatuses = new KeyValuePair<int, int>[]
      {
         new KeyValuePair<int, int>((int)PointFile.StatusMap.USER1_NAME, (int)PointFile.StatusMap.USER1_DATE),
         new KeyValuePair<int, int>((int)PointFile.StatusMap.USER2_NAME, (int)PointFile.StatusMap.USER2_DATE),
         new KeyValuePair<int, int>((int)PointFile.StatusMap.USER3_NAME, (int)PointFile.StatusMap.USER3_DATE),
         new KeyValuePair<int, int>((int)PointFile.StatusMap.USER4_NAME, (int)PointFile.StatusMap.USER4_DATE)
      };

      /// <summary>
      /// Values are explicit; None = 0 is the default value, which is also what new FilterGroup()
      /// yields in GroupFilter.
      /// </summary>
      public enum FilterGroup
      {
         None = 0,
         CompletedApplications = 1,
         NewApplications = 2,
         Last10CompletedApps = 3,
         IncompleteApps = 4,
         DirectFaxApps = 5,
         LoanAppsFromLeads = 6,
         DeletedLoanApps = 7
      }

      /// <summary>
      /// Unlike FilterGroup, numbering starts at 1, so default(SearchFilterTypes) is 0 and matches
      /// no named member.
      /// </summary>
      private enum SearchFilterTypes
      {
         None = 1,
         Search = 2,
         Alpha = 3,
         LO = 4,
         Group = 5,
         LO_Group =6 
      }

      #endregion

      #region "Constructor"

      /// <summary>
      /// Starts loading the user's loan applications; LoanAppLoadComplete tells when they are in.
      /// </summary>
      internal clsController(UserData UserData, clsSettings Settings)
      {
         this.UserData = UserData;
         m_oSettings = Settings;
         LoadApps();
      }

      #endregion

      #region "Properties"

      public string AlphaFilter
      {
         get { return m_strAlphaFilter; }
         set { m_strAlphaFilter = value; }
       }

      public string FindFilter
      {
         get { return m_strFindFilter; }
         set { m_strFindFilter = value; }
      }

      public string LOFilter
      {
         get { return m_strLOFilter; }
         set { m_strLOFilter = value; }
      }

      public FilterGroup GroupFilter
      {
         get { return m_oGroupFilter; }
         set { m_oGroupFilter = value; }
      }

      /// <summary>
      /// Loan application files of the download folder already taken in.
      /// </summary>
      public List<string> DownloadedLoanApps
      {
         get { return m_arrDownloadedLoanApps; }
      }

      /// <summary>
      /// True once a loan application was imported since the list was last saved.
      /// </summary>
      public bool LoanAppsChanged
      {
         get { return m_bLoanAppsChanged; }
      }

      /// <summary>
      /// Export, import and print go through the user's XSite, so they need one.
      /// </summary>
      public bool SupportsXSites
      {
         get { return UserData != null && UserData.UserSites != null && UserData.UserSites.Count > 0; }
      }

      public List<string> LOs
      {
         get { return GetUniqueLoanOfficers(); }
      }

      public List<ctlLoanApp> LoanApps
      {
         get { return null; }
      }

      public int SelectedLoanAppID
      {
         get { return 0; }
      }

      internal UserData UserData { get; set; }

      #endregion

      #region "Methods"
      /// <summary>
      /// Asks the LoanApp service which of the loan applications are incomplete and marks them so;
      /// the service's answer (LoanApplication elements with their Incomplete flag).
      /// </summary>
      public XmlDocument CheckIncompletes()
      {
         string strIDs = "";
         foreach (clsLoanApp oLoanApp in GetLoanApps())
            strIDs += LoanAppIDData(oLoanApp.LoanAppID);
         XmlDocument xmlDoc = CallLoanApp("CheckIncompleteStatus", "<LoanApplications>" + strIDs + "</LoanApplications>");
         foreach (XmlElement xmlLoanApp in xmlDoc.GetElementsByTagName("LoanApplication"))
         {
            clsLoanApp oLoanApp = FindLoanApp(Convert.ToInt32(xmlLoanApp["LoanApplicationID"].InnerText));
            if (oLoanApp != null)
               oLoanApp.Incomplete = xmlLoanApp["Incomplete"] != null && xmlLoanApp["Incomplete"].InnerText.ToLower() == "true";
         }
         return xmlDoc;
      }
      public List<clsNewLoanApp> CheckNewLoanApps()
      {
         return null;
      }
      public void ClearFilters()
      {
         return;
      }

      public void DownloadLoan(int nLoanAppID)
      {
         return;
      }

      public void DownloadLoanXFDF(int nLoanAppID, string strFile)
      {
         return;
      }
      /// <summary>
      /// The loan application's status entries from the LoanApp service, the current one first.
      /// </summary>
      public List<clsStatus> DownloadStatus(int nLoanAppID)
      {
         List<clsStatus> lstStatus = new List<clsStatus>();
         foreach (XmlElement xmlStatus in CallLoanApp("GetStatus", LoanAppIDData(nLoanAppID)).GetElementsByTagName("Status"))
            lstStatus.Add(new clsStatus(xmlStatus));
         return lstStatus;
      }
      public void ExportLoan(int nLoanAppID, string strFileName)
      {
         ExportCalyx(nLoanAppID, strFileName);
      }

      /// <summary>
      /// Writes the loan application to strFileName as a Calyx Point file; with bPrint the file is
      /// then opened to print. False when the export failed (the error is logged).
      /// </summary>
      public bool ExportToCalyx(int nLoanAppID, string strFileName, bool bPrint = false)
      {
         try
         {
            ExportLoan(nLoanAppID, strFileName);
            if (bPrint)
               System.Diagnostics.Process.Start(strFileName);
            return true;
         }
         catch (Exception ex)
         {
            Logger.LogException(ex, strFileName);
            return false;
         }
      }

      public clsLoanApp[] GetLoanApps()
      {
         return m_arrLoanApps.ToArray();
      }

      public List<clsStatus> GetStatus(int nLoanAppID)
      {
         return DownloadStatus(nLoanAppID);
      }

      /// <summary>
      /// The status a downloaded loan application file holds ("" when none).
      /// </summary>
      public static string GetStatus(string strCalyxFile)
      {
         XmlDocument xmlDoc = new XmlDocument();
         xmlDoc.XmlResolver = null;
         xmlDoc.Load(strCalyxFile);
         XmlNodeList xmlStatus = xmlDoc.GetElementsByTagName("Status");
         return xmlStatus.Count > 0 ? xmlStatus[0].InnerText : "";
      }

      public void DownloadIncompletes()
      {
         CheckIncompletes();
      }

      /// <summary>
      /// Keeps the IDs of the completed loan applications in the settings ("1,2,3").
      /// </summary>
      public void SaveLoanApps()
      {
         List<string> arrIDs = new List<string>();
         foreach (clsLoanApp oLoanApp in m_arrLoanApps)
            if (!oLoanApp.Incomplete)
               arrIDs.Add(oLoanApp.LoanAppID.ToString());
         m_oSettings.CompleteLoanAppIDList = string.Join(",", arrIDs.ToArray());
         m_bLoanAppsChanged = false;
      }
      public int GetCalyxLoanAppID(string strFileName)
      {
         return 0;
      }

      public string GetFilterText()
      {
         return null;
      }

      public List<clsStatus> GetLoanStatus(int nLoanAppID)
      {
         return null;
      }
      public List<string> GetUniqueLoanOfficers()
      {
         List<string> lstLOs = new List<string>();
         foreach (clsLoanApp oLoanApp in m_arrLoanApps)
            if (oLoanApp.LoanOfficer != "" && !lstLOs.Contains(oLoanApp.LoanOfficer))
               lstLOs.Add(oLoanApp.LoanOfficer);
         lstLOs.Sort();
         return lstLOs;
      }
      public void ImportLoan(string strFileName)
      {
         ImportCalyx(strFileName);
         m_bLoanAppsChanged = true;
      }

      public bool HasDailyStatus(int nLoanAppID)
      {
         return false;
      }
      public void LoadLastFilter()
      {
         return;
      }
      /// <summary>
      /// Loads the loan applications in the background and raises LoanAppLoadComplete.
      /// </summary>
      public void LoadApps()
      {
         BackgroundWorker oBW = new BackgroundWorker();
         oBW.DoWork += new DoWorkEventHandler(oBW_DoWork);
         oBW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(oBW_RunWorkerCompleted);
         oBW.RunWorkerAsync();
      }
      public void Refresh()
      {
         LoadApps();
      }
      /// <summary>
      /// Replaces the loan application's status at the LoanApp service with the milestones the
      /// Point file has dates for. False when the file holds the status the loan already has.
      /// </summary>
      public bool ReplaceStatusWithCalyx(int nLoanAppID, string strCalyxFile)
      {
         PointFile pfCalyx;
         using (FileStream oStream = File.OpenRead(strCalyxFile))
            pfCalyx = new PointFile(oStream, null, PointFieldMap);
         if (!HasStatusChanged(pfCalyx, nLoanAppID))
            return false;

         XmlDocument xmlDoc = new XmlDocument();
         XmlElement xmlLoan = (XmlElement)xmlDoc.AppendChild(xmlDoc.CreateElement("LoanApplication"));
         xmlLoan.AppendChild(xmlDoc.CreateElement("LoanApplicationID")).InnerText = nLoanAppID.ToString();
         XmlElement xmlReplace = (XmlElement)xmlLoan.AppendChild(xmlDoc.CreateElement("Replace"));
         foreach (KeyValuePair<string, string> oMilestone in GetCalyxMilestones(pfCalyx))
            CreateReplaceNode(xmlReplace, oMilestone.Key, oMilestone.Value, xmlReplace.ChildNodes.Count + 1);
         CallLoanApp("ReplaceStatus", xmlDoc.OuterXml);
         return true;
      }

      /// <summary>
      /// Sends the status entries (a Statuses element) of the loan application to the LoanApp
      /// service, which updates the entries of their StatusID and adds the others.
      /// </summary>
      public void SaveStatus(int nLoanAppID, XmlElement xmlStatuses)
      {
         CallLoanApp("UpdateStatus", "<LoanApplication>" + LoanAppIDData(nLoanAppID) + xmlStatuses.OuterXml + "</LoanApplication>");
      }
      public void SendStatusEmail(int nLoanAppID, string strWebsite)
      {
         return;
      }
      public void UpdateCompleted(clsNewLoanApp oNewLoanApp)
      {
         return;
      }
      public void UpdateDailyStatus(int nLoanAppID, bool bEnabled)
      {
         return;
      }
      /// <summary>
      /// Saves the status entries of the loan application at the LoanApp service; the loan then
      /// holds the status the service has.
      /// </summary>
      public void UpdateStatus(int nLoanAppID, List<clsStatus> status)
      {
         XmlDocument xmlDoc = new XmlDocument();
         XmlElement xmlStatuses = xmlDoc.CreateElement("Statuses");
         foreach (clsStatus oStatus in status)
         {
            XmlElement xmlStatus = (XmlElement)xmlStatuses.AppendChild(xmlDoc.CreateElement("Status"));
            xmlStatus.AppendChild(xmlDoc.CreateElement("StatusID")).InnerText = oStatus.StatusID.ToString();
            xmlStatus.AppendChild(xmlDoc.CreateElement("Description")).InnerText = oStatus.Description;
            if (oStatus.DateOrdered != DateTime.MinValue)
               xmlStatus.AppendChild(xmlDoc.CreateElement("DateOrdered")).InnerText = oStatus.DateOrdered.ToString("s");
            if (oStatus.DateReceived != DateTime.MinValue)
               xmlStatus.AppendChild(xmlDoc.CreateElement("DateReceived")).InnerText = oStatus.DateReceived.ToString("s");
            xmlStatus.AppendChild(xmlDoc.CreateElement("HasDates")).InnerText = ((oStatus.ShowOrdered ? 1 : 0) | (oStatus.ShowReceived ? 2 : 0)).ToString();
            xmlStatus.AppendChild(xmlDoc.CreateElement("Completed")).InnerText = oStatus.Completed ? "true" : "false";
            xmlStatus.AppendChild(xmlDoc.CreateElement("FilterGroup")).InnerText = ((int)oStatus.FilterGroup).ToString();
         }
         SaveStatus(nLoanAppID, xmlStatuses);
         UpdateStatus(nLoanAppID);
      }

      /// <summary>
      /// Brings the loan application's status up to date from the LoanApp service; its row shows
      /// it when the list is next built.
      /// </summary>
      public void UpdateStatus(int nLoanAppID)
      {
         clsLoanApp oLoanApp = FindLoanApp(nLoanAppID);
         if (oLoanApp != null)
            oLoanApp.Status = DownloadStatus(nLoanAppID);
      }
      #endregion

      #region "Event Handlers"

      private void ctlLoanApp_SelectedChangedEvent(ctlLoanApp sender)
      {
         return;
      }

      /// <summary>
      /// If attached to a BackgroundWorker, this runs off the UI thread and must not touch
      /// controls; hand results back through e.Result.
      /// </summary>
      private void oBW_DoWork(object sender, DoWorkEventArgs e)
      {
         e.Result = DoLoadApps();
      }

      /// <summary>
      /// When RunWorkerAsync is called from a Windows Forms thread, this is raised back on that
      /// thread, so UI updates go here; check e.Error before e.Result, which throws if the work
      /// failed.
      /// </summary>
      private void oBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         if (e.Error != null)
            Logger.LogException(e.Error, "LoadApps");
         else
            m_arrLoanApps = (List<clsLoanApp>)e.Result;
         if (LoanAppLoadComplete != null)
            LoanAppLoadComplete();
      }

      #endregion

      #region "Private Methods"
      /// <summary>
      /// Fits the RemoteCertificateValidationCallback shape; returning false rejects every server
      /// certificate, so any TLS connection validated through it fails.
      /// </summary>
      internal static bool ValidateCertificate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors sslPolicyErrors)
      {
         return false;
      }
      /// <summary>
      /// XmlElement derives from XmlNode and overload choice follows the argument's static type, so
      /// an element held in an XmlNode variable lands here, not in the XmlElement overload.
      /// </summary>
      private void AddNewLoanApp(XmlNode xmlLoanApp)
      {

      }
      private void AddNewLoanApp(XmlElement xmlLoanApp)
      {
         return;
      }
      private void CreateControls(List<clsLoanApp> arrLoanApps)
      {
         return;
      }
      /// <summary>
      /// Adds a status entry (description, date and sort order) to the list that replaces a loan's
      /// status.
      /// </summary>
      private void CreateReplaceNode(XmlElement xmlParent, string strDescription, string strDate, int nSortOrder)
      {
         XmlDocument xmlDoc = xmlParent.OwnerDocument;
         XmlElement xmlStatus = (XmlElement)xmlParent.AppendChild(xmlDoc.CreateElement("Status"));
         xmlStatus.AppendChild(xmlDoc.CreateElement("Description")).InnerText = strDescription;
         xmlStatus.AppendChild(xmlDoc.CreateElement("Date")).InnerText = strDate;
         xmlStatus.AppendChild(xmlDoc.CreateElement("SortOrder")).InnerText = nSortOrder.ToString();
      }

      /// <summary>
      /// The milestones the Point file has a date for (name, date), in the order a loan reaches them.
      /// </summary>
      private static List<KeyValuePair<string, string>> GetCalyxMilestones(PointFile pfCalyx)
      {
         List<KeyValuePair<string, string>> lstMilestones = new List<KeyValuePair<string, string>>();
         foreach (KeyValuePair<int, string> oField in s_arrCalyxStatuses)
         {
            string strDate = (pfCalyx.GetValueByID(oField.Key) ?? "").Trim();
            if (strDate != "")
               lstMilestones.Add(new KeyValuePair<string, string>(oField.Value, strDate));
         }
         foreach (KeyValuePair<int, int> oField in s_arrCalyxUserStatuses)
         {
            string strName = (pfCalyx.GetValueByID(oField.Key) ?? "").Trim();
            string strDate = (pfCalyx.GetValueByID(oField.Value) ?? "").Trim();
            if (strName != "" && strDate != "")
               lstMilestones.Add(new KeyValuePair<string, string>(strName, strDate));
         }
         return lstMilestones;
      }

      private clsLoanApp FindLoanApp(int nLoanAppID)
      {
         return m_arrLoanApps.Find(delegate(clsLoanApp oLoanApp) { return oLoanApp.LoanAppID == nLoanAppID; });
      }

      private static string LoanAppIDData(int nLoanAppID)
      {
         return "<LoanApplicationID>" + nLoanAppID + "</LoanApplicationID>";
      }

      /// <summary>
      /// The user's loan applications from the LoanApp service.
      /// </summary>
      private List<clsLoanApp> DoLoadApps()
      {
         List<clsLoanApp> arrLoanApps = new List<clsLoanApp>();
         foreach (XmlElement xmlLoanApp in CallLoanApp("GetLoanApplications", "").GetElementsByTagName("LoanApplication"))
            arrLoanApps.Add(new clsLoanApp(xmlLoanApp));
         return arrLoanApps;
      }

      /// <summary>
      /// Calls the LoanApp service operation with the user's login; the XML it answers (empty for
      /// the operations that answer none), or its error as an exception.
      /// </summary>
      private XmlDocument CallLoanApp(string strOperation, string strData)
      {
         eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp.LoanApp ws = WebServicesManager.XSDLoanApp(UserData.Settings.WebSite);
         eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp.Results oResult;
         switch (strOperation)
         {
            case "GetLoanApplications": oResult = ws.GetLoanApplications(UserData.UserName, UserData.Password, strData); break;
            case "GetLoanCalyx": oResult = ws.GetLoanCalyx(UserData.UserName, UserData.Password, strData); break;
            case "GetStatus": oResult = ws.GetStatus(UserData.UserName, UserData.Password, strData); break;
            case "CheckIncompleteStatus": oResult = ws.CheckIncompleteStatus(UserData.UserName, UserData.Password, strData); break;
            case "UpdateStatus": oResult = ws.UpdateStatus(UserData.UserName, UserData.Password, strData); break;
            case "ReplaceStatus": oResult = ws.ReplaceStatus(UserData.UserName, UserData.Password, strData); break;
            default: oResult = ws.LoadCalyx(UserData.UserName, UserData.Password, strData); break;
         }
         if (!oResult.Success)
            throw new Exception(oResult.Error);
         XmlDocument xmlDoc = new XmlDocument();
         xmlDoc.XmlResolver = null;
         eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp.XMLResults oXmlResult = oResult as eldefen.XSitesDesktop.Common.WebServices.wsXSDLoanApp.XMLResults;
         if (oXmlResult != null && oXmlResult.Data != null)
            xmlDoc.LoadXml(oXmlResult.Data);
         return xmlDoc;
      }

      /// <summary>
      /// The field map of Point files (field id, description), shipped beside this plug-in.
      /// </summary>
      internal static string PointFieldMap
      {
         get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(clsController).Assembly.CodeBase).LocalPath), "PointFieldIDs.csv"); }
      }

      private void ExportCalyx(int nLoanAppID, string strFileName)
      {
         XmlElement xmlLoan = CallLoanApp("GetLoanCalyx", "<LoanApplicationID>" + nLoanAppID + "</LoanApplicationID>").DocumentElement;
         PointFile pfCalyx = new PointFile(PointFieldMap);
         foreach (KeyValuePair<int, string> oField in s_arrCalyxFields)
         {
            XmlNode xmlValue = xmlLoan.SelectSingleNode(oField.Value);
            if (xmlValue != null)
               pfCalyx.SetValueByID(oField.Key, xmlValue.InnerText);
         }
         using (BinaryWriter w = new BinaryWriter(File.Create(strFileName)))
            pfCalyx.Save(w, PointFile.Applicant.Borrower, strFileName);
      }

      private void ExportFNM(int nLoanAppID, string strFileName)
      {
         return;
      }

      private void ExportXML(int nLoanAppID, string strFileName)
      {
         return;
      }

      /// <summary>
      /// True when a milestone of the Point file is not among the loan's status entries at the
      /// LoanApp service (same name and day), or the loan has entries the file lacks.
      /// </summary>
      private bool HasStatusChanged(PointFile pfCalyx, int nLoanAppID)
      {
         List<clsStatus> lstStatus = DownloadStatus(nLoanAppID);
         List<KeyValuePair<string, string>> lstMilestones = GetCalyxMilestones(pfCalyx);
         if (lstMilestones.Count != lstStatus.Count)
            return true;
         foreach (KeyValuePair<string, string> oMilestone in lstMilestones)
            if (!lstStatus.Exists(delegate(clsStatus oStatus) { return oStatus.Matches(oMilestone.Key, oMilestone.Value); }))
               return true;
         return false;
      }

      /// <summary>
      /// Sends the loan application of a Calyx Point file to the LoanApp service: the one of its
      /// loan number is replaced, a file without a known one adds a new application.
      /// </summary>
      private void ImportCalyx(string strFileName)
      {
         PointFile pfCalyx;
         using (FileStream oStream = File.OpenRead(strFileName))
            pfCalyx = new PointFile(oStream, null, PointFieldMap);
         XmlDocument xmlDoc = new XmlDocument();
         XmlElement xmlLoan = (XmlElement)xmlDoc.AppendChild(xmlDoc.CreateElement("LoanApplication"));
         foreach (KeyValuePair<int, string> oField in s_arrCalyxFields)
         {
            string strValue = pfCalyx.GetValueByID(oField.Key);
            if (strValue != null)
               xmlLoan.AppendChild(xmlDoc.CreateElement(oField.Value)).InnerText = strValue;
         }
         CallLoanApp("LoadCalyx", xmlDoc.OuterXml);
      }

      private void ImportFNM(string strFileName)
      {
         return;
      }
      #endregion

   }
}
