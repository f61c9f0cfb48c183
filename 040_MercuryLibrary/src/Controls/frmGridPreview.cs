using System.Windows.Forms;

namespace Mercury.Library
{
    /// <summary>
    /// The open grid preview window; while it is open, ColumnLayout.Restore takes the grid's sort
    /// column and order from it.
    /// </summary>
    public class frmGridPreview : Form
    {
        public frmGridPreview()
        {
            Name = "frmGridPreview";
            SortOrder = "ascending";
        }

        /// <summary>"ascending" or "descending".</summary>
        public string SortOrder { get; set; }

        /// <summary>The name of the column the preview is sorted by.</summary>
        public string SortedColumn { get; set; }
    }
}
