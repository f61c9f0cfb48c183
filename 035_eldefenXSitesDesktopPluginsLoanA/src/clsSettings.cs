using eldefen.Common.Controls;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
   internal class clsSettings
   {
      #region "Declarations"

      /// <summary>
      /// Names of the XML node and the value keys for the settings; each value key is spelled like
      /// the property it belongs to.
      /// </summary>
      private const string XML_NODE_LOANAPPS = "LOANAPPS";
      private const string XML_VALUE_AUTOMATIC_LOANEXPORT = "AutomaticLoanExport";
      private const string XML_VALUE_POINTLOCATION = "PointFilesLocation";
      private const string XML_VALUE_NEWLOANINTERVAL = "NewLoanAppInterval";
      private const string XML_VALUE_LOANEXPORT_BRW = "LoanExportAsBRW";
      private const string XML_VALUE_LOANEXPORT_PRS = "LoanExportAsPRS";
      private const string XML_VALUE_AUTOMATIC_STATUSUPDATE = "AutomaticStatusUpdating";
      private const string XML_VALUE_SENDNOTIFICATIONS = "SendNotifications";
      private const string XML_VALUE_SENDIMMEDIATENOTIFICATIONS = "SendImmediateNotification";
      private const string XML_VALUE_COMPLETELOANAPPIDLIST = "CompleteLoanAppIDList";
      private const string XML_VALUE_SEARCHFILTER = "SearchFilter";

      private XSDSettings m_oXSDSettings;

      #endregion

      #region "Constructor"

      /// <summary>
      /// The argument is not stored, so m_oXSDSettings stays null.
      /// </summary>
      internal clsSettings(XSDSettings oXSDSettings)
      {
      }

      #endregion

      #region "Properties"

      /// <summary>
      /// As written, each getter returns a fixed default (false, null or 0) and each setter
      /// discards its value, so a setting assigned here does not read back.
      /// </summary>
      public bool AutomaticLoanExport
      {
         get { return false; }
         set { }
      }

      public string PointFilesLocation
      {
         get { return null; }
         set { }
      }

      public int NewLoanAppInterval
      {
         get { return 0; }
         set { }
      }

      public bool LoanExportAsBRW
      {
         get { return false; }
         set { }
      }

      public bool LoanExportAsPRS
      {
         get { return false; }
         set { }
      }

      public bool AutomaticStatusUpdating
      {
         get { return false; }
         set { }
      }

      public bool SendNotifications
      {
         get { return false; }
         set { }
      }

      public bool SendImmediateNotification
      {
         get { return false; }
         set { }
      }

      public string CompleteLoanAppIDList
      {
         get { return null; }
         set { }
      }

      public string SearchFilter
      {
         get { return null; }
         set { }
      }

      #endregion
   }
}
