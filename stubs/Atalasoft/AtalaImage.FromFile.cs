// Stand-in for Atalasoft.Imaging.AtalaImage.FromFile (Atalasoft DotImage): loads an image file into an AtalaImage.
namespace Atalasoft.Imaging
{
	public partial class AtalaImage
	{
		public static AtalaImage FromFile(string fileName)
		{
			return new AtalaImage(fileName);
		}
	}
}
