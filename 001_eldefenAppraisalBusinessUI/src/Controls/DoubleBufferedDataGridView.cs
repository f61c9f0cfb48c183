namespace eldefen.Appraisal.BusinessUI.Controls
{
	using System.Windows.Forms;

	/// <summary>
	/// Subclass of the standard grid that paints through a back buffer (no flicker while rows
	/// are hovered or dragged).
	/// </summary>
	public class DoubleBufferedDataGridView : DataGridView
	{
		public DoubleBufferedDataGridView() : base()
		{
			DoubleBuffered = true;
		}
	}
}
