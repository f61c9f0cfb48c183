using System.Data;
using System.Windows.Forms;

namespace eldefen.Common.Controls
{
	/// <summary>
	/// A grid row bound to a data row: GetRow is the data row, DataRowObject the object that row
	/// stands for (the value of its column DataRowObject where its table has one, else the bound item).
	/// A grid makes its rows of this type when its RowTemplate is one.
	/// </summary>
	public class CGridRow : DataGridViewRow
	{
		public const string ObjectColumnName = "DataRowObject";

		/// <summary>The data row the grid row shows; null when it is bound to no data row.</summary>
		public DataRow GetRow
		{
			get
			{
				DataRowView oView = DataBoundItem as DataRowView;
				return oView == null ? null : oView.Row;
			}
		}

		public object DataRowObject
		{
			get
			{
				DataRow oRow = GetRow;
				if (oRow != null && oRow.Table.Columns.Contains(ObjectColumnName))
					return oRow[ObjectColumnName] == System.DBNull.Value ? null : oRow[ObjectColumnName];
				return DataBoundItem;
			}
		}
	}
}
