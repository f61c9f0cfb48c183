using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Mercury.Library.Controls
{
    /// <summary>
    /// A DataGridView that paints the rows in DisabledRows, highlights the selected row while focus
    /// is elsewhere, borders the selected row, and makes disabled rows read-only after each
    /// binding.
    /// </summary>
    public partial class alaDataGridView : System.Windows.Forms.DataGridView
    {
        #region Members
        private Color m_RowSelectedBorderColor;
        private Pen m_PenRowSelectedBorder;
        private bool m_bShowCellToolTipsIfTextWontFit;
        private bool m_bTakeFocusOnMouseEnter;
        private bool m_bAllowSort;
        private string m_strSingleFocusCellName;
        private DataGridViewRow m_dgvSelectedRow;
        private DataGridViewColumn m_dgvSortColumn;
        private SortOrder m_dgvSortOrder;
        private string m_strPrimaryDataPropertyName;
        private string m_strPrimaryColumnValue;
        private bool m_bUpdatingGrid;
        private bool m_bSortingGrid;
        #endregion

        public delegate void OnSortEventHandler(object sender, EventArgs e);
        public event OnSortEventHandler OnSort;
        private System.ComponentModel.IContainer components;

        public alaDataGridView()
        {
            InitializeComponent();
        }

        #region PublicProperties

        /// <summary>
        /// Gets or sets whether or not focus should be taken
        /// on a mouse enter. True if yes, false if not.
        /// </summary>
        [Bindable(true),
        DefaultValue(false),
        Description("Dictates whether or not focus will be taken on mouse enter."),
        Browsable(true)]
        public bool TakeFocusOnMouseEnter
        {
            get { return m_bTakeFocusOnMouseEnter; }
            set { m_bTakeFocusOnMouseEnter = value; }
            
        }

        /// <summary>
        /// Gets or sets whether or not the data grid view allows sorting 
        /// of the items with in the grid. True if it allows sorting,
        /// false if not.
        /// </summary>
        public bool AllowSort
        {
            get { return m_bAllowSort; }
            set { m_bAllowSort = value; }
        }

        /// <summary>
        /// This is the cell where focus should be visible when this
        /// data grid view gets focus.
        /// </summary>
        [Category("Behavior"),
        Browsable(true),
        Bindable(true),
        DefaultValue(null)]
        public string SingleFocusCellName
        {
            get { return m_strSingleFocusCellName; }
            set { m_strSingleFocusCellName = value; }
        }

        /// <summary>
        /// Gets or sets whether or not we should really show cell
        /// tool tips if the text wont fit. True if we should, false
        /// if we should not.
        /// </summary>
        public bool ShowCellToolTipsIfTextWontFit
        {
            get { return m_bShowCellToolTipsIfTextWontFit; }
            set { m_bShowCellToolTipsIfTextWontFit = value; }
        }

        /// <summary>
        /// Gets or sets the border color of the row when a user clicks
        /// a row.
        /// </summary>
        public Color RowSelectedBorderColor
        {
            get { return m_RowSelectedBorderColor; }
            set
            {
                m_RowSelectedBorderColor = value;
                // Border drawing reads this pen, so setting the colour is what turns the
                // selected-row border on.
                m_PenRowSelectedBorder = new Pen(value);
            }
        }

        /// <summary>
        /// Gets or sets a primary data property. Something like GTFBARCODENUMBER,
        /// which essentially uniquely identifies the value in the data grid view.
        /// </summary>
        public string PrimaryDataPropertyName
        {
            get { return m_strPrimaryDataPropertyName; }
            set { m_strPrimaryDataPropertyName = value; }
        }
        
        /// <summary>
        /// Gets all of the disabled rows found when Paint is called. If there
        /// are no disabled rows, return an empty list. (.Count = 0);
        /// </summary>
        public List<DataGridViewRow> DisabledRows { get; private set; }

        #endregion

        #region Private Methods

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected override void OnRowPostPaint(DataGridViewRowPostPaintEventArgs e)
        {
            base.OnRowPostPaint(e);

            //Draw our border if we selected this particular row, if we need to add any other
            //custom logic for how we paint a row, the logic should go here. 

            if (this.DisabledRows == null)
            this.DisabledRows = new List<DataGridViewRow>();

            // Rows are matched by Index. Because this runs after base post-paint, the fill covers
            // the cell text. The width is the visible column width minus the scroll offset minus
            // 1; for example, 600 wide with an offset of 50 gives 549.
            foreach (DataGridViewRow l_row in this.DisabledRows)
            {
                if (l_row.Index == e.RowIndex)
                {
                    //paint the row red because it is disabled
                    Graphics g = e.Graphics;

                    System.Drawing.Rectangle rectangle =
                        new System.Drawing.Rectangle(e.RowBounds.Location.X,
                        e.RowBounds.Location.Y,
                        this.Columns.GetColumnsWidth(
                        DataGridViewElementStates.Visible) -
                        this.HorizontalScrollingOffset - 1,
                        e.RowBounds.Height - 1);

                    g.FillRectangle(System.Drawing.Brushes.PaleVioletRed, rectangle);
                }
            }

            // This applies only when the grid lacks focus and SingleFocusCellName is set, and
            // Parent must not be null. It only paints: the selection and current cell are set when
            // focus leaves (OnLeave), as setting them here would paint the grid again.
            if (ContainsFocus == false && SingleFocusCellName != null)
            {
                ////in essence, this means that MailMessages took focus from us
                ////by clicking on the button,
                if (this.SelectedRows.Count > 0 && this.Rows[e.RowIndex].Index == this.SelectedRows[0].Index && this.Parent.Focused == false)
                {
                    ////paint the row greyscale
                    Graphics g = e.Graphics;

                    Rectangle rectangle =
                        new Rectangle(e.RowBounds.Location.X,
                        e.RowBounds.Location.Y,
                        this.Columns.GetColumnsWidth(
                        DataGridViewElementStates.Visible) -
                        this.HorizontalScrollingOffset - 1,
                        e.RowBounds.Height - 1);

                    g.FillRectangle(Brushes.LightSteelBlue, rectangle);
                }
            }

            // The border is drawn only once RowSelectedBorderColor has been set, because the pen
            // is null until then.
            if (m_PenRowSelectedBorder != null && this.SelectedRows.Count > 0 && this.Rows[e.RowIndex].Index == this.SelectedRows[0].Index)
            {
                //now draw a border around the row
                ControlPaint.DrawBorder(e.Graphics,
                e.RowBounds,
                m_PenRowSelectedBorder.Color,
                (int)m_PenRowSelectedBorder.Width,
                ButtonBorderStyle.Solid,
                m_PenRowSelectedBorder.Color,
                (int)m_PenRowSelectedBorder.Width,
                ButtonBorderStyle.Solid,
                m_PenRowSelectedBorder.Color,
                (int)m_PenRowSelectedBorder.Width,
                ButtonBorderStyle.Solid,
                m_PenRowSelectedBorder.Color,
                (int)m_PenRowSelectedBorder.Width,
                ButtonBorderStyle.Solid);

                //mark this row as being the last selected row
                m_dgvSelectedRow = this.Rows[e.RowIndex];
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            if (SingleFocusCellName != null && this.SelectedRows.Count > 0)
                SelectLastRow();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);

            if (TakeFocusOnMouseEnter == true)
                Focus();
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            base.OnCellMouseEnter(e);

            // A row or column index of -1 means a header cell, which is skipped. The tooltip
            // becomes the cell value followed by the fixed hint; a null value leaves the tooltip
            // unchanged.
            if (ShowCellToolTipsIfTextWontFit == true && e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                //If the text of the cell won't fit we want to show the tooltip
                //otherwise we want to disable the ToolTip. Most people agreed
                //that it is pretty messy to display something that
                //already has a tooltip...so we'll do that. It is okay this
                //way because some of the datagridview columns (status, swipe card)
                //contain a description that explains what it is.
                if (m_bShowCellToolTipsIfTextWontFit == true)
                    if (Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
                        Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = (Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() + "\n\n\nClick single item to open message in separate window.");
            }
        }

        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            base.Sort(dataGridViewColumn, direction);
        }

        protected override void OnSorted(EventArgs e)
        {
            base.OnSorted(e);
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
        }

        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
        }

        protected override void OnDataMemberChanged(EventArgs e)
        {
            base.OnDataMemberChanged(e);
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            base.OnBindingContextChanged(e);
        }

        protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
        {
            base.OnDataBindingComplete(e);
            //we do not want the data bindings to interfere with the users favorite
            //way of organizing their data.

            if (DesignMode == false && DisabledRows != null)
            foreach (DataGridViewRow l_row in DisabledRows)
            {
                if (this.Rows.Contains(l_row))
                Rows[l_row.Index].ReadOnly = true;
            }

            if (m_bUpdatingGrid == false && m_bSortingGrid == false)
                AutoResizeColumns();
        }

        protected override void SetSelectedRowCore(int rowIndex, bool selected)
        {
            base.SetSelectedRowCore(rowIndex, selected);
        }

        /// <summary>
        /// Jump up to a specific cell.
        /// </summary>
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);

            // On each current-cell change, the SingleFocusCellName column is frozen with a 5-pixel
            // divider and becomes the current cell in the same row. Freezing a column also freezes
            // every column displayed to its left.
            if (SingleFocusCellName != null && CurrentRow != null)
            {
                foreach(DataGridViewColumn col in Columns)
                {
                    if (col.Name == SingleFocusCellName)
                    {
                        col.Frozen = true;
                        col.DividerWidth = 5;
                        
                        col.DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;
                        
                        CurrentCell = Rows[CurrentRow.Index].Cells[col.Name];
                    }
                }
            }
        }

        private void SelectLastRow()
        {
            if (m_dgvSelectedRow != null)
            {
                ClearSelection();
                CurrentCell = Rows[CurrentRow.Index].Cells[SingleFocusCellName];
            }
        }

        /// <summary>
        /// Rows are matched by Index, and an empty list gives false. DisabledRows must not be null;
        /// it is first created during row painting.
        /// </summary>
        private bool RowIsDisabled(DataGridViewRow row)
        {
            bool l_bRowIsDisabled = false;

            foreach (DataGridViewRow l_row in DisabledRows)
            {
                if (l_row.Index == row.Index)
                {
                    l_bRowIsDisabled = true;
                    break;
                }
                else
                {
                    l_bRowIsDisabled = false;
                }
            }

            return l_bRowIsDisabled;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
