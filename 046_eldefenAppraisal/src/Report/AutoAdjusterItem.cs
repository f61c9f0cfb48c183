using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// One row of an adjustment set: a feature of the property (the subject's field name) and the adjustment per unit
    /// of difference. Applied to a report, each comparable's adjustment for the feature is (subject - comparable) x rate,
    /// written into the comparable's adjustment field ("Comp{n} Adj {feature}" beside "Comp{n} {feature}").
    /// </summary>
    public class AutoAdjusterItem
    {
        public AutoAdjusterItem(string strFieldName, decimal dRate)
        {
            FieldName = strFieldName;
            Rate = dRate;
        }

        /// <summary>The feature: the subject's field name.</summary>
        public string FieldName { get; private set; }

        /// <summary>The adjustment per unit of difference between the subject and a comparable.</summary>
        public decimal Rate { get; private set; }

        /// <summary>
        /// Writes each comparable's adjustment for the feature into the report. A comparable whose feature holds no
        /// number is left as it is; one equal to the subject gets no adjustment (the field is emptied).
        /// Returns the number of comparables adjusted.
        /// </summary>
        public int Apply(alaReport oReport)
        {
            decimal dSubject;
            if (!TryNumber(oReport.ReportEngine.GetFieldText(FieldName), out dSubject))
                return 0;
            int nAdjusted = 0;
            for (int nComp = 1; ; nComp++)
            {
                string strComp = oReport.ReportEngine.GetFieldText(alaReport.CompFieldName(nComp, FieldName));
                if (strComp == null)
                    break; // no such comparable on the report's forms
                decimal dComp;
                if (!TryNumber(strComp, out dComp))
                    continue;
                decimal dAdjustment = Math.Round((dSubject - dComp) * Rate, 0, MidpointRounding.AwayFromZero);
                oReport.ReportEngine.SetFieldText(alaReport.CompAdjustmentFieldName(nComp, FieldName),
                    dAdjustment == 0 ? "" : dAdjustment.ToString("+#,##0;-#,##0", CultureInfo.InvariantCulture));
                nAdjusted++;
            }
            return nAdjusted;
        }

        /// <summary>A field's number: digits with separators, signs and a currency sign allowed ("1,850", "$215,000").</summary>
        private static bool TryNumber(string strText, out decimal dValue)
        {
            dValue = 0;
            return !string.IsNullOrEmpty(strText) &&
                decimal.TryParse(strText.Trim().Replace("$", ""), NumberStyles.Number, CultureInfo.InvariantCulture, out dValue);
        }

        /// <summary>Reads an adjustment set file: &lt;ADJUSTMENTSET&gt;&lt;ITEM FIELD="…" RATE="…"/&gt;…&lt;/ADJUSTMENTSET&gt;.</summary>
        public static List<AutoAdjusterItem> LoadSet(string strFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(strFile);
            List<AutoAdjusterItem> items = new List<AutoAdjusterItem>();
            foreach (XmlElement item in doc.SelectNodes("/ADJUSTMENTSET/ITEM"))
                items.Add(new AutoAdjusterItem(item.GetAttribute("FIELD"),
                    decimal.Parse(item.GetAttribute("RATE"), NumberStyles.Number, CultureInfo.InvariantCulture)));
            return items;
        }

        /// <summary>Writes an adjustment set file of the items, with its owner.</summary>
        public static void SaveSet(string strFile, IEnumerable<AutoAdjusterItem> items, string strOwner)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("ADJUSTMENTSET");
            root.SetAttribute("OWNER", strOwner ?? "");
            doc.AppendChild(root);
            foreach (AutoAdjusterItem i in items)
            {
                XmlElement item = doc.CreateElement("ITEM");
                item.SetAttribute("FIELD", i.FieldName);
                item.SetAttribute("RATE", i.Rate.ToString(CultureInfo.InvariantCulture));
                root.AppendChild(item);
            }
            doc.Save(strFile);
        }

        /// <summary>The owner an adjustment set file names ("" when none).</summary>
        public static string GetSetOwner(string strFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(strFile);
            return doc.DocumentElement.GetAttribute("OWNER");
        }
    }
}
