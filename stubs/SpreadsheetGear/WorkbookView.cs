// Stand-in for SpreadsheetGear.Windows.Forms.WorkbookView (SpreadsheetGear): a grid showing the active worksheet of its
// workbook; a cell shows its computed value and is edited as its formula.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
	public class CalculateEventArgs : EventArgs { }

	public class RangeSelectionChangedEventArgs : EventArgs { }

	public class RangeChangedEventArgs : EventArgs { }

	public class CellBeginEditEventArgs : CancelEventArgs { }

	public class CellEndEditEventArgs : EventArgs { }

	public class WorkbookView : UserControl
	{
		private const int VisibleRows = 100, VisibleColumns = 26;
		private readonly DataGridView m_Grid;
		private IWorkbook m_Workbook;

		public WorkbookView()
		{
			m_Grid = new DataGridView
			{
				Dock = DockStyle.Fill,
				VirtualMode = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersWidth = 50,
			};
			for (int c = 0; c < VisibleColumns; c++)
				m_Grid.Columns.Add(Range.ColumnName(c), Range.ColumnName(c));
			m_Grid.RowCount = VisibleRows;
			m_Grid.RowPostPaint += (s, e) => TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), m_Grid.Font,
				new System.Drawing.Rectangle(e.RowBounds.X, e.RowBounds.Y, m_Grid.RowHeadersWidth, e.RowBounds.Height), m_Grid.ForeColor);
			m_Grid.CellValueNeeded += (s, e) => e.Value = ActiveWorksheet?.Cells[e.RowIndex, e.ColumnIndex].Text;
			m_Grid.EditingControlShowing += (s, e) =>
				e.Control.Text = ActiveWorksheet?.Cells[m_Grid.CurrentCell.RowIndex, m_Grid.CurrentCell.ColumnIndex].Formula;
			m_Grid.CellValuePushed += (s, e) =>
			{
				if (ActiveWorksheet == null)
					return;
				ActiveWorksheet.Cells[e.RowIndex, e.ColumnIndex].Formula = e.Value as string;
				m_Grid.Invalidate();  // other cells' formulas may read this one
			};
			Controls.Add(m_Grid);
			ActiveWorkbook = Factory.GetWorkbook();
		}

		public IWorkbook ActiveWorkbook
		{
			get => m_Workbook;
			set
			{
				m_Workbook = value;
				m_Grid.Invalidate();
			}
		}

		public IWorkbookSet ActiveWorkbookSet => m_Workbook?.WorkbookSet;

		public IWorksheet ActiveWorksheet => m_Workbook?.ActiveWorksheet;

		/// <summary>The selected cells (the block around them), or the current cell.</summary>
		public IRange RangeSelection
		{
			get
			{
				if (ActiveWorksheet == null || m_Grid.CurrentCell == null)
					return null;
				int r1 = m_Grid.CurrentCell.RowIndex, c1 = m_Grid.CurrentCell.ColumnIndex, r2 = r1, c2 = c1;
				foreach (DataGridViewCell cell in m_Grid.SelectedCells)
				{
					r1 = Math.Min(r1, cell.RowIndex); r2 = Math.Max(r2, cell.RowIndex);
					c1 = Math.Min(c1, cell.ColumnIndex); c2 = Math.Max(c2, cell.ColumnIndex);
				}
				return ActiveWorksheet.Cells[Range.CellName(r1, c1) + ":" + Range.CellName(r2, c2)];
			}
		}

	}
}
