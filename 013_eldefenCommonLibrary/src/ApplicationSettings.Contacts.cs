/*
 * Exposes the settings behind the contact and licence dialogs as typed properties over the
 * GetValue, GetInt32Value, GetBooleanValue and SetValue helpers, each property bound to one
 * upper-case key. Reads fall back to a default when the key is missing: the placement offsets to
 * 0, ShowSureDocs to false, the two zoom factors to 1, and the licence folder to a Licenses folder
 * under the application data folder or the settings root.
 */
using System;
using System.IO;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Application settings used by the contact and licence dialogs: the dialog caption, the
    /// licence files folder and the placement of the signature and seal thumbnails.
    /// </summary>
    public partial class ApplicationSettings
    {
        /// <summary>
        /// The caption is the product name, so the caption follows that name.
        /// </summary>
        public string DialogCaption
        {
            get { return ProductName; }
        }

        /// <summary>Writes the exception to the log.</summary>
        public void logException(Exception ex)
        {
            Logging.Logger.LogError(ex);
        }

        /// <summary>Folder of the signature and seal image files; it ends with a separator.</summary>
        public string LicenseFilesPath
        {
            get
            {
                // When m_strAppDataDir is null the default folder sits under
                // CommonSettings.SettingsRoot instead.
                string strPath = GetValue("LICENSEFILESPATH", Path.Combine(m_strAppDataDir ?? CommonSettings.SettingsRoot, "Licenses"));
                // Adds a trailing separator so callers can append a file name directly: on
                // Windows, a stored "D:\Data\Licenses" is returned as "D:\Data\Licenses\".
                return strPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? strPath : strPath + Path.DirectorySeparatorChar;
            }
            set { SetValue("LICENSEFILESPATH", value); }
        }

        public bool ShowSureDocs
        {
            get { return GetBooleanValue("SHOWSUREDOCS", false); }
            set { SetValue("SHOWSUREDOCS", value); }
        }

        /// <summary>
        /// The signature and seal offsets are plain integers that default to 0 when missing.
        /// </summary>
        public int SignatureHorz { get { return GetInt32Value("SIGNATUREHORZ", 0); } set { SetValue("SIGNATUREHORZ", value); } }
        public int SignatureVert { get { return GetInt32Value("SIGNATUREVERT", 0); } set { SetValue("SIGNATUREVERT", value); } }
        public int SignatureHShift { get { return GetInt32Value("SIGNATUREHSHIFT", 0); } set { SetValue("SIGNATUREHSHIFT", value); } }
        public int SignatureVShift { get { return GetInt32Value("SIGNATUREVSHIFT", 0); } set { SetValue("SIGNATUREVSHIFT", value); } }
        /// <summary>
        /// The zoom is written with the invariant culture so that, for example, 1.5 is kept as
        /// "1.5" and reads back the same under a locale that uses a decimal comma.
        /// </summary>
        public float SignatureZoom { get { return GetFloat("SIGNATUREZOOM"); } set { SetValue("SIGNATUREZOOM", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); } }
        public int SealHorz { get { return GetInt32Value("SEALHORZ", 0); } set { SetValue("SEALHORZ", value); } }
        public int SealVert { get { return GetInt32Value("SEALVERT", 0); } set { SetValue("SEALVERT", value); } }
        public int SealHShift { get { return GetInt32Value("SEALHSHIFT", 0); } set { SetValue("SEALHSHIFT", value); } }
        public int SealVShift { get { return GetInt32Value("SEALVSHIFT", 0); } set { SetValue("SEALVSHIFT", value); } }
        public float SealZoom { get { return GetFloat("SEALZOOM"); } set { SetValue("SEALZOOM", value.ToString(System.Globalization.CultureInfo.InvariantCulture)); } }

        private float GetFloat(string strKey)
        {
            float f;
            // A missing key yields "1" and so 1f; a stored value that does not parse as a float
            // also gives 1f rather than throwing.
            return float.TryParse(GetValue(strKey, "1"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out f) ? f : 1f;
        }
    }
}
