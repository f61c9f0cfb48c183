using System;
using System.Collections.Generic;
using System.Linq;
using ReportLibrary.Engines.Controllers;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>What a viewer of a report's forms uses: its controller setup, zoom steps, fitting the page, finding fields.</summary>
    public partial class ReportEngineControl
    {
        private ReportController m_controller;
        private readonly List<ISeekFormIdentifier> m_involvedForms = new List<ISeekFormIdentifier>();

        public ReportController ReportController
        {
            get { return m_controller ?? (m_controller = new ReportController(this)); }
        }

        /// <summary>The zoom steps in percent that ZoomToFit chooses from (none: any zoom).</summary>
        public float[] ZoomLevels { get; set; }

        /// <summary>The forms a viewer was given to show (e.g. the forms a review looked at).</summary>
        public IList<ISeekFormIdentifier> InvolvedForms
        {
            get { return m_involvedForms; }
        }

        public void SetForms(IEnumerable<ISeekFormIdentifier> a_Forms)
        {
            m_involvedForms.Clear();
            m_involvedForms.AddRange(a_Forms);
        }

        private void Engine_DisplayPagesChanged(object sender, EventArgs e)
        {
            SetPages(((ReportEngine)sender).DisplayPages);
        }

        /// <summary>Zooms so that the page's width fits the control: the largest zoom step that fits, or the exact fit.</summary>
        public void ZoomToFit()
        {
            PageCommand page = CurrentPage;
            if (page == null || page.Width <= 0 || ClientSize.Width <= 32)
                return;
            double dFit = (ClientSize.Width - 32) / (page.Width * 96.0 * DPIMultiplier);
            double dZoom = dFit;
            if (ZoomLevels != null && ZoomLevels.Length > 0)
            {
                float[] fitting = ZoomLevels.Where(z => z / 100.0 <= dFit).ToArray();
                dZoom = (fitting.Length > 0 ? fitting.Max() : ZoomLevels.Min()) / 100.0;
            }
            Zoom = dZoom;
        }

        public void SetFocus()
        {
            Focus();
        }

        /// <summary>Moves to the field of that name on the shown pages; an empty name moves nowhere.</summary>
        public bool FindField(string strFieldName)
        {
            if (string.IsNullOrEmpty(strFieldName))
                return false;
            for (int i = 0; i < PageCount; i++)
            {
                BaseFieldCommand field = GetPageCommand(i + 1).GetFields().OfType<BaseFieldCommand>()
                    .FirstOrDefault(f => string.Equals(f.FieldName, strFieldName, StringComparison.OrdinalIgnoreCase));
                if (field != null)
                {
                    NavigatePageNumber(i + 1);
                    return SetCurrentField(field);
                }
            }
            return false;
        }

        /// <summary>The fields of the shown pages whose text holds strText.</summary>
        public List<BaseFieldCommand> FindFields(string strText)
        {
            List<BaseFieldCommand> found = new List<BaseFieldCommand>();
            for (int i = 0; i < PageCount; i++)
            {
                foreach (BaseFieldCommand field in GetPageCommand(i + 1).GetFields().OfType<BaseFieldCommand>())
                {
                    string strValue = field.GetFieldDataValueAsString(false);
                    if (strValue != null && strValue.Contains(strText))
                        found.Add(field);
                }
            }
            return found;
        }
    }
}
