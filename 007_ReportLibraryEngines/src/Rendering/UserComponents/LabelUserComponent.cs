/*
 * A label on the report surface that draws one line of text and can resize itself to fit that
 * text. Setting Text, Font or AutoSize goes through FitToText. FitToText measures the text with
 * the font in effect and sets Size only when autoSize is on. Changes to Text, Font and TextColor
 * then call Invalidate so that OnPaint redraws. The font in effect is the one assigned, or else an
 * 8.25-point Arial built through defaultFont.
 */
using System.Drawing;

using eldefen.Common.Library;


namespace ReportLibrary.Engines.Rendering.UserComponents
{
	public partial class LabelUserComponent : UserComponent
	{
		#region Private fields

		private string text;
		private Font font;
		private Color textColor;
		private bool autoSize;

		private Lazy<Font> defaultFont;

		#endregion

		#region Events

		public event System.EventHandler TextChanged;

		#endregion

		#region Public properties

		public string Text
		{
			get
			{
				return text;
			}
			set
			{
				// Assigning the same string returns at once, so nothing is resized or repainted
				// and TextChanged is not raised.
				if (text == value)
					return;
				text = value;
				OnTextChanged();
			}
		}

		/// <summary>The label's font; DefaultFont when none is set.</summary>
		public Font Font
		{
			get
			{
				// A null font falls back to DefaultFont, so painting and measuring always have a
				// font to use.
				return font ?? DefaultFont;
			}
			set
			{
				font = value;
				// FitToText runs before Invalidate so that the repaint uses the size measured with
				// the new font.
				FitToText();
				Invalidate();
			}
		}

		private Font DefaultFont
		{
			get
			{
				return defaultFont.Value;
			}
		}

		public Color TextColor
		{
			get
			{
				return textColor;
			}
			set
			{
				textColor = value;
				Invalidate();
			}
		}

		/// <summary>When set, the label takes the size of its text.</summary>
		public bool AutoSize
		{
			get
			{
				return autoSize;
			}
			set
			{
				autoSize = value;
				// Turning AutoSize on resizes the label at once. Turning it off keeps the last
				// fitted size, because FitToText returns early.
				FitToText();
			}
		}

		#endregion

		#region Construction

		public LabelUserComponent(ReportEngineControl reportEngineControl)
			: base(reportEngineControl)
		{
			textColor = Color.Black;
			defaultFont = new Lazy<Font>(() => new Font("Arial", 8.25F));
		}

		#endregion

		#region Overrides

		/// <summary>Draws Text in TextColor and Font, placed across the label by TextAlign.</summary>
		protected override void OnPaint(ComponentPaintEventArgs e)
		{
			RectangleF r = GetScreenPosition();
			// Empty text, or a label outside the clip rectangle, draws nothing. The clip test
			// rounds the float position to whole pixels.
			if (string.IsNullOrEmpty(text) || !e.Clip.IntersectsWith(Rectangle.Round(r)))
				return;
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap))
			using (Brush brush = new SolidBrush(textColor))
			{
				// Far and Center map to the matching StringAlignment, and any other TextAlign
				// value draws Near.
				format.Alignment = TextAlign == TextAlignNearFarCenter.Far ? StringAlignment.Far
					: TextAlign == TextAlignNearFarCenter.Center ? StringAlignment.Center : StringAlignment.Near;
				// With NoWrap set, text wider than the rectangle is cut short with an ellipsis
				// instead of wrapping.
				format.Trimming = StringTrimming.EllipsisCharacter;
				e.Graphics.DrawString(text, Font, brush, r, format);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only an assigned font is disposed here. The fallback font is released through
				// defaultFont.
				if (font != null)
					font.Dispose();
				defaultFont.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Fits the size to the new text (AutoSize), repaints and raises TextChanged.</summary>
		protected virtual void OnTextChanged()
		{
			FitToText();
			Invalidate();
			if (TextChanged != null)
				TextChanged(this, System.EventArgs.Empty);
		}

		private void FitToText()
		{
			if (!autoSize)
				return;
			// Null text is measured as an empty string. The whole-pixel result becomes the
			// component's SizeF.
			Size size = System.Windows.Forms.TextRenderer.MeasureText(text ?? "", Font);
			Size = new SizeF(size.Width, size.Height);
		}

		#endregion
	}
}
