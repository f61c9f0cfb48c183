// Stand-in for Atalasoft.Annotate.AnnotationFont (Atalasoft DotAnnotate): the font an annotation's text is drawn in,
// taken from a System.Drawing font.
using System.Drawing;

namespace Atalasoft.Annotate
{
	public class AnnotationFont
	{
		public AnnotationFont(Font oFont)
		{
			Name = oFont.Name;
			Size = oFont.Size;
		}

		public string Name { get; private set; }
		public float Size { get; private set; }
	}
}
