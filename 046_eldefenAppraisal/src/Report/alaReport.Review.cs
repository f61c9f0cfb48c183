using System;
using System.Collections.Generic;
using System.Linq;
using eldefen.Appraisal.XmlData.TOTAL;

namespace eldefen.Appraisal.Report
{
    /// <summary>What the reviewer (008) reads of a report: its field values, its major form and its review exclusions.</summary>
    public partial class alaReport
    {
        private readonly Dictionary<string, bool> m_dcExcludedRules = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, bool> m_dcOriginalExceptions = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The report's major form (the FORM marked MAJOR, else the first).</summary>
        private TotalXmlData.FormData MajorFormData
        {
            get
            {
                if (m_oData == null || m_oData.Forms.Count == 0)
                    return null;
                return m_oData.Forms.FirstOrDefault(f => f.GetAttributeValue("MAJOR") == "True" || f.GetAttributeValue("MAJOR") == "true") ?? m_oData.Forms[0];
            }
        }

        /// <summary>The code (FORM ID) of the report's major form.</summary>
        public string FormCode { get { TotalXmlData.FormData major = MajorFormData; return major == null ? null : major.FormCode; } }

        /// <summary>
        /// The report's field values by field name (the first form holding a name wins), and OVERRIDE_FORM_CODE:
        /// "&lt;form code&gt;=&lt;section code&gt;" of the major form (a form without a section code stands for its own section).
        /// </summary>
        public Dictionary<string, string> ReportData
        {
            get
            {
                Dictionary<string, string> data = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                if (m_oData == null)
                    return data;
                foreach (TotalXmlData.FormData form in m_oData.Forms)
                    foreach (TotalXmlData.FieldData oField in form.Fields)
                        if (!data.ContainsKey(oField.Name))
                            data.Add(oField.Name, GetFieldByNameValue(oField.Name));
                TotalXmlData.FormData major = MajorFormData;
                if (major != null)
                    data["OVERRIDE_FORM_CODE"] = major.FormCode + "=" + (string.IsNullOrEmpty(major.SecCode) ? major.FormCode : major.SecCode);
                return data;
            }
        }

        /// <summary>The review rules excluded for this report.</summary>
        public string[] ExcludedRules
        {
            get { return m_dcExcludedRules.Where(kv => kv.Value).Select(kv => kv.Key).ToArray(); }
            set
            {
                m_dcExcludedRules.Clear();
                foreach (string strRule in value ?? new string[0])
                    m_dcExcludedRules[strRule.Trim()] = true;
            }
        }

        public void AddExcludedRules(Dictionary<string, bool> rules)
        {
            foreach (KeyValuePair<string, bool> kv in rules)
                m_dcExcludedRules[kv.Key] = kv.Value;
        }

        /// <summary>The exclusions as the report was opened with them.</summary>
        public void AddOriginalExceptions(Dictionary<string, bool> rules)
        {
            foreach (KeyValuePair<string, bool> kv in rules)
                m_dcOriginalExceptions[kv.Key] = kv.Value;
        }
    }
}
