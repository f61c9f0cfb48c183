using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml;
using eldefen.Common.Library;
using ICSharpCode.SharpZipLib.Zip;

namespace eldefen.Appraisal.Report
{
    /// <summary>Whether the program runs its live or its beta updates.</summary>
    public enum FeatureMode
    {
        Live,
        Beta
    }

    /// <summary>
    /// The program's folders for downloaded web updates and support files.
    /// </summary>
    public class FileSystem
    {
        private static readonly FileSystem s_instance = new FileSystem();

        public static FileSystem GetInstance()
        {
            return s_instance;
        }

        private string m_strDownloadDir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "eldefen"), "Downloads") + Path.DirectorySeparatorChar;

        /// <summary>The download folder, ending with a separator (file names are appended to it).</summary>
        public string DownloadDir
        {
            get { return m_strDownloadDir; }
            set { m_strDownloadDir = value.EndsWith(Path.DirectorySeparatorChar.ToString()) ? value : value + Path.DirectorySeparatorChar; }
        }

        public FeatureMode FeatureMode { get; set; }

        /// <summary>The files in the download folder.</summary>
        public IEnumerable<DownloadedFile> GetFilesForWebUpdatesAndSupportFiles()
        {
            if (!Directory.Exists(DownloadDir))
                return new DownloadedFile[0];
            return Directory.GetFiles(DownloadDir).Select(f => new DownloadedFile { Path = f }).ToList();
        }
    }

    public class DownloadedFile
    {
        public string Path { get; set; }
    }

    /// <summary>
    /// Where the review scripts are served: the web folder of the live and of the beta scripts. The application setting
    /// ReviewScriptsWebFolder overrides the default, the Mercury server on 127.0.0.1:8745.
    /// </summary>
    public class ReviewScriptSettings
    {
        public const string DefaultWebFolder = "http://127.0.0.1:8745/reviewscripts/";

        private readonly string m_strWebFolder;

        public ReviewScriptSettings(string strWebFolder, int nResourceId)
        {
            m_strWebFolder = strWebFolder.EndsWith("/") ? strWebFolder : strWebFolder + "/";
            ResourceId = nResourceId;
        }

        /// <summary>The id under which WebSite keeps this web folder.</summary>
        public int ResourceId { get; private set; }

        /// <summary>The folder of the scripts of a mode: the beta scripts are in its beta/ folder.</summary>
        public WebFormsLocation WebForms(FeatureMode mode)
        {
            return new WebFormsLocation(mode == FeatureMode.Beta ? m_strWebFolder + "beta/" : m_strWebFolder);
        }
    }

    public class WebFormsLocation
    {
        public WebFormsLocation(string strUrl)
        {
            Url = strUrl;
        }

        public string Url { get; private set; }
    }

    public static class ReviewScriptSettingsExtensions
    {
        /// <summary>The review script settings of the application (see ReviewScriptSettings); WebSite serves from them.</summary>
        public static ReviewScriptSettings GetReviewScriptSettings(this SettingsManager settingsManager)
        {
            string strWebFolder = settingsManager.GetSetting("ReviewScriptsWebFolder");
            return WebSite.RegisterReviewScripts(string.IsNullOrEmpty(strWebFolder) ? ReviewScriptSettings.DefaultWebFolder : strWebFolder);
        }
    }

    /// <summary>
    /// The update web site: the list of individual file updates of the review scripts' web folder
    /// (IndividualFiles.xml: File elements with target, xml and able attributes) and the download of one of them.
    /// </summary>
    public static class WebSite
    {
        private static readonly List<string> s_resources = new List<string>();

        /// <summary>Keeps a review script web folder; its index is the resource id of the downloads from it.</summary>
        internal static ReviewScriptSettings RegisterReviewScripts(string strWebFolder)
        {
            lock (s_resources)
            {
                int nIndex = s_resources.IndexOf(strWebFolder);
                if (nIndex < 0)
                {
                    s_resources.Add(strWebFolder);
                    nIndex = s_resources.Count - 1;
                }
                return new ReviewScriptSettings(strWebFolder, nIndex);
            }
        }

        private static string FolderOf(int nResource, FeatureMode mode)
        {
            lock (s_resources)
            {
                if (s_resources.Count == 0)
                    s_resources.Add(ReviewScriptSettings.DefaultWebFolder);
                return new ReviewScriptSettings(s_resources[nResource < 0 || nResource >= s_resources.Count ? s_resources.Count - 1 : nResource], nResource).WebForms(mode).Url;
            }
        }

        /// <summary>
        /// The individual file updates of the last review script folder read (the beta folder for a beta index), and
        /// the resource id of that folder.
        /// </summary>
        public static List<WebZipFileUpdate> GetIndividualFileUpdates(int? nBetaIndex, out int iResource)
        {
            lock (s_resources)
                iResource = Math.Max(s_resources.Count - 1, 0);
            FileSystem fileSystem = FileSystem.GetInstance();
            XmlDocument xDoc = new XmlDocument();
            using (WebClient client = new WebClient())
                xDoc.LoadXml(client.DownloadString(FolderOf(iResource, nBetaIndex.HasValue ? FeatureMode.Beta : fileSystem.FeatureMode) + "IndividualFiles.xml"));
            List<WebZipFileUpdate> updates = new List<WebZipFileUpdate>();
            foreach (XmlElement file in xDoc.SelectNodes("/Files/File"))
            {
                updates.Add(new WebZipFileUpdate(file.GetAttribute("xml"), "ReviewScriptDownloads", fileSystem.DownloadDir)
                {
                    targetFileName = file.GetAttribute("target"),
                    xmlZipFileName = file.GetAttribute("xml"),
                    ableZipFileName = file.GetAttribute("able")
                });
            }
            return updates;
        }

        /// <summary>Downloads an update's zip (xmlZipFileName) from the resource's web folder into the download folder.</summary>
        public static void DownloadWebReviewFileByName(string strAbleZipFileName, string strXmlZipFileName, int iResource, SettingsManager settingsManager)
        {
            FileSystem fileSystem = FileSystem.GetInstance();
            Directory.CreateDirectory(fileSystem.DownloadDir);
            using (WebClient client = new WebClient())
                client.DownloadFile(FolderOf(iResource, fileSystem.FeatureMode) + strXmlZipFileName, Path.Combine(fileSystem.DownloadDir, strXmlZipFileName));
        }
    }

    /// <summary>Extracts the entries of a zip that match a file name into a folder.</summary>
    public class ZipHandler
    {
        public string ZipFileName { get; set; }
        public string ExtractFileSpec { get; set; }
        public string TargetDirectory { get; set; }

        /// <summary>True when the zip held the file and it was extracted.</summary>
        public bool UnZip()
        {
            if (!File.Exists(ZipFileName))
                return false;
            bool bExtracted = false;
            using (ZipFile zip = new ZipFile(ZipFileName))
            {
                foreach (ZipEntry entry in zip)
                {
                    if (!entry.IsFile || !string.Equals(Path.GetFileName(entry.Name), ExtractFileSpec, StringComparison.OrdinalIgnoreCase))
                        continue;
                    Directory.CreateDirectory(TargetDirectory);
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(Path.Combine(TargetDirectory, Path.GetFileName(entry.Name))))
                        input.CopyTo(output);
                    bExtracted = true;
                }
            }
            return bExtracted;
        }
    }

    /// <summary>A file to download (InitializeDownloads).</summary>
    public class DownloadInfo
    {
        public DownloadInfo(string strFileName)
        {
            FileName = strFileName;
        }

        public string FileName { get; private set; }
    }
}
