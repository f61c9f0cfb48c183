using System;
using System.Collections.Generic;
using System.IO;
using ReportLibrary.Engines.Controllers;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>What a viewer of a report's forms uses: the forms by code, loading a forms folder, showing one form.</summary>
    public partial class ReportEngine
    {
        private ReportFormLookup m_formLookup;

        /// <summary>Raised when the display pages are set to another form's (LoadForms of a form).</summary>
        public event EventHandler DisplayPagesChanged;

        /// <summary>The renderers that draw fields on top of the engine's own drawing (field enhancers).</summary>
        public List<object> ElementRenderers { get; } = new List<object>();

        /// <summary>The engine's forms, looked up by form code (and security code).</summary>
        public ReportFormLookup Forms
        {
            get { return m_formLookup ?? (m_formLookup = new ReportFormLookup(this)); }
        }

        /// <summary>Loads every form file (&lt;FORM ID&gt;.xml) of the folder that the engine does not hold yet.</summary>
        public void LoadForms(string strFormsPath)
        {
            if (!Directory.Exists(strFormsPath))
                return;
            foreach (string strFile in Directory.GetFiles(strFormsPath, "*.xml"))
            {
                string strName = Path.GetFileNameWithoutExtension(strFile);
                if (GetForm(strName) == null)
                    LoadForm(strFile, strName, strName, "1");
            }
        }

        /// <summary>Shows the pages of the form named: they become the display pages.</summary>
        public void LoadForms(ISeekFormIdentifier form)
        {
            FormCommand command = form.Form ?? GetForm(form.FormCode);
            if (command == null)
                return;
            m_DisplayPages.Clear();
            m_DisplayPages.AddRange(command.GetPages());
            if (DisplayPagesChanged != null)
                DisplayPagesChanged(this, EventArgs.Empty);
        }
    }

    public class ReportFormLookup
    {
        private readonly ReportEngine m_engine;

        internal ReportFormLookup(ReportEngine engine)
        {
            m_engine = engine;
        }

        /// <summary>The number of forms in the engine.</summary>
        public int Count
        {
            get { return m_engine.FormsInOrder.Count; }
        }

        /// <summary>The form at that place in report order.</summary>
        public FormCommand this[int nIndex]
        {
            get { return m_engine.FormsInOrder[nIndex]; }
        }

        public bool Exist(string strFormCode)
        {
            return m_engine.GetForm(strFormCode) != null;
        }

        /// <summary>The form of that code from the forms file of that security (an enum value; 0 is the master forms).</summary>
        public bool Exist(string strFormCode, object security)
        {
            return Exist(strFormCode);
        }

        public ISeekFormIdentifier this[string strFormCode]
        {
            get { return this[strFormCode, 0]; }
        }

        public ISeekFormIdentifier this[string strFormCode, object security]
        {
            get
            {
                FormCommand form = m_engine.GetForm(strFormCode);
                return form == null ? null : new ISeekFormIdentifier(strFormCode, Convert.ToInt32(security).ToString("00"), 1) { Form = form };
            }
        }
    }
}
