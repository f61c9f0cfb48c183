using System.Collections.Generic;

namespace eldefen.Appraisal.Report
{
    /// <summary>The report's comparables' adjustments and the adjustment set applied to them (030's frmAdjustmentDlg).</summary>
    public partial class alaReport
    {
        /// <summary>The word between a comparable's prefix and the feature in its adjustment fields.</summary>
        public const string AdjustmentsPrefix = "Adj";

        private List<AutoAdjusterItem> m_lstAutoAdjusterItems = new List<AutoAdjusterItem>();

        /// <summary>The adjustment set last applied to the report (what a saved set holds).</summary>
        public List<AutoAdjusterItem> AutoAdjusterItems { get { return m_lstAutoAdjusterItems; } }

        /// <summary>Comparable n's field of a feature: "Comp{n} {feature}".</summary>
        public static string CompFieldName(int nComp, string strFieldName)
        {
            return "Comp" + nComp + " " + strFieldName;
        }

        /// <summary>Comparable n's adjustment field of a feature: "Comp{n} Adj {feature}".</summary>
        public static string CompAdjustmentFieldName(int nComp, string strFieldName)
        {
            return "Comp" + nComp + " " + AdjustmentsPrefix + " " + strFieldName;
        }

        /// <summary>Applies the adjustment set file to the comparables; it becomes the report's set. Returns the adjustments written.</summary>
        public int ApplyAdjustmentSet(string strFile)
        {
            List<AutoAdjusterItem> items = AutoAdjusterItem.LoadSet(strFile);
            int nAdjusted = 0;
            foreach (AutoAdjusterItem item in items)
                nAdjusted += item.Apply(this);
            m_lstAutoAdjusterItems = items;
            return nAdjusted;
        }
    }
}
