using System;
using System.Windows.Forms;

namespace eldefen.Appraisal.Report
{
    /// <summary>
    /// This EventArgs sends information to parent windows when a given toolbar item's state has changed.
    /// </summary>
    public class ToolbarStateEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructors, so a notice cannot change after it is raised.
        /// </summary>
        public string ToolName { get; private set; }
        public bool Enabled { get; private set; }
        public string TooltipText { get; private set; }

        public ToolbarStateEventArgs(string strToolName, bool bEnabled, string strTooltipText)
            : base()
        {
            ToolName = strToolName;
            Enabled = bEnabled;
            TooltipText = strTooltipText;
        }

        /// <summary>
        /// With no tooltip text given, the tool name itself becomes the tooltip.
        /// </summary>
        public ToolbarStateEventArgs(string strToolName, bool bEnabled)
            : base()
        {
            ToolName = strToolName;
            Enabled = bEnabled;
            TooltipText = strToolName;
        }
    }
}
