/*
 * Keeps the list of sketch area entries for a report, fills their values from the report's fields
 * and settings, and writes changed values into the sketch configuration XML stored on the report.
 * Load uses the report's stored configuration or, when there is none, the embedded template text,
 * builds entries through the inner UI settings loader, and then calls LoadValuesFromReport. Save
 * re-reads the embedded template, copies in changed values of areas allowed to insert, applies
 * form-specific overrides, and stores the result on the report while flagging the sketch for
 * servicing. Lookups by state or by field name return the first matching entry or null.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Xml;
using ReportLibrary;
using ReportLibrary.Properties;
using System.Reflection;
using System.Linq;
using eldefen.Common.Library;
using static eldefen.Common.Library.Logging;

namespace eldefen.Appraisal.Report
{
  public class SketchAreaSettings
  {
    #region Member Variables

    /// <summary>
    /// Owning report; its SketchAreaConfig string is both the input of Load and the output of Save.
    /// </summary>
    private alaReport                       m_oReport             = null;
    /// <summary>
    /// XML text of the current configuration, either from the report or from the embedded template.
    /// </summary>
    private string                          m_dataFile            = null;
    /// <summary>
    /// Set to true when Load takes the configuration stored on the report instead of the template.
    /// </summary>
    private bool                            m_userOverride        = false;
    private BindingList<SketchArea>         m_areas               = null;
    #endregion
    #region Accessors

    public BindingList<SketchArea> Areas
    {
      // Created on first access, so this never returns null and Areas.Count is always safe to
      // read.
      get { return m_areas = m_areas ?? new BindingList<SketchArea>(); }
    }
    public SketchArea this[SketchAreaStates id]
    {
      // Builds a throwaway entry carrying only the id and reuses the entry-based lookup below.
      get { return this[new SketchArea(id, null, null, null, null, false)]; }
    }
    public SketchArea this[SketchArea areaToFind]
    {
      get
      {
        // Linear scan matching Id only; with duplicate ids the first one wins, and null means the
        // state is absent.
        foreach (SketchArea area in Areas)
          if (area.Id == areaToFind.Id)
            return area;

        return null;
      }
    }
    public SketchArea this[string formField]
    {
      get
      {
        // Reset and Clear should be the only methods that populate this with a null array
        // and we wouldn't be in this member if those were provided
        if (Areas == null || Areas.Count == 0)
        {
          // With no entries loaded, the problem is logged to file and shown to the user, then
          // Reset reloads and saves defaults so the search below runs on a filled list.
          string msg           = "User has no sketch area items set up";

          Loggers.Log(LogTargets.File, new Exception(msg), Assembly.GetExecutingAssembly().GetName().Name, Intercoastal.ErrorFileName, msg);
          Loggers.Notify(m_oReport, null, msg, UIText.Form_File_id);

          Reset();
        }


        // Case-insensitive match on Field; for example "lotarea" matches "LotArea". Null is
        // returned when nothing matches.
        foreach (SketchArea area in Areas)
          if (string.Compare(area.Field, formField, true) == 0)
            return area;

        return null;
      }
    }
    [Browsable(false)]
    public bool IsEmpty
    {
      get { return Areas.Count == 0; }
    }
    #endregion
    #region Constructors

    public SketchAreaSettings(alaReport alaReport)
    {
      m_oReport = alaReport;
    }
    #endregion

    #region Methods

    /// <summary>
    /// Rebuilds Areas from scratch and then refreshes every value from the report, so earlier edits
    /// to Area or Value are replaced.
    /// </summary>
    public void Load()
    {
    	// In office, make sure bad values restored back to default (fix for 65507)
      if (m_oReport.SketchAreaConfig != null && m_oReport.SketchAreaConfig.IndexOf(SketchAreaStates.LotTypeValue.ToString()) > -1)
      {
        // Clearing the stored config makes the branch below load the embedded template instead of
        // the stored text.
        m_oReport.SketchAreaConfig = null;
      }

      if (!String.IsNullOrEmpty(m_oReport.SketchAreaConfig))
      {
        m_dataFile     = m_oReport.SketchAreaConfig;
        m_userOverride = true;
      }
      else
      {
        // The template is an embedded resource of the assembly that defines alaReport, named by
        // the template path plus the data file name.
        Assembly        api          = Assembly.GetAssembly(typeof(alaReport));
        Stream          stream       = api.GetManifestResourceStream(Intercoastal.TemplatePath + SketchAreaStates.DataFileName);
        StreamReader    streamReader = new StreamReader(stream);
        m_dataFile                   = streamReader.ReadToEnd();
        
        streamReader.Close();
        stream.Close();
      }

      // The inner loader fills this collection through the actions wrapper; the lambda turns each
      // of its items into a SketchArea.
      Collection<SketchArea> areas = new Collection<SketchArea>();
      CollectionAlterActions<SketchArea> actions = new CollectionAlterActions<SketchArea>(areas);

      Appraisal.Report.Lib.UI.SketchAreaSettings innerSketchAreaSettings = new Appraisal.Report.Lib.UI.SketchAreaSettings(m_oReport);
      innerSketchAreaSettings.LoadContext(actions, (object d) => {
          Appraisal.Report.Lib.UI.SketchAreaItem item = (Appraisal.Report.Lib.UI.SketchAreaItem)d;
          // The item id goes through int to the enum, so the inner numeric ids must match
          // SketchAreaStates values.
          return new SketchArea(
          (SketchAreaStates)(int)item.Id,
          item.Area,
          item.Field,
          item.VipField,
          item.Value,
          item.Insert
          );
          }
      );
        // Clearing and re-adding keeps the same BindingList instance, so anything bound to Areas
        // stays attached.
        this.Areas.Clear();
        foreach (var item in areas)
        {
          this.Areas.Add(item);
        }
        LoadValuesFromReport();
    }

    /// <summary>
    /// Blanks every value and then sets each known state from report fields, application settings
    /// or the appraisal. Each lookup below requires that state to exist in Areas; a missing one
    /// returns null and the assignment after it throws NullReferenceException.
    /// </summary>
    public void LoadValuesFromReport()
    {
      //NOTE: Made this public for OFFICE - Visio coders need this from the OFFICE because we do not FLATTEN or COMPLETE the report in Office like we do in the REP so we never update the area settings areas with the right values which is this.

      bool bAvmTemplate = m_oReport.FormList.ContainsKey(Constants.FormKey.FNM1004D) || m_oReport.FormList.ContainsKey(Constants.FormKey.FNM1025);

      // Reset current memory values backing sketch
      Areas.ToList().ForEach(x => x.Value = "");
      
      // Sketch Pad Based on Type (lands here for new reports)
      SketchArea area = this[SketchAreaStates.SketchPadBasedOnType];
      // The first form found in this order decides the value; a report holding both FHLMC70 and
      // FNM1004 gets the FHLMC70to70B setting. With none of these forms the value is empty.
      area.Value = m_oReport.FormList.ContainsKey(Constants.FormKey.Model1004_1073) ? Settings.Default.VA_1073To465 :
                   m_oReport.FormList.ContainsKey(Constants.FormKey.Model465) ? Settings.Default.VA_1073To465 :
                   m_oReport.FormList.ContainsKey(Constants.FormKey.Model1004D) ? Settings.Default.FNM1004pDto1025p :
                   m_oReport.FormList.ContainsKey(Constants.FormKey.Model1025) ? Settings.Default.FNM1004pDto1025p :
                   m_oReport.FormList.ContainsKey(Constants.FormKey.FHLMC70B) ? Settings.Default.FHLMC70to70B:
                   m_oReport.FormList.ContainsKey(Constants.FormKey.FHLMC70) ? Settings.Default.FHLMC70to70B :
                   m_oReport.FormList.ContainsKey(Constants.FormKey.FNM1004) ? Settings.Default.FNM1004C :
                   m_oReport.FormList.ContainsKey(Constants.FormKey.FNM1073) ? Settings.Default.FNM1004C :
                   "";
      
      area.Area  = "N/A";

      // Area
      area             = this[SketchAreaStates.LotArea];
      // The label comes from the template at the default report location; a field the template
      // lacks stops the whole refresh with an exception.
      area.Area        = Template.GetCaptionFromFieldName(area.Field, Appraisal.Report.Lib.DefaultReportLocation);
      if (area.Area == null)
      {
        throw(new Exception(string.Format("Field '{0}' not found in '{1}'", area.Field, Appraisal.Report.Lib.DefaultReportLocation)));
      }
      // The form field wins unless its value is exactly the empty string, in which case the
      // VipField value is used.
      area.Value       = m_oReport.GetFieldByNameValue(area.Field) == string.Empty ? m_oReport.GetFieldByNameValue(area.VipField) : m_oReport.GetFieldByNameValue(area.Field);

      // Edition
      area             = this[SketchAreaStates.Edition];
      area.Area        = "N/A";
      // When the edition setting is empty the enum name "Edition" is used as the value; Save
      // applies the same rule.
      area.Value       = vCentralApplication.Access.Settings.CoEdition == "" ? SketchAreaStates.Edition.ToString() : vCentralApplication.Access.Settings.CoEdition;

      // Appraiser
      area             = this[SketchAreaStates.Appraiser];
      area.Area        = "Vendor Info";
      area.Value       = m_oReport.GetFieldByNameValue(area.Field);

      // Appraiser Address
      area             = this[SketchAreaStates.AppraiserAddress];
      area.Area        = "Vendor Info";
      // For reports holding the FNM1004D or FNM1025 form, the address, city-state-zip, phone and
      // fax are left blank.
      area.Value       = bAvmTemplate ? "" : m_oReport.GetFieldByNameValue(area.Field);

      // Appraiser City State Zip
      area             = this[SketchAreaStates.AppraiserCityStateZip];
      area.Area        = "Vendor Info";
      area.Value       = bAvmTemplate ? "" : m_oReport.GetFieldByNameValue(area.Field);

      // Appraiser Phone
      area             = this[SketchAreaStates.AppraiserPhone];
      area.Area        = "Vendor Info";
      area.Value       = bAvmTemplate ? "" : m_oReport.GetFieldByNameValue(area.Field);

      // Appraiser Fax
      area             = this[SketchAreaStates.AppraiserFax];
      area.Area        = "Vendor Info";
      area.Value       = bAvmTemplate ? "" : m_oReport.GetFieldByNameValue(area.Field);

      // Appraiser Email
      area             = this[SketchAreaStates.AppraiserEmail];
      area.Area        = "Vendor Info";
      area.Value       = m_oReport.GetFieldByNameValue(area.Field);

      // License
      area             = this[SketchAreaStates.License];
      area.Area        = "Vendor Info";
      area.Value       = m_oReport.GetFieldByNameValue(area.Field);
      
      // Lender Server
      area             = this[SketchAreaStates.LenderServer];
      area.Area        = "Order Data";
      // Null values from the appraisal result become empty strings so Save compares strings, not
      // null.
      area.Value       = m_oReport.FormCache.AppraisalResult.LenderServerID ?? "";

      // Firm License
      area             = this[SketchAreaStates.FirmLicense];
      area.Area        = "Firm Info";
      area.Value       = m_oReport.FormCache.AppraisalResult.CompanyLicense ?? "";

      // One set of query parameters, for the primary owner of this appraisal's series, serves both
      // the owner and firm lookups below.
      GetPropertyParams param = new GetPropertyParams(PropertyType.Owner, m_oReport.Appraisal.SeriesXRef_Guid, OwnerState.Primary);

      // Owner
      area          = this[SketchAreaStates.Owner];
      area.Area     = "Subject Data";
      area.Value    = tmOwner.Get(param, OwnershipFirm.Own) ?? string.Empty;

      // Owner Firm
      area          = this[SketchAreaStates.OwnerFirm];
      area.Area     = "Subject Data";
      area.Value    = tmOwner.Get(param, OwnershipFirm.Firm) ?? string.Empty;

      // Subject County FIPS
      area             = this[SketchAreaStates.SubjectCountyFIPS];
      area.Area        = "N/A";
      area.Value       = m_oReport.Appraisal.SubjectCountyFIPS ?? string.Empty;

      // Subject Census Tract
      area             = this[SketchAreaStates.SubjectCensusTract];
      area.Area        = "N/A";
      area.Value       = m_oReport.Appraisal.SubjectCensusTract ?? string.Empty;
    }
    
    /// <summary>
    /// Values must be refreshed before Save, since Save only copies what is already in Areas.
    /// </summary>
    public void LoadValuesFromReportAndSave()
    {
      LoadValuesFromReport();
      Save();
    }

    /// <summary>
    /// Clearing both copies of the configuration makes Load use the embedded template; Save then
    /// stores the template with current report values on the report.
    /// </summary>
    public void Reset()
    {
      // Create blank sketch area config file in case it doesn't exist
      m_dataFile = null;
      m_oReport.SketchAreaConfig = null;

      Load();
      Save();
    }

    public void Save()
    {
      Save(false);
    }

    /// <summary>
    /// When bIgnoreInsertSettings is true, every changed value is written regardless of each area's
    /// Insert flag, and the result is stored even when nothing changed.
    /// </summary>
    public void Save(bool bIgnoreInsertSettings)
    {
      // The comparison base is always the embedded template, not the stored configuration, so a
      // value is written whenever it differs from the template default.
      Assembly api = Assembly.GetAssembly(typeof(alaReport));
      Stream stream = api.GetManifestResourceStream(Intercoastal.TemplatePath + SketchAreaStates.DataFileName);
      StreamReader streamReader = new StreamReader(stream);
      m_dataFile = streamReader.ReadToEnd();
      streamReader.Close();
      stream.Close();

      bool bWasInsert = false;

      string sXml = m_dataFile;
      XmlDocument oXml = new XmlDocument();
      oXml.LoadXml(sXml);

      foreach (SketchArea area in Areas)
      {
        // Edition is forced back to the current application setting before comparing, whatever
        // value was set earlier.
        if (area.Id == SketchAreaStates.Edition && area.Value != vCentralApplication.Access.Settings.CoEdition)
        {
          area.Value = vCentralApplication.Access.Settings.CoEdition == ""
                         ? SketchAreaStates.Edition.ToString()
                         : vCentralApplication.Access.Settings.CoEdition;
        }

        // Every area id must have a Config node in the template; a missing node makes the
        // Attributes access below throw.
        XmlNode node = oXml.SelectSingleNode("/SketchConfig/Config[@ID = " + (int)area.Id + "]");
        if (node.Attributes["Value"].Value != area.Value)
        {
          // For Visio office reports only the Owner area may be inserted; for other report types
          // any area with Insert set, or all areas when the flag is set.
          if( (area.Insert || bIgnoreInsertSettings) &&
            (m_oReport.OfficeReportType != alaReportType.Visio
              || area.Id == SketchAreaStates.Owner) // | SP Bug 38454: alaReportType.Visio - Owner Area Description Missing
             )
          {
            bWasInsert = true;
            node.Attributes["Value"].Value = area.Value;
          }
        }
      }

      // Non-short-circuit OR on two bools; the result is the same as with ||.
      if (bWasInsert | bIgnoreInsertSettings)
      {
        // Special sketch insert for the residential review report
        if (    m_oReport.FormList.ContainsKey(Constants.FormKey.OEM_Document) 
            && ((OEMDocument)m_oReport.FormList[Constants.FormKey.OEM_Document]).Model == Constants.FormKey.Model1007A)
        {
          // For the 1007A model, the SketchInfo choice is reduced to a short code; any other
          // choice clears the node.
          XmlNode node = oXml.SelectSingleNode("/SketchConfig/Config[@ID=71]");       // SketchInfo value
          if (node != null)
          {
            switch (m_oReport.SketchAreaSettings[SketchAreaStates.SketchInfo].Value)
            {
              case Constants.SketchInfoValues.IncludingAutoSketch : 
                node.Attributes["Value"].Value = "Y";
              break;
              case Constants.SketchInfoValues.IncludingDrawnSketch : 
                node.Attributes["Value"].Value = "D";
              break;
              default: // incomplete
                node.Attributes["Value"].Value = "";
              break;
            }
          }
        }

				// Special sketch insert for the residential review report
				if (m_oReport.FormList.ContainsKey(Constants.FormKey.OEM_Document)
						&& (((OEMDocument)m_oReport.FormList[Constants.FormKey.OEM_Document]).Model == Constants.FormKey.Model2055
						|| ((OEMDocument)m_oReport.FormList[Constants.FormKey.OEM_Document]).Model == Constants.FormKey.Model2055E))
				{
					XmlNode node = oXml.SelectSingleNode("/SketchConfig/Config[@ID=71]");       // SketchInfo value
					if (node != null)
					{
						// For the 2055 and 2055E models the same choice is written as a text label
						// instead of a code, and any other choice clears the node.
						switch (m_oReport.SketchAreaSettings[SketchAreaStates.SketchInfo].Value)
						{
							case Constants.SketchInfoValues.IncludingDrawnSketch:
								node.Attributes["Value"].Value = "FIS PI: Drawn Sketch";
								break;
							case Constants.SketchInfoValues.IncludingGridSketch:
								node.Attributes["Value"].Value = "FIS PI: Grid Sketch";
								break;
							default: // incomplete
								node.Attributes["Value"].Value = "";
								break;
						}
					}
				}

        // Sketch Insert spec should not have overlay sketch lit
        if(m_oReport.OfficeReportType == alaReportType.Visio)
        {
          // For Visio reports the node with ID 61 is emptied even if an area value was just
          // written into it.
          XmlNode node = oXml.SelectSingleNode("/SketchConfig/Config[@ID=61]");       // Overlay sketch value
          if (node != null)
          {
            node.Attributes["Value"].Value = "";                        //clear it
          }
        }

        // The edited XML becomes both the local copy and the report's stored configuration, so the
        // next Load takes the user-override path.
        sXml = oXml.OuterXml;
        m_dataFile = sXml;
        m_oReport.SketchAreaConfig = m_dataFile;

        // This is how the sketch form library will know that a recalc is needed
        m_oReport.SketchNeedsServicing = true;
      }
      else
      {
        // When nothing was inserted, the report's stored configuration is left as it was.
        oXml = null;
      }
    }
    #endregion
    #region Helpers

    /// <summary>
    /// Null-aware string comparison: (null, null) gives false, ("a", null) gives true, (null, "")
    /// gives true, ("a", "a") gives false.
    /// </summary>
    private bool ValuesDiffer(string currentValue, string newValue)
    {
      if (currentValue == null && newValue == null)
        return false;

      if (currentValue != null)
        return (currentValue != newValue);

      return (newValue != null);
    }
    #endregion
  }
}
