/*
 * Declares a dialog form whose fields describe its layout: two header panels, two plain panels, a
 * quick-list control, a table layout panel and three ctlAdjustmentGraph controls. The constructor,
 * Dispose and InitializeComponent all carry the no-inlining attribute.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using TXTextControl;

using eldefen.Common;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using eldefen.Appraisal.BusinessUI;
using eldefen.Appraisal.BusinessUI.Library;
using eldefen.Appraisal.Report;

namespace eldefen.WinTOTAL.Library
{
    public class frmAutoAdjustmentSet : EldefenForm
    {
        /// <summary>
        /// Designer container for components that need disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.HeaderPanel headerPanel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private eldefen.Common.Controls.HeaderPanel pnlQuickListContainer;
        /// <summary>
        /// Quick-list control from eldefen.Appraisal.QuickList, declared next to
        /// pnlQuickListContainer.
        /// </summary>
        private eldefen.Appraisal.QuickList.QuickListControl ctlQuicklists;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Three graph fields of the same ctlAdjustmentGraph type are declared, numbered 1 to 3.
        /// </summary>
        private ctlAdjustmentGraph ctlAdjustmentGraph1;
        private ctlAdjustmentGraph ctlAdjustmentGraph3;
        private ctlAdjustmentGraph ctlAdjustmentGraph2;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmAutoAdjustmentSet()
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
        }
    }
}
