// Fields ReportEngine.cs and ReportEngine.GuardedEvents.cs use without declaring them (the backing delegates of
// the guarded events, the engine's state kept by Init), and the small helpers they call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;
namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine
    {
        private List<BaseFieldCommand> m_ChangedFieldValues;
        private List<FormCommand> m_PrintForms;
        private string m_szLastPage, m_szLastForm, m_szLastID;
        private Font m_DefaultFont;
        private string m_DefaultImageFilePath;
        private Guid m_gCurrentFieldID, m_gCurrentEditTrackID, m_gCurrentFieldFormatTrackID;
        private int m_AboveCommandPageOrder, m_BelowCommandPageOrder;
        private int m_AboveCommandRepeatingFormNumberOrder, m_BelowCommandRepeatingFormNumberOrder;
        private IntPtr m_DevMode;
        private Dictionary<string, string> m_fFieldAliasesByPage;
        private Dictionary<Guid, BaseCommand> m_CachedCommands;
        private BaseCommand.FillingMethod m_FillMethod;

        private readonly ReportContainer m_ReportContainer = new ReportContainer();

        /// <summary>Report-wide data collected while forms load.</summary>
        public ReportContainer ReportContainer
        {
            get { return m_ReportContainer; }
        }

        /// <summary>The field shown highlighted (selection begin/end mode), or null.</summary>
        public BaseFieldCommand bfHighlightedField { get; set; }

        /// <summary>The value of a command's member value script, computed with a_Navigation.</summary>
        public object CalculateScriptPartValue(EngineNavigation a_Navigation, ScriptParts.ScriptPart a_ScriptPart, BaseCommand a_Command)
        {
            EngineNavigation navigation = a_Navigation ?? a_Command.CreateNavigationWithEngine();
            if (navigation.ReportEngine == null)
                navigation.ReportEngine = this;
            return a_ScriptPart.CalculateValue(navigation);
        }

        /// <summary>
        /// A member value the command does not hold itself: a variable of that name, or else the
        /// value of the field of that name; null when neither exists.
        /// </summary>
        public object CalculateMemberValue(EngineNavigation a_Navigation, string a_strMemberValueName, BaseCommand a_Command)
        {
            foreach (Dictionary<string, InitVariableCommand> variables in m_dcVariables.Values)
            {
                InitVariableCommand variable;
                if (variables.TryGetValue(a_strMemberValueName, out variable))
                    return variable.GetSharedValue();
            }
            BaseFieldCommand field = GetFields(new string[] { a_strMemberValueName }, false).FirstOrDefault();
            return field == null ? null : field.GetFieldDataValueAsString(false);
        }

        /// <summary>CalculateMemberValue read as a boolean ("true"/"false", or a number not 0); a_Default when unset.</summary>
        public bool CalculateMemberValueAsBoolean(EngineNavigation a_Navigation, BaseCommand a_Command, string a_strMemberValueName, bool a_Default)
        {
            object value = CalculateMemberValue(a_Navigation, a_strMemberValueName, a_Command);
            if (value is bool)
                return (bool)value;
            string text = value == null ? null : value.ToString().Trim();
            if (string.IsNullOrEmpty(text))
                return a_Default;
            bool b;
            if (bool.TryParse(text, out b))
                return b;
            double d;
            if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out d))
                return d != 0;
            return a_Default;
        }

        /// <summary>The form of the current field, or null when no field is current.</summary>
        public FormCommand CurrentFormToEdit
        {
            get { return m_gCurrentFieldID == Guid.Empty ? null : GetField(m_gCurrentFieldID).ParentForm; }
        }

        /// <summary>Drops the cached images, so pages are drawn from the files again.</summary>
        private void RefreshGraphicEnvironment()
        {
            if (m_ImageCache != null)
                m_ImageCache.ClearCache();
        }

        /// <summary>Tells OnFieldChangeMade subscribers that the report changed.</summary>
        private void OnChangeMade()
        {
            EventHandler handler = OnFieldChangeMade;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private static bool IsInsertedAbsolutePath(string a_strFileName)
        {
            return Path.IsPathRooted(a_strFileName);
        }

        private IEnumerable<FormCommand> GetAllCFormCommands()
        {
            return m_fcForms;
        }

        /// <summary>A field standing for one that could not be found.</summary>
        private EditCommand NewPlaceholderField()
        {
            EditCommand field = new EditCommand();
            field.FieldName = "nf";
            return field;
        }

        /// <summary>The forms with these names, in the order given; unknown names are skipped.</summary>
        private ArrayList GetFormsByName(IEnumerable<string> a_strFormNames)
        {
            return new ArrayList(a_strFormNames.Select(n => m_fcForms[n.Trim()]).Where(f => f != null).ToList());
        }

        /// <summary>Writes a_strValue into the named fields without change notices (a share read into its fields).</summary>
        private void SetValueNoEvent(EngineNavigation a_Navigation, string a_strFormFieldNames, string a_strValue, bool a_bAutoLock, DataValues.SharedValue a_SharedValue)
        {
            foreach (BaseFieldCommand field in GetFields(a_strFormFieldNames))
                field.SetFieldDataValueFromString(a_Navigation, a_strValue, false);
        }

        /// <summary>The value of the first of the named fields ("" when none is found).</summary>
        private string GetFirstRefState(string a_strFormFieldNames)
        {
            BaseFieldCommand field = GetFields(a_strFormFieldNames).FirstOrDefault();
            return field == null ? "" : field.GetFieldDataValueAsString(false);
        }

        /// <summary>
        /// The engine's fields with these names ("Form.Field" or "Field"; a trailing * matches any
        /// ending), in the order the names are given.
        /// </summary>
        public List<BaseFieldCommand> GetFields(string[] a_strFormFieldNames, bool a_bIgnoreDuplicates)
        {
            List<BaseFieldCommand> result = new List<BaseFieldCommand>();
            if (a_strFormFieldNames == null)
                return result;
            List<BaseFieldCommand> all = m_dcCommandsKeyedByID.Values.OfType<BaseFieldCommand>().ToList();
            foreach (string name in a_strFormFieldNames)
            {
                string fieldName = name.Trim();
                int dot = fieldName.LastIndexOf('.');
                if (dot >= 0)
                    fieldName = fieldName.Substring(dot + 1);
                bool wildcard = fieldName.EndsWith("*");
                string prefix = wildcard ? fieldName.Substring(0, fieldName.Length - 1) : fieldName;
                foreach (BaseFieldCommand field in all)
                {
                    string candidate = NameOfField(field);
                    bool match = wildcard
                        ? candidate.StartsWith(prefix, StringComparison.OrdinalIgnoreCase)
                        : string.Equals(candidate, prefix, StringComparison.OrdinalIgnoreCase);
                    if (match && (!a_bIgnoreDuplicates || !result.Contains(field)))
                        result.Add(field);
                }
            }
            return result;
        }

        /// <summary>The field with this command ID, or null.</summary>
        private BaseFieldCommand FindFieldByID(Guid a_gFieldID)
        {
            BaseCommand command;
            return m_dcCommandsKeyedByID.TryGetValue(a_gFieldID, out command) ? command as BaseFieldCommand : null;
        }

        /// <summary>
        /// Sets a field's value as an edit: records it for undo, lets shares and calculations follow
        /// and tells FieldValueChanged subscribers. A null field is ignored.
        /// </summary>
        private void SetFieldValue(BaseFieldCommand a_Field, string a_strText)
        {
            if (a_Field == null)
                return;
            EngineNavigation navigation = new EngineNavigation(this);
            if (a_Field.SetFieldDataValueFromString(navigation, a_strText ?? "", true))
            {
                AddUndoItem(new UndoItem(a_Field.CommandID, (FieldData)null));
                FieldValueChanged(a_Field);
                OnChangeMade();
            }
        }

        /// <summary>The fields of the shown pages in order: page by page, then by tab position.</summary>
        private List<BaseFieldCommand> GetFieldsInOrder()
        {
            List<BaseFieldCommand> fields = new List<BaseFieldCommand>();
            foreach (PageCommand page in m_DisplayPages)
                fields.AddRange(page.GetFields().OfType<BaseFieldCommand>().Distinct()
                    .Select((f, i) => new { f, i }).OrderBy(x => x.f.EditTabPosition).ThenBy(x => x.i).Select(x => x.f));
            return fields;
        }

        /// <summary>
        /// The field a_nStep places from the current one in field order (the first field when none
        /// is current and a_nStep is forward, the last when backward); null past either end.
        /// </summary>
        private BaseFieldCommand FindFieldBeside(int a_nStep)
        {
            List<BaseFieldCommand> fields = GetFieldsInOrder();
            if (fields.Count == 0)
                return null;
            BaseFieldCommand current = m_gCurrentFieldID == Guid.Empty ? null : FindFieldByID(m_gCurrentFieldID);
            int index = current == null ? -1 : fields.IndexOf(current);
            if (index < 0)
                return a_nStep > 0 ? fields[0] : fields[fields.Count - 1];
            index += a_nStep;
            return index >= 0 && index < fields.Count ? fields[index] : null;
        }

        /// <summary>The pages shown, in report order.</summary>
        public List<PageCommand> DisplayPages
        {
            get { return m_DisplayPages; }
        }

        /// <summary>Indexes a loaded command and everything under it by command ID, on this engine.</summary>
        private void TrackCommandTree(BaseCommand a_Command)
        {
            a_Command.ParentReportEngine = this;
            m_dcCommandsKeyedByID[a_Command.CommandID] = a_Command;
            if (a_Command.SubCommands != null)
                foreach (BaseCommand sub in a_Command.SubCommands.ToList())
                    TrackCommandTree(sub);
        }

        /// <summary>Builds a form from a form file and adds it, with its pages, to the report.</summary>
        private FormCommand LoadFormFile(string a_strFullPath, string a_strFormName)
        {
            if (!File.Exists(a_strFullPath))
                return null;
            XmlDocument document = new XmlDocument();
            document.Load(a_strFullPath);
            FormCommand form = BaseCommand.XmlNodeToCommand(this, null, document.DocumentElement, null, null) as FormCommand;
            if (form == null)
                return null;
            if (!string.IsNullOrEmpty(a_strFormName))
                form.FormName = a_strFormName;
            m_FormFilesByForm[form] = a_strFullPath;
            form.PageOrderNumber = ++m_iPageShowOrderCount;
            TrackCommandTree(form);
            m_fcForms.Add(form);
            m_DisplayPages.AddRange(form.GetPages());
            return form;
        }

        private readonly Dictionary<FormCommand, string> m_FormFilesByForm = new Dictionary<FormCommand, string>();

        /// <summary>
        /// The report as XML: each form with the file it was loaded from and the values of its
        /// fields, and the shared values.
        /// </summary>
        private XmlDocument BuildReportDocument(IEnumerable<FormCommand> a_Forms)
        {
            XmlDocument document = new XmlDocument();
            XmlElement report = document.CreateElement("Report");
            document.AppendChild(report);
            foreach (FormCommand form in a_Forms)
            {
                XmlElement formNode = document.CreateElement("Form");
                string file;
                formNode.SetAttribute("file", m_FormFilesByForm.TryGetValue(form, out file) ? file : "");
                formNode.SetAttribute("name", form.FormName ?? "");
                foreach (BaseFieldCommand field in m_dcCommandsKeyedByID.Values.OfType<BaseFieldCommand>().Where(f => f.ParentForm == form))
                {
                    XmlElement fieldNode = document.CreateElement("Field");
                    fieldNode.SetAttribute("name", NameOfField(field));
                    fieldNode.SetAttribute("value", field.GetFieldDataValueAsString(false));
                    formNode.AppendChild(fieldNode);
                }
                report.AppendChild(formNode);
            }
            foreach (SharedValue share in m_dcSharedValuesByShareName.Values)
            {
                XmlElement shareNode = document.CreateElement("Share");
                shareNode.SetAttribute("name", share.ShareName);
                shareNode.SetAttribute("value", share.Value ?? "");
                report.AppendChild(shareNode);
            }
            return document;
        }

        /// <summary>Loads the forms named in a report document and gives their fields the saved values.</summary>
        private bool LoadReportDocument(XmlDocument a_Document, EngineNavigation a_Navigation)
        {
            if (a_Document == null || a_Document.DocumentElement == null || a_Document.DocumentElement.Name != "Report")
                return false;
            foreach (XmlElement formNode in a_Document.DocumentElement.SelectNodes("Form"))
            {
                FormCommand form = LoadFormFile(formNode.GetAttribute("file"), formNode.GetAttribute("name"));
                if (form == null)
                    return false;
                LoadFormDataFromXmlNode(formNode, a_Navigation);
            }
            foreach (XmlElement shareNode in a_Document.DocumentElement.SelectNodes("Share"))
                CreateShare(shareNode.GetAttribute("name"), shareNode.GetAttribute("value"), true, false);
            return true;
        }

        /// <summary>A field's name: its FieldName, or the command name it was given in the form file.</summary>
        internal static string NameOfField(BaseFieldCommand a_Field)
        {
            return a_Field.FieldName ?? a_Field.CommandName ?? "";
        }

        /// <summary>Key of the variables of a command's form ("" for the whole report).</summary>
        private static string VariableScopeOf(BaseCommand a_Command)
        {
            return a_Command == null || a_Command.FormCommand == null ? "" : (a_Command.FormCommand.FormName ?? "");
        }

        /// <summary>Splits a delimited list into its trimmed, non-empty parts.</summary>
        private static string[] ParseString(string a_strList, string a_strDelimiter)
        {
            return (a_strList ?? "").Split(new[] { a_strDelimiter }, StringSplitOptions.RemoveEmptyEntries)
                .Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
        }

        private OnAllowDragDropHandler m_OnAllowDragDrop;
        private OnComboBoxArrowEventHandler m_OnComboBoxArrowPressed;
        private OnComboBoxMouseClickHandler m_OnComboBoxMouseClick;
        private OnComboBoxSelectedHandler m_OnComboBoxSelected;
        private OnCommandHideOnScreenChangedHanlder m_OnCommandHideOnScreenChanged;
        private OnDataValueChangedHandler m_OnDataValueChanged;
        private OnDebugMessageHandler m_OnDebugMessage;
        private OnDragDropHandler m_OnDragDrop;
        private OnDragDropPageHandler m_OnDragDropPage;
        private OnEditTextOverFlowHandler m_OnEditTextOverFlow;
        private OnEnterFieldHandler m_OnEnterField;
        private OnFieldFormatChangedHandler m_OnFieldFormatChanged;
        private OnFieldRightClickHandler m_OnFieldRightClick;
        private OnFieldValueChangedHandler m_OnFieldValueChanged;
        private OnFormRemovedHandler m_OnFormRemoved;
        private OnHyperlinkClickHandler m_OnHyperlinkClick;
        private OnLeaveFieldHandler m_OnLeaveField;
        private OnLockStateChangedHandler m_OnLockStateChanged;
        private OnMouseClickHandler m_OnMouseClick;
        private OnMouseDoubleClickHandler m_OnMouseDoubleClick;
        private OnMouseDownHandler m_OnMouseDown;
        private OnMouseEnterHandler m_OnMouseEnter;
        private OnMouseHoverHandler m_OnMouseHover;
        private OnMouseLeaveHandler m_OnMouseLeave;
        private OnMouseLeftClickHandler m_OnMouseLeftClick;
        private OnMouseRightClickHandler m_OnMouseRightClick;
        private OnMouseUpHandler m_OnMouseUp;
        private OnPasteHandler m_OnPaste;
        private OnPopulateComboBoxListValuesHandler m_OnPopulateComboBoxListValues;
        private OnPostCalcHandler m_OnPostCalc;
        private OnPostCalcChainHandler m_OnPostCalcChain;
        private OnPostFormLoadHandler m_OnPostFormLoad;
        private OnPostFormLoadResultHandler m_OnPostFormLoadResult;
        private OnPostFormRemovedHandler m_OnPostFormRemoved;
        private OnPreCalcHandler m_OnPreCalc;
        private OnPreCalcChainHandler m_OnPreCalcChain;
        private OnPreFormLoadHandler m_OnPreFormLoad;
        private OnPreLeaveFieldHandler m_OnPreLeaveField;
        private OnPreLoadImageHandler m_OnPreLoadImage;
        private OnPreLoadReportDataFiledHandler m_OnPreLoadReportDataFile;
        private OnRenderChildCommandToDeviceHandler m_OnRenderChildCommandToDevice;
        private OnRenderComboBoxButtonHandler m_OnRenderComboBoxButton;
        private OnReportChangedHandler m_OnReportChanged;
        private OnSendContentChangeNoticeHandler m_OnSendContentChangeNotice;
        private OnShowCopyCompPopupMenuHandler m_OnShowCopyCompPopupMenu;
        private OnTextChangedHandler m_OnTextChanged;
    }
}
