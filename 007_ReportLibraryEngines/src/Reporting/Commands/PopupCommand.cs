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

using ReportLibrary.Common;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.Events;
using ReportLibrary.Interop;
using ReportLibrary.Interop.Reporting.StateManagement;
using ReportLibrary.Interop.Reporting;
using ReportLibrary.Utils.BaseObject;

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
            return m_scPopupOnFieldNames.GetAsStringArray();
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
            DoLeftTopSquare = false;
            SetBasePcgNameOnInitialize = false;
            AddSupportedCommand(typeof(FormRestoreCommand), this.OnRemoveChild);
        }

        private void RefreshPopupOnFieldNamesMemberValue()
        {
            m_scPopupOnFieldNames = m_scPopupOnFieldNames.CreateClone();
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

            PopupCommand pc;
            FormStatus fs = GetFormStatus(a_gOwnerID);
            if (fs != null)
            {
                int nCount = fs.PopupCount - 1;
                if (nCount >= 0)
                {
                    for (int i = nCount; i >= 0; i--)
                    {
                        if ((pc = fs.GetPopup(i)) != null)
                        {
                            if (pc.Equals(Command))
                                return true;

                            if (pc.DoShowPopup)
                                return false;
                        }
                    }
                }
            }

            return false;
        }

        public void ShowPopup(IDevice a_ParentDevice, string a_strFieldname, bool a_bClose)
        {
            DAssert.IsNotNull(a_ParentDevice, GetType());
            DAssert.IsNotNull(a_strFieldname, GetType());

            IDevice dPop = null;
            PopupState psState = null;

            if (!(a_ParentDevice is PopupDevice))
            {
                psState = AssignAndRetrievePopupStateForTrigger(a_strFieldname, a_ParentDevice, ReportEngine);
                if (psState != null)
                {
                    //the popup is already active
                    //just refocus the current active popup device
                    psState.PreventPopupClosing = true;
                    psState.ActivatePopup();
                    return;
                }

                dPop = ReportEngine.Render.CreateDevice(this);
                dPop.EventCommand = this;
                dPop.IsPopupDevice = true;
                ReportEngine.Render.ImplementDevice(dPop);
                PopupDevice pdPopTemp = dPop as PopupDevice;
                pdPopTemp.TriggeredByFieldName = a_strFieldname;
                pdPopTemp.PreferOpenPopupsLeft = m_bUseExtendedNavigation;

                psState = new PopupState(pdPopTemp, this, a_ParentDevice, ReportEngine);

                GetFormStatus(psState.CorrectParentDevice.Device.MasterDeviceOwnerID).AddPopupState(psState);
            }
            else
                dPop = a_ParentDevice;

            ReportEngine.AddFieldNavigationTriggerPair(this);

            psState = AssignAndRetrievePopupStateForTrigger(a_strFieldname, a_ParentDevice, ReportEngine);
            psState.AddPopupDevice();

        }

        public bool PopupInAlertState()
        {
            if (!DoShowPopup)
                return false;

            FormStatus fsStatus = FormStatus.TryToGetInstance(ReportEngine.LastRenderedMasterDeviceID);
            if (fsStatus == null)
            {
                return false;
            }

            for (var i = fsStatus.PopupCount - 1; i >= 0; i--)
            {
                var pc = fsStatus.GetPopup(i);
                if (this == pc)
                {
                    return true;
                }

                if (pc != null && pc.DoShowPopup)
                {
                    return false;
                }
            }

            return false;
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
                ReportEngine.AddFieldsToXmlNode(m_Fields, a_ParentDocument, ref xnTemp, true);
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

                return ReportEngine.JoinStringCollectionWithDelimiter(m_scPopupOnFieldNames);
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

                AddFieldNames(ReportEngine.SplitStringWithCommasIntoArray(value));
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

                tsltAllowedCommandTypes.AddRange(new Type[]{
                    typeof(EditLineCommand),
                    typeof(FormRestoreCommand),
                    typeof(LazyLoadInstanceCommand),
                    typeof(PopupCommand),
                    typeof(SetPropertyCommand)
                });

                tsltAllowedCommandTypes.AddRange(CommandTypesAllowedAnywhere);

                return tsltAllowedCommandTypes;
            };

        static eldefen.Common.Library.Lazy<ThreadSafeList<Type>> allowedSubCommandTypes = new eldefen.Common.Library.Lazy<ThreadSafeList<Type>>(allowedSubCommandTypes_ValueCreator);

        internal override ThreadSafeList<Type> AllowedSubCommandTypes { get { return allowedSubCommandTypes.Value; } }

        internal override ArrayList NotAllowedSubCommandTypes
        {
            get
            {
                ArrayList alNotAllowed = new ArrayList();

                alNotAllowed.Add(typeof(SetPropertyCommand));

                return alNotAllowed;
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
            if (a_SubCommand is FormRestoreCommand || a_SubCommand is PopupCommand)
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
            if (GetSubCommands().TrueForAll(x => !(x is FormRestoreCommand || x is PopupCommand)))
                SubCommandHasSubCommands = false;

#if DEBUG
            Methods.EndMethod(bErrorOccured, true);
#endif
            return true;
        }

        internal void SetTriggerReadOnlyFields()
        {
            var al = GetSubCommands<SetPropertyCommand>();
            al.ForEach(x => x.TriggerWasReadOnly = false);

            foreach (FieldReference fr in from i in al where i.EntryType == EntryTypes.SetProperty select i.FieldReference)
            {
                BaseSPValueComputer vc = fr.FieldReference.ValueComputer as BaseSPValueComputer;
                if (vc != null)
                    vc.ShouldNeverHappen();

                if (fr.FieldReference.EntryField.State == EntryField.States.READ_ONLY)
                {
                    BaseGravyFields.EntryView ev = BaseGravyFields.EntryView.GetInstance((EditLine)fr.FieldReference.EntryField);
                    ev.SetValueNoNotify(fr.FieldReference.LastValueSet);
                }
            }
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
                RemoveSupportedCommand(typeof(FormRestoreCommand));
            }
        }

        internal override bool ValidateSubCommands(ReportEngine a_ReportEngine)
        {
            ReportEngine.OnPostFormLoad += new ReportEngine.PostFormLoadEventHandler(ReportEngine_OnPostFormLoad);
            return base.ValidateSubCommands(a_ReportEngine);
        }

        void ReportEngine_OnPostFormLoad(ref bool ar_bRanOk, FormCommand a_FormCommand)
        {
            if (ar_bRanOk == false)
            {
                ReportEngine.OnPostFormLoad -= ReportEngine_OnPostFormLoad;
                return;
            }

            //find the parent device through the EventCommand
            BaseGraphicCommand bgcParent = EventCommand as BaseGraphicCommand;
            if (bgcParent != null)
            {
                if (bgcParent.MasterDevice != null)
                {
                    ReportEngine.RunPopupsOnInitializeFromFieldNames(a_FormCommand, this);
                }
            }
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
                foreach (BaseCommand bcTemp in m_lSubCommands.ToList())
                {
                    FormRestoreCommand fresPopTemp = bcTemp as FormRestoreCommand;
                    if (fresPopTemp != null)
                        fresPopTemp.AddSubCommandsOnCommandsList(this);
                }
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
                foreach (BaseCommand bcTemp in m_lSubCommands.ToList())
                {
                    FormRestoreCommand fresPopTemp = bcTemp as FormRestoreCommand;
                    if (fresPopTemp != null)
                        fresPopTemp.ClearSubCommandsOnCommandsList();
                }
            }

#if DEBUG
            Methods.EndMethod(bErrorOccured, true);
#endif
            return true;
        }

        internal void ClearPopupDevice()
        {
            //need to clear out the IsPopupDevicePresent in the device
            foreach (FormStatus f in ReportEngine.FormStatusList.Values)
            {
                var al = f.GetPopupStates<PopupState>(this);

                for (var i = al.Count - 1; i >= 0; i--)
                {
                    var ps = al[i];

                    ps.PopupCommand = null;
                    //remove these forms since they are no longer valid
                    ReportEngine.Render.DestroyDevice(ps.PopupOnDevice);

                    f.RemovePopup(this);

                    if (ps.CorrectParentDevice is PopupDevice)
                    {
                        ((PopupDevice)ps.CorrectParentDevice).ParentPopup = null;
                    }
                    //in case the next loaded form wants to reuse the devicename, we need to free it up
                    if (ps.PopupOnDevice != null)
                    {
                        if (!ps.NestedInAnotherPopup)
                            ((PopupDevice)ps.PopupOnDevice).CorrectParentDevice.ChildDevice = null;
                        else
                            ((PopupDevice)ps.PopupOnDevice).ChildDevice = null;
                    }
                }
            }
        }

        public void Dispose()
        {
            ClearPopupDevice();
        }
    }
}
