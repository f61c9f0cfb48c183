/*
 * Keeps a zip package current from a network service and serves single files from it. A custom
 * folder can override any member, and a fallback folder can supply the package when no download is
 * available. Every read (FileExists, Extract, ExtractToStream, XslMinFiles) checks the custom
 * folder where it applies and then calls EnsureZip. On first use, EnsureZip downloads through
 * WebFileUpdate with ValidateZip as the check and may repoint ZipFilePath to the fallback copy.
 * EnsureZip locks on the instance, so DownloadAsynchronously can fetch on the thread pool while
 * readers wait. RelativeUrl, UpdateMode and BypassDownload only matter if they are set before that
 * first EnsureZip.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Library
{
    public class WebZipFileUpdate
    {
        private string m_strCustomDir = null;
        private string m_strDownloadDir = null;
        private string m_strFallbackDir = null;
        private string m_strZipFileName = null;
        private string m_strZipFilePath = null;
        private string m_strAlaredunSection = null;
        private string m_strRelativeUrl = null;
        /// <summary>
        /// Set when the single download attempt fails and no local package exists; it is never
        /// cleared, so from then on only the fallback copy is considered.
        /// </summary>
        private bool m_bforceFallback = false;
        private bool m_bhasUsedFallbackZip = false;
        private bool m_bBypassDownload = false;
        private bool m_bAsyncDownload = false;
        private Zip m_zip = null;
        private WebFileUpdate m_fileUpdate = null;
        private WebFileUpdateMode m_updateMode;
        private int m_iDownloadResource;

        public string CustomDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_strCustomDir;
            }
        }

        public string AlaredunSection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_strAlaredunSection;
            }
        }

        public string RelativeUrl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_strRelativeUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_strRelativeUrl = value;
            }
        }

        public string DownloadDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_strDownloadDir;
            }
        }

        public string FallbackDir
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_strFallbackDir;
            }
        }

        public string ZipFileName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_strZipFileName;
            }
        }

        public WebFileUpdateMode UpdateMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_updateMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_updateMode = value;
            }
        }

        public bool BypassDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_bBypassDownload;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_bBypassDownload = value;
            }
        }

        public bool AsyncDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_bAsyncDownload;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                m_bAsyncDownload = value;
            }
        }

        /// <summary>The file an individual file update delivers (e.g. a review script's .fdb).</summary>
        public string targetFileName;
        /// <summary>The name of the zip the update is served as and kept under in the download folder.</summary>
        public string xmlZipFileName;
        /// <summary>The name of the update's older (ABLE) package.</summary>
        public string ableZipFileName;

        public string ZipFilePath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_strZipFilePath;
            }
        }

        /// <summary>
        /// Looks for a file named ZipFileName in the fallback folder rather than at the current
        /// ZipFilePath, so it stays true after EnsureZip has switched to that copy.
        /// </summary>
        private bool CanFallback
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return !string.IsNullOrEmpty(m_strFallbackDir) && File.Exists(Path.Combine(m_strFallbackDir, m_strZipFileName));
            }
        }

        /// <summary>
        /// All constructors end here; fields that are not given stay null.
        /// </summary>
        private void Init(string strZipFileName, string strAlaredunSection, string strDownloadDir, string strFallbackDir, string strCustomDir, ProductInfo.Applications application)
        {
            m_strZipFileName = strZipFileName;
            m_strAlaredunSection = strAlaredunSection;
            m_strDownloadDir = strDownloadDir;
            m_strFallbackDir = strFallbackDir;
            m_strCustomDir = strCustomDir;
            // The package is fetched under its own file name unless RelativeUrl is changed before
            // the first download.
            m_strRelativeUrl = strZipFileName;
            // With no download folder the path is just the file name, which resolves against the
            // process's current directory.
            m_strZipFilePath = Path.Combine(strDownloadDir ?? string.Empty, strZipFileName);
            m_updateMode = WebFileUpdateMode.DownloadWhenModified;
            m_zip = new Zip();
            // Each package gets its own WebFileUpdate, but all of them share that class's static
            // INet.
            m_fileUpdate = new WebFileUpdate(application);
        }

        /// <summary>
        /// Set before the attempt, so later calls on this instance do not retry a failed download.
        /// </summary>
        private bool m_bDownloaded = false;

        /// <summary>
        /// Brings the package up to date once (unless BypassDownload), and falls back to the copy
        /// in FallbackDir when the download fails or is forced off. False when no package exists.
        /// </summary>
        private bool EnsureZip()
        {
            // Locking on the instance keeps a thread-pool download started by
            // DownloadAsynchronously and reads on other threads from overlapping; a reader waits
            // until the download ends.
            lock (this)
            {
                if (!m_bDownloaded && !m_bBypassDownload && !m_bforceFallback)
                {
                    m_bDownloaded = true;
                    // UpdateFileFromUrl keeps the old file when it fails, so a failed update that
                    // still has a local package goes on using it; only a failure with nothing
                    // local forces the fallback.
                    if (!m_fileUpdate.UpdateFile(m_strAlaredunSection, m_strZipFilePath, m_updateMode, ValidateZip, m_strRelativeUrl) && !File.Exists(m_strZipFilePath))
                        m_bforceFallback = true;
                }

                // Example: the download fails, there is no local package, and FallbackDir holds
                // the package; the flag is set, the path switches to the fallback copy and true is
                // returned. The switch lasts for the life of the instance.
                if ((m_bforceFallback || !File.Exists(m_strZipFilePath)) && CanFallback)
                {
                    m_strZipFilePath = Path.Combine(m_strFallbackDir, m_strZipFileName);
                    m_bhasUsedFallbackZip = true;
                }

                // False when the chosen path has no file, for example when nothing was downloaded
                // and there is no fallback copy.
                return File.Exists(m_strZipFilePath);
            }
        }

        /// <summary>
        /// The overloads differ only in which of fallback folder, custom folder and application
        /// they pass on. Any that are left out are null, and the application then defaults as in
        /// WebFileUpdate's parameterless constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir)
        {
            Init(strZipFileName, strAlaredunSection, strDownloadDir, null, null, ProductInfo.Applications.DaVinci);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            ProductInfo.Applications application)
        {
            Init(strZipFileName, strAlaredunSection, strDownloadDir, null, null, application);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            string strFallbackDir)
        {
            Init(strZipFileName, strAlaredunSection, strDownloadDir, strFallbackDir, null, ProductInfo.Applications.DaVinci);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            string strFallbackDir,
            ProductInfo.Applications application)
        {
            Init(strZipFileName, strAlaredunSection, strDownloadDir, strFallbackDir, null, application);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WebZipFileUpdate(
            string strZipFileName,
            string strAlaredunSection,
            string strDownloadDir,
            string strFallbackDir,
            string strCustomDir)
        {
            Init(strZipFileName, strAlaredunSection, strDownloadDir, strFallbackDir, strCustomDir, ProductInfo.Applications.DaVinci);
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
            Init(strZipFileName, strAlaredunSection, strDownloadDir, strFallbackDir, strCustomDir, application);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool FileExists(string strFileName)
        {
            // A file in the custom folder counts as present even when no package can be obtained,
            // and in that case no download is started.
            if (GetCustomFilePath(strFileName) != null)
                return true;
            // Otherwise the first call here may trigger the download; true needs at least one
            // package member with that name.
            return EnsureZip() && m_zip.CountNamedZipMembers(m_strZipFilePath, strFileName) > 0;
        }

        /// <summary>
        /// Puts the file (from the custom directory, else from the package) into extractDir.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Extract(string strFileName, string extractDir)
        {
            string strCustom = GetCustomFilePath(strFileName);
            if (strCustom != null)
            {
                // The copy keeps only the file-name part of strFileName, so sub/a.xsl is copied to
                // extractDir/a.xsl, and it overwrites any file already there.
                Directory.CreateDirectory(extractDir);
                File.Copy(strCustom, Path.Combine(extractDir, Path.GetFileName(strFileName)), true);
                return true;
            }
            // Extraction from the package counts as success only when UnZIPFiles answers UE_OK.
            return EnsureZip() && m_zip.UnZIPFiles(m_strZipFilePath, extractDir, strFileName, true) == Zip.UNZIPRESPONSE.UE_OK;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetCustomFilePath(string strFileName)
        {
            if (string.IsNullOrEmpty(m_strCustomDir))
                return null;
            // strFileName may carry subfolders, which are looked up under the custom folder.
            string strPath = Path.Combine(m_strCustomDir, strFileName);
            return File.Exists(strPath) ? strPath : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Stream ExtractToStream(string strFileName)
        {
            string strCustom = GetCustomFilePath(strFileName);
            // In both branches the caller owns the returned stream and must dispose it.
            if (strCustom != null)
                return File.OpenRead(strCustom);
            // Null when no package is available.
            return EnsureZip() ? m_zip.UnZIPItemToMemoryStream(m_strZipFilePath, strFileName, null) : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CancelDownload()
        {
            // The INet is static and shared by every WebFileUpdate, so this flag reaches whatever
            // download that INet is running, not only this package's download.
            m_fileUpdate.Inet.CancelDownload = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DownloadAsynchronously()
        {
            // The result of EnsureZip is dropped; later reads block on its lock until the download
            // finishes and then see its outcome.
            System.Threading.ThreadPool.QueueUserWorkItem(DownloadAsynchronouslyInternal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DownloadAsynchronouslyInternal(object state)
        {
            EnsureZip();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ValidateZip(string strPath)
        {
            try
            {
                // An archive with no members is also rejected, and any read error counts as
                // invalid; in both cases UpdateFileFromUrl deletes the download and the old
                // package stays.
                return m_zip.CountAllZipMembers(strPath) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Resolver for documents loaded beside the package's style sheets; the user of the package
        /// sets it (null: no external resources are fetched).
        /// </summary>
        public System.Xml.XmlResolver XmlResolver { get; set; }

        /// <summary>
        /// Path of the style sheet package in use.
        /// </summary>
        public string AppXslt
        {
            // Returns the path without calling EnsureZip: before the first read it names the
            // download location, and after a fallback switch it names the fallback copy.
            get { return m_strZipFilePath; }
        }

        /// <summary>
        /// A style sheet (or other file) of the package as a stream, from the custom directory
        /// first; null when neither has it.
        /// </summary>
        public Stream GetFileFromXtfByStream(string strFileName)
        {
            // Checking first makes a missing member return null without an extraction attempt;
            // FileExists also starts the download if one is still needed.
            if (GetCustomFilePath(strFileName) == null && !FileExists(strFileName))
                return null;
            return ExtractToStream(strFileName);
        }

        /// <summary>
        /// Puts a file of the package into strExtractDir and returns its path there (null when the
        /// package has no such file).
        /// </summary>
        public string GetFileFromXtf(string strFileName, string strExtractDir)
        {
            // The returned path is built from strExtractDir and the file-name part of strFileName.
            return Extract(strFileName, strExtractDir) ? Path.Combine(strExtractDir, Path.GetFileName(strFileName)) : null;
        }

        /// <summary>
        /// The forms the package has style sheets for (file name without .xsl, case ignored), from
        /// the custom directory and the package, each with the version 1.0. strType names the kind
        /// of conversion; the package keeps every kind's style sheets side by side.
        /// </summary>
        public System.Collections.SortedList XslMinFiles(string strType)
        {
            System.Collections.SortedList forms = new System.Collections.SortedList(StringComparer.CurrentCultureIgnoreCase);
            // Custom style sheets are listed only from the top level of the custom folder.
            if (!string.IsNullOrEmpty(m_strCustomDir) && Directory.Exists(m_strCustomDir))
                foreach (string strFile in Directory.GetFiles(m_strCustomDir, "*.xsl"))
                    forms[Path.GetFileNameWithoutExtension(strFile)] = "1.0";
            // Package entries in subfolders are keyed by their bare name, so forms/A.xsl gives A.
            // Because keys ignore case, A merges with a custom a.xsl into one key.
            if (EnsureZip())
                using (ICSharpCode.SharpZipLib.Zip.ZipFile zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(m_strZipFilePath))
                    foreach (ICSharpCode.SharpZipLib.Zip.ZipEntry entry in zip)
                        if (entry.IsFile && string.Equals(Path.GetExtension(entry.Name), ".xsl", StringComparison.OrdinalIgnoreCase))
                            forms[Path.GetFileNameWithoutExtension(entry.Name)] = "1.0";
            return forms;
        }
    }
}
