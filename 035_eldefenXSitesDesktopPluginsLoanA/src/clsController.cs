using System.Collections.Generic;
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
      /// Neither argument is stored; the UserData property stays null until assigned.
      /// </summary>
      internal clsController(UserData UserData, clsSettings Settings)
      {
         return;
      }

      #endregion

      #region "Properties"

      public string AlphaFilter
      {
         get { return null; }
         set { }
       }

      public string FindFilter
      {
         get { return null; }
         set { }
      }

      public string LOFilter
      {
         get { return null; }
         set { }
      }

      public FilterGroup GroupFilter
      {
         get { return new FilterGroup(); }
         set { }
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
      public XmlDocument CheckIncompletes()
      {
         return null;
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
      public List<clsStatus> DownloadStatus(int nLoanAppID)
      {
         return null;
      }
      public void ExportLoan(int nLoanAppID, string strFileName)
      {
         return;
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
         return null;
      }
      public void ImportLoan(string strFileName)
      {
         return;
      }

      public bool HasDailyStatus(int nLoanAppID)
      {
         return false;
      }
      public void LoadLastFilter()
      {
         return;
      }
      public void LoadApps()
      {
         return;
      }
      public void Refresh()
      {
         return;
      }
      public bool ReplaceStatusWithCalyx(int nLoanAppID, string strCalyxFile)
      {
         return false;
      }
      public void SaveStatus(int nLoanAppID, XmlElement xmlStatuses)
      {
         return;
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
      public void UpdateStatus(int nLoanAppID, List<clsStatus> status)
      {
         return;
      }
      public void UpdateStatus(int nLoanAppID)
      {
         return;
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
         return;
      }

      /// <summary>
      /// When RunWorkerAsync is called from a Windows Forms thread, this is raised back on that
      /// thread, so UI updates go here; check e.Error before e.Result, which throws if the work
      /// failed.
      /// </summary>
      private void oBW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         return;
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
      private void CreateReplaceNode(XmlElement xmlParent, string strDescription, string strDate, int nSortOrder)
      {
         return;
      }

      private List<clsLoanApp> DoLoadApps()
      {
         return null;
      }

      private void ExportCalyx(int nLoanAppID, string strFileName)
      {
         return;
      }

      private void ExportFNM(int nLoanAppID, string strFileName)
      {
         return;
      }

      private void ExportXML(int nLoanAppID, string strFileName)
      {
         return;
      }

      private bool HasStatusChanged(PointFile pfCalyx, int nLoanAppID)
      {
         return false;
      }

      private void ImportCalyx(string strFileName)
      {
         return;
      }

      private void ImportFNM(string strFileName)
      {
         return;
      }
      #endregion

   }
}
