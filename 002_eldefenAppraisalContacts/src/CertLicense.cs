using System;
using System.Drawing;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// A state appraiser licence or certification of a contact, with the signature and seal images
    /// placed on reports (their files, offsets, zoom and colours).
    /// </summary>
    public class CertLicense
    {
        public enum eLicenseType
        {
            Licensed, Certified
        }

        public string Description = "";
        public string Number = "";
        public DateTime Expiration = DateTime.Today;
        public string State = "";
        public eLicenseType LicenseType = eLicenseType.Licensed;
        /// <summary>"Y" or empty: a password is asked before the signature is applied; "N": it is not.</summary>
        public string RequirePasswordToApply = "";

        public string SignatureFile = "";
        public string SealFile = "";
        public string SureDocsRingFile = "";
        [System.Xml.Serialization.XmlIgnore] public Bitmap SignatureFileBmp;
        [System.Xml.Serialization.XmlIgnore] public Bitmap SealFileBmp;
        [System.Xml.Serialization.XmlIgnore] public Image SureDocsRingImage;
        public bool SignatureFileChanged;
        public bool SealFileChanged;
        public bool SettingsChanged;
        public int ThumbnailSize;

        public int SignatureOffSetX;
        public int SignatureOffSetY;
        public decimal SignatureOffSetZoom = 1;
        public int SealOffSetX;
        public int SealOffSetY;
        public decimal SealOffSetZoom = 1;
        public decimal HorzZoom = 1;
        public decimal VertZoom = 1;
        /// <summary>Ink colours (ARGB) of the signature and the seal: black until another is chosen.</summary>
        public int SignatureColor = Color.Black.ToArgb();
        public int LicenseSealColor = Color.Black.ToArgb();

        /// <summary>How the licence is listed: "TX 1380-123 (Certified, expires 12/31/2027)".</summary>
        public override string ToString()
        {
            return string.Format("{0} {1} ({2}, expires {3:d})", State, Number, LicenseType, Expiration).Trim();
        }
    }
}
