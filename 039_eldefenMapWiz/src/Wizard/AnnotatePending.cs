// Until helper annot's Atalasoft annotation stand-in (stubs/Atalasoft/Annotate) is merged: the two
// annotation types PropDispOptions and PropAddrBase hold. Removed at that merge.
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

namespace Atalasoft.Annotate.UI
{
	public class CalloutAnnotation
	{
	}
}
