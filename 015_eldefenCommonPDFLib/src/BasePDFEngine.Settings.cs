using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace eldefen.Common.PDFLib
{
    /// <summary>
    /// The settings under the names the wPDF engine reads, the document information entries, and
    /// the writer of the finished PDF data.
    /// </summary>
    public abstract partial class BasePDFEngine
    {
        protected BasePDFEngine(PDFSettings pdfSettings)
        {
            m_PDFSettings = pdfSettings;
        }

        public string Author { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
        public string KeyWords { get; set; }

        internal PDFSettings Settings { get { return PDFSettings; } }
        protected string UserPassword { get { return PDFSettings.UserPassword; } }
        protected string OwnerPassword { get { return PDFSettings.OwnerPassword; } }

        /// <summary>
        /// True when a user or owner password is set.
        /// </summary>
        protected bool Protect
        {
            get { return !string.IsNullOrEmpty(UserPassword) || !string.IsNullOrEmpty(OwnerPassword); }
        }

        protected bool AllowCopy { get { return PDFSettings.AllowExtractContent; } }
        protected bool AllowPrinting { get { return PDFSettings.AllowPrint; } }
        protected bool AllowModify { get { return PDFSettings.AllowModifyDocument; } }
        protected bool Encrypt { get { return PDFSettings.SecurityKeyLength != PDFSecurityKeyLength.UseNone; } }
        protected bool Encrypt128 { get { return PDFSettings.SecurityKeyLength == PDFSecurityKeyLength.Use128BitKey; } }

        /// <summary>
        /// White, the page background, becomes transparent.
        /// </summary>
        protected void SetImageAttributeTransparency(ImageAttributes a_ImgAttributes)
        {
            if (a_ImgAttributes != null)
                a_ImgAttributes.SetColorKey(Color.White, Color.White);
        }

        /// <summary>
        /// Writes finished PDF data to FileName.
        /// </summary>
        protected PDFFileData PDFFileData
        {
            get { return new PDFFileData(FileName); }
        }
    }

    public class PDFFileData
    {
        private readonly string m_strFileName;

        internal PDFFileData(string strFileName)
        {
            m_strFileName = strFileName;
        }

        public void FileDataSet(byte[] aBuf)
        {
            File.WriteAllBytes(m_strFileName, aBuf);
        }
    }
}
