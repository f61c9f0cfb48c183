using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Base of every field command (edit, check box, radio button, image, button, child): a
    /// graphic command with a field name, a data value, sharing, undo and navigation. The base
    /// keeps the value as plain text; the field kinds override what they hold otherwise.
    /// </summary>
    public abstract partial class BaseFieldCommand : BaseGraphicCommand, ISharingCommand
    {
        /// <summary>What the drop-down of a combo field shows: nothing, a list, or a calendar.</summary>
        public enum ComboBoxModes
        {
            None,
            List,
            CalendarLink
        }


        #region Names of the field's data in the report file

        public const string XTV_YES = "yes";
        public const string XTV_NO = "no";
        public const string XOER_VALUE = "Value";
        public const string XOER_SHAREDVALUE = "SharedValue";
        public const string XOER_VERSION = "Version";
        public const string XOER_LOCKED = "Locked";
        public const string XOER_TOUCHED = "Touched";
        public const string XOER_CHANGEDBY = "ChangedBy";
        public const string XOER_CHANGEDON = "ChangedOn";
        public const string XOER_ACTIVECONDISION = "ActiveCondition";
        public const string XOER_SHAREIN = "ShareIn";
        public const string XOER_SHAREOUT = "ShareOut";
        public const string XOER_SHARENAME = "ShareName";
        public const string XOER_TEXTALIGNJUST = "TextAlignJust";
        public const string XOER_TEXTSIZE = "TextSize";
        public const string XOER_OVERRIDEALIGNCENTER = "OverrideAlignCenter";
        public const string XOER_OVERRIDEWORDBREAK = "OverrideWordBreak";

        #endregion

        /// <summary>A field with a caret and typed text, or one that only holds data.</summary>
        public enum FieldTypes
        {
            TextField,
            HeadlessField
        }

        private FieldData m_DataValue;

        #region Identity and navigation

        public string FieldName { get; set; }

        public string TagName { get; set; }

        /// <summary>The key a field is stored under in the system settings: its field name.</summary>
        public string UniqueIdentifier
        {
            get { return FieldName; }
        }

        public Guid CmndID
        {
            get { return CommandID; }
        }

        public Guid? AssociatedGuid { get; set; }

        public virtual FieldTypes FieldType
        {
            get { return FieldTypes.TextField; }
        }

        public int EditTabPosition { get; set; }

        public int EnterTabPosition { get; set; }

        public string EditSort { get; set; } = "";

        public string EnterSort { get; set; } = "";

        public bool Locked { get; set; }

        public int ActiveConditionRev { get; set; }

        public PageCommand ParentPage
        {
            get { return GetParentPageCommand(); }
        }

        public PopupCommand PopupCommand
        {
            get { return GetParentPopupCommand(); }
        }

        /// <summary>The field's saved data (value, sharing, overrides), made on first use.</summary>
        public FieldData DataValue
        {
            get
            {
                if (m_DataValue == null)
                    m_DataValue = new FieldData(this);
                return m_DataValue;
            }
            set { m_DataValue = value; }
        }

        #region Number and layout settings (read from the form, overridable by hand)

        public bool NoCalc { get; set; }
        public HorzAligns HorzAlign { get; set; } = HorzAligns.Left;
        public int DisplayDecimalDigits { get; set; } = 2;
        public int RoundNumber { get; set; } = 2;
        public bool RoundByFive { get; set; }
        public bool ForceNumberSign { get; set; }
        public bool EnterSkip { get; set; }
        public bool Number { get; set; }
        public bool Commas { get; set; }
        public bool RoundWhole { get; set; }

        public void SetReadOnly(bool a_bValue) { ReadOnly = a_bValue; }
        public void SetLocked(bool a_bValue) { Locked = a_bValue; }
        public void SetHideOnScreen(bool a_bValue) { HideOnScreen = a_bValue; }
        public void SetHideOnPrinter(bool a_bValue) { HideOnPrinter = a_bValue; }
        public void SetNoCalc(bool a_bValue) { NoCalc = a_bValue; }
        public void SetHorzAlign(HorzAligns a_Value) { HorzAlign = a_Value; }
        public void SetDisplayDecimalDigits(int a_iValue) { DisplayDecimalDigits = a_iValue; }
        public void SetRoundNumber(int a_iValue) { RoundNumber = a_iValue; }
        public void SetRoundByFive(bool a_bValue) { RoundByFive = a_bValue; }
        public void SetForceNumberSign(bool a_bValue) { ForceNumberSign = a_bValue; }
        public void SetEnterSkip(bool a_bValue) { EnterSkip = a_bValue; }
        public void SetNumber(bool a_bValue) { Number = a_bValue; }
        public void SetCommas(bool a_bValue) { Commas = a_bValue; }
        public void SetRoundWhole(bool a_bValue) { RoundWhole = a_bValue; }

        #endregion

        /// <summary>A name for a field that has none: its kind and part of its ID.</summary>
        protected string generateFieldName()
        {
            return HTMLElementName + "_" + CommandID.ToString("N").Substring(0, 8);
        }

        /// <summary>The element name of the field's kind in a form file (Edit, CheckBox, Image ...).</summary>
        public string HTMLElementName
        {
            get { return GetType().Name.EndsWith("Command") ? GetType().Name.Substring(0, GetType().Name.Length - 7) : GetType().Name; }
        }

        /// <summary>The report (engine) the field belongs to.</summary>
        public ReportEngine ParentReport
        {
            get { return ParentReportEngine; }
        }

        /// <summary>The name scripts know the field by.</summary>
        public string Script
        {
            get { return FieldName; }
        }

        /// <summary>How the field's value changed last (set when its data change).</summary>
        public ChangeType FieldChangeType { get; set; }

        /// <summary>The control that the up arrow moves to from this field ("" for none).</summary>
        public string UpArrowControlName { get; set; } = "";

        /// <summary>True when the field may open its popup.</summary>
        public bool CanBePoped { get; set; }

        /// <summary>True when tabbing and Enter pass over the field.</summary>
        public bool SkipWhenTabbingEntering { get; set; }

        public bool IsReadOnly
        {
            get { return ReadOnly; }
        }

        public bool IsVisible
        {
            get { return !HideOnScreen; }
        }

        /// <summary>Order of the field when selected fields are listed.</summary>
        public int SelectionSortOrder { get; set; }

        public double X1
        {
            get { return XOnPage; }
        }

        public double Y1
        {
            get { return YOnPage; }
        }

        /// <summary>The value a summary view shows for the field: its own text.</summary>
        public string SummaryViewFieldValueLocal
        {
            get { return GetFieldDataValueAsString(false); }
        }

        /// <summary>What supplies the field's text to lists and combo boxes: the field itself.</summary>
        public BaseFieldCommand TextProvider
        {
            get { return this; }
        }

        /// <summary>The formats set on the field (number, date, case ...), by type.</summary>
        public Dictionary<FieldFormat.FormatTypes, FieldFormat> FormatItems
        {
            get
            {
                Dictionary<FieldFormat.FormatTypes, FieldFormat> dcItems = new Dictionary<FieldFormat.FormatTypes, FieldFormat>();
                GetFieldFormatItemsHelper(ref dcItems);
                return dcItems;
            }
        }

        /// <summary>The field after this one in its page's tab order, or null.</summary>
        public BaseFieldCommand NextEditField
        {
            get
            {
                FieldNavigationRecord rec;
                if (PageCommand == null || FieldName == null || PageCommand.FieldNavigation == null
                    || !PageCommand.FieldNavigation.TryGetValue(FieldName, out rec))
                    return null;
                return rec.EditNextField;
            }
        }

        /// <summary>
        /// The field's neighbour left its page: the field is no longer placed by sort key and
        /// follows the plain tab and Enter order.
        /// </summary>
        public void ResetNavigation()
        {
            EditSort = "";
            EnterSort = "";
        }

        #endregion

        private string m_strText;
        private string m_strRtf;
        private bool m_bTouched;
        private PageRectangle m_ExtremeBounds;
        private int m_iLegacyCommandNumber;
        private readonly Stack<string> m_UndoStack = new Stack<string>();
        private readonly Stack<string> m_RedoStack = new Stack<string>();

        #region Value

        public virtual string Text
        {
            get { return GetFieldDataValueAsString(false); }
            set { SetFieldDataValueFromString(null, value); }
        }

        public virtual string Rtf
        {
            get { return m_strRtf; }
            set { m_strRtf = value; }
        }

        public virtual string GetFieldDataValueAsString(bool a_bEmptyOrFalseIsNull)
        {
            if (a_bEmptyOrFalseIsNull && string.IsNullOrEmpty(m_strText))
                return null;
            return m_strText ?? "";
        }

        public virtual string GetFieldDataValueAsRtf(bool a_bEmptyOrFalseIsNull)
        {
            if (a_bEmptyOrFalseIsNull && string.IsNullOrEmpty(m_strRtf))
                return null;
            return m_strRtf ?? "";
        }

        public virtual bool SetFieldDataValueFromString(EngineNavigation a_Navigation, string a_strValue)
        {
            return SetFieldDataValueFromString(a_Navigation, a_strValue, true);
        }

        /// <summary>
        /// Sets the value; true when it changed. With change notices the fields sharing its value
        /// take it and the form's calculations run.
        /// </summary>
        public virtual bool SetFieldDataValueFromString(EngineNavigation a_Navigation, string a_strValue, bool a_bSendChangeNotices)
        {
            if (a_strValue == null) a_strValue = "";
            if (a_strValue == (m_strText ?? ""))
                return false;
            AddContentToUndoStack();
            m_strText = a_strValue;
            m_bTouched = true;
            ChangeType = ChangeTypes.Value;
            if (a_bSendChangeNotices)
                FollowValueChange(a_Navigation);
            return true;
        }

        /// <summary>
        /// After the value changed: it goes to the shared value the field writes to (and from
        /// there to every field sharing it), then the calculations of the field's form run.
        /// </summary>
        protected void FollowValueChange(EngineNavigation a_Navigation)
        {
            ReportEngine engine = ParentReportEngine ?? ((a_Navigation != null) ? a_Navigation.Engine : null);
            if (engine == null)
                return;
            EngineNavigation nav = (a_Navigation != null && a_Navigation.Engine != null) ? a_Navigation : new EngineNavigation(engine);
            string strShare = SharedDataName;
            if (!string.IsNullOrEmpty(strShare))
            {
                SharedValue sv = engine.GetSharedValue(strShare, true, true);
                sv.SetShareValues(nav, GetSharedValue(), CommandID);
                // Fields of the share not yet linked to it take the value as they join.
                foreach (BaseFieldCommand field in engine.GetFields(new string[] { "*" }, true))
                    if (field.SharedDataName == strShare)
                        sv.AddSharingCommand(nav, field, false, true, true, false);
            }
            if (FormCommand != null)
                FormCommand.RunCalculations(nav, FieldName);
        }

        #region Sharing (ISharingCommand)

        /// <summary>The name of the shared value the field reads and writes ("share" in the form).</summary>
        public string SharedDataName
        {
            get { return DataValue.SharedDataName; }
            set
            {
                DataValue.SharedDataName = value;
                DataValue.SharedDataIn = DataValue.SharedDataOut = !string.IsNullOrEmpty(value);
            }
        }

        public bool AddSharingLink(SharedValue a_SharedValue, bool a_bShareDataIn, bool a_bShareDataOut, bool a_bShareDataAutoLock)
        {
            DataValue.ShareValue = a_SharedValue;
            DataValue.SharedDataName = a_SharedValue.ShareName;
            DataValue.SharedDataIn = a_bShareDataIn;
            DataValue.SharedDataOut = a_bShareDataOut;
            DataValue.SharedDataAutoLock = a_bShareDataAutoLock;
            return true;
        }

        public bool RemoveSharingLink(string a_strSharedName)
        {
            if (DataValue.SharedDataName != a_strSharedName)
                return false;
            DataValue.ShareValue = null;
            return true;
        }

        public string GetSharedValue()
        {
            return GetFieldDataValueAsString(false);
        }

        public bool SetFromSharedValue(EngineNavigation a_Navigation, SharedValue a_SharedValue)
        {
            return SetFromSharedValueHelper(a_Navigation, a_SharedValue);
        }

        #endregion

        public virtual double GetFieldValue()
        {
            double dValue;
            return double.TryParse(GetFieldDataValueAsString(false), System.Globalization.NumberStyles.Any,
                System.Globalization.CultureInfo.CurrentCulture, out dValue) ? dValue : 0.0;
        }

        public virtual FieldDataValue CreateFieldDataValue()
        {
            return new FieldDataValue();
        }

        public virtual bool SetCheck(EngineNavigation a_Navigation, char a_cCheckValue, bool a_bDataEntryChange)
        {
            return SetFieldDataValueFromString(a_Navigation, a_cCheckValue == ' ' ? "" : a_cCheckValue.ToString());
        }

        public virtual void SetComboText(string a_strText)
        {
            SetFieldDataValueFromString(null, a_strText);
        }

        /// <summary>
        /// Takes the shared value; the form's calculations follow (the share itself already
        /// reaches every field of it).
        /// </summary>
        protected virtual bool SetFromSharedValueHelper(EngineNavigation a_Navigation, SharedValue a_SharedValue)
        {
            if (a_SharedValue.Value == null || !SetFieldDataValueFromString(a_Navigation, a_SharedValue.Value, false))
                return false;
            if (FormCommand != null && a_Navigation != null)
                FormCommand.RunCalculations(a_Navigation, FieldName);
            return true;
        }

        public virtual bool Touched
        {
            get { return m_bTouched; }
            set { m_bTouched = value; }
        }

        #endregion

        #region Live content (while the field is edited on screen)

        public virtual string GetLiveText()
        {
            return GetFieldDataValueAsString(false);
        }

        public virtual string GetLiveRtf()
        {
            return GetFieldDataValueAsRtf(false);
        }

        public virtual void CommitLiveContent()
        {
            CommitLiveContent(false);
        }

        public virtual void CommitLiveContent(bool a_bForceRefresh)
        {
        }

        #endregion

        #region String functions used by scripts

        public virtual string[] Split(string[] a_astrDelimiters, int a_nLimit)
        {
            return GetFieldDataValueAsString(false).Split(a_astrDelimiters, a_nLimit, StringSplitOptions.None);
        }

        public virtual string Mid(int a_nStart)
        {
            string str = GetFieldDataValueAsString(false);
            return (a_nStart >= str.Length) ? "" : str.Substring(Math.Max(0, a_nStart));
        }

        public virtual string Mid(int a_nStart, int a_nLen)
        {
            string str = Mid(a_nStart);
            return (a_nLen >= str.Length) ? str : str.Substring(0, Math.Max(0, a_nLen));
        }

        #endregion

        #region Undo

        public virtual void AddContentToUndoStack()
        {
            m_UndoStack.Push(m_strText ?? "");
            m_RedoStack.Clear();
        }

        public virtual bool PerformInnerUndo()
        {
            return PerformInnerUndo(true);
        }

        /// <summary>
        /// Undoes (or redoes) the last change of the value; shares and calculations follow the
        /// restored value.
        /// </summary>
        public virtual bool PerformInnerUndo(bool a_bUndo)
        {
            Stack<string> from = a_bUndo ? m_UndoStack : m_RedoStack;
            Stack<string> to = a_bUndo ? m_RedoStack : m_UndoStack;
            if (from.Count == 0)
                return false;
            to.Push(m_strText ?? "");
            m_strText = from.Pop();
            ChangeType = ChangeTypes.Undo;
            FollowValueChange(null);
            return true;
        }

        public virtual void Undo(UndoItem a_UndoItem)
        {
            PerformInnerUndo(true);
        }

        #endregion

        #region Clipboard

        public virtual void Copy()
        {
            string str = GetFieldDataValueAsString(false);
            if (str.Length > 0)
                System.Windows.Forms.Clipboard.SetText(str);
        }

        public virtual void Cut()
        {
            Copy();
            SetFieldDataValueFromString(null, "");
        }

        #endregion

        #region Navigation and events

        protected virtual void OnEnterFieldHelper(EngineNavigation a_Navigation)
        {
        }

        protected virtual void OnLeaveFieldHelper(EngineNavigation a_Navigation)
        {
        }

        protected internal virtual bool BypassEventCall(EngineNavigation a_Navigation, string a_strEventName)
        {
            return false;
        }

        #endregion

        #region Layout

        public virtual bool PopulatesCaretRectangle
        {
            get { return true; }
        }

        public virtual bool ControlOwnedByDevice
        {
            get { return false; }
        }

        public virtual PageRectangle ExtremeBounds
        {
            get { return m_ExtremeBounds; }
            set { m_ExtremeBounds = value; }
        }

        protected virtual bool GetFieldFormatItemsHelper(ref Dictionary<FieldFormat.FormatTypes, FieldFormat> ar_dcItemList)
        {
            return false;
        }

        protected virtual PagePoint GetCaretPositionHelper(ReportGraphics reportGraphics)
        {
            return null;
        }

        #endregion

        #region Reading the form

        /// <summary>
        /// A field's own attributes: name (its field name), share (the shared value it reads and
        /// writes), tab (its place in the tab order) and value (its starting value); position and
        /// colours are read by the graphic command.
        /// </summary>
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, System.Xml.XmlAttribute a_XmlAttribute)
        {
            switch (a_XmlAttribute.Name.ToLowerInvariant())
            {
                case "name":
                    FieldName = CommandName = a_XmlAttribute.Value;
                    return true;
                case "share":
                    SharedDataName = a_XmlAttribute.Value;
                    return true;
                case "tab":
                    int iTab;
                    if (!int.TryParse(a_XmlAttribute.Value, out iTab))
                        return false;
                    EditTabPosition = EnterTabPosition = iTab;
                    return true;
                case "value":
                    m_strText = a_XmlAttribute.Value;
                    return true;
            }
            return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
        }

        #endregion

        #region Kind

        protected virtual bool RequiresFieldName
        {
            get { return true; }
        }

        public virtual bool IsSubObjectOfField
        {
            get { return false; }
        }

        public virtual BaseCommand Command
        {
            get { return this; }
        }

        public virtual int LegacyCommandNumber
        {
            get { return m_iLegacyCommandNumber; }
            set { m_iLegacyCommandNumber = value; }
        }

        #endregion
    }
}
