namespace eldefen.Appraisal.BusinessUI.Controls
{
	using System.Windows.Forms;

	/// <summary>
	/// Subclass of the standard grid; it overrides and adds nothing inherited.
	/// </summary>
	public class DoubleBufferedDataGridView : DataGridView
	{
		public DoubleBufferedDataGridView() : base()
		{
		}
	}
}
