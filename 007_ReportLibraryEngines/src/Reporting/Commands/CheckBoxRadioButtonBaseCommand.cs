/*
 * Manages the check state and field groups that check-box and radio-button report fields share.
 * The check is stored as a character in the render control's Checked property: '\0' means
 * unticked, 'X' is what ToggleCheck sets, and '-' is handed to the base class when the value is
 * read as a string. Every SetCheck overload ends in the five-argument SetCheck. That method may
 * flip linked partner controls, writes the character, can ask each loaded group member to run
 * UpdateGroup, and then re-runs expressions and invalidates. Group work only happens once the
 * owning form's page flow control reports IsLoaded, which is why ReportEngine_OnPostFormLoad calls
 * UpdateGroup.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

using System.Diagnostics;
using System.Xml.XPath;

using eldefen.Common;
using RLB = ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public abstract partial class CheckBoxRadioButtonBaseCommand : BaseFieldCommand
    {
        /// <summary>
        /// Maps a group name to its FieldGroup for every group this field takes part in. It stays
        /// null until a group is first added, and when it is null or empty UpdateGroup simply makes
        /// the control editable and enabled.
        /// </summary>
        private Dictionary<string, RLB.FieldGroup> m_dcFieldGroupsByName;
        private string m_strFontName;
        /// <summary>
        /// These are nullable backing stores, and the HorzAlign and VertAlign getters cast them to
        /// the plain enum, so reading either before it has been set throws
        /// InvalidOperationException.
        /// </summary>
        private HorzAligns? m_HorzAlign;
        private VertAligns? m_vertAlign;
        /// <summary>
        /// Only the private setter writes this, and UpdateGroup uses it on the other loaded members
        /// of a group after one member was clicked to a value.
        /// </summary>
        private string m_strGroupName;
        /// <summary>
        /// Set outside this class. UpdateGroup treats a member with this flag and a non-'\0' check
        /// as the group's chosen value, then clears the flag on every loaded member.
        /// </summary>
        private bool m_bMouseWasDown;

        public CheckBoxRadioButtonBaseCommand()
        {
        }

        public override bool Selectable
        {
            get
            {
                return false;
            }
        }

        public Dictionary<string, RLB.FieldGroup> FieldGroupsByName
        {
            get
            {
                return this.m_dcFieldGroupsByName;
            }
            set
            {
                this.m_dcFieldGroupsByName = value;
            }
        }

        public string FontName
        {
            get
            {
                return this.m_strFontName;
            }
            set
            {
                this.m_strFontName = value;
            }
        }

        internal override byte RenderLayer
        {
            get { return 0; }
        }

        /// <summary>
        /// A new empty list is returned on each call, so no sub-command type is accepted under this
        /// command.
        /// </summary>
        internal override ThreadSafeList<Type> AllowedSubCommandTypes
        {
            get { return new ThreadSafeList<Type>(); }
        }

        public HorzAligns HorzAlign
        {
            get
            {
                return (HorzAligns)(this.m_HorzAlign);
            }
            set
            {
                this.m_HorzAlign = value;
            }
        }

        public VertAligns VertAlign
        {
            get
            {
                return (VertAligns)(this.m_vertAlign);
            }
            set
            {
                this.m_vertAlign = value;
            }
        }

        public string GroupName
        {
            get
            {
                return this.m_strGroupName;
            }
            private set
            {
                this.m_strGroupName = value;
            }
        }

        public override string Text
        {
            get
            {
                // The text lives on the render control, so RenderControl must already exist and be
                // a BaseControl.
                RLB.BaseControl bcRadioButton = (RLB.BaseControl)this.RenderControl;
                return (bcRadioButton.Text);
            }

            set
            {
                RLB.BaseControl bcRadioButton = (RLB.BaseControl)this.RenderControl;
                // Null is stored as "" so the control text is never set to null.
                if (value == null) value = "";

                if (bcRadioButton.Text.Length == 0 && this.ExportElement != null
                    && this.ExportElement.Text != null && this.ExportElement.Text.Length > 0)
                {
                    // Initial population from protected text in export element.
                    bcRadioButton.Text = this.ExportElement.Text;
                }

                // Whatever was first copied from the export element, the given value is what the
                // control finally holds.
                bcRadioButton.Text = value;
            }
        }

        public override void Undo(DataValues.UndoItem a_UndoItem)
        {
            // The base undo runs first. The control text is then restored only when the undo item
            // carries a previous text, so a null PreviousTextValue leaves the text unchanged.
            base.Undo(a_UndoItem);

            RLB.BaseControl bcRadioButton = (RLB.BaseControl)this.RenderControl;
            if (a_UndoItem.PreviousTextValue != null)
            {
                bcRadioButton.Text = a_UndoItem.PreviousTextValue;
            }
        }

        /// <summary>
        /// Returns the raw check character, which is '\0' when unticked.
        /// </summary>
        public char GetCheck()
        {
            RLB.CheckBoxRadioButtonBaseControl crbbc = (RLB.CheckBoxRadioButtonBaseControl)this.RenderControl;
            return (crbbc.Checked);
        }

        /// <summary>
        /// '\0' becomes 'X', and any other character, '-' included, becomes '\0'; for example, a
        /// field holding 'Y' toggles to unticked. The change counts as data entry but goes through
        /// the four-argument SetCheck, which sends no group change notices.
        /// </summary>
        public bool ToggleCheck(EngineNavigation a_Navigation, bool a_bSpaceBarAction)
        {
            RLB.CheckBoxRadioButtonBaseControl crbbc = (RLB.CheckBoxRadioButtonBaseControl)this.RenderControl;
            char cCheck;
            if (crbbc.Checked == '\0')
            {
                cCheck = 'X';
            }
            else
            {
                cCheck = '\0';
            }

            return (this.SetCheck(a_Navigation, cCheck, true, a_bSpaceBarAction));
        }

        /// <summary>
        /// A '\0' check (unticked) gives null when empty or false counts as null, else "", which
        /// SetFieldDataValueFromString reads back as unticked. A '-' check is handled by the base
        /// class. Any other character is returned as a one-character string.
        /// </summary>
        public override string GetFieldDataValueAsString(bool a_bEmptyOrFalseIsNull)
        {
            RLB.CheckBoxRadioButtonBaseControl crbbc = (RLB.CheckBoxRadioButtonBaseControl)this.RenderControl;
            if (crbbc.Checked == '\0')
            {
                return a_bEmptyOrFalseIsNull ? null : "";
            }
            else if (crbbc.Checked == '-')
            {
                return base.GetFieldDataValueAsString(a_bEmptyOrFalseIsNull);
            }
            else
            {
                return crbbc.Checked.ToString();
            }
        }

        /// <summary>
        /// Only the first character is kept: "Yes" sets 'Y', "X" sets 'X', and null or "" sets
        /// '\0'. The call goes through the public SetCheck, so it is not treated as data entry and
        /// group members are notified.
        /// </summary>
        public override bool SetFieldDataValueFromString(EngineNavigation a_Navigation, string a_strValue)
        {
            if (a_strValue != null && a_strValue.Length > 0)
            {
                return (this.SetCheck(a_Navigation, a_strValue[0], false));
            }
            else
            {
                return (this.SetCheck(a_Navigation, '\0', false));
            }
        }

        public override bool RequiresSizeDimensions
        {
            get { return false; }
        }

        internal bool MouseWasDown
        {
            get
            {
                return (this.m_bMouseWasDown);
            }
            set
            {
                this.m_bMouseWasDown = value;
            }
        }

        #region FieldGroup Controls
        /// <summary>
        /// Creates the map on first use. A name that is already present is left alone and gives
        /// false; a new name gets an empty FieldGroup and gives true.
        /// </summary>
        public bool AddFieldGroup(string a_strFieldGroupName)
        {
            if (this.m_dcFieldGroupsByName == null)
            {
                this.m_dcFieldGroupsByName = new Dictionary<string, Engines.Reporting.FieldGroup>();
            }

            if (!(this.m_dcFieldGroupsByName.ContainsKey(a_strFieldGroupName)))
            {
                this.m_dcFieldGroupsByName.Add(a_strFieldGroupName, new RLB.FieldGroup());
                return (true);
            }
            else
            {
                return (false);
            }
        }

        /// <summary>
        /// The invalidation runs before the removal, even when no group of that name exists, and
        /// the result is then false. The map must already exist.
        /// </summary>
        public bool RemoveFieldGroup(string a_strFieldGroupName)
        {
            InvalidateForDataChaged(); // not a true data change, but the group list changes
            return (this.m_dcFieldGroupsByName.Remove(a_strFieldGroupName));
        }
        /// <summary>
        /// Behaves the same as passing a null field name.
        /// </summary>
        public bool AddFieldToFieldGroup(string a_strFieldGroupName)
        {
            return this.AddFieldToFieldGroup(a_strFieldGroupName, null);
        }
        /// <summary>
        /// With a null field name, this field is registered under its own name, or under a
        /// generated name if it has none yet. With a named field, that field's members of the same
        /// group are copied into this field's group, each new member that is loaded is refreshed, and the named
        /// field is expected to hold a group of this name already.
        /// </summary>
        public bool AddFieldToFieldGroup(string a_strFieldGroupName, string a_strFieldName)
        {
            if (this.m_dcFieldGroupsByName == null)
            {
                this.m_dcFieldGroupsByName = new Dictionary<string, Engines.Reporting.FieldGroup>();
            }

            RLB.FieldGroup fgFieldGroup;
            // Finds this field's group of the given name or creates it, so the later steps always
            // have a group to fill.
            if (!(this.m_dcFieldGroupsByName.TryGetValue(a_strFieldGroupName, out fgFieldGroup)))
            {
                fgFieldGroup = new RLB.FieldGroup();
                this.m_dcFieldGroupsByName.Add(a_strFieldGroupName, fgFieldGroup);
            }

            string strNewFieldName = a_strFieldName;
            System.Diagnostics.Debug.Assert(!(fgFieldGroup.TargetFieldNames.ContainsKey(strNewFieldName)));

            // With no field name given, these two paths only pick a name and return true. The name
            // is generated when this field has none yet, otherwise it is this field's own
            // FieldName.
            if (strNewFieldName == null && this.FieldName == null)
            {
                strNewFieldName = base.generateFieldName();
            }
            else if (strNewFieldName == null)
            {
                strNewFieldName = this.FieldName;
            }
            else
            {

                // The named field must be found as a check-box or radio-button command. If it is
                // not found, nothing is copied and the result is still true.
                CheckBoxRadioButtonBaseCommand crbbcNewCommand = (CheckBoxRadioButtonBaseCommand)this.FindCommandByFieldName(a_strFieldName, typeof(CheckBoxRadioButtonBaseCommand));
                if (crbbcNewCommand != null)
                {
                    // The named field must already hold a group of this name, because the
                    // dictionary indexer throws KeyNotFoundException when the key is missing.
                    System.Collections.ObjectModel.ReadOnlyCollection<string> newFieldNames = crbbcNewCommand.m_dcFieldGroupsByName[a_strFieldGroupName].TargetFieldNames.Keys;
                    foreach (string strFieldName in newFieldNames)
                    {
                        BaseControl bcControl = this.FindControlByFieldName(strFieldName, typeof(CheckBoxRadioButtonBaseControl));
                        // A member that is not loaded has no control: it is listed but not refreshed.
                        CheckBoxRadioButtonBaseCommand crbbcCommand = (bcControl != null) ? (CheckBoxRadioButtonBaseCommand)bcControl.ReportCommand : null;

                        // Names already listed are skipped, so repeated calls never duplicate a
                        // member or refresh it twice.
                        if (!(fgFieldGroup.TargetFieldNames.ContainsKey(strFieldName)))
                        {
                            // Only the key matters here; the value stored with it is null.
                            fgFieldGroup.TargetFieldNames.Add(strFieldName, null);

                            if (crbbcCommand != null)
                            {
                                crbbcCommand.UpdateGroup();
                            }
                        }
                    }

                    return (true);
                }
            }

            return (true);
        }

        public bool RemoveFieldFromFieldGroup(string a_strFieldGroupName, string a_strFieldName)
        {
            // The indexer throws when this field has no group of that name.
            RLB.FieldGroup fgFieldGroup = this.m_dcFieldGroupsByName[a_strFieldGroupName];
            if (fgFieldGroup.TargetFieldNames.ContainsKey(a_strFieldName))
            {
                // Work happens only when the name is listed in this field's group and its command
                // can be found; otherwise the result is false.
                CheckBoxRadioButtonBaseCommand crbbcTargetCommand = (CheckBoxRadioButtonBaseCommand)this.FindCommandByFieldName(a_strFieldName, typeof(CheckBoxRadioButtonBaseCommand));
                if (crbbcTargetCommand != null)
                {
                    // First remove myself from remote control field group list.
                    fgFieldGroup = crbbcTargetCommand.m_dcFieldGroupsByName[a_strFieldGroupName];
                    // Only the target's list is edited: this field's name is removed there, and
                    // the target re-evaluates its group state. The target stays listed in this
                    // field's own group.
                    if (fgFieldGroup.TargetFieldNames.ContainsKey(this.FieldName))
                    {
                        fgFieldGroup.TargetFieldNames.Remove(this.FieldName);

                        crbbcTargetCommand.UpdateGroup();
                    }

                    // Returns true even when this field was not listed in the target's group.
                    return (true);
                }
            }

            return (false);
        }
        #endregion

        /// <summary>
        /// The public entry point: the change is not a space-bar change, and change notices are
        /// sent.
        /// </summary>
        public override bool SetCheck(EngineNavigation a_Navigation, char a_cCheckValue, bool a_bDataEntryChange)
        {
            return this.SetCheck(a_Navigation, a_cCheckValue, a_bDataEntryChange, false, true);
        }

        /// <summary>
        /// Used by ToggleCheck; change notices are off on this path.
        /// </summary>
        protected bool SetCheck(EngineNavigation a_Navigation, char a_cCheckValue, bool a_bDataEntryChange, bool a_bWasCheckedWithSpaceBar)
        {
            return this.SetCheck(a_Navigation, a_cCheckValue, a_bDataEntryChange, a_bWasCheckedWithSpaceBar, false);
        }

        /// <summary>
        /// Uses the same first-character rule as SetFieldDataValueFromString, so a null or empty
        /// shared value unticks the field.
        /// </summary>
        protected override bool SetFromSharedValueHelper(EngineNavigation a_Navigation, SharedValue a_SharedValue)
        {
            // Call simple set check.  We are only synching check value here.  Nothing fancy.
            string strCheckValue = a_SharedValue.Value;
            if (strCheckValue != null && strCheckValue.Length > 0)
            {
                return (this.SetCheck(a_Navigation, strCheckValue[0], false));
            }

            return (this.SetCheck(a_Navigation, '\0', false));
        }

        protected bool SetCheck(EngineNavigation a_Navigation, char a_cCheckValue, bool a_bDataEntryChange, bool a_bWasCheckedWithSpaceBar, bool a_bSendChangeNotices)
        {
            RLB.CheckBoxRadioButtonBaseControl crbbcControl = (RLB.CheckBoxRadioButtonBaseControl)this.RenderControl;
            char cPreviousCheckValue = crbbcControl.Checked;
            // Setting the same character returns true at once, so no linked controls, notices,
            // expression runs or invalidation take place.
            if (cPreviousCheckValue == a_cCheckValue)
            {
                return (true);
            }

            FormCommand fcMyForm = this.FindOwningFormForControl();
            LinkedAssignments laAssignments;

            // Linked controls are looked up only when the owning form exists and its page flow
            // control is loaded.
            if (fcMyForm != null && ((RLB.BasePageFlowControl)(fcMyForm.RenderControl)).IsLoaded)
            {
                laAssignments = ((RLB.PageFlowControl)(fcMyForm.RenderControl)).LinkedAssignments;

                // Linked partners apply only to data entry that did not come from the space bar,
                // and a field name is needed to build the lookup key.
                if (a_bDataEntryChange && !(a_bWasCheckedWithSpaceBar) && laAssignments != null && this.FieldName != null)
                {
                    // The partner for the old value is found by putting the previous check
                    // character in front of this field's name, and that partner is unticked. Then
                    // the partner keyed by the new character is ticked. For example, a field named
                    // "Cond" going from 'A' to 'B' unticks "ACond" and ticks "BCond". Both calls
                    // count as data entry, so each partner runs its own linked lookup in turn.
                    RLB.BaseControl bcControl = laAssignments.GetControlByFieldName(cPreviousCheckValue.ToString() + this.FieldName);
                    if (bcControl != null)
                    {
                        ((CheckBoxRadioButtonBaseCommand)(bcControl.ReportCommand)).SetCheck(null, '\0', true);
                    }

                    bcControl = laAssignments.GetControlByFieldName(a_cCheckValue.ToString() + this.FieldName);
                    if (bcControl != null)
                    {
                        ((CheckBoxRadioButtonBaseCommand)(bcControl.ReportCommand)).SetCheck(null, 'X', true);
                    }
                }
            }

            crbbcControl.Checked = a_cCheckValue;

            // Group notices go out only when this field belongs to at least one group and the
            // caller asked for them.
            if (this.m_dcFieldGroupsByName != null && this.m_dcFieldGroupsByName.Count > 0 && a_bSendChangeNotices)
            {
                fcMyForm = this.FindOwningFormForControl();
                if (fcMyForm != null && ((RLB.BasePageFlowControl)(fcMyForm.RenderControl)).IsLoaded)
                {

                    // Holds the names already updated in this pass, so a member listed in several
                    // groups gets a single UpdateGroup call.
                    List<string> lstFieldNames = new List<string>();
                    laAssignments = ((RLB.PageFlowControl)(fcMyForm.RenderControl)).LinkedAssignments;
                    if (laAssignments != null)
                    {
                        foreach (string strFieldGroupName in this.m_dcFieldGroupsByName.Keys)
                        {

                            // Get my group
                            RLB.FieldGroup fgFieldGroup = this.m_dcFieldGroupsByName[strFieldGroupName];

                            foreach (string strFieldName in fgFieldGroup.TargetFieldNames.Keys)
                            {
                                Debug.Assert(!(lstFieldNames.Contains(strFieldName)));
                                if (!(lstFieldNames.Contains(strFieldName)))
                                {
                                    RLB.BaseControl bcTarget = laAssignments.GetControlByFieldName(strFieldName);
                                    if (bcTarget != null)
                                    {
                                        CheckBoxRadioButtonBaseCommand crbbcTarget = (CheckBoxRadioButtonBaseCommand)(bcTarget.ReportCommand);
                                        // An exception from one member is written to the console
                                        // so that the remaining members still get updated.
                                        try
                                        {
                                            crbbcTarget.UpdateGroup();
                                        }
                                        catch (Exception _Ex)
                                        {
                                            Console.WriteLine(_Ex);
                                        }

                                        // Only members that have a loaded control are recorded.
                                        lstFieldNames.Add(strFieldName);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // This runs for every real change, with or without notices: expressions are forced and
            // the field is invalidated.
            this.ProcessCommandExpressionsForced(null);
            this.InvalidateForDataChaged();

            return (true);
        }

        #region XML methods
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
        {
            // no attributes yet, but if we don't call base no base commands will be parsed
            return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
        }

        internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
        {
            // No text must exist
            if ((this.Text != null) && (this.Text.Length > 0))
            {
                this.ReportLoader.OnParseError("Check Boxes and Radio Buttons Commands do not support a Text property different from " + CharKeys.SPACE + " (space).");
                this.ReportLoader.OnParseCommandInvalid();
                return (false);
            }

            return (base.ValidateAttributes(a_ReportEngine, a_FutureParentCommand));
        }
        #endregion

        #region FieldGroup Controls
        /// <summary>
        /// With no groups, or when the form is not loaded, the result is this control's own
        /// ReadOnly. With a loaded form, the result is true if this control is read-only. Otherwise
        /// it is false as soon as any loaded member of any group is writable, and true when every
        /// loaded member is read-only or none is loaded.
        /// </summary>
        internal bool IsGroupReadOnly()
        {
            RLB.CheckBoxRadioButtonBaseControl crbbcControl = (RLB.CheckBoxRadioButtonBaseControl)this.RenderControl;
            if (this.m_dcFieldGroupsByName == null || this.m_dcFieldGroupsByName.Count == 0)
            {
                return (crbbcControl.ReadOnly);
            }

            FormCommand fcMyForm = this.FindOwningFormForControl();
            if (fcMyForm != null && ((RLB.PageFlowControl)(fcMyForm.RenderControl)).IsLoaded)
            {
                if (crbbcControl.ReadOnly)
                {
                    return (true);
                }
                else
                {
                    RLB.BaseControl bcControl = null;
                    ReportLibrary.Engines.Reporting.LinkedAssignments laAssignments = ((RLB.PageFlowControl)(fcMyForm.RenderControl)).LinkedAssignments;

                    foreach (string strFieldGroupName in this.m_dcFieldGroupsByName.Keys)
                    {
                        RLB.FieldGroup fgFieldGroup = this.m_dcFieldGroupsByName[strFieldGroupName];

                        foreach (string strFieldName in fgFieldGroup.TargetFieldNames.Keys)
                        {
                            bcControl = laAssignments.GetControlByFieldName(strFieldName);

                            if (bcControl != null)
                            {
                                crbbcControl = (RLB.CheckBoxRadioButtonBaseControl)bcControl;
                                if (!(crbbcControl.ReadOnly))
                                {
                                    return (false);
                                }
                            }
                        }
                    }

                    return (true);
                }
            }

            return (crbbcControl.ReadOnly);
        }

        /// <summary>
        /// Asks every loaded member of each group to run UpdateGroup. It does nothing when there
        /// are no groups or before the form is loaded.
        /// </summary>
        private void SetFieldGroupsReadOnly()
        {
            if (this.m_dcFieldGroupsByName == null || this.m_dcFieldGroupsByName.Count == 0)
            {
                return;
            }

            FormCommand fcMyForm = this.FindOwningFormForControl();
            LinkedAssignments laAssignments;

            if (fcMyForm != null && ((RLB.PageFlowControl)(fcMyForm.RenderControl)).IsLoaded)
            {
                laAssignments = ((RLB.PageFlowControl)(fcMyForm.RenderControl)).LinkedAssignments;
                if (laAssignments != null)
                {
                    RLB.FieldGroup fgFieldGroup;

                    foreach (string strFieldGroupName in this.m_dcFieldGroupsByName.Keys)
                    {
                        // Get my group
                        fgFieldGroup = this.m_dcFieldGroupsByName[strFieldGroupName];

                        foreach (string strFieldName in fgFieldGroup.TargetFieldNames.Keys)
                        {
                            RLB.BaseControl bcTarget = laAssignments.GetControlByFieldName(strFieldName);
                            if (bcTarget != null)
                            {
                                CheckBoxRadioButtonBaseCommand crbbcTarget = (CheckBoxRadioButtonBaseCommand)(bcTarget.ReportCommand);
                                crbbcTarget.UpdateGroup();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This functions should not navigate to the next control to prevent for example hitting space and change the editing program unexpectably
        /// </summary>
        public void UpdateGroup()
        {
            RLB.CheckBoxRadioButtonBaseControl crbbcControl = (RLB.CheckBoxRadioButtonBaseControl)this.RenderControl;
            // A field without groups is always made editable and enabled.
            if (this.m_dcFieldGroupsByName == null || this.m_dcFieldGroupsByName.Count == 0)
            {
                crbbcControl.ReadOnly = false;
                crbbcControl.Enabled = true;
                return;
            }

            FormCommand fcMyForm = this.FindOwningFormForControl();
            LinkedAssignments laAssignments;

            if (fcMyForm != null && ((RLB.PageFlowControl)(fcMyForm.RenderControl)).IsLoaded)
            {
                laAssignments = ((RLB.PageFlowControl)(fcMyForm.RenderControl)).LinkedAssignments;
                if (laAssignments != null)
                {
                    RLB.FieldGroup fgFieldGroup;

                    // bHasValue marks a member that was clicked to a non-'\0' check. bIsReadOnly
                    // and bReadOnlyFlagSet carry the read-only state of the latest loaded member
                    // seen in the current group.
                    bool bIsReadOnly = false;
                    bool bReadOnlyFlagSet = false;
                    bool bHasValue = false;

                    // Figure out what I should be
                    foreach (string strFieldGroupName in this.m_dcFieldGroupsByName.Keys)
                    {
                        // Get my group
                        fgFieldGroup = this.m_dcFieldGroupsByName[strFieldGroupName];

                        // The flag is reset for each group, so a group with no loaded member
                        // cannot keep the previous group's flag.
                        bReadOnlyFlagSet = false;
                        foreach (string strFieldName in fgFieldGroup.TargetFieldNames.Keys)
                        {
                            RLB.BaseControl bcTarget = laAssignments.GetControlByFieldName(strFieldName);
                            if (bcTarget != null)
                            {
                                CheckBoxRadioButtonBaseCommand crbbcTarget = (CheckBoxRadioButtonBaseCommand)(bcTarget.ReportCommand);
                                // A member counts as the chosen value only if it was clicked and
                                // is now ticked, and that ends the whole scan.
                                if (crbbcTarget.MouseWasDown && crbbcTarget.GetCheck() != '\0')
                                {
                                    bHasValue = true;
                                    bIsReadOnly = false;
                                    bReadOnlyFlagSet = false;
                                    break;
                                }
                                else if (!(bHasValue))
                                {
                                    // Without a chosen value, each loaded member overwrites the
                                    // state, so the last loaded member of the group decides.
                                    bIsReadOnly = crbbcTarget.RenderControl.ReadOnly;
                                    bReadOnlyFlagSet = true;
                                }
                            }

                            if (bHasValue)
                            {
                                break;
                            }
                        }

                        if (bHasValue)
                        {
                            break;
                        }
                        else if (bReadOnlyFlagSet)
                        {
                            break;
                        }
                    }

                    // With a chosen value, every loaded member across all groups gets the group
                    // name, except members that were clicked. For example, in group "G" with f1
                    // clicked and ticked and f2 not clicked, f2 gets GroupName "G", and then both
                    // flags are cleared.
                    if (bHasValue)
                    {
                        // I set my new default values
                        foreach (string strFieldGroupName in this.m_dcFieldGroupsByName.Keys)
                        {
                            // Get my group
                            fgFieldGroup = this.m_dcFieldGroupsByName[strFieldGroupName];

                            foreach (string strFieldName in fgFieldGroup.TargetFieldNames.Keys)
                            {
                                RLB.BaseControl bcTarget = laAssignments.GetControlByFieldName(strFieldName);
                                if (bcTarget != null)
                                {
                                    CheckBoxRadioButtonBaseCommand crbbcTarget = (CheckBoxRadioButtonBaseCommand)(bcTarget.ReportCommand);
                                    if (!(crbbcTarget.MouseWasDown))
                                    {
                                        // The default's current text is read before GroupName is
                                        // set and written back afterwards with ValueNoUndo, so the
                                        // default keeps the same text and no undo entry is
                                        // recorded.
                                        UndoableDataValue<string> udvFieldDefault = null;
                                        string strFieldDefaultValue = null;
                                        if (crbbcTarget.ExportElement != null && crbbcTarget.ExportElement.Default != null)
                                        {
                                            udvFieldDefault = crbbcTarget.ExportElement.Default;
                                            strFieldDefaultValue = udvFieldDefault.CurrentData;
                                        }

                                        crbbcTarget.GroupName = strFieldGroupName;

                                        if (udvFieldDefault != null && strFieldDefaultValue != null)
                                        {
                                            udvFieldDefault.ValueNoUndo = strFieldDefaultValue;
                                        }
                                    }

                                    // The flag is cleared for every loaded member, clicked or not,
                                    // so a click is only counted once.
                                    crbbcTarget.MouseWasDown = false;
                                }
                            }
                        }
                    }
                    else if (bReadOnlyFlagSet)
                    {
                        // There is no chosen value but a loaded member was seen, so this control
                        // copies that member's read-only state and is enabled exactly when it is
                        // not read-only.
                        if (crbbcControl.ReadOnly != bIsReadOnly)
                        {
                            crbbcControl.ReadOnly = bIsReadOnly;
                        }

                        crbbcControl.Enabled = !bIsReadOnly;
                    }
                    else
                    {
                        // No group had a loaded member, so the control is made editable and
                        // enabled.
                        crbbcControl.ReadOnly = false;
                        crbbcControl.Enabled = true;
                    }
                }
            }
        }
        #endregion

        protected override void UnloadCommandHelper()
        {

        }

        public void ReportEngine_OnPostFormLoad(ref bool ar_bRanOk, FormCommand a_FormCommand)
        {
            // The event fires for every form load, but only the form that owns this control
            // triggers UpdateGroup, which needs that form loaded to do its work.
            if (a_FormCommand.Equals(this.FindOwningFormForControl()))
            {
                this.UpdateGroup();
            }
        }
    }
}
