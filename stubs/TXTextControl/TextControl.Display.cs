// Stands in for TX Text Control's TextControl display and export members: the selection, the characters and their
// places, zoom, the Changed event, and drawing the text into a Graphics or a Metafile, all done on the RichTextBox.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>How the control paints its background when drawn.</summary>
    public enum DrawMode
    {
        Normal,
        /// <summary>The BackColor is painted under the text.</summary>
        AcceptBackColor
    }

    /// <summary>The unit a document's measures are given in.</summary>
    public enum MeasurementSystem
    {
        Inch
    }

    /// <summary>An area beside the text, as wide as Width.</summary>
    public class StripArea
    {
        public int Width { get; set; }
    }

    /// <summary>The document a text control shows.</summary>
    public class Document
    {
        private readonly TextControl m_control;

        internal Document(TextControl control)
        {
            m_control = control;
        }

        /// <summary>The strip left of the text (where a ruler's margin shows).</summary>
        public StripArea StripLeftMarginArea { get; } = new StripArea();

        /// <summary>Records the text, scaled by zoom, into a metafile for the device hdc, framed by bounds (pixels).</summary>
        public object SaveToMetaFileEx(IntPtr hdc, float zoom, Rectangle bounds, MeasurementSystem units)
        {
            var metafile = new Metafile(hdc, bounds, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
            using (Graphics g = Graphics.FromImage(metafile))
                m_control.DrawCanvas(g, new RectangleF(0, 0, bounds.Width, bounds.Height),
                    new RectangleF(0, 0, bounds.Width / zoom, bounds.Height / zoom), 0);
            return metafile;
        }
    }

    public partial class TextControl
    {
        private const float TwipsPerInch = 1440f;
        private Document m_document;

        /// <summary>Raised when the text changes.</summary>
        public event EventHandler Changed;

        /// <summary>The current selection of the control.</summary>
        public Selection Selection => new Selection(this, true);

        public TextCharCollection TextChars => new TextCharCollection(this);

        public Document Document => m_document ?? (m_document = new Document(this));

        public DrawMode DrawMode { get; set; }

        /// <summary>When set, drawing marks each paragraph end with a pilcrow.</summary>
        public bool ShowParagraphMarks { get; set; }

        /// <summary>Kept for the callers that switch it; the RichTextBox numbers characters one way only.</summary>
        public bool AdvancedCharacterNumbers { get; set; }

        /// <summary>The zoom of the text, 1 for actual size.</summary>
        public float Zoom
        {
            get => ZoomFactor;
            set => ZoomFactor = value;
        }

        /// <summary>Where the client area's top left lies in the document, in twips.</summary>
        public Point ScrollLocation
        {
            get
            {
                Point origin = TextLength > 0 ? GetPositionFromCharIndex(0) : Point.Empty;
                PointF dpi = ScreenDpi;
                return new Point((int)Math.Round(-origin.X * TwipsPerInch / dpi.X / Zoom),
                    (int)Math.Round(-origin.Y * TwipsPerInch / dpi.Y / Zoom));
            }
        }

        public int GetTextWidth(string text) => TextRenderer.MeasureText(text, Font).Width;

        public int GetTextHeight(string text) => TextRenderer.MeasureText(text, Font).Height;

        /// <summary>Draws the part src (unzoomed pixels) of the text into dest of g.</summary>
        public void DrawCanvas(Graphics g, RectangleF dest, RectangleF src, int page)
        {
            var state = g.Save();
            g.TranslateTransform(dest.X, dest.Y);
            g.ScaleTransform(dest.Width / src.Width, dest.Height / src.Height);
            g.TranslateTransform(-src.X, -src.Y);
            if (DrawMode == DrawMode.AcceptBackColor)
                using (var back = new SolidBrush(BackColor))
                    g.FillRectangle(back, src);
            string text = ShowParagraphMarks ? Text.Replace("\n", "\u00b6\n") + "\u00b6" : Text;
            using (var fore = new SolidBrush(ForeColor))
                g.DrawString(text, Font, fore, new RectangleF(0, 0, Math.Max(ClientSize.Width, 1), src.Bottom));
            g.Restore(state);
        }

        /// <summary>Draws the text, scaled by textScale, into a metafile of rcDest's size.</summary>
        public Metafile DrawToMetafile(bool includeRuler, bool uiThreadSafe, Rectangle rcDest, float textScale)
        {
            using (var bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                IntPtr hdc = g.GetHdc();
                try
                {
                    var rc = new Rectangle(0, 0, rcDest.Width, rcDest.Height);
                    if (includeRuler)
                        rc.Width += Document.StripLeftMarginArea.Width;
                    return (Metafile)Document.SaveToMetaFileEx(hdc, textScale, rc, MeasurementSystem.Inch);
                }
                finally
                {
                    g.ReleaseHdc(hdc);
                }
            }
        }

        /// <summary>Moves the focus off the control, to no control of its form.</summary>
        public void RemoveFocus()
        {
            Form form = FindForm();
            if (form != null && form.ActiveControl == this)
                form.ActiveControl = null;
        }

        protected virtual void OnChanged(EventArgs e)
        {
            Changed?.Invoke(this, e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnChanged(e);
        }

        internal Point ToTwips(Point client)
        {
            PointF dpi = ScreenDpi;
            Point scroll = ScrollLocation;
            return new Point((int)Math.Round(client.X * TwipsPerInch / dpi.X / Zoom) + scroll.X,
                (int)Math.Round(client.Y * TwipsPerInch / dpi.Y / Zoom) + scroll.Y);
        }

        internal Point FromTwips(Point twips)
        {
            PointF dpi = ScreenDpi;
            Point scroll = ScrollLocation;
            return new Point((int)Math.Round((twips.X - scroll.X) * Zoom * dpi.X / TwipsPerInch),
                (int)Math.Round((twips.Y - scroll.Y) * Zoom * dpi.Y / TwipsPerInch));
        }

        private PointF ScreenDpi
        {
            get
            {
                using (Graphics g = CreateGraphics())
                    return new PointF(g.DpiX, g.DpiY);
            }
        }
    }
}
