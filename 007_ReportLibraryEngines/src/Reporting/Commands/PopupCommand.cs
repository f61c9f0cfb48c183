using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

using eldefen.Common.Library;

using ReportLibrary.Engines.Rendering;

using ReportLibrary.Properties;

#region DOCUMENTATION
/*
PopupCommand
This command acts as if it is a Form
*/
#endregion

namespace ReportLibrary.Engines.Reporting.Commands
{
    public class PopupCommand: BaseGraphicCommand, ILegacySupportCommand, IDisposable
    {
        #region variables

        private StringCollection m_scPopupOnFieldNames = new StringCollection();
        private String m_sPopupName = null;
        private bool m_bVisible = false;
        private bool m_bDoShowPopup = false;
        private FieldCollection m_Fields = null;
        private double m_dLastScale = 1;
        private bool m_bSubCommandHasSubCommands = false;
        private object m_clrBorderColor = Color.FromArgb(0, 0, 0, 0);
        private int m_nBorderWidth = 0;
        private String m_strActiveTrigger = null;
        private bool m_bUseExtendedNavigation = false;
        private List<String> m_strExNavFirstFields = new List<String>();
        private List<String> m_strExNavLastFields = new List<String>();
        private String m_strExNavNextField = null;
        private String m_strExNavPrevField = null;
        private String m_strExNavNextDnField = null;
        private String m_strExNavPrevUpField = null;
        private String m_strExNavNextTabField = null;
        private String m_strExNavPrevTabField = null;

        #endregion
        #region property implementation

        /// <summary>
        /// The EventCause used to trigger this command
        /// </summary>
        public ReportEngine.EventCauses EventCause
        {
            get;
            set;
        }

        public String ActiveTrigger
        {
            get
            {
                return m_strActiveTrigger;
            }
            set
            {
                m_strActiveTrigger = value;
            }
        }

        internal int BorderWidth
        {
            get
            {
                return m_nBorderWidth;
            }
            set
            {
                m_nBorderWidth = value;
            }
        }

        internal object BorderColor
        {
            get
            {
                return m_clrBorderColor;
            }
            set
            {
                m_clrBorderColor = value;
            }
        }

        internal String ExNavNextTabField
        {
            get
            {
                return m_strExNavNextTabField;
            }

            set
            {
                m_strExNavNextTabField = value;
            }
        }

        internal String ExNavPrevTabField
        {
            get
            {
                return m_strExNavPrevTabField;
            }

            set
            {
                m_strExNavPrevTabField = value;
            }
        }

        internal String ExNavPrevField
        {
            get
            {
                return m_strExNavPrevField;
            }

            set
            {
                m_strExNavPrevField = value;
            }
        }

        internal String ExNavNextField
        {
            get
            {
                return m_strExNavNextField;
            }

            set
            {
                m_strExNavNextField = value;
            }
        }

        internal String ExNavNextDnField
        {
            get
            {
                return m_strExNavNextDnField;
            }

            set
            {
                m_strExNavNextDnField = value;
            }
        }

        internal String ExNavPrevUpField
        {
            get
            {
                return m_strExNavPrevUpField;
            }

            set
            {
                m_strExNavPrevUpField = value;
            }
        }

        internal List<String> ExNavLastFields
        {
            get
            {
                return m_strExNavLastFields;
            }

            set
            {
                m_strExNavLastFields = value;
            }
        }

        internal List<String> ExNavFirstFields
        {
            get
            {
                return m_strExNavFirstFields;
            }
            set
            {
                m_strExNavFirstFields = value;
            }
        }

        public bool UseExtendedNavigation
        {
            get
            {
                return m_bUseExtendedNavigation;
            }
            set
            {
                m_bUseExtendedNavigation = value;
            }
        }

        #endregion
        #region not inherited properties

        public BaseCommand Command
        {
            get
            {
                return this;
            }
        }

        public double LastScale
        {
            get
            {
                return m_dLastScale;
            }
            set
            {
                m_dLastScale = value;
            }
        }

        public bool SubCommandHasSubCommands
        {
            get
            {
                return m_bSubCommandHasSubCommands;
            }
            private set
            {
                m_bSubCommandHasSubCommands = value;
            }
        }

        public String[] GetFieldNames()
        {
            return m_scPopupOnFieldNames.Cast<string>().ToArray();
        }
        #endregion
        #region properties

        public bool Visible
        {
            get
            {
                return (m_bVisible);
            }
            set
            {
                m_bVisible = value;
            }
        }

        public bool DoShowPopup
        {
            get
            {
                return m_bDoShowPopup;
            }
            set
            {
                m_bDoShowPopup = value;
            }
        }

        private static FieldCollection CreateFieldCollection()
        {
            return new FieldCollection();
        }

        public FieldCollection Fields
        {
            get
            {
                if (m_Fields == null)
                {
                    m_Fields = PopupCommand.CreateFieldCollection();
                }
                return m_Fields;
            }
            set
            {
                m_Fields = value;
            }
        }
        #endregion
        #region public methods

        public PopupCommand() : base()
        {
        }

        private void RefreshPopupOnFieldNamesMemberValue()
        {
            StringCollection clone = new StringCollection();
            foreach (string name in m_scPopupOnFieldNames)
                clone.Add(name);
            m_scPopupOnFieldNames = clone;
        }

        public bool HasFieldAsPopupTrigger(String a_strFieldName)
        {
            return (m_scPopupOnFieldNames.Contains(a_strFieldName));
        }

        public void AddFieldName(String a_strFieldName, bool a_bRefreshMemberValue)
        {
            //only add unique field-trigger field names
            if (m_scPopupOnFieldNames.Contains(a_strFieldName))
                return;

            m_scPopupOnFieldNames.Add(a_strFieldName);
            if (a_bRefreshMemberValue)
                RefreshPopupOnFieldNamesMemberValue();
        }

        public void AddFieldName(String a_strFieldName)
        {
            AddFieldName(a_strFieldName, true);
        }

        public void AddFieldNames(StringCollection a_scFieldNames, bool a_bRefreshMemberValue)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_scFieldNames);
#endif
            foreach (String strFieldName in a_scFieldNames)
                AddFieldName(strFieldName, false);

            if (a_bRefreshMemberValue)
                RefreshPopupOnFieldNamesMemberValue();

#if DEBUG
            Methods.EndMethod(bErrorOccured, a_bRefreshMemberValue);
#endif
        }

        public void AddFieldNames(StringCollection a_scFieldNames)
        {
            AddFieldNames(a_scFieldNames, true);
        }

        public void AddFieldNames(String[] a_strFieldNames, bool a_bRefreshMemberValue)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_strFieldNames);
#endif
            (from so in a_strFieldNames select so).ToList().ForEach(x => AddFieldName(x, false));
            if (a_bRefreshMemberValue)
                RefreshPopupOnFieldNamesMemberValue();

#if DEBUG
            Methods.EndMethod(bErrorOccured, a_bRefreshMemberValue);
#endif
        }

        public void AddFieldNames(String[] a_strFieldNames)
        {
            AddFieldNames(a_strFieldNames, true);
        }

        public void AddFieldNames(String a_strFieldNames, bool a_bRefreshMemberValue)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_strFieldNames);
#endif
            AddFieldName(a_strFieldNames, false);

            if (a_bRefreshMemberValue)
                RefreshPopupOnFieldNamesMemberValue();

#if DEBUG
            Methods.EndMethod(bErrorOccured, a_bRefreshMemberValue);
#endif
        }

        public void AddFieldNames(String a_strFieldNames)
        {
            AddFieldNames(a_strFieldNames, true);
        }

        public void RemoveFieldName(String a_strFieldName, bool a_bRefreshMemberValue)
        {
            if (m_scPopupOnFieldNames.Contains(a_strFieldName))
            {
                m_scPopupOnFieldNames.Remove(a_strFieldName);
                if (a_bRefreshMemberValue)
                    RefreshPopupOnFieldNamesMemberValue();
            }
        }

        public void RemoveFieldName(String a_strFieldName)
        {
            RemoveFieldName(a_strFieldName, true);
        }

        public void RemoveFieldNames(String[] a_strFieldNames, bool a_bRefreshMemberValue)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_strFieldNames);
#endif
            (from so in a_strFieldNames select so).ToList().ForEach(x => RemoveFieldName(x, false));
            if (a_bRefreshMemberValue)
                RefreshPopupOnFieldNamesMemberValue();

#if DEBUG
            Methods.EndMethod(bErrorOccured, a_bRefreshMemberValue);
#endif
        }

        public void RemoveFieldNames(String[] a_strFieldNames)
        {
            RemoveFieldNames(a_strFieldNames, true);
        }

        public void RemoveFieldNames(String a_strFieldNames, bool a_bRefreshMemberValue)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_strFieldNames);
#endif
            RemoveFieldName(a_strFieldNames, false);
            if (a_bRefreshMemberValue)
                RefreshPopupOnFieldNamesMemberValue();

#if DEBUG
            Methods.EndMethod(bErrorOccured, a_bRefreshMemberValue);
#endif
        }

        public void RemoveFieldNames(String a_strFieldNames)
        {
            RemoveFieldNames(a_strFieldNames, true);
        }

        public void ClearFieldNames(bool a_bRefreshMemberValue)
        {
            m_scPopupOnFieldNames.Clear();
            if (a_bRefreshMemberValue)
                RefreshPopupOnFieldNamesMemberValue();
        }

        public void ClearFieldNames()
        {
            ClearFieldNames(true);
        }

        #endregion
        #region method implementation


        public bool IsVisible(Guid a_gOwnerID)
        {
            if (!Visible)
                return false;

            // The popups shown on the page are kept in the order they opened; this popup is
            // visible when it is the last shown one, or lies above every later one that shows.
            return IsTopShownPopup();
        }

        public void ShowPopup(IDevice a_ParentDevice, string a_strFieldname, bool a_bClose)
        {
            System.Diagnostics.Debug.Assert(a_strFieldname != null);

            // The page keeps the popups it shows; closing takes this one off, opening puts it last.
            PageCommand page = this.PageCommand;
            if (page == null)
                return;
            page.VisiblePopups.Remove(this);
            if (!a_bClose)
                page.VisiblePopups.Add(this);
        }

        public bool PopupInAlertState()
        {
            if (!DoShowPopup)
                return false;

            return IsTopShownPopup();
        }
        #endregion
        #region base method implementation


        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}: Index:{1} {2}", GetType().Name, ((ILegacySupportCommand)this).LegacyCommandNumber, m_sPopupName);

            return sb.ToString();
        }

        protected override bool CommandToXmlNodeSaveParametersHelper(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode, XmlNode a_NewXmlNode, Hashtable a_htSkipValueNameList)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_ParentDocument, a_FutureParentXmlNode, a_NewXmlNode, a_htSkipValueNameList);
#endif
            //if we save this, then we need to add a section to reconstruct this value when we
            // regenerate this object.
            a_htSkipValueNameList.Add("Fields", true);

            if (m_Fields != null)
            {
                XmlNode xnTemp = a_ParentDocument.CreateElement("AddFields");
                foreach (BaseFieldCommand field in m_Fields.GetFieldsAsList())
                {
                    XmlElement xeField = a_ParentDocument.CreateElement("Field");
                    xeField.SetAttribute("name", field.FieldName ?? field.CommandName);
                    xnTemp.AppendChild(xeField);
                }
                if (xnTemp.HasChildNodes || xnTemp.Attributes.Count > 0)
                    a_NewXmlNode.AppendChild(xnTemp);
            }

#if DEBUG
            Methods.EndMethod(bErrorOccured, true);
#endif
            return true;
        }

        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
#endif
            bool bProcessed = false;

            switch (a_XmlAttribute.Name)
            {
                case "PopupOnFieldNames":
                    PopupOnFieldNames = a_XmlAttribute.Value;
                    break;
                case "PopupName":
                    PopupName = a_XmlAttribute.Value;
                    break;
                default:
                    bProcessed = base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
                    break;
            }

#if DEBUG
            Methods.EndMethod(bErrorOccured, bProcessed);
#endif

            return bProcessed;
        }

        #endregion

        #region property

        /// <summary>
        /// Comma-delimited names of the fields that trigger this popup
        /// </summary>
        public string PopupOnFieldNames
        {
            get
            {
                if (m_scPopupOnFieldNames == null)
                    return null;

                return string.Join(",", m_scPopupOnFieldNames.Cast<string>());
            }
            set
            {
                //need to parse this out and create a field collection
                if (String.IsNullOrEmpty(value))
                {
                    if (m_scPopupOnFieldNames != null)
                        m_scPopupOnFieldNames.Clear();
                    return;
                }

                AddFieldNames(value.Split(',').Select(n => n.Trim()).Where(n => n.Length > 0).ToArray());
            }
        }

        public string PopupName
        {
            get
            {
                return m_sPopupName;
            }
            set
            {
                m_sPopupName = value;
            }
        }

        #endregion

        #region ILegacySupportCommand Members

        /// <summary>
        /// The legacy command number, set through the interface
        /// </summary>
        public int LegacyCommandNumber
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// Which commands we are allowed to add as subcommands to this command
        /// </summary>
        static AlaFunc<ThreadSafeList<Type>> allowedSubCommandTypes_ValueCreator = () =>
            {
                ThreadSafeList<Type> tsltAllowedCommandTypes = new ThreadSafeList<Type>();

                tsltAllowedCommandTypes.Add(typeof(EditLineCommand));
                tsltAllowedCommandTypes.Add(typeof(PopupCommand));

                return tsltAllowedCommandTypes;
            };

        static eldefen.Common.Library.Lazy<ThreadSafeList<Type>> allowedSubCommandTypes = new eldefen.Common.Library.Lazy<ThreadSafeList<Type>>(allowedSubCommandTypes_ValueCreator);

        internal override ThreadSafeList<Type> AllowedSubCommandTypes { get { return allowedSubCommandTypes.Value; } }

        internal override ArrayList NotAllowedSubCommandTypes
        {
            get
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// We need to keep track if this has subcommands
        /// </summary>
        /// <param name="a_SubCommand"></param>
        /// <returns></returns>
        internal override bool AddSubCommandPostHelper(BaseCommand a_SubCommand)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_SubCommand);
#endif
            if (a_SubCommand is PopupCommand)
                SubCommandHasSubCommands = true;

#if DEBUG
            Methods.EndMethod(bErrorOccured, true);
#endif
            return true;
        }

        protected override bool PostRemoveSubCommand(BaseCommand a_SubCommand)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_SubCommand);
#endif

            //if there aren't any subcommmands, set this back to false
            if (SubCommands.ToList().TrueForAll(x => !(x is PopupCommand)))
                SubCommandHasSubCommands = false;

#if DEBUG
            Methods.EndMethod(bErrorOccured, true);
#endif
            return true;
        }

        internal void SetTriggerReadOnlyFields()
        {
            // Popups here hold no SetProperty sub-commands, so no trigger field was made read-only
            // and there is nothing to give back.
        }

        protected override void UnloadCommandHelper()
        {
            try
            {
                ClearPopupDevice();
                base.UnloadCommandHelper();
            }
            finally
            {
            }
        }

        internal override bool ValidateSubCommands(ReportEngine a_ReportEngine)
        {
            ReportEngine.OnPostFormLoad += ReportEngine_OnPostFormLoad;
            return base.ValidateSubCommands(a_ReportEngine);
        }

        void ReportEngine_OnPostFormLoad(ref bool ar_bRanOk, FormCommand a_FormCommand)
        {
            if (ar_bRanOk == false)
            {
                ReportEngine.OnPostFormLoad -= ReportEngine_OnPostFormLoad;
                return;
            }

            // A popup set to show opens on its page once the form has loaded.
            if (a_FormCommand == this.FormCommand && DoShowPopup)
                ShowPopup(null, "", false);
        }

        protected override bool PostAddSubCommands(XmlNode a_Node)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_Node);
#endif
            //we need to key off of popupcommands
            if (SubCommandHasSubCommands == true)
            {
                // Only restore sub-commands kept command lists here, and this tree has none.
            }

#if DEBUG
            Methods.EndMethod(bErrorOccured, true);
#endif
            return true;
        }

        protected override bool PreAddSubCommands(XmlNode a_Node)
        {
#if DEBUG
            bool bErrorOccured = false;
            bErrorOccured = !Methods.CanProcessMethod(a_Node);
#endif
            //we need to key off of popupcommands
            if (SubCommandHasSubCommands == true)
            {
                // Only restore sub-commands kept command lists here, and this tree has none.
            }

#if DEBUG
            Methods.EndMethod(bErrorOccured, true);
#endif
            return true;
        }

        internal void ClearPopupDevice()
        {
            // The popup leaves the page it was shown on.
            if (this.PageCommand != null)
                this.PageCommand.VisiblePopups.Remove(this);
        }

        public void Dispose()
        {
            ClearPopupDevice();
        }

        /// <summary>True when this popup is shown on its page and no popup shown after it is set to show.</summary>
        private bool IsTopShownPopup()
        {
            if (this.PageCommand == null)
                return false;
            List<PopupCommand> shown = this.PageCommand.VisiblePopups.ToList();
            for (int i = shown.Count - 1; i >= 0; i--)
            {
                if (shown[i] == this)
                    return true;
                if (shown[i].DoShowPopup)
                    return false;
            }
            return false;
        }
    }
}
