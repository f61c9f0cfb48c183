// Stand-in for Bytescout.PDF.Document, Pages, Page and SecuritySettings (Bytescout PDF SDK), held in a PDFsharp document.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Bytescout.PDF
{
    public class Document
    {
        internal Document(PdfDocument pdf)
        {
            Pdf = pdf;
            Pages = new Pages(this);
            Security = new SecuritySettings(pdf);
        }

        internal PdfDocument Pdf { get; private set; }
        public Pages Pages { get; private set; }
        public SecuritySettings Security { get; private set; }

        internal void Flush()
        {
            foreach (Page p in Pages.List)
                p.Flush();
        }
    }

    public class Pages
    {
        private readonly Document m_Doc;
        internal readonly List<Page> List = new List<Page>();

        internal Pages(Document doc)
        {
            m_Doc = doc;
            foreach (PdfPage p in doc.Pdf.Pages)
                List.Add(new Page(p));
        }

        public int Count { get { return List.Count; } }
        public Page this[int index] { get { return List[index]; } }

        public Page Add()
        {
            Page page = new Page(m_Doc.Pdf.AddPage());
            List.Add(page);
            return page;
        }
    }

    public class Page
    {
        private readonly PdfPage m_Page;
        private XGraphics m_Gfx;

        internal Page(PdfPage page) { m_Page = page; }

        public float Width
        {
            get { return (float)m_Page.Width.Point; }
            set { m_Page.Width = XUnit.FromPoint(value); }
        }

        public float Height
        {
            get { return (float)m_Page.Height.Point; }
            set { m_Page.Height = XUnit.FromPoint(value); }
        }

        // Draws the image into the rectangle, in points from the top left corner of the page.
        public void DrawImage(Image image, Rectangle rect)
        {
            if (m_Gfx == null)
                m_Gfx = XGraphics.FromPdfPage(m_Page, XGraphicsPdfPageOptions.Append);
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            using (XImage xi = XImage.FromStream(ms))
                m_Gfx.DrawImage(xi, rect.X, rect.Y, rect.Width, rect.Height);
        }

        internal void Flush()
        {
            if (m_Gfx != null)
            {
                m_Gfx.Dispose();
                m_Gfx = null;
            }
        }
    }

    public class SecuritySettings
    {
        private readonly PdfDocument m_Pdf;

        internal SecuritySettings(PdfDocument pdf) { m_Pdf = pdf; }

        // Permission set; a default instance permits nothing beyond viewing.
        public class PermissionsFlags
        {
        }

        // The permissions take effect when the document is saved with a password.
        public void SetSecurityOptions(PermissionsFlags flags, bool encrypt)
        {
            // Both arguments are ignored here, so printing, changing, content extraction and
            // annotation are always denied, whereas the SDK applies the flags it is given.
            PdfSharp.Pdf.Security.PdfSecuritySettings s = m_Pdf.SecuritySettings;
            s.PermitPrint = false;
            s.PermitModifyDocument = false;
            s.PermitExtractContent = false;
            s.PermitAnnotations = false;
        }
    }
}
