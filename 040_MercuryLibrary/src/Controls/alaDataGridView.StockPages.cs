using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Mercury.Library.Controls
{
    // What 023's order and E&O grids call: columns set up from a column table, the selection read as a row of
    // values, rows picked by a condition, and the grid's grouping.
    public partial class alaDataGridView
    {
        /// <summary>The grid's grouping: the column whose groups are shown expanded ("" for none).</summary>
        public class GridGroup
        {
            public string Expand { get; set; } = "";
        }

        public GridGroup Group { get; } = new GridGroup();

        /// <summary>Whether the user may edit cells (the opposite of ReadOnly).</summary>
        public bool Editable
        {
            get { return !ReadOnly; }
            set { ReadOnly = !value; }
        }

        /// <summary>
        /// Adds a text column for each row of the column table (its "column" value, titled by its "header" value
        /// when the table has that column; hidden when its "visible" value is "no") that the grid does not hold yet; each column
        /// shows the data field of its name.
        /// </summary>
        public void Initialize(DataTable columns)
        {
            AutoGenerateColumns = false;
            foreach (DataRow row in columns.Rows)
            {
                string strName = row["column"].ToString();
                DataGridViewColumn column = Columns[strName];
                if (column == null)
                {
                    column = new DataGridViewTextBoxColumn { Name = strName };
                    Columns.Add(column);
                }
                column.DataPropertyName = strName;
                if (columns.Columns.Contains("header"))
                    column.HeaderText = row["header"].ToString();
                if (columns.Columns.Contains("visible"))
                    column.Visible = row["visible"].ToString() != "no";
            }
        }

        /// <summary>The number of selected rows.</summary>
        public int SelectionCount
        {
            get { return SelectedRows.Count > 0 ? SelectedRows.Count : (CurrentRow != null && CurrentRow.Selected ? 1 : 0); }
        }

        /// <summary>The values of the first selected row, by column name; null with no selection.</summary>
        public DataRowView GetSelection()
        {
            DataGridViewRow row = SelectedRows.Count > 0 ? SelectedRows[0] : CurrentRow;
            return row == null ? null : row.DataBoundItem as DataRowView;
        }

        /// <summary>The rows that meet the condition.</summary>
        public IEnumerable<DataGridViewRow> Select(Func<DataGridViewRow, bool> condition)
        {
            return Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Where(condition).ToList();
        }
    }
}
