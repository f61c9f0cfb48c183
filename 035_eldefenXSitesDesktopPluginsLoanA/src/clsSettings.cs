/*
 * Reads and writes the loan application plug-in's options through the desktop's shared settings
 * store. Every value is kept as text: booleans as "True" or "False", numbers as decimal text, and
 * lists of IDs joined with commas. Each getter gives the store a fallback text to use for the
 * value. Each setter writes its value and then saves the whole store at once, so callers never
 * need a separate save step.
 */
using System;
using System.Collections.Generic;
using eldefen.Common.Controls;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
   internal class clsSettings
   {
      #region "Declarations"

      /// <summary>
      /// Joined with an underscore to every name below to form the stored key, so the constants
      /// hold only the part after the prefix.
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
      /// The plug-in's settings are kept in the desktop's settings file, under LOANAPPS_ names.
      /// </summary>
      internal clsSettings(XSDSettings oXSDSettings)
      {
         m_oXSDSettings = oXSDSettings;
      }

      private string Get(string strName, string strDefault)
      {
         // For example, Get(XML_VALUE_SEARCHFILTER, "") asks the store for the key
         // LOANAPPS_SearchFilter, with "" as the fallback text.
         return m_oXSDSettings.get_Setting(XML_NODE_LOANAPPS + "_" + strName, strDefault);
      }

      private void Set(string strName, object oValue)
      {
         // Convert.ToString turns a bool into "True" or "False", which is exactly the text the
         // bool getters compare against; ints and shorts become decimal text.
         m_oXSDSettings.set_Setting(XML_NODE_LOANAPPS + "_" + strName, Convert.ToString(oValue));
         // The whole store is saved on every assignment, so setting several properties in a row
         // saves it once for each property.
         m_oXSDSettings.SaveSettings();
      }

      #endregion

      #region "Properties"

      public bool AutomaticLoanExport
      {
         // The comparison is case-sensitive, so only the exact text "True" reads as true; "true",
         // "1" or the fallback "False" read as false.
         get { return Get(XML_VALUE_AUTOMATIC_LOANEXPORT, "False") == "True"; }
         set { Set(XML_VALUE_AUTOMATIC_LOANEXPORT, value); }
      }

      public string PointFilesLocation
      {
         get { return Get(XML_VALUE_POINTLOCATION, ""); }
         set { Set(XML_VALUE_POINTLOCATION, value); }
      }

      public int NewLoanAppInterval
      {
         // Stored text that is not a whole number in int range makes Convert.ToInt32 throw
         // FormatException or OverflowException instead of giving 0.
         get { return Convert.ToInt32(Get(XML_VALUE_NEWLOANINTERVAL, "0")); }
         set { Set(XML_VALUE_NEWLOANINTERVAL, value); }
      }

      public bool LoanExportAsBRW
      {
         get { return Get(XML_VALUE_LOANEXPORT_BRW, "False") == "True"; }
         set { Set(XML_VALUE_LOANEXPORT_BRW, value); }
      }

      public bool LoanExportAsPRS
      {
         get { return Get(XML_VALUE_LOANEXPORT_PRS, "False") == "True"; }
         set { Set(XML_VALUE_LOANEXPORT_PRS, value); }
      }

      public bool AutomaticStatusUpdating
      {
         get { return Get(XML_VALUE_AUTOMATIC_STATUSUPDATE, "False") == "True"; }
         set { Set(XML_VALUE_AUTOMATIC_STATUSUPDATE, value); }
      }

      public bool SendNotifications
      {
         get { return Get(XML_VALUE_SENDNOTIFICATIONS, "False") == "True"; }
         set { Set(XML_VALUE_SENDNOTIFICATIONS, value); }
      }

      public bool SendImmediateNotification
      {
         get { return Get(XML_VALUE_SENDIMMEDIATENOTIFICATIONS, "False") == "True"; }
         set { Set(XML_VALUE_SENDIMMEDIATENOTIFICATIONS, value); }
      }

      public string CompleteLoanAppIDList
      {
         get { return Get(XML_VALUE_COMPLETELOANAPPIDLIST, ""); }
         set { Set(XML_VALUE_COMPLETELOANAPPIDLIST, value); }
      }

      public string SearchFilter
      {
         get { return Get(XML_VALUE_SEARCHFILTER, ""); }
         set { Set(XML_VALUE_SEARCHFILTER, value); }
      }

      /// <summary>
      /// Folder scanned for downloaded loan application files ("" for none).
      /// </summary>
      public string DownloadFolder
      {
         // This key name is a literal rather than a constant, but it still gets the prefix:
         // LOANAPPS_DownloadFolder.
         get { return Get("DownloadFolder", ""); }
         set { Set("DownloadFolder", value); }
      }

      /// <summary>
      /// Folder loan applications are exported to on their own ("" for none).
      /// </summary>
      public string AutoExportFolder
      {
         get { return Get("AutoExportFolder", ""); }
         set { Set("AutoExportFolder", value); }
      }

      /// <summary>
      /// What happens to a downloaded loan application: 0 always listed, 1 if a download
      /// folder is set, 2 never.
      /// </summary>
      public short AddToDownloadList
      {
         // A stored number outside -32768 to 32767 makes Convert.ToInt16 throw OverflowException
         // when read.
         get { return Convert.ToInt16(Get("AddToDownloadList", "0")); }
         set { Set("AddToDownloadList", value); }
      }

      public bool LoanLeadsUseYN
      {
         get { return Get("LoanLeadsUseYN", "False") == "True"; }
         set { Set("LoanLeadsUseYN", value); }
      }

      /// <summary>
      /// The filter bars open when the list was last shown.
      /// </summary>
      public bool Alpha
      {
         get { return Get("Alpha", "False") == "True"; }
         set { Set("Alpha", value); }
      }

      public bool Find
      {
         get { return Get("Find", "False") == "True"; }
         set { Set("Find", value); }
      }

      public bool LO
      {
         get { return Get("LO", "False") == "True"; }
         set { Set("LO", value); }
      }

      /// <summary>
      /// IDs of the loan applications already downloaded, kept as "1,2,3".
      /// </summary>
      public List<int> DownloadedLoanAppIDs
      {
         get
         {
            // A new list is built on every read, so adding to the returned list changes nothing
            // stored; assign a list back to the property to keep it.
            List<int> arrIDs = new List<int>();
            // RemoveEmptyEntries turns "" into an empty list and "1,,3" into 1 and 3; any entry
            // that is not a number throws FormatException.
            foreach (string strID in Get("DownloadedLoanAppIDs", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
               arrIDs.Add(Convert.ToInt32(strID));
            return arrIDs;
         }
         // For example, a list holding 4 and 7 is stored as "4,7", and an empty list is stored as
         // "".
         set { Set("DownloadedLoanAppIDs", string.Join(",", value.ConvertAll(n => n.ToString()).ToArray())); }
      }

      #endregion
   }
}
