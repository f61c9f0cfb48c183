using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using eldefen.Appraisal.XmlData.TOTAL;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace eldefen.Appraisal.Report
{
    public partial class alaReport
    {
        /// <summary>
        /// Brings a form of another report's package into this report (030's Merge). A form the report does not hold
        /// is added: its FORM element is copied into the report's data (a major form only when the report has none)
        /// and the form is loaded from its form file in FormsDir. With bWithData the source's values go into the
        /// form's fields: only into empty ones, unless bOverwrite. False when the form file is not in FormsDir.
        /// </summary>
        public bool MergeForm(TotalXmlData.FormData oSource, bool bWithData, bool bOverwrite)
        {
            string strCode = oSource.FormCode;
            FormCommand form = GetForm(strCode);
            if (form == null)
            {
                if (!m_oEngine.LoadForm(GetReportFormPath(strCode + ".xml"), strCode, oSource.Description, "1"))
                    return false;
                form = m_oEngine.GetForm(strCode);
                m_dcForms[strCode] = form;

                XmlDocument doc = m_oData.XMLDocument;
                XmlElement node = (XmlElement)doc.ImportNode(oSource.Node, true);
                foreach (XmlNode field in node.SelectNodes("FIELD").OfType<XmlNode>().ToList())
                    node.RemoveChild(field);
                if (m_oData.MajorForm != null)
                    node.RemoveAttribute("MAJOR"); // the report keeps its own major form
                node.SetAttribute("NUM", (m_oData.Forms.Select(f => f.Num).DefaultIfEmpty(0).Max() + 1).ToString());
                doc.SelectSingleNode("/REPORT/FORMS").AppendChild(node);
                m_oData.Forms.Add(new TotalXmlData.FormData(node));
                m_oEditorControl = null;
            }
            if (bWithData)
            {
                Dictionary<string, BaseFieldCommand> fields = FieldsOf(form);
                foreach (TotalXmlData.FieldData field in oSource.Fields)
                {
                    BaseFieldCommand command;
                    if (fields.TryGetValue(field.Name, out command) &&
                        (bOverwrite || string.IsNullOrEmpty(command.GetFieldDataValueAsString(false))))
                        command.SetFieldDataValueFromString(new EngineNavigation(m_oEngine), field.Text);
                }
            }
            return true;
        }
    }
}
