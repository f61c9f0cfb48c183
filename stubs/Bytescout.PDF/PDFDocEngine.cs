// Stand-in for Bytescout.PDF.PDFDocEngine (Bytescout PDF SDK): creates, saves and reloads a document with PDFsharp.
using System.IO;
using PdfSharp.Pdf.IO;

namespace Bytescout.PDF
{
    public enum SaveStatus { OK, Error }

    public class PDFDocEngine
    {
        private Document m_Document;
        private byte[] m_Saved; // a PDFsharp document is written once; later saves reuse the bytes

        public PDFDocEngine(string name, string licenseKey)
        {
            Context = new Context();
        }

        public Context Context { get; private set; }

        public Document Document { get { return m_Document; } }

        // An empty stream starts a new document; a stream holding a PDF opens it for changes.
        public bool CreateNewPDFFromMemoryStream(MemoryStream stream)
        {
            m_Saved = null;
            if (stream.Length == 0)
                m_Document = new Document(new PdfSharp.Pdf.PdfDocument());
            else
            {
                stream.Position = 0;
                m_Document = new Document(PdfReader.Open(stream, PdfDocumentOpenMode.Modify));
            }
            return true;
        }

        public SaveStatus SaveAsFile(string fileName)
        {
            if (m_Document == null)
                return SaveStatus.Error;
            File.WriteAllBytes(fileName, Bytes());
            return SaveStatus.OK;
        }

        public MemoryStream CloseAndGetAsMemoryStream()
        {
            MemoryStream ms = new MemoryStream();
            byte[] data = Bytes();
            ms.Write(data, 0, data.Length);
            Close();
            return ms;
        }

        private byte[] Bytes()
        {
            if (m_Saved == null)
            {
                MemoryStream ms = new MemoryStream();
                m_Document.Flush();
                m_Document.Pdf.Save(ms, false);
                m_Saved = ms.ToArray();
            }
            return m_Saved;
        }

        public void Close()
        {
            m_Document = null;
        }
    }

    public class Context
    {
        public Context() { Resolution = new Resolution(); }
        public Resolution Resolution { get; private set; }
    }

    // Points per pixel unit the SDK works in: one PDF unit is one point (72 per inch).
    public class Resolution
    {
        public Resolution() { Pixel = 1.0f; }
        public float Pixel { get; set; }
    }
}
