using System;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The rest of CheckBoxRadioButtonBaseCommand: its control (which holds the check), the form
    /// it belongs to, and the lookups of the other fields of its groups.
    /// </summary>
    public abstract partial class CheckBoxRadioButtonBaseCommand
    {
        private CheckBoxRadioButtonBaseControl m_RenderControl;
        private readonly FieldNameList m_TargetFieldNames = new FieldNameList();
        private readonly ReportLoader m_ReportLoader = new ReportLoader();

        /// <summary>The control showing the field; it holds the check character.</summary>
        public CheckBoxRadioButtonBaseControl RenderControl
        {
            get { return m_RenderControl ?? (m_RenderControl = new CheckBoxRadioButtonBaseControl(this)); }
        }

        /// <summary>The fields of this field's group (for a FieldGroup).</summary>
        public FieldNameList TargetFieldNames
        {
            get { return m_TargetFieldNames; }
        }

        /// <summary>How the field is exported; null when it has no export settings.</summary>
        public ExportElement ExportElement { get; set; }

        public ReportLoader ReportLoader
        {
            get { return m_ReportLoader; }
        }

        public FormCommand FindOwningFormForControl()
        {
            return FormCommand;
        }

        /// <summary>The check box or radio button of the form with that name and kind, or null.</summary>
        public BaseCommand FindCommandByFieldName(string a_strFieldName, Type a_Type)
        {
            BaseCommand bc;
            if (FormCommand == null || a_strFieldName == null || !FormCommand.FieldRelaxedNameList.TryGetValue(a_strFieldName, out bc))
                return null;
            return a_Type.IsInstanceOfType(bc) ? bc : null;
        }

        public BaseControl FindControlByFieldName(string a_strFieldName, Type a_ControlType)
        {
            CheckBoxRadioButtonBaseCommand crbbc = FindCommandByFieldName(a_strFieldName, typeof(CheckBoxRadioButtonBaseCommand)) as CheckBoxRadioButtonBaseCommand;
            return (crbbc != null && a_ControlType.IsInstanceOfType(crbbc.RenderControl)) ? crbbc.RenderControl : null;
        }

        /// <summary>
        /// Checks the field with the first character of the value (an empty value clears it);
        /// with change notices its group, shares and calculations follow. True when it changed.
        /// </summary>
        public override bool SetFieldDataValueFromString(EngineNavigation a_Navigation, string a_strValue, bool a_bSendChangeNotices)
        {
            char cCheck = string.IsNullOrEmpty(a_strValue) ? '\0' : a_strValue[0];
            if (RenderControl.Checked == cCheck)
                return false;
            SetCheck(a_Navigation, cCheck, a_bSendChangeNotices, false, a_bSendChangeNotices);
            if (a_bSendChangeNotices)
                FollowValueChange(a_Navigation);
            return true;
        }

        /// <summary>The field's member values depend on its check: they are worked out again.</summary>
        public void ProcessCommandExpressionsForced(EngineNavigation a_Navigation)
        {
            ChangeType |= ChangeTypes.Value;
        }

        /// <summary>The field is drawn again, and its page's cache rebuilt.</summary>
        public void InvalidateForDataChaged()
        {
            ChangeType |= ChangeTypes.Redraw;
            if (PageCommand != null)
                PageCommand.CacheDirty = true;
        }
    }
}
