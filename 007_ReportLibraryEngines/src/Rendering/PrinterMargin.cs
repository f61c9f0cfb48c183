/*
 * Plain holder for four page margins, left, top, right and bottom, stored as doubles with no unit
 * or range checks; the parameterless constructor sets all four to zero.
 */
namespace ReportLibrary.Engines.Rendering
{
	public class PrinterMargin
	{
		#region Members and Accessors
		private double m_dLeft;
		public double Left 
		{
			get { return this.m_dLeft;}
			set { this.m_dLeft = value;}
		}
		private double m_dRight;
		public double Right 
		{
			get { return this.m_dRight;}
			set { this.m_dRight = value;}
		}
		private double m_dTop;
		public double Top 
		{
			get { return this.m_dTop;}
			set { this.m_dTop = value;}
		}
		private double m_dBottom;
		public double Bottom
		{
			get { return this.m_dBottom;}
			set { this.m_dBottom = value;}
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Arguments run left, top, right, bottom, not in the order the properties are declared.
		/// </summary>
		public PrinterMargin(double a_dLeft, double a_dTop, 
			double a_dRight, double a_dBottom)
		{
			this.Left = a_dLeft;
			this.Top = a_dTop;
			this.Right = a_dRight;
			this.Bottom = a_dBottom;
		}
		public PrinterMargin()
		{
			this.Left = 0.0;
			this.Top = 0.0;
			this.Right = 0.0;
			this.Bottom = 0.0;
		}
		#endregion
	}
}
