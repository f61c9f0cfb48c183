// Stand-in for Atalasoft.Imaging.Codec.ImageEncoder (Atalasoft DotImage): base of the encoders AtalaImage.Save writes with.
using System.Drawing;

namespace Atalasoft.Imaging.Codec
{
	public abstract class ImageEncoder
	{
		internal abstract void Save(Bitmap bmp, string fileName);
	}
}
