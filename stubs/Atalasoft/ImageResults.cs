// Stand-in for Atalasoft.Imaging.ImageProcessing.ImageResults (Atalasoft DotImage): the image an image command produced.
namespace Atalasoft.Imaging.ImageProcessing
{
	public class ImageResults
	{
		private readonly AtalaImage m_image;

		public ImageResults(AtalaImage image)
		{
			m_image = image;
		}

		public AtalaImage Image
		{
			get { return m_image; }
		}
	}
}
