using System.IO;
using eldefen.Common.Library.Net;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Keeps a zip package current from the web server. It can fall back to a local copy in
    /// FallbackDir and check a custom directory for individual files.
    /// </summary>
    public class WebZipFileUpdate
    {
        private string m_strCustomDir = (string)null;
        private string m_strDownloadDir = (string)null;
        private string m_strFallbackDir = (string)null;
        private string m_strZipFileName = (string)null;
        private string m_strZipFilePath = (string)null;
        private string m_strAlaredunSection = (string)null;
        private string m_strRelativeUrl = (string)null;
        /// <summary>
        /// Set to skip the download and go straight to the fallback package.
        /// </summary>
        private bool m_bforceFallback = false;
        /// <summary>
        /// Records that the package in use came from the fallback directory rather than the
        /// download.
        /// </summary>
        private bool m_bhasUsedFallbackZip = false;
        /// <summary>
        /// Set through BypassDownload. When true, the class works with whatever zip is already on
        /// disk.
        /// </summary>
        private bool m_bBypassDownload = false;
        /// <summary>
        /// Set through AsyncDownload. It selects the DownloadAsynchronously path instead of a
        /// blocking update.
        /// </summary>
        private bool m_bAsyncDownload = false;
        private Zip m_zip = null;
        private WebFileUpdate m_fileUpdate = null;
        private WebFileUpdateMode m_updateMode;
        /// <summary>
        /// Download resource identifier kept alongside the async download state.
        /// </summary>
        private int m_iDownloadResource;

        public string CustomDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string AlaredunSection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string RelativeUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string DownloadDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string FallbackDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public string ZipFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        public WebFileUpdateMode UpdateMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return WebFileUpdateMode.AlwaysDownload;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool BypassDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public bool AsyncDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        public string ZipFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Private. It decides whether a fallback package may be used instead of the downloaded
        /// one.
        /// </summary>
        private bool CanFallback
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The constructor overloads differ only in which optional directories and application they
        /// set. Fields that are not given stay null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            ProductInfo.Applications application)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            string strFallbackDir)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            string strFallbackDir,
            ProductInfo.Applications application)
        {
        }

        /// <summary>
        /// Takes a custom directory. GetCustomFilePath can look there for single files.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            string strFallbackDir,
            string strCustomDir)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            string strFallbackDir,
            string strCustomDir,
            ProductInfo.Applications application)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FileExists(string strFileName)
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Extract(string strFileName, string extractDir)
        {
            return false;
        }

        /// <summary>
        /// Path to a file in the custom directory, or null when there is none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCustomFilePath(string strFileName)
        {
            return (string)null;
        }

        /// <summary>
        /// Caller owns the returned stream and must dispose it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream ExtractToStream(string strFileName)
        {
            return null;
        }

        /// <summary>
        /// Stops a download started by DownloadAsynchronously.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelDownload()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DownloadAsynchronously()
        {
        }

        /// <summary>
        /// Takes an object state parameter, matching the thread-pool callback signature used for
        /// background work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadAsynchronouslyInternal(object state)
        {
        }

        /// <summary>
        /// Same shape as WebFileUpdate.ValidateFile, so it can be passed as the validation callback
        /// for the zip download.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateZip(string strPath)
        {
            return false;
        }
    }
}
