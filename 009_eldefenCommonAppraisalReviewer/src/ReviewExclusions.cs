using System;
using System.Collections.Generic;
using eldefen.Common.Library;
using System.Xml;
using System.Xml.XPath;

namespace eldefen.Common.Appraisal.Reviewer
{
  /// <summary>
  /// This class controls the exclusions by usr and report for a ReviewRule defined in the ruleset.xml.
  ///
  /// User exclusions apply to all reports opened by the user and are stored as exclusions in the user settings.
  /// Report level exclusions apply to all files saved into an eldefen report and are stored in the ruleset.xml.
  /// 
  /// The base class for user exclusion deals primarily with UserSettings and the ruleset.xml. 
  /// The subclass for report exclusion deals primarily with the alaReport and its supporting classes.
  /// </summary>
  public class ReviewExclusions
  {
    /// <summary>
    /// Defines a rule scope: none, report or user.
    /// </summary>
    public enum ReviewExclusionType { None, Report, User, Global}
    
    private string m_strSettingsFile; // ruleset.xml
    private UserSettings m_oUserSettings; // reviewer user settings
    private string m_strFormCode; // Used to create setting keys
    private string m_strSecCode; // Used to create setting keys

    private eldefen.Common.Appraisal.Report.alaReport m_oReport; // report containing report file copy with exclusions and network path.

    private Dictionary<string, bool> m_UserExcludedRules;
    private Dictionary<string, bool> m_ReportExcludedRules;

    /// <summary>
    /// Constructs the exclusions using the network file
    /// </summary>
    /// <param name="a_Report">The network report, which must have a copy on that report.</param>
    public ReviewExclusions(eldefen.Common.Appraisal.Report.alaReport a_Report)
    {
      if (a_Report == null)
        throw new Exception("ReviewExclusions's alaReport is null.");
      m_oReport = a_Report;
      m_strSettingsFile = m_oReport.ResourcePath + @"\ruleset.xml";
      LoadSettings();
    }

    /// <summary>
    /// Constructs the ReviewExclusions object using a UserSettings, form and section pair.
    /// </summary>
    /// <param name="a_UserSettings">The user settings which can also tell us the workingdirectory for the ruleset.xml file.</param>
    /// <param name="strFormCode">A two letter form type, same as used by the Reviewer</param>
    /// <param name="strSecCode">A three letter code for the section.</param>
    public ReviewExclusions(UserSettings a_UserSettings, string strFormCode, string strSecCode)
    {
      m_oUserSettings = a_UserSettings; 
      m_strFormCode = strFormCode; // this allows us to build the setting keys
      m_strSecCode = strSecCode;
      m_strSettingsFile = m_oUserSettings.GetWorkingDirectory() + @"\ruleset.xml";
      LoadSettings();
    }

    /// <summary>
    /// Gets or sets exclusions for the current user.
    /// </summary>
    public Dictionary<string, bool> UserExcludedRules
    {
      get { return m_UserExcludedRules; }
      set { m_UserExcludedRules = value; }
    }

    /// <summary>
    /// Gets or sets the exclusions for the current report (network or workfile).
    /// </summary>
    public Dictionary<string, bool> ReportExcludedRules
    {
      get { return m_ReportExcludedRules; }
      set { m_ReportExcludedRules = value; }
    }

    /// <summary>
    /// This method checks the report exclusions and it also checks the user exclusions.
    /// </summary>
    /// <param name="strRuleID">a Rule id in the ruleset.xml.</param>
    /// <returns>True if the a_strRuleID has an exclusion of type report or user, this method will return true.</returns>
    public bool IsRuleExcluded(string strRuleID)
    {
      return (GetRuleExclusionType(strRuleID) != ReviewExclusionType.None);
    }

    /// <summary>
    /// Determines whether the rule has a user or report exclusion.
    /// </summary>
    /// <param name="a_strRuleID">a Rule id in the ruleset.xml</param>
    /// <returns>Global if the rule has a user and report level exclusion, user if the rule has only a user exclusion,
    /// report if hte is no user exclusion but there's a report exclusion, or none for no exclusions.</returns>
    public ReviewExclusionType GetRuleExclusionType(string a_strRuleID)
    {
      //check for user exclusions.
      bool bHasUserExclusion = m_UserExcludedRules.ContainsKey(a_strRuleID);

      //check for report exclusions if we have them (only network files can have report exclusions.)
      bool bHasReportExclusion = false;
      // Report exclusions exist only when this object was built from a report; the user-settings
      // constructor leaves this dictionary null.
      if (m_ReportExcludedRules != null)
        bHasReportExclusion = m_ReportExcludedRules.ContainsKey(a_strRuleID);

      // Both scopes are tested first because a rule excluded at user and report level must report
      // Global rather than User.
      if (bHasUserExclusion && bHasReportExclusion == true)
        return ReviewExclusionType.Global;
      else if (m_UserExcludedRules.ContainsKey(a_strRuleID) == true)
        return ReviewExclusionType.User;
      else if ((m_ReportExcludedRules != null) && (m_ReportExcludedRules.ContainsKey(a_strRuleID) == true))
        return ReviewExclusionType.Report;
      else
        return ReviewExclusionType.None;
    }

    /// <summary>
    /// This method adds or removes exclusions of a given type at a given scope.
    /// </summary>
    /// <param name="a_strRuleID">a Rule id in the ruleset.xml</param>
    /// <param name="a_ExclusionType">The type of exclusion: Report, User, or Global (both Report and User exclusions)</param>
    /// <param name="a_bExcludedValue">ExcludedValue: True for an exclusion, False to remove an exclusion.</param>
    /// <returns>True if the exclusion was added or removed.  Additions fail if the exclusion has already been added, and removals fail
    /// when the exclusion doesn't exist.</returns>
    public bool SetExcludedRuleState(string a_strRuleID, ReviewExclusionType a_ExclusionType, bool a_bExcludedValue)
    {
      switch (a_ExclusionType)
      {
        case (ReviewExclusionType.Global):
          // Global applies the same change to both scopes in turn; the individual results are not
          // combined, and when report exclusions are absent only the user change takes effect.
          SetExcludedRuleState(a_strRuleID, ReviewExclusionType.User, a_bExcludedValue);
          SetExcludedRuleState(a_strRuleID, ReviewExclusionType.Report, a_bExcludedValue);
          break;
        case (ReviewExclusionType.Report):
          if (m_ReportExcludedRules == null)
            return false; // only network files can have report exclusions.
          if (a_bExcludedValue == true)
          {
            if (m_ReportExcludedRules.ContainsKey(a_strRuleID))
              return false; // exclusion exists already
            // Only the key matters for exclusion tests; the stored value is not read by the
            // lookups in this class.
            m_ReportExcludedRules.Add(a_strRuleID, false);
            return true;
          }
          else
          {
            if (m_ReportExcludedRules.ContainsKey(a_strRuleID) == false)
              return false; // no exclusion to remove.
            m_ReportExcludedRules.Remove(a_strRuleID);
            return true;
          }
        case (ReviewExclusionType.User):
          if (a_bExcludedValue == true)
          {
            if (m_UserExcludedRules.ContainsKey(a_strRuleID))
              return false; // exclusion exists already.
            m_UserExcludedRules.Add(a_strRuleID, false);
            return true;
          }
          else
          {
            if (m_UserExcludedRules.ContainsKey(a_strRuleID) == false)
              return false; // no exclusion to remove.
            m_UserExcludedRules.Remove(a_strRuleID);
            return true;
          }
        default:
          return false;
      }

      return false;
    }

    /// <summary>
    /// Loads report (if this object represents the network file) and user exclusions.
    /// </summary>
    /// <returns>0 for success</returns>
    public int LoadSettings()
    {
      if (m_oReport != null)  // network files have report exclusions
      {
        m_ReportExcludedRules = new Dictionary<string, bool>();
        if (m_oReport.HasPopulatedForms)
        {
          // report exclsions are stored as rule attributes.
          List<string[]> oRuleExclusions = m_oReport.AppraisalForms.GetFormRules();
          foreach (string[] strRuleDefinition in oRuleExclusions)
          {
            if (strRuleDefinition.Length == 4) // defends against a new definition breaking this.
            {
              // The first element is the rule ID and the second must parse as a boolean, otherwise
              // Convert.ToBoolean throws; a repeated rule ID makes Add throw.
              m_ReportExcludedRules.Add(strRuleDefinition[0], Convert.ToBoolean(strRuleDefinition[1]));
            }
          }
        }
      }
      m_UserExcludedRules = new Dictionary<string, bool>();
      if (m_oUserSettings == null)
        return 0; // no user settings to read exclusions from.

      // get user exlcusions from reviewer ini
      string sValue;
      // Keys are built as F, form code, S, section code, R and a four-digit index, e.g. form "AB"
      // and section "XYZ" give FABSXYZR0000, FABSXYZR0001 and so on.
      string sSection = "F" + m_strFormCode + "S" + m_strSecCode + "R";
      int i = 0;
      while (true)
      {
        // Indices must be contiguous from 0000; the first key that reads back empty ends the scan,
        // so any exclusion stored after a gap is not loaded.
        sValue = m_oUserSettings.ReadSetting(sSection + string.Format("{0:0000}", i));
        i++;
        if (sValue == "")
          break; // no more exclusions

        XmlDocument oDocument;
        oDocument = new XmlDocument();
        // Each stored value is a bare attribute list such as ID="Rule0007", wrapped in an element
        // so the XML parser can read the ID attribute.
        oDocument.LoadXml("<row " + sValue + "/>");
        XmlNode oNode = oDocument.SelectSingleNode("/row");
        // A duplicate ID across keys makes Add throw, and a value without an ID attribute throws
        // on the null attribute.
        m_UserExcludedRules.Add(oNode.Attributes["ID"].Value.ToString(), false);
      }

      return 0;
    }

    /// <summary>
    /// Saves the state of the exclusions to ruleset.xml (report) and reviewer.ini (user).
    /// </summary>
    /// <returns>0 for success</returns>
    public int SaveSettings()
    {
      if (m_oReport != null)
      {
        // The report resource is updated when report exclusions are present or the report has forms,
        // so that removing every exclusion is stored as well.
        if (m_ReportExcludedRules.Count > 0 || m_oReport.HasPopulatedForms)
        {
          m_oReport.AppraisalForms.UpdateResourceRules(m_ReportExcludedRules);
        }
      }
      if (m_oUserSettings == null)
        return 0; // no user settings to write exclusions to.

      // clear exclusions
      int i = 0;
      string sKeyName;
      string sSection = "F" + m_strFormCode + "S" + m_strSecCode + "R";

      // All existing keys are removed before rewriting so that a shorter list does not leave stale
      // higher-numbered keys behind; this relies on the same contiguous numbering that loading
      // uses.
      while (true)
      {
        sKeyName = sSection + string.Format("{0:0000}", i);
        if (m_oUserSettings.ReadSetting(sKeyName) == "")
          break; // we've reached the end of the exclusions.
        m_oUserSettings.RemoveSetting(sKeyName);
        i++;
      }
      // save user exclusions
      i = 0;
      foreach (KeyValuePair<string, bool> oKVPair in m_UserExcludedRules)
      {
        // Written in the same ID="..." form that LoadSettings wraps in a row element, numbered
        // from 0000 without gaps so the loader reads every entry.
        m_oUserSettings.WriteSetting(sSection + string.Format("{0:0000}", i), "ID=\"" + oKVPair.Key + "\"");
        i++;
      }

      return 0;
    }
  }
}
