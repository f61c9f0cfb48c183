using System;
using System.Collections.Generic;
using System.Xml;

namespace ReportLibrary.Engines.Reporting.Commands
{
  /// <summary>
  /// Tracks named form fields and writes their sum and absolute sum into the configured sum fields,
  /// setting optional positive and negative check boxes as well.
  /// </summary>
  public partial class TrackSumCommand : BaseCommand
  {
    #region Data(s)

    /// <summary>
    /// Holds the field names in the order they were typed. m_dcFieldsToTrack holds the same names
    /// as keys; the two must be added to and removed from together.
    /// </summary>
    List<string> m_lsFieldsToTrackAsTyped;

    /// <summary>
    /// Dictionary of edit field nodes that perform the tracking operations based on value changes and Menu Item requests.
    /// </summary>
    Dictionary<string, BaseFieldCommand> m_dcFieldsToTrack;

    string m_strFieldsToTrackAsSingleStringBuffer;

    /// <summary>
    /// Dictionary of field name / current value to track keyed by the Tracked fields' names.
    /// </summary>
    Dictionary<string, TrackSumFieldData> m_dcFieldTrackDataByFieldName;

    /// <summary>
    /// The result of all *changes* made to the designated edit fields being tracked - relative to the addition and element.
    /// </summary>
    double m_dSum;
    /// <summary>
    /// The running total of absolute values. For example, tracked values 5 and -3 give Sum 2 and
    /// AbsSum 8.
    /// </summary>
    double m_dAbsSum;

    /// <summary>
    /// Edit control to have the Sum placed into, which is valid only after the current edit box loses focus.
    /// </summary>
    EditCommand m_SumFieldNode;
    EditCommand m_AbsSumFieldNode;
    BaseFieldCommand m_CheckIfPositiveCheckBoxFieldNode;
    BaseFieldCommand m_CheckIfNegativeCheckBoxFieldNode;

    #endregion

    #region Accessors

    // A helper method to get the fields in a single string used from both the TrackSumValues
    // variable and the GetFieldsToTrackAsSingleString method.
    public string GetFieldsToTrackAsSingleString()
    {
      string[] strArray = this.GetFieldsToTrack();

      // Joins the names with commas and no spaces. For example, the list A, B, C gives "A,B,C",
      // and an empty list gives "".
      string strFieldsToTrackAsSingleStringBuffer = "";
      for (int i = 0; (i < strArray.Length); i++)
      {
        if (strFieldsToTrackAsSingleStringBuffer.Length != 0)
        {
          strFieldsToTrackAsSingleStringBuffer += ',';
        }
        strFieldsToTrackAsSingleStringBuffer += strArray[i];
      }
      return strFieldsToTrackAsSingleStringBuffer;
    }

    public string[] GetFieldsToTrack()
    {

      return FieldsToTrackAsTyped.ToArray();
    }


    /// <summary>
    /// Public method that adds more fields to the FieldsToTrackAsTyped and Dictionary.
    /// </summary>
    /// <param name="a_strFieldsToTrackData">
    /// A field or fields to add to the FieldsToTrackAsTyped.
    /// Use commas to seperate each field in the field descriptor list.
    /// </param>
    /// <returns></returns>
    public bool AddFieldsToTrackData(string a_strFieldsToTrackData)
    {
      // Null counts as an error. An empty string is accepted and changes nothing.
      if (a_strFieldsToTrackData == null)
      {
        CurrentErrorStatisticsInstance.ConsecutiveErrorsEncountered++;
        return false;
      }

      if (a_strFieldsToTrackData.Length == 0)
        return true;

      m_strFieldsToTrackAsSingleStringBuffer = "";


      // Split does not trim, so " B" and "B" are tracked as different fields. Empty segments, as
      // in "A,,B", are skipped.
      string[] strArrayIn = a_strFieldsToTrackData.Split(',');
      // Add to and parse to make sure the contents are valid


      for (int i = 0; (i < strArrayIn.Length); i++)
      {
        if (strArrayIn[i].Length != 0)
        {
          // Check to see if it is already there.
          if (!m_dcFieldsToTrack.ContainsKey(strArrayIn[i]))
          {
            // A null value marks a field whose command instance is not known yet;
            // ReportEngine_OnPostFormLoad fills it in.
            m_dcFieldsToTrack[strArrayIn[i]] = null; // NULL will be the flag that the edit node instance has not been populated yet.
            m_lsFieldsToTrackAsTyped.Add(strArrayIn[i]);
          }
        }
      }
      return true;
    }


    /// <summary>
    /// Public method that removes more fields to the FieldsToTrackAsTyped and Dictionary.
    /// </summary>
    /// <param name="a_strFieldsToTrackData">
    /// A field or fields to remove from the FieldsToTrackAsTyped.
    /// Use commas to seperate each field in the field descriptor list.
    /// This field must have the identical text in order to be removed.
    /// </param>
    /// <returns></returns>
    public bool RemoveFieldsToTrackData(string a_strFieldsToTrackData)
    {
      if (a_strFieldsToTrackData == null)
      {
        CurrentErrorStatisticsInstance.ConsecutiveErrorsEncountered++;
        return false;
      }
      if (a_strFieldsToTrackData.Length == 0)
        return true;
      m_strFieldsToTrackAsSingleStringBuffer = "";


      // A name is removed only if it matches exactly, including case and spaces.
      string[] strArrayIn = a_strFieldsToTrackData.Split(',');
      // Add to and parse to make sure the contents are valid


      for (int i = 0; (i < strArrayIn.Length); i++)
      {
        if (strArrayIn[i].Length != 0)
        {
          // Check to see if it is already there...but should already be if they are trying to remove it.
          // Consider not checking and just let the remove operation fail silently.
          if (m_dcFieldsToTrack.ContainsKey(strArrayIn[i]))
          {
            m_dcFieldsToTrack.Remove(strArrayIn[i]);
            // Caution: this only works because its a string type.
            m_lsFieldsToTrackAsTyped.Remove(strArrayIn[i]);
          }
        }
      }
      return true;
    }



    protected List<string> FieldsToTrackAsTyped
    {
      get { return m_lsFieldsToTrackAsTyped; }
      set { m_lsFieldsToTrackAsTyped = value; }
    }

    protected Dictionary<string, BaseFieldCommand> FieldsToTrack
    {
      get { return m_dcFieldsToTrack; }
      set { m_dcFieldsToTrack = value; }
    }

    public double Sum
    {
      get { return m_dSum; }
      set { m_dSum = value; }
    }
    public double AbsSum
    {
      get { return m_dAbsSum; }
      set { m_dAbsSum = value; }
    }
    public EditCommand SumFieldNode
    {
      get { return m_SumFieldNode; }
      set { m_SumFieldNode = value; }
    }
    public EditCommand AbsSumFieldNode
    {
      get { return m_AbsSumFieldNode; }
      set { m_AbsSumFieldNode = value; }
    }
    public BaseFieldCommand CheckIfPositiveCheckBoxFieldNode
    {
      get { return m_CheckIfPositiveCheckBoxFieldNode; }
      set { m_CheckIfPositiveCheckBoxFieldNode = value; }
    }
    public BaseFieldCommand CheckIfNegativeCheckBoxFieldNode
    {
      get { return m_CheckIfNegativeCheckBoxFieldNode; }
      set { m_CheckIfNegativeCheckBoxFieldNode = value; }
    }

    string FieldsToTrackAsSingleStringBuffer
    {
      get { return m_strFieldsToTrackAsSingleStringBuffer; }
      set { m_strFieldsToTrackAsSingleStringBuffer = value; }
    }

    /// <summary>
    /// This data structure is a dictionary keyed on field name that has information
    /// describing the data being tracked by the TrackSum.
    /// </summary>
    Dictionary<string, TrackSumFieldData> FieldTrackDataByFieldName
    {
      get { return m_dcFieldTrackDataByFieldName; }
      set { m_dcFieldTrackDataByFieldName = value; }
    }
    #endregion

    #region Construction & Utility operations

    public TrackSumCommand()
      : base()
    {
      m_lsFieldsToTrackAsTyped = new List<string>();
      m_dcFieldsToTrack = new Dictionary<string, BaseFieldCommand>();
      m_dcFieldTrackDataByFieldName = new Dictionary<string, TrackSumFieldData>();
    }

    public override string ToString()
    {
      return TrackSumID;
    }

    #endregion

    #region Services

    /// <summary>
    /// This public method should be called manually if the fields being tracked by the TrackSum command
    /// are not within edit boxes that fire the ReportEngine_OnFieldLoseFocus event.
    /// </summary>
    /// <param name="a_Navigation"></param>
    public void RefreshTrackSum(EngineNavigation a_Navigation)
    {
      // Optional filter to only recalculate ours.
      string strOptionalFilter = this.TrackSumID;

      // And since this should only be called by the user, everything will be recalculated.
      this.RefreshTrackSum(a_Navigation, strOptionalFilter);
    }

    // When an optional Field filter is passed in, all the sums are rebuilt and then calculations are triggered based on the the
    // Optional format filter = the one that was reformatted.
    public bool RefreshTrackSum(EngineNavigation a_Navigation, string a_strOptionalFieldFilter)
    {
      return this.RefreshTrackSum(a_Navigation, a_strOptionalFieldFilter, false);
    }

    /// <summary>
    /// Master method to refresh TrackSum.
    /// </summary>
    /// <param name="a_Navigation"></param>
    /// <param name="a_strOptionalFieldFilter"></param>
    /// <returns></returns>
    public bool RefreshTrackSum(EngineNavigation a_Navigation, string a_strOptionalFieldFilter, bool a_bTriggerCalcs)
    {
      // The tracked fields' values are summed; the sum and the absolute sum go into their
      // fields, and the check boxes show whether the sum is positive or negative. Tracked names
      // without a field or without a number are skipped without error.
      ReportEngine engine = ParentReportEngine;
      m_dSum = m_dAbsSum = 0;
      foreach (string strInterestedFieldName in this.GetFieldsToTrack())
      {
        double dValue = Utilities.Utility.ObjectToDouble(engine.GetFieldText(strInterestedFieldName), double.NaN);
        if (double.IsNaN(dValue))
          continue;
        m_dSum += dValue;
        m_dAbsSum += Math.Abs(dValue);
      }

      if (SumFieldNode != null)
        engine.SetFieldText(SumField, m_dSum.ToString(System.Globalization.CultureInfo.InvariantCulture));
      if (AbsSumFieldNode != null)
        engine.SetFieldText(AbsSumField, m_dAbsSum.ToString(System.Globalization.CultureInfo.InvariantCulture));
      if (CheckIfPositiveCheckBoxFieldNode != null)
        engine.SetFieldText(CheckIfPositiveCheckBoxField, m_dSum > 0 ? "X" : "");
      if (CheckIfNegativeCheckBoxFieldNode != null)
        engine.SetFieldText(CheckIfNegativeCheckBoxField, m_dSum < 0 ? "X" : "");
      return true;
    }

    #endregion

    #region XML Instruction Operations

    protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode)
    {
      if (base.CommandToXmlNodeSaveParametersHelper(a_ParentDocument, a_FutureParentXmlNode, a_NewXmlNode) == false)
      {
        return false;
      }


      // A field is saved only if it was both named and resolved to a node, so names that failed
      // validation are dropped on save.
      if ((m_SumFieldNode != null) && (this.SumField != null))
      {
        a_NewXmlNode.Attributes.Append(AppendXmlAttribute(a_ParentDocument, "SumField", this.SumField));
      }

      if ((m_AbsSumFieldNode != null) && (this.AbsSumField != null))
      {
        a_NewXmlNode.Attributes.Append(AppendXmlAttribute(a_ParentDocument, "AbsSumField", this.AbsSumField));
      }

      if ((m_CheckIfPositiveCheckBoxFieldNode != null) && (this.CheckIfPositiveCheckBoxField != null))
      {
        a_NewXmlNode.Attributes.Append(AppendXmlAttribute(a_ParentDocument, "CheckIfPositiveCheckBoxField", this.CheckIfPositiveCheckBoxField));
      }

      if ((m_CheckIfNegativeCheckBoxFieldNode != null) && (this.CheckIfNegativeCheckBoxField != null))
      {
        a_NewXmlNode.Attributes.Append(AppendXmlAttribute(a_ParentDocument, "CheckIfNegativeCheckBoxField", this.CheckIfNegativeCheckBoxField));
      }

      if (this.TrackSumID != "")
      {
        a_NewXmlNode.Attributes.Append(AppendXmlAttribute(a_ParentDocument, "ID", this.TrackSumID));
      }

      // The FieldsToTrack attribute is always written, even when empty, and ProcessXmlAttribute
      // reads it back through AddFieldsToTrackData.
      a_NewXmlNode.Attributes.Append(AppendXmlAttribute(a_ParentDocument, "FieldsToTrack", this.GetFieldsToTrackAsSingleString()));
      return true;
    }

    internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
    {
      if (base.ValidateAttributes(a_ReportEngine, a_FutureParentCommand) == false)
      {
        return false;
      }

      // Setup an edit control handler for when an edit control gets deactivated...
      a_ReportEngine.OnPostFormLoad += new ReportEngine.OnPostFormLoadHandler(this.ReportEngine_OnPostFormLoad);
      a_ReportEngine.OnLeaveField += this.FieldNode_OnLeaveAndChanged;

      return true;
    }

    internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
    {
      if (base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute) == false)
      {
        return false;
      }
      switch (a_XmlAttribute.LocalName)
      {
        case "SumField":
          this.SumField = a_XmlAttribute.Value;
          break;
        case "AbsSumField":
          this.AbsSumField = a_XmlAttribute.Value;
          break;
        case "CheckIfPositiveCheckBoxField":
          this.CheckIfPositiveCheckBoxField = a_XmlAttribute.Value;
          break;
        case "CheckIfNegativeCheckBoxField":
          this.CheckIfNegativeCheckBoxField = a_XmlAttribute.Value;
          break;
        case "ID":
          this.TrackSumID = a_XmlAttribute.Value;
          break;
        case "FieldsToTrack":
          // Returns false for a null value, but that result is ignored and parsing goes on.
          this.AddFieldsToTrackData(a_XmlAttribute.Value);
          break;
      } // End of switch
      return true;
    }


    protected override bool PostValidateSubCommands(XmlNode a_Node)
    {
      // Registers the tracked fields with the sum field through FinishFieldSetup before the node
      // is stored. If setup fails, m_SumFieldNode is left unset.
      if (this.Structure_ID_Exists(this.SumField) == true)
      {
        if (this.FormCommand.FindCommandInCache(this.SumField) is EditCommand)
        {
          // If there are valid fields to track in the field descriptor list, add the
          // whole list of fields to track to have the sum field's formatting track them.
          // When ANY of these fields have a mouse up, the sum field edit node will be updated due to
          // previously adding this TrackSum object to the list of ones to keep updated.
          // When a tracked field has a Mouse Down, a clone of this TrackSum is made and passed into NavigationSaveConsideration...
          if (!this.FormCommand.FinishFieldSetup((EditCommand)(this.FormCommand.FindCommandInCache(this.SumField)),
            this.GetFieldsToTrack()))
          {
            return false;
          }
          // Record the sumfield with this track sum so that they can see each other
          m_SumFieldNode = (EditCommand)this.FormCommand.FindCommandInCache(this.SumField);
        }
        else
        {
          // Found this command, but it is not an edit command and must be an edit box for this command to work.
          return CurrentErrorStatisticsInstance.LogErrorEncounteredDuringEngineRun(
            "The \"SumField\" field usually refers to an EditCommand.  " +
            this.SumField + " is not an EditCommand, and is being ignored."); // Error Encountered
        }
      }
      else
      {
        // An unresolved name that is not null returns the logged error result, and the remaining
        // fields are not checked.
        if (this.SumField != null)
        {
          return CurrentErrorStatisticsInstance.LogErrorEncounteredDuringEngineRun("\"" + SumField + "\" is being ignored, as the field which was referenced does not exist in the current form."); // Error Encountered
        }
      }


      if (this.Structure_ID_Exists(this.AbsSumField) == true)
      {
        if (this.FormCommand.FindCommandInCache(this.AbsSumField) is EditCommand)
        {
          // If there are valid fields to track in the field descriptor list, add the
          // whole list of fields to track to have the sum field's formatting track them.
          // When ANY of these fields have a mouse up, the sum field edit node will be updated due to
          // previously adding this TrackSum object to the list of ones to keep updated.
          // When a tracked field has a Mouse Down, a clone of this TrackSum is made and passed into NavigationSaveConsideration...
          if (!this.FormCommand.FinishFieldSetup((EditCommand)(this.FormCommand.FindCommandInCache(this.AbsSumField)),
            this.GetFieldsToTrack()))
          {
            return false;
          }
          // Record the sumfield with this track sum so that they can see each other
          m_AbsSumFieldNode = (EditCommand)this.FormCommand.FindCommandInCache(this.AbsSumField);
        }
        else
        {
          // Found this command, but it is not an edit command and must be an edit box for this command to work.
          return CurrentErrorStatisticsInstance.LogErrorEncounteredDuringEngineRun(
            "The \"AbsSumField\" field usually refers to an EditCommand.  " +
            this.AbsSumField + " is not an EditCommand, and is being ignored."); // Error Encountered
        }
      }
      else
      {
        if (this.AbsSumField != null)
        {
          return CurrentErrorStatisticsInstance.LogErrorEncounteredDuringEngineRun("\"" + AbsSumField + "\" is being ignored, as the field which was referenced does not exist in the current form."); // Error Encountered
        }
      }

      if (this.Structure_ID_Exists(this.CheckIfPositiveCheckBoxField) == true)
      {
        if (this.FormCommand.FindCommandInCache(this.CheckIfPositiveCheckBoxField) is BoolCommand)
        {
          // The check box fields are only resolved, not registered for tracking, because
          // RefreshTrackSum only copies their values.
          m_CheckIfPositiveCheckBoxFieldNode = (BoolCommand)this.FormCommand.FindCommandInCache(this.CheckIfPositiveCheckBoxField);
        }
        else
        {
          // Found this command, but it is not a check box command and must be a check box for this command to work.
          return CurrentErrorStatisticsInstance.LogErrorEncounteredDuringEngineRun(
            "The \"CheckIfPositiveCheckBoxField\" field usually refers to a CheckBoxCommand.  " +
            this.CheckIfPositiveCheckBoxField + " is not a CheckBoxCommand, and is being ignored."); // Error Encountered
        }
      }
      else
      {
        if (this.CheckIfPositiveCheckBoxField != null)
        {
          return CurrentErrorStatisticsInstance.LogErrorEncounteredDuringEngineRun("\"" + CheckIfPositiveCheckBoxField + "\" is being ignored, as the check box which was referenced does not exist in the current form."); // Error Encountered
        }
      }


      if (this.Structure_ID_Exists(this.CheckIfNegativeCheckBoxField) == true)
      {
        if (this.FormCommand.FindCommandInCache(this.CheckIfNegativeCheckBoxField) is BoolCommand)
        {
          m_CheckIfNegativeCheckBoxFieldNode = (BoolCommand)this.FormCommand.FindCommandInCache(this.CheckIfNegativeCheckBoxField);
        }
        else
        {
          // Found this command, but it is not a check box command and must be a check box for this command to work.
          return CurrentErrorStatisticsInstance.LogErrorEncounteredDuringEngineRun(
            "The \"CheckIfNegativeCheckBoxField\" field usually refers to a CheckBoxCommand.  " +
            this.CheckIfNegativeCheckBoxField + " is not a CheckBoxCommand, and is being ignored."); // Error Encountered
        }
      }
      else
      {
        if (this.CheckIfNegativeCheckBoxField != null)
        {
          return CurrentErrorStatisticsInstance.LogErrorEncounteredDuringEngineRun("\"" + CheckIfNegativeCheckBoxField + "\" is being ignored, as the check box which was referenced does not exist in the current form."); // Error Encountered
        }
      }
      return true;
    }

    #endregion

    #region Event Handlers

    public void ReportEngine_OnPostFormLoad(ref bool ar_bRanOk, FormCommand a_FormCommand)
    {
      ar_bRanOk = true;
      // Setup an event handlers to deal with changes being made to one of the "tracked" fields...
      foreach (string strFieldName in this.GetFieldsToTrack())
      {
        // A direct cast: if the cached command is not a BaseFieldCommand, this throws instead of
        // skipping the field.
        BaseFieldCommand TrackedFieldEditNodeInstance = (BaseFieldCommand)a_FormCommand.FindCommandInCache(strFieldName);

        if (TrackedFieldEditNodeInstance != null)
        {
          // Record the observer for this TrackSumCommand's BaseFieldCommand.
          m_dcFieldsToTrack[strFieldName] = TrackedFieldEditNodeInstance;
          // The engine's OnLeaveField (subscribed in ValidateAttributes) recalculates the Sum when any of the above fields lose focus changed.
        }
      } // End of foreach strFieldName
    }

    public void FieldNode_OnLeaveAndChanged(EngineNavigation a_Navigation, BaseFieldCommand a_FieldNode, bool a_bModified)
    {
      // E.G. This TrackSumCommand's parent's formInstance is the one that contains both the sum fields and the tracked fields, etc.
      if (a_bModified && m_dcFieldsToTrack != null && a_FieldNode != null && a_FieldNode.FieldName != null && m_dcFieldsToTrack.ContainsKey(a_FieldNode.FieldName))
        this.RefreshTrackSum(a_Navigation, this.TrackSumID, true);
    }


    #endregion // Event Handlers

    public string TrackSumID { get; set; }

    public string SumField { get; set; }

    public string AbsSumField { get; set; }

    public string CheckIfPositiveCheckBoxField { get; set; }

    public string CheckIfNegativeCheckBoxField { get; set; }

    #region Clean Up Operations

    protected override void UnloadCommandHelper()
    {
      // Everything is set to null, so any later call on this command throws.
      m_lsFieldsToTrackAsTyped = null;
      m_dcFieldsToTrack = null;
      m_strFieldsToTrackAsSingleStringBuffer = null;
      m_dcFieldTrackDataByFieldName = null;
      m_SumFieldNode = null;
      m_AbsSumFieldNode = null;
      m_CheckIfPositiveCheckBoxFieldNode = null;
      m_CheckIfNegativeCheckBoxFieldNode = null;

      base.UnloadCommandHelper();
    }
    #endregion

  }
}
