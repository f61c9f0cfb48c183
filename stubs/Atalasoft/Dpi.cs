// Stand-in for Atalasoft.Imaging.Dpi (Atalasoft DotImage): an image's horizontal and vertical resolution.
namespace Atalasoft.Imaging
{
	public struct Dpi
	{
		private readonly double m_x;
		private readonly double m_y;

		public Dpi(double x, double y)
		{
			m_x = x;
			m_y = y;
		}

		public double X
		{
			get { return m_x; }
		}

		public double Y
		{
			get { return m_y; }
		}
	}
}
