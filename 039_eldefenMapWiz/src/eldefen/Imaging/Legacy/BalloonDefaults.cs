/*
 * Builds the styles of the map's property balloons. GetDefaultPropTemplate gives the fill and
 * frame colours for a balloon type, and GetAnnotationFontStyle gives the font and text colour for
 * a font type. AnnotationBalloon pairs one of each with an index and a name. Every value is set
 * when the object is made and cannot be changed afterwards.
 */
using System.Drawing;

namespace eldefen.Imaging.Legacy
{
	/// <summary>A balloon look (fill, frame and text colours) of the map's property balloons.</summary>
	public class PropTemplate
	{
		/// <summary>
		/// The result is always a PropTemplateBalloon, though it is typed as the base class, which
		/// has no colour members of its own.
		/// </summary>
		public static PropTemplate GetDefaultPropTemplate(PropTemplateBalloon.PropTemplateType nType)
		{
			return new PropTemplateBalloon(nType);
		}
	}

	public class PropTemplateBalloon : PropTemplate
	{
		public enum PropTemplateType { AURORA_BALLOON, ARMSTRONG_BALLOON }

		public PropTemplateBalloon(PropTemplateType nType)
		{
			TemplateType = nType;
			// Only ARMSTRONG_BALLOON gets a white fill; AURORA_BALLOON, or any other value cast to
			// the enum, gets light yellow.
			FillColor = nType == PropTemplateType.ARMSTRONG_BALLOON ? Color.White : Color.LightYellow;
			FrameColor = Color.Black;
		}

		public PropTemplateType TemplateType { get; private set; }
		public Color FillColor { get; private set; }
		public Color FrameColor { get; private set; }
	}

	public enum AnnotationFontStyleType { AURORA_DEFAULT, ARMSTRONG_BLACK }

	/// <summary>A balloon's text font and colour.</summary>
	public class AnnotationFontStyle
	{
		public static AnnotationFontStyle GetAnnotationFontStyle(AnnotationFontStyleType nType)
		{
			// Any type other than ARMSTRONG_BLACK falls back to regular navy Arial 8, and each
			// call makes a new Font.
			return nType == AnnotationFontStyleType.ARMSTRONG_BLACK
				? new AnnotationFontStyle { Font = new Font("Arial", 8, FontStyle.Bold), Color = Color.Black }
				: new AnnotationFontStyle { Font = new Font("Arial", 8), Color = Color.Navy };
		}

		public Font Font { get; private set; }
		public Color Color { get; private set; }
	}

	/// <summary>One of the wizard's global balloon styles: its index, look, font and name.</summary>
	public class AnnotationBalloon
	{
		public AnnotationBalloon(int nIndex, PropTemplateBalloon oTemplate, AnnotationFontStyle oFont, string szName)
		{
			Index = nIndex;
			Template = oTemplate;
			FontStyle = oFont;
			Name = szName;
		}

		public int Index { get; private set; }
		public PropTemplateBalloon Template { get; private set; }
		public AnnotationFontStyle FontStyle { get; private set; }
		public string Name { get; private set; }
	}
}
