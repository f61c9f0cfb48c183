using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

using eldefen.Common;
using eldefen.Mercury.Library;
using eldefen.Mercury.DeliveryPlugin.Common;
using eldefen.Appraisal.XmlData; 


namespace eldefen.Mercury.DeliveryPlugin.CoreLibrary
{
    /// <summary>
    /// Holds one converted form: the converted document, its output file name and number, and
    /// whether it is the major form.
    /// </summary>
    public class AIReadyFormInfo
    {
        XmlDocument m_xdFormDoc = null;
        string m_strDescription = null;
        string m_strFormCode = null;
        string m_strFilename = null;
        int m_nFilenum = 0;
        bool m_bMajor = false;
        bool m_bConverted = false;

        public XmlDocument XmlDocument
        {
            get { return m_xdFormDoc; }
            set { m_xdFormDoc = value; }
        }

        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }

        public string FormCode
        {
            get { return m_strFormCode; }
            set { m_strFormCode = value; }
        }

        public string Filename
        {
            get { return m_strFilename; }
            set { m_strFilename = value; }
        }

        public int Filenum
        {
            get { return m_nFilenum; }
            set { m_nFilenum = value; }
        }

        public bool Major
        {
            get { return m_bMajor; }
            set { m_bMajor = value; }
        }

        public bool Converted
        {
            get { return m_bConverted; }
            set { m_bConverted = value; }
        }
    }


    public partial class AIReadyGenerator : IDisposable
    {
        const string AI_REDUN_SEC = "AIREADYSUPPORTEDADDENDA";

        const string AI_INVALID_CHARS = @"%|&|'|""";

        bool m_bDisposed = false;

        string m_strFormIni = null;
        string m_strAlaRedunIni = null;
        XmlTransformation m_xmlTransformation = null;

        int m_nAIReadyMainFormNum = 1;
        List<AIReadyFormInfo> m_lstAIReadyFormInfo = new List<AIReadyFormInfo>();
        List<AIReadyImageInfo> m_lstAIReadyImageInfo = new List<AIReadyImageInfo>();

        public event EventHandler<StatusEventArgs> AIReadyGeneratorStatusEvent;

        private void RaiseAIReadyGeneratorStatus(object sender, StatusEventArgs e)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot make the call hit null.
            EventHandler<StatusEventArgs> aiReadyGeneratorStatusEvent = AIReadyGeneratorStatusEvent;

            if (aiReadyGeneratorStatusEvent != null)
                aiReadyGeneratorStatusEvent(sender, e);
        }

        List<AIReadySupportedForm> m_lstFormsToInclude = null;
        TotalXmlData m_oTotalXmlData = null;

        string m_strTempDirPath = null;
        string m_strEnvResultPath = null;

        string m_strProj2000ID = null;
        string m_strJobNumber = null;
        string m_strOrderNumber = null;
        string m_strMismoXml = null;
        string m_strMismoVersion = null;
        string m_strSignatureAppraiser = null;
        string m_strSignatureSupervisor = null;

        int m_nSupportedAddendaText = 0;
        int m_nSupportedFloorPlans = 0;
        int m_nSupportedMapsAdditional = 0;
        int m_nSupportedMapsLocation = 0;
        int m_nSupportedMapsPlat = 0;
        int m_nSupportedPhotosAdditional = 0;
        int m_nSupportedPhotosComparable = 0;
        int m_nSupportedPhotosListing = 0;
        int m_nSupportedPhotosSubject = 0;
        int m_nSupportedPhotosSubjectAdditional = 0;


        string[] m_arySupportedFormCodes = null; 
        string[] m_arySupportedFormCodesAdditionalPhotos = null; 
        string[] m_arySupportedFormSecCodes = null;
        string[] m_arySupportedFormStdSecCodes = null;

        string[] m_arySupportedFormCodesTextAddenda = null; 
        string[] m_arySupportedFormCodesScannedPages = null; 

        string[] m_aryUnsupportedFormCodes = null; 
        string[] m_aryUnsupportedFormSecCodes = null; 

        bool m_boolEnvCreated = false;

        public string SignatureAppraiser
        {
            get { return m_strSignatureAppraiser; }
            set { m_strSignatureAppraiser = value; }
        }

        public string SignatureSupervisor
        {
            get { return m_strSignatureSupervisor; }
            set { m_strSignatureSupervisor = value; }
        }

        public AIReadyGenerator(IDeliveryPluginHost host)
        {
        }

        //Implement IDisposable.
        //Do not make this method virtual.
        //A derived class should not be able to override this method.
        public void Dispose()
        {
            Dispose(true);

            // Take yourself off of the finalization queue 
            // to prevent finalization code for this object
            // from executing a second time.
            AuMessageBox.DebugLog(this, "-");

            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer and you should not reference 
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose(bool disposing)
        {
            AuMessageBox.DebugLog(this, "-");

            // Check to see if Dispose has already been called.
            if(!m_bDisposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if(disposing)
                {
                    // Dispose managed resources.
                }

                // Note disposing has been done.
                m_bDisposed = true;
            }

            return;
        }

        public TotalXmlData TotalXmlData
        {
            get { return m_oTotalXmlData; }
            private set { m_oTotalXmlData = value; }
        }

        public string TempDir
        {
            get { return m_strTempDirPath; }
            private set { m_strTempDirPath = value; }
        }

        public string EnvResultFile
        {
            get { return m_strEnvResultPath; }
            private set { m_strEnvResultPath = value; }
        }

        public string Proj2000ID
        {
            get { return m_strProj2000ID; }
            private set { m_strProj2000ID = value; }
        }

        public string JobNumber
        {
            get { return m_strJobNumber; }
            set { m_strJobNumber = value; }
        }

        public string OrderNumber
        {
            get { return m_strOrderNumber; }
            set { m_strOrderNumber = value; }
        }

        public string m_strMismoXmlFile
        {
            get { return m_strMismoXml; }
            set { m_strMismoXml = value; }
        }

        public string m_strMismoVersionID
        {
            get { return m_strMismoVersion; }
            set { m_strMismoVersion = value; }
        }

        public List<AIReadySupportedForm> FormsToInclude
        {
            get
            {
                return m_lstFormsToInclude;
            }
            set
            {
                m_lstFormsToInclude = value;
            }
        }

        public int SupportedAddendaText
        {
            get { return m_nSupportedAddendaText; }
            private set { m_nSupportedAddendaText = value; }
        }

        public int SupportedFloorPlans
        {
            get { return m_nSupportedFloorPlans; }
            private set { m_nSupportedFloorPlans = value; }
        }

        public int SupportedMapsAdditional
        {
            get { return m_nSupportedMapsAdditional; }
            private set { m_nSupportedMapsAdditional = value; }
        }

        public int SupportedMapsLocation
        {
            get { return m_nSupportedMapsLocation; }
            private set { m_nSupportedMapsLocation = value; }
        }

        public int SupportedMapsPlat
        {
            get { return m_nSupportedMapsPlat; }
            private set { m_nSupportedMapsPlat = value; }
        }

        public int SupportedPhotosAdditional
        {
            get { return m_nSupportedPhotosAdditional; }
            private set { m_nSupportedPhotosAdditional = value; }
        }

        public int SupportedPhotosComparable
        {
            get { return m_nSupportedPhotosComparable; }
            private set { m_nSupportedPhotosComparable = value; }
        }

        public int SupportedPhotosListing
        {
            get { return m_nSupportedPhotosListing; }
            private set { m_nSupportedPhotosListing = value; }
        }

        public int SupportedPhotosSubject
        {
            get { return m_nSupportedPhotosSubject; }
            private set { m_nSupportedPhotosSubject = value; }
        }

        public int SupportedPhotosSubjectAdditional
        {
            get { return m_nSupportedPhotosSubjectAdditional; }
            private set { m_nSupportedPhotosSubjectAdditional = value; }
        }

        public string[] SupportedFormCodes
        {
            get { return m_arySupportedFormCodes; }
            private set { m_arySupportedFormCodes = value; }
        }

        public string[] SupportedFormCodesAdditionalPhotos
        {
            get { return m_arySupportedFormCodesAdditionalPhotos; }
            private set { m_arySupportedFormCodesAdditionalPhotos = value; }
        }

        public string[] SupportedFormSecCodes
        {
            get { return m_arySupportedFormSecCodes; }
            private set { m_arySupportedFormSecCodes = value; }
        }

        public string[] SupportedFormStdSecCodes
        {
            get { return m_arySupportedFormStdSecCodes; }
            private set { m_arySupportedFormStdSecCodes = value; }
        }

        public string[] SupportedFormCodesTextAddenda
        {
            get { return m_arySupportedFormCodesTextAddenda; }
            private set { m_arySupportedFormCodesTextAddenda = value; }
        }

        public string[] SupportedFormCodesScannedPages
        {
            get { return m_arySupportedFormCodesScannedPages; }
            private set { m_arySupportedFormCodesScannedPages = value; }
        }

        public string[] UnsupportedFormCodes
        {
            get { return m_aryUnsupportedFormCodes; }
            private set { m_aryUnsupportedFormCodes = value; }
        }

        public string[] UnsupportedFormSecCodes
        {
            get { return m_aryUnsupportedFormSecCodes; }
            private set { m_aryUnsupportedFormSecCodes = value; }
        }

        public bool EnvCreated
        {
            get { return m_boolEnvCreated; }
            private set { m_boolEnvCreated = value; }
        }

        /// <summary>
        /// True when either the appraiser or the supervisor signature path is set; both need not be
        /// present.
        /// </summary>
        public bool HasSignature
        {
            // These hold file paths set by UpdateSignature, not the images themselves.
            get { return !String.IsNullOrEmpty(m_strSignatureAppraiser) || !String.IsNullOrEmpty(m_strSignatureSupervisor); }
        }

        public List<AIReadyFormInfo> FormInfoList
        {
            get { return m_lstAIReadyFormInfo; }
        }

#if AIREADY_CONVERSION // not built yet: written on a report API that 038's TotalXmlData lacks (LoadSignature, TotalContext and
        // ITotalDeliveryContext, AllImages, PhotoData's image/map/metadata members, GetFormData, ReportNode), 038's XmlTransformation
        // lacks LoadBoundFormDefinitions/TransformToMismo, and AIReadySupportedForm lacks the form members it reads
        private void UpdateSignature(TotalXmlData.SignatureTypes signatureType)
        {
            EP_APPRSUPRVSIGN appr_sign = (EP_APPRSUPRVSIGN)TotalXmlData.LoadSignature(this, signatureType);
            // A missing signature record or image leaves the stored path unchanged, so
            // HasSignature stays false for that role unless it was set earlier.
            if( appr_sign == null || appr_sign.Image == null )
                return;

            Image oSignImage = appr_sign.Image;

            // Only a signature that passes the dimension check is written, and only then is its
            // path recorded.
            if( ValidateSignatureDimensions(signatureType, oSignImage, false) )
            {
                // Save as snap.
                string filename = Path.Combine(((ITotalDeliveryContext)m_oTotalXmlData.TotalContext).TempPath, signatureType == TotalXmlData.SignatureTypes.Appraiser ? "siga.jpg" : "sigs.jpg");
                oSignImage.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);

                switch(signatureType)
                {
                    case TotalXmlData.SignatureTypes.Appraiser:
                        m_strSignatureAppraiser = filename;
                        break;

                    case TotalXmlData.SignatureTypes.Supervisor:
                        m_strSignatureSupervisor = filename;
                        break;
                }
            }
        }

        // Convert Images
        private int ConvertImages()
        {
            if( AIReadyGeneratorStatusEvent != null )
            {
                RaiseAIReadyGeneratorStatus(this, new StatusEventArgs(
                    0, "Converting Images to AIReady format...", 1, 1
                ));
            }

            int retval = 0;
            eldefen.Mercury.Library.Tuple<bool, string> oConversion;

            // Get the image data.
            Dictionary<string, TotalXmlData.PhotoData> oAllImages = m_oTotalXmlData.AllImages;
            // A missing image set, a missing delivery context or a missing TotalUrl gives 0, the
            // same result as a report with no images.
            if( oAllImages == null )
                return retval;

            ITotalDeliveryContext oITotalurlContext = m_oTotalXmlData.TotalContext as ITotalDeliveryContext;
            if( oITotalurlContext == null || oITotalurlContext.TotalUrl == null )
                return retval;

            string idfilename;
            foreach( TotalXmlData.PhotoData oPhotoData in oAllImages.Values )
            {
                if( oPhotoData.ImageData != null )
                {
                    oConversion = ConvertImage(oPhotoData.ImageFileName);

                    bool bIsConverted = oConversion.First;
                    String strFilenameBase = oConversion.Second;

                    // The lower-cased base name becomes the image Id, while Filename and
                    // Programfile keep the original case.
                    idfilename = strFilenameBase.ToLower();

                    AIReadyImageInfo oPhoto = new AIReadyImageInfo();

                    oPhoto.Description = oPhotoData.FormLabel;
                    oPhoto.FormCode = oPhotoData.FormCode;
                    oPhoto.Sequence = retval;
                    if( oPhotoData.MapData != null )
                    {
                        oPhoto.Height = oPhotoData.MapData.Height;
                        oPhoto.Width = oPhotoData.MapData.Width;
                    }
                    else if( oPhotoData.PhotoMetaData != null )
                    {
                        oPhoto.Height = oPhotoData.PhotoMetaData.Height;
                        oPhoto.Width = oPhotoData.PhotoMetaData.Width;
                    }

                    // The extension is taken as the last three characters of the source file name,
                    // so the name is assumed to end in a three-letter extension.
                    oPhoto.Filename = String.Format("{0}.{1}", strFilenameBase, oPhotoData.ImageFileName.Substring(oPhotoData.ImageFileName.Length - 3));
                    // Sequence takes the count before the increment and Filenum the count after,
                    // so Sequence starts at 0 and Filenum at 1 for the same image. Only images
                    // with ImageData use a number, so numbering stays gapless.
                    oPhoto.Filenum = ++retval;
                    oPhoto.Id = idfilename;
                    oPhoto.Programfile = String.Format("{0}{1}", oITotalurlContext.FullOutputPath, strFilenameBase);
                    oPhoto.Converted = bIsConverted;

                    m_lstAIReadyImageInfo.Add(oPhoto);
                }
            }

            return retval;
        }

        /// <summary>
        /// Writes the image into TempDir under the input file's base name and extension, scaled
        /// down first when it exceeds 1680 pixels, and returns the saved path.
        /// </summary>
        private string ConvertMetafile(Image image, string filename)
        {
            Image oNewImage = null;
            Metafile metafile;
            float ratio;

            // Only images whose longer side exceeds 1680 pixels are redrawn, so the longer side
            // becomes 1680 and the aspect ratio is kept. For example, 3360x1680 gives a ratio of
            // 2.0 and a 1680x840 copy, and 1000x2000 gives a ratio of 0.5 and an 840x1680 copy. A
            // square image over the limit takes the ratio branch on both sides and comes out
            // 1680x1680.
            if( image.Width > 1680 || image.Height > 1680 )
            {
                ratio = (float)image.Width / (float)image.Height;
                oNewImage = new Bitmap(
                    image.Width > image.Height ? 1680 : Convert.ToInt32(1680 * ratio),
                    image.Height > image.Width ? 1680 : Convert.ToInt32(1680 / ratio) 
                );

                using( var graphics = Graphics.FromImage(oNewImage) )
                {
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.DrawImage(image, 0, 0, oNewImage.Width, oNewImage.Height);

                    // The resized copy keeps a PNG source's transparent pixels transparent; it
                    // happens inside the using block while the Graphics is still alive.
                    if( image.RawFormat != null && image.RawFormat.Equals(ImageFormat.Png) == true )
                        (oNewImage as Bitmap).MakeTransparent(Color.Transparent);
                }
            }

            // Extract the image extension from the input filename.
            string ext = Path.GetExtension(filename);
            string strFilenameBase = Path.GetFileNameWithoutExtension(filename);
            // TempDir is joined by plain concatenation, so it must already end with a directory
            // separator.
            string strSavedFile = String.Format("{0}{1}{2}", this.TempDir, strFilenameBase, ext);

            // A resized image is always a Bitmap, so the Metafile path applies only to an unscaled
            // source. Otherwise the new bitmap is saved, or, failing both, the original is saved
            // in its own raw format.
            metafile = oNewImage == null ? image as Metafile : null;
            if( metafile != null )
            {
                metafile.Save(strSavedFile);
            }
            else if( oNewImage != null )
            {
                oNewImage.Save(strSavedFile, image.RawFormat);
            }
            else
            {
                image.Save(strSavedFile, image.RawFormat);
            }

            return strSavedFile;
        }

        // Convert TOTAL to AIReady
        private int ConvertTOTALtoAIReady()
        {
            int retval = 0;

            // Convert and write form Xslt
            ITotalDeliveryContext oITotalurlContext = m_oTotalXmlData.TotalContext as ITotalDeliveryContext;
            // -1 marks a missing delivery context or TotalUrl, so callers can tell it apart from
            // 0, which means no form converted.
            if( oITotalurlContext == null || oITotalurlContext.TotalUrl == null )
                return -1;

            string strFilenameBase;
            foreach( AIReadySupportedForm oAIReadySupportedForm in m_lstFormsToInclude )
            {
                TotalXmlData.FormData oFormDataTotal = m_oTotalXmlData.GetFormData(oAIReadySupportedForm.FormCode);
                if( oFormDataTotal == null )
                    continue;

                XmlDocument oXmlDocument = oFormDataTotal.ReportNode as XmlDocument;
                if( oXmlDocument == null )
                    continue;

                if( AIReadyGeneratorStatusEvent != null )
                {
                    RaiseAIReadyGeneratorStatus(this, new StatusEventArgs(
                        17, "Converting form " + oAIReadySupportedForm.FormSecCode + " to AIReady format...", 1, 1
                    ));
                }

                // Forms whose bound definitions do not load, or whose transform returns null, are
                // skipped without being counted.
                if( m_xmlTransformation.LoadBoundFormDefinitions(oXmlDocument) == false )
                    continue;

                string strFormCode = oFormDataTotal.FormCode;
                string strTemplate = oFormDataTotal.TemplateName;

                XmlDocument oNewDoc = m_xmlTransformation.TransformToMismo(strFormCode, strTemplate);
                if( oNewDoc != null )
                {
                    // The main form number must parse as an integer, or int.Parse throws. If
                    // several major forms are included, the last one converted wins.
                    if( oAIReadySupportedForm.IsMajorForm == true )
                        m_nAIReadyMainFormNum = int.Parse(oAIReadySupportedForm.FormCode);

                    AIReadyFormInfo oAIReadyFormInfo = new AIReadyFormInfo();
                    oAIReadyFormInfo.XmlDocument = oNewDoc;
                    oAIReadyFormInfo.FormCode = oAIReadySupportedForm.FormCode;
                    // File names and numbers follow the running size of the form list, so a second
                    // call keeps numbering after the forms already held, for example form_3.pdf
                    // after two earlier forms.
                    strFilenameBase = String.Format("form_{0}.pdf", m_lstAIReadyFormInfo.Count + 1);
                    oAIReadyFormInfo.Filename = strFilenameBase;
                    oAIReadyFormInfo.Filenum = m_lstAIReadyFormInfo.Count + 1;
                    oAIReadyFormInfo.Major = oAIReadySupportedForm.IsMajorForm;
                    oAIReadyFormInfo.Converted = false;

                    // Write out file for the TOTAL form and save the program file.
                    string strProgramfile = String.Format("{0}{1}", oITotalurlContext.FullOutputPath, strFilenameBase);
                    oAIReadyFormInfo.XmlDocument.Save(strProgramfile);

                    m_lstAIReadyFormInfo.Add(oAIReadyFormInfo);
                    retval = retval + 1;
                }
            }

            return retval; 
        }

        private int BuildEnvPackage()
        { 
            return 0;
        }

        private int WriteAdditionalPhoto(XmlNode root, ref int number,
                                         TotalXmlData.PhotoData photo,
                                         params string[] description)
        {
            // The counter is advanced before the PHOTO node is written, so a caller starting from
            // 0 gets 1 for the first photo. The same value is both returned and left in the ref
            // argument.
            number++;

            XmlElement oAdditionalElement = null;
            // Nothing is written when FILE/ADDITIONAL_PHOTOS is missing, but the number is still
            // advanced.
            if((oAdditionalElement = root.SelectSingleNode("FILE/ADDITIONAL_PHOTOS") as XmlElement) != null)
            {
                XmlElement oPhotoElement = oAdditionalElement.AppendXmlNode(
                    "PHOTO",
                    "FilenameId", photo == null ? "" : photo.ImageFileName.Substring(0, photo.ImageFileName.Length - 4).ToLower(),
                    "Number", number.ToString(),
                    "Image", photo == null ? "" : String.Format(@"#{0}", photo.ImageFile)
                );

                XmlElement oDescrpElement = null;
                // One DESCRIPTION child is written for each description string, in order, and each
                // is XML-encoded first.
                foreach(string descr in description)
                {
                    // Page per description.
                    oDescrpElement = oPhotoElement.AppendXmlNode("DESCRIPTION");

                    oDescrpElement.InnerText = descr.XmlEncode();
                }
            }

            return number;
        }

        /// <summary>
        /// This overload takes a map flag that its body never reads. When ADDITIONAL_PHOTOS is
        /// missing, it writes the PHOTO node directly under FILE instead.
        /// </summary>
        private int WriteAdditionalPhoto(XmlNode root, ref int number,
                                         TotalXmlData.PhotoData photo, bool bMap,
                                         params string[] description)
        {
            number++;

            XmlElement oAdditionalElement = null;

            if((oAdditionalElement = root.SelectSingleNode("FILE/ADDITIONAL_PHOTOS") as XmlElement) != null )
            {
                XmlElement strImage = oAdditionalElement.AppendXmlNode(
                    "PHOTO",
                    "FilenameId", photo == null ? "" : photo.ImageFileName.Substring(0, photo.ImageFileName.Length - 4).ToLower(),
                    "Number", number.ToString(),
                    "Image", photo == null ? "" : String.Format(@"#{0}", photo.ImageFile)
                );
            }
            else
            {
                oAdditionalElement = root.SelectSingleNode("FILE") as XmlElement;
                XmlElement strImage = oAdditionalElement.AppendXmlNode(
                        "PHOTO",
                        "FilenameId", photo == null ? "" : photo.ImageFileName.Substring(0, photo.ImageFileName.Length - 4).ToLower(),
                        "Number", number.ToString(),
                        "Image", photo == null ? "" : String.Format(@"#{0}", photo.ImageFile)
                    );

                strImage.InnerText = "ADDITIONAL_PHOTOS";
            }

          
            return number;
        }

        /// <summary>
        /// Works out page counts from FormsToInclude and TotalXmlData.AllImages. Both must be set
        /// before calling, and every image in AllImages must carry MapData and PhotoMetaData.
        /// </summary>
        public void UpdateFormsToInclude()
        {
            // Every counter is reset first, so calling this again after FormsToInclude changes
            // recounts from scratch instead of adding to the earlier totals.
            m_nSupportedAddendaText = 0;
            m_nSupportedFloorPlans = 0;
            m_nSupportedMapsAdditional = 0;
            m_nSupportedMapsLocation = 0;
            m_nSupportedMapsPlat = 0;
            m_nSupportedPhotosAdditional = 0;
            m_nSupportedPhotosComparable = 0;
            m_nSupportedPhotosListing = 0;
            m_nSupportedPhotosSubject = 0;
            m_nSupportedPhotosSubjectAdditional = 0;

            // Determine how many addenda pages are required.
            // Supported addenda text.
            foreach( AIReadySupportedForm oAIReadySupportedForm in m_lstFormsToInclude )
            {
                m_nSupportedAddendaText += oAIReadySupportedForm.AddendaPageRequired;
                
                // The floor plan count is assigned, not summed, so if several included forms have
                // code 440, the last one wins.
                if(oAIReadySupportedForm.FormCode.CompareTo("440") == 0)
                    m_nSupportedFloorPlans = oAIReadySupportedForm.PageCount;
            }

            // Repeat for the additional images.
            // Supported additional image count.
            var additionalMapsByForm = from t in m_oTotalXmlData.AllImages
                      where t.Value.ImageFileName.Contains("Map") && t.Value.MapData.WhichMap == "ADDITIONAL_MAP"
                      group t by t.Value.FormCode;

            foreach( var group in additionalMapsByForm )
            {
                string strFormSecCode = group.Key;

                AIReadySupportedForm oIncludedForm = Array.Find<AIReadySupportedForm>(
                    m_lstFormsToInclude.ToArray(),
                    p => p.FormCode == strFormSecCode );

                if( oIncludedForm != null )
                    m_nSupportedMapsAdditional++;
            }

            var locationMapsByForm = from t in m_oTotalXmlData.AllImages
                      where t.Value.FormLabel == "Location Map"
                      group t by t.Value.FormCode;

            foreach( var group in locationMapsByForm )
            {
                string strFormSecCode = group.Key;

                AIReadySupportedForm oIncludedForm = Array.Find<AIReadySupportedForm>(
                    m_lstFormsToInclude.ToArray(),
                    p => p.FormCode == strFormSecCode );

                if( oIncludedForm != null )
                    m_nSupportedMapsLocation++;
            }

            var platMapsByForm = from t in m_oTotalXmlData.AllImages
                      where t.Value.ImageFileName.Contains("Map") && t.Value.MapData.WhichMap == "PLAT_MAP"
                      group t by t.Value.FormCode;

            foreach( var group in platMapsByForm )
            {
                string strFormSecCode = group.Key;

                AIReadySupportedForm oIncludedForm = Array.Find<AIReadySupportedForm>(
                    m_lstFormsToInclude.ToArray(),
                    p => p.FormCode == strFormSecCode );

                if( oIncludedForm != null )
                    m_nSupportedMapsPlat++;
            }

            // PhotoMetaData is read for every image in AllImages here, including map images.
            var subjectImagesByForm = from t in m_oTotalXmlData.AllImages
                      where t.Value.PhotoMetaData.WhichImage == "Subj"
                      group t by t.Value.FormCode;

            foreach( var group in subjectImagesByForm )
            {
                string strFormSecCode = group.Key;

                AIReadySupportedForm oIncludedForm = Array.Find<AIReadySupportedForm>(
                    m_lstFormsToInclude.ToArray(),
                    p => p.FormCode == strFormSecCode );

                if( oIncludedForm != null )
                    m_nSupportedPhotosSubjectAdditional++;
            }

            // Subject photos are picked by the "_Sub_" marker in the dictionary key and then
            // narrowed to WhichImage "Subj". Unlike the map counts, every matching photo is
            // counted, and its form code is not checked against the included forms.
            var subjectPhotosByForm = from t in m_oTotalXmlData.AllImages
                      where t.Key.Contains("_Sub_")
                      group t by t.Value.FormCode;

            foreach( var group in subjectPhotosByForm )
            {
                    var subjectPhotosByImage = from t in @group
                              group t by t.Value.PhotoMetaData.WhichImage;

                    foreach( var groupImg in subjectPhotosByImage )
                    {
                        if( groupImg.Key == "Subj" )
                            m_nSupportedPhotosSubject += groupImg.Count();
                    }
            }

            // Comparable photos are picked by the "_Comp" key marker and WhichImage "Comp", and
            // every matching photo is counted.
            var compPhotosByForm = from t in m_oTotalXmlData.AllImages
                      where t.Key.Contains("_Comp")
                      group t by t.Value.FormCode;

            foreach( var group in compPhotosByForm )
            {
                    var compPhotosByImage = from t in @group
                              group t by t.Value.PhotoMetaData.WhichImage;

                    foreach( var groupImg in compPhotosByImage )
                    {
                        if( groupImg.Key == "Comp" )
                            m_nSupportedPhotosComparable += groupImg.Count();
                    }
            }

            // Determine what additional photos pages are required.
            foreach( string oFormCode in m_arySupportedFormCodesAdditionalPhotos )
            {
                AIReadySupportedForm oIncludedForm = Array.Find<AIReadySupportedForm>(
                    m_lstFormsToInclude.ToArray(),
                    p => p.FormCode == oFormCode );

                if( oIncludedForm != null )
                    m_nSupportedPhotosAdditional = m_nSupportedPhotosAdditional + 1;
            }

            // Page counts come from item counts by ceiling division, (n - 1) / k + 1. Subject
            // photos fit four to a page: 9 photos give 8 / 4 + 1 = 3 pages. Subject additional
            // images fit two to a page: 5 give 4 / 2 + 1 = 3 pages, added on top of the additional
            // photo pages. These extra pages are added only when at least one subject photo
            // exists.
            if( m_nSupportedPhotosSubject > 0 )
            {
                if( m_nSupportedPhotosSubjectAdditional > 0 )
                    m_nSupportedPhotosAdditional = m_nSupportedPhotosAdditional + (m_nSupportedPhotosSubjectAdditional - 1) / 2 + 1;

                m_nSupportedPhotosSubject = (m_nSupportedPhotosSubject - 1) / 4 + 1;
            }
            else
            {
                m_nSupportedPhotosSubject = 0;
            } 

            // Comparable photos fit six to a page: 7 photos give 6 / 6 + 1 = 2 pages, and none
            // gives 0 pages.
            if( m_nSupportedPhotosComparable > 0 )
                m_nSupportedPhotosComparable = (m_nSupportedPhotosComparable - 1) / 6 + 1;
            else
                m_nSupportedPhotosComparable = 0;

            // Repeat for the supported additional maps.
            m_nSupportedMapsAdditional = m_nSupportedMapsAdditional > 0 ? (m_nSupportedMapsAdditional - 1) / 4 + 1 : 0;
        }

        /// <summary>
        /// The appraiser is handled before the supervisor. Each one is independent, and a failure
        /// to load one does not stop the other.
        /// </summary>
        public void UpdateSignatures()
        {
            UpdateSignature(TotalXmlData.SignatureTypes.Appraiser);
            UpdateSignature(TotalXmlData.SignatureTypes.Supervisor);
        }
#endif
    }
}
