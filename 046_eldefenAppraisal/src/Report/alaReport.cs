using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using eldefen.Appraisal.XmlData.TOTAL;
using eldefen.Common.Library;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// An open appraisal report. The report file is a TOTAL package (038's TotalXmlData: a zip of the report XML and
    /// its files); each FORM of it is shown by 007's engine from the form file of its code (FORM ID) in FormsDir, with
    /// the FIELD values of the package. Saves go through a SaveReportTask: the engine's field values are written back
    /// into the FORM elements and the package is zipped again.
    /// </summary>
    public partial class alaReport : IDisposable
    {
        public enum SaveOptions { None, DisableFormatting }

        private TotalXmlData m_oData;
        private ReportEngine m_oEngine;
        private ReportEngineControl m_oEditorControl;
        private SaveReportTask m_oSaveTask;
        private readonly Dictionary<string, FormCommand> m_dcForms = new Dictionary<string, FormCommand>(StringComparer.OrdinalIgnoreCase);

        public alaReport()
            : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Forms"))
        {
        }

        public alaReport(string strFormsDir)
        {
            FormsDir = strFormsDir;
            m_oEngine = new ReportEngine();
            m_oSaveTask = new SaveReportTask(SaveReport) { LogProduct = Logging.eLogProducts.WINTOTAL };
        }

        /// <summary>The folder of the form files (FORM ID + ".xml").</summary>
        public string FormsDir { get; set; }

        /// <summary>The report package's path.</summary>
        public string FilePath { get; private set; }

        /// <summary>The report XML unpacked from the package (in the package's working folder).</summary>
        public string TemporaryFilePath { get { return m_oData == null ? null : m_oData.SourceDataFile; } }

        public string FileName { get { return FilePath == null ? null : Path.GetFileName(FilePath); } }

        public string FileDisplayName { get { return FilePath == null ? null : Path.GetFileNameWithoutExtension(FilePath); } }

        public DateTime OpenDate { get; private set; }

        /// <summary>The report's data: the TOTAL package as read.</summary>
        public TotalXmlData Data { get { return m_oData; } }

        public ReportEngine ReportEngine { get { return m_oEngine; } }

        /// <summary>The control that shows and edits the report's pages.</summary>
        public ReportEngineControl EditorControl
        {
            get
            {
                if (m_oEditorControl == null)
                {
                    m_oEditorControl = new ReportEngineControl { ReportEngine = m_oEngine };
                    m_oEditorControl.SetPages(m_oEngine.DisplayPages);
                }
                return m_oEditorControl;
            }
        }

        /// <summary>The report's forms, keyed by form code (FORM ID).</summary>
        public Dictionary<string, FormCommand> FormList { get { return m_dcForms; } }

        public int FormCount { get { return m_dcForms.Count; } }

        /// <summary>The report's forms in the order they were loaded.</summary>
        public List<FormCommand> Forms { get { return m_dcForms.Values.ToList(); } }

        /// <summary>The page being edited.</summary>
        public PageCommand CurrentPageCommand { get; set; }

        /// <summary>The path the report was opened from before it was saved under another one (kept by the open reports list).</summary>
        public string OriginalFilePath { get; set; }

        public bool ContainsForm(string strFormCode)
        {
            return m_dcForms.ContainsKey(strFormCode);
        }

        public FormCommand GetForm(string strFormCode)
        {
            FormCommand form;
            return m_dcForms.TryGetValue(strFormCode, out form) ? form : null;
        }

        /// <summary>A form file's full path: a name without a folder is looked for in FormsDir.</summary>
        public string GetReportFormPath(string strFormFile)
        {
            return Path.IsPathRooted(strFormFile) ? strFormFile : Path.Combine(FormsDir ?? "", strFormFile);
        }

        public bool Open(string strFilePath)
        {
            return Open(strFilePath, false, false);
        }

        /// <summary>
        /// Opens a report package: its forms are loaded from their form files and given the package's field values.
        /// A package whose form file is missing is not opened. bReadOnly opens it so that saving leaves the file as is;
        /// bSilent opens it without raising OnOpenReportStatus.
        /// </summary>
        public bool Open(string strFilePath, bool bReadOnly, bool bSilent)
        {
            Close();
            TotalXmlData data = new TotalXmlData(strFilePath, bReadOnly);
            ReportEngine engine = new ReportEngine();
            Dictionary<string, FormCommand> forms = new Dictionary<string, FormCommand>(StringComparer.OrdinalIgnoreCase);
            foreach (TotalXmlData.FormData formData in data.Forms)
            {
                string strPath = GetReportFormPath(formData.FormCode + ".xml");
                if (formData.FormCode == "ORDER" && !File.Exists(strPath))
                    continue; // the order form holds tracking data only
                if (!bSilent && OnOpenReportStatus != null)
                    OnOpenReportStatus(formData.FormCode);
                if (!engine.LoadForm(strPath, formData.FormCode, formData.Description, "1"))
                {
                    data.Dispose();
                    return false;
                }
                FormCommand form = engine.GetForm(formData.FormCode);
                forms[formData.FormCode] = form;
                Dictionary<string, BaseFieldCommand> fields = FieldsOf(form);
                foreach (TotalXmlData.FieldData field in formData.Fields)
                {
                    BaseFieldCommand command;
                    if (fields.TryGetValue(field.Name, out command))
                        command.SetFieldDataValueFromString(new EngineNavigation(engine), field.Text);
                }
            }
            m_oData = data;
            m_oEngine = engine;
            m_oEditorControl = null;
            m_dcForms.Clear();
            foreach (KeyValuePair<string, FormCommand> kv in forms)
                m_dcForms.Add(kv.Key, kv.Value);
            FilePath = strFilePath;
            OpenDate = DateTime.Now;
            return true;
        }

        public delegate void OnOpenReportStatusHandler(string strStatus);

        /// <summary>Raised with each form's code as the form is loaded.</summary>
        public event OnOpenReportStatusHandler OnOpenReportStatus;

        /// <summary>The text of a field of the report, or "" when no form holds it.</summary>
        public string GetFieldByNameValue(string strFieldName)
        {
            return m_oEngine.GetFieldText(strFieldName) ?? string.Empty;
        }

        /// <summary>Saves the report to its file and waits until it is written; a failed save throws.</summary>
        public void Save(SaveOptions eOption)
        {
            SaveReportRequest request = new SaveReportRequest(eOption, FilePath);
            m_oSaveTask.Save(request);
            m_oSaveTask.WaitOnSave(TimeSpan.FromMinutes(5));
            if (request.SaveException != null)
                throw request.SaveException;
        }

        /// <summary>Queues a save of the report and returns at once.</summary>
        public void BeginSave(SaveReportRequest request)
        {
            m_oSaveTask.BeginSave(request);
        }

        public bool WaitOnSave(TimeSpan timeout)
        {
            return m_oSaveTask.WaitOnSave(timeout);
        }

        /// <summary>
        /// The save task's action: each form's field values go into its FORM element, the package is zipped to its
        /// file (and copied to the request's path when that is another one) and read again for the next save.
        /// </summary>
        private void SaveReport(SaveReportRequest request)
        {
            try
            {
                foreach (KeyValuePair<string, FormCommand> kv in m_dcForms)
                {
                    TotalXmlData.FormData formData = m_oData.Forms.Find(f => string.Equals(f.FormCode, kv.Key, StringComparison.OrdinalIgnoreCase));
                    if (formData == null)
                        continue;
                    foreach (KeyValuePair<string, BaseFieldCommand> field in FieldsOf(kv.Value))
                        formData.SetFieldValue(field.Key, field.Value.GetFieldDataValueAsString(false));
                }
                string strSource = m_oData.SourceFile;
                m_oData.Save(true);
                m_oData.Dispose();
                if (!string.Equals(Path.GetFullPath(strSource), Path.GetFullPath(request.FilePath), StringComparison.OrdinalIgnoreCase))
                    File.Copy(strSource, request.FilePath, true);
                m_oData = new TotalXmlData(strSource);
            }
            catch (Exception ex)
            {
                request.SaveException = ex;
            }
        }

        /// <summary>The fields of a form's pages by name (a field's FieldName, or its command name).</summary>
        private static Dictionary<string, BaseFieldCommand> FieldsOf(FormCommand form)
        {
            Dictionary<string, BaseFieldCommand> fields = new Dictionary<string, BaseFieldCommand>(StringComparer.OrdinalIgnoreCase);
            foreach (PageCommand page in form.GetPages())
            {
                foreach (BaseFieldCommand field in page.GetFields().OfType<BaseFieldCommand>())
                {
                    string strName = field.FieldName ?? field.CommandName;
                    if (!string.IsNullOrEmpty(strName) && !fields.ContainsKey(strName))
                        fields.Add(strName, field);
                }
            }
            return fields;
        }

        /// <summary>Closes the report: its working folder is removed.</summary>
        public void Close()
        {
            if (m_oData != null)
            {
                m_oData.Dispose();
                m_oData = null;
            }
            m_dcForms.Clear();
        }

        /// <summary>Waits for a save still running, then closes the report.</summary>
        public void Dispose()
        {
            if (m_oSaveTask != null)
                m_oSaveTask.WaitOnSave(TimeSpan.FromMinutes(5));
            Close();
            if (m_oSaveTask != null)
            {
                m_oSaveTask.Dispose();
                m_oSaveTask = null;
            }
        }
    }
}
