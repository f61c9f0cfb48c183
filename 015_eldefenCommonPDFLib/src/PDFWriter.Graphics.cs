using System;
using System.Drawing;
using System.IO;

namespace eldefen.Common.PDFLib
{
    /// <summary>Where and how GFXDrawString places its text: a rectangle in page points.</summary>
    public class MercuryRectangle
    {
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public enum TextAlignmentEnum
    {
        Left,
        Center,
        Right
    }

    /// <summary>Disposes a PDF writer and clears the reference to it.</summary>
    public static class PDFDisposer
    {
        public static void Dispose(ref PDFWriter writer)
        {
            if (writer != null)
                writer.Dispose();
            writer = null;
        }
    }

    /// <summary>
    /// Drawing a one-page PDF (Letter, 612 x 792 points) without a file name up front (047's review results): the
    /// document is begun on a working file with the wPDF engine when its graphics are first asked for, drawn on
    /// through GFXGraphics / GFXDrawPicture / GFXDrawString, and written to its file by Write.
    /// </summary>
    public partial class PDFWriter
    {
        private string m_strWorkingFile;

        /// <param name="strAppName">The application that writes the PDF.</param>
        /// <param name="strAppFullname">Its full name (with version).</param>
        /// <param name="strReferencePrinterName">The printer whose resolution the page takes; null or empty: the screen's.</param>
        public PDFWriter(string strAppName, string strAppFullname, string strReferencePrinterName)
            : this(PDFLibrary.wPDFControl)
        {
            ApplicationName = strAppName;
            ApplicationFullname = strAppFullname;
            ReferencePrinterName = strReferencePrinterName ?? string.Empty;
        }

        public string ApplicationName { get; private set; }

        public string ApplicationFullname { get; private set; }

        /// <summary>The page's graphics; the document and its page are begun the first time.</summary>
        public Graphics GFXGraphics
        {
            get
            {
                if (m_strWorkingFile == null)
                {
                    m_strWorkingFile = Path.Combine(Path.GetTempPath(), (ApplicationName ?? "PDF") + "_" + Guid.NewGuid().ToString("N") + ".pdf");
                    if (!BeginDoc(m_strWorkingFile) || !StartPage(612, 792, false))
                        throw new InvalidOperationException("The PDF document could not be begun.");
                }
                return Canvas;
            }
        }

        public void GFXDrawPicture(Image image, Rectangle rectangle)
        {
            GFXGraphics.DrawImage(image, rectangle);
        }

        public void GFXDrawString(string text, string fontName, float fontSize, MercuryRectangle rectangle, TextAlignmentEnum alignment, Color color)
        {
            using (Font font = new Font(fontName, fontSize))
            using (Brush brush = new SolidBrush(color))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = alignment == TextAlignmentEnum.Center ? StringAlignment.Center
                    : alignment == TextAlignmentEnum.Right ? StringAlignment.Far : StringAlignment.Near;
                GFXGraphics.DrawString(text, font, brush, new RectangleF(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height), format);
            }
        }

        /// <summary>Ends the page and the document and puts the PDF at the path (replacing a file there when bOverwrite).</summary>
        public void Write(string strPath, bool bOverwrite)
        {
            Graphics g = GFXGraphics;
            EndPage();
            EndDoc();
            File.Copy(m_strWorkingFile, strPath, bOverwrite);
            File.Delete(m_strWorkingFile);
        }
    }
}
