/*
 * Downloads one file over the network into a local path and replaces the local copy only after the
 * download and an optional caller check both succeed. UpdateFile turns a section name into a URL
 * through a Service built on first use, then passes control to UpdateFileFromUrl.
 * UpdateFileFromUrl can skip the download when the server copy is not newer, fetches into a side
 * file, validates it, and moves it over the target. All instances share one INet, which is created
 * lazily through a static Lazy that the first constructor sets up.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public class WebFileUpdate
    {
        /// <summary>
        /// Static, so it is shared by every instance: the first constructor call creates the Lazy,
        /// and the INet itself is built on the first use of Inet.
        /// </summary>
        private static Lazy<INet> inet;
        public INet Inet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return inet.Value;
            }
        }

        /// <summary>
        /// Built on the first UpdateFile call from that call's section and then kept, so later
        /// calls reuse it whatever section they pass.
        /// </summary>
        private Service m_Service = null;

        private ProductInfo.Applications application;

        public ProductInfo.Applications Application
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return application;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebFileUpdate()
            : this(ProductInfo.Applications.DaVinci)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebFileUpdate(ProductInfo.Applications application)
        {
            this.application = application;
            if (inet == null)
                inet = new Lazy<INet>(() => new INet());
        }

        /// <summary>
        /// True when there is no local file, the server does not give the file's date, or the
        /// server's copy is newer than the local one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool HasFileBeenModified(string strUrl, string strFilePath)
        {
            if (!System.IO.File.Exists(strFilePath))
                return true;
            DateTime dtServer = this.Inet.GetURLFileInfo(strUrl).URLFileDateTime;
            return dtServer == DateTime.MinValue || dtServer > System.IO.File.GetLastWriteTime(strFilePath);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateFile(
            string strAlaRedunSection,
            string strFilePath,
            WebFileUpdateMode updateMode,
            WebFileUpdate.ValidateFile validateFileCallback)
        {
            // The relative URL defaults to the file name of the local path, so a local path ending
            // in data.zip is fetched as data.zip under the service URL.
            return this.UpdateFile(strAlaRedunSection, strFilePath, updateMode, validateFileCallback, System.IO.Path.GetFileName(strFilePath));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool UpdateFile(
            string strAlaRedunSection,
            string strFilePath,
            WebFileUpdateMode updateMode,
            WebFileUpdate.ValidateFile validateFileCallback,
            string strRelativeUrl)
        {
            string strUrl;
            try
            {
                if (m_Service == null)
                    m_Service = new Service(this.application, strAlaRedunSection, null);
                // Any exception while building the service or its URL ends in the catch below, so
                // the update reports false and leaves the local file untouched.
                strUrl = BuildUrl(m_Service.CurrentService(), strRelativeUrl);
            }
            catch (Exception)
            {
                // No redundancy file or service for the section: nothing to download from.
                return false;
            }

            return this.UpdateFileFromUrl(strUrl, strFilePath, updateMode, validateFileCallback);
        }

        /// <summary>
        /// Downloads strUrl next to strFilePath and puts it in place only when the download and
        /// the validation succeed, so a failed update keeps the old file.
        /// </summary>
        internal bool UpdateFileFromUrl(string strUrl, string strFilePath, WebFileUpdateMode updateMode, WebFileUpdate.ValidateFile validateFileCallback)
        {
            // Only DownloadWhenModified looks at the server date; every other mode downloads on
            // each call.
            if (updateMode == WebFileUpdateMode.DownloadWhenModified && !this.HasFileBeenModified(strUrl, strFilePath))
                return true;

            string strDownload = strFilePath + ".download";
            if (!this.Inet.GetURLAsFile(strUrl, strDownload))
                return false;

            if (validateFileCallback != null && !validateFileCallback(strDownload))
            {
                System.IO.File.Delete(strDownload);
                return false;
            }

            // File.Move throws when the destination exists, so the old file is deleted first;
            // between the two calls there is no file at strFilePath.
            if (System.IO.File.Exists(strFilePath))
                System.IO.File.Delete(strFilePath);
            System.IO.File.Move(strDownload, strFilePath);
            return true;
        }

        private static string BuildUrl(string strService, string strRelativeUrl)
        {
            // Joins the two parts with exactly one slash: service URL base/ and relative /pkg.zip
            // give base/pkg.zip, and a null relative URL gives base/.
            return Service.ServiceUrl(strService).TrimEnd('/') + "/" + (strRelativeUrl ?? string.Empty).TrimStart('/');
        }

        /// <summary>
        /// Called with the path of the downloaded side file before it replaces anything; returning
        /// false makes the update delete that file and fail.
        /// </summary>
        public delegate bool ValidateFile(string strPath);
    }
}
