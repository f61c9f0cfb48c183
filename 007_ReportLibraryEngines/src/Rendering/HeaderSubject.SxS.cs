using System.Windows.Forms;

namespace ReportLibrary.Engines.Rendering
{
	public partial class HeaderSubject
	{
		public Control control
		{
			get { return this; }
		}

		/// <summary>The column the header was put over (0 the subject).</summary>
		public int Column { get; private set; }

		public void SetColumn(int column)
		{
			Column = column;
		}
	}
}
