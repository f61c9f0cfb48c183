/*
 * Maintains FolderList.xml in the user's local WinTOTAL\DataCache folder. The file holds Folder
 * entries with Path and DataFile attributes under /FileCache/Folders, mapping each report folder
 * to the XML file that caches its rows. The constructor loads the list and rebuilds it through
 * ClearCache when the file is missing or unreadable, lacks the Folders node or carries a Version
 * other than KCACHEVERSION. ClearCache also deletes the .xml files in the cache folder. Adding,
 * removing and renaming a folder each edit the in-memory document and write it straight back
 * through Save. The IsDirty flag starts true, is set again by adds and clears, and is reset only
 * by callers.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;
using eldefen.Common.Library;

namespace eldefen.WinTOTAL.Library
{
    public class FileCacheManager
    {
        #region Constants
        /// <summary>
        /// Compared for exact equality with the Version attribute parsed in invariant culture;
        /// changing it makes existing caches be discarded the next time a manager is constructed.
        /// </summary>
        private const double KCACHEVERSION = 1.1;
        #endregion //Constants

        #region Member Variables
        private string m_strDataCacheFolder;
        private string m_strFolderListXML;
        private XmlDocument m_xFolderListDoc;
        private XmlNode m_xFolderListNode;
        /// <summary>
        /// True means cached rows may be stale; FileDataAdaptor clears it after rescanning a folder
        /// and sets it after rewriting a file's header.
        /// </summary>
        private bool m_bDirty;
        #endregion //Member Variables

        /// <summary>
        /// Constructor
        /// </summary>
        public FileCacheManager()
        {
            m_strDataCacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "WinTOTAL\\DataCache\\");
            m_strFolderListXML = m_strDataCacheFolder + "FolderList.xml";
            // Starts dirty so the first fill through this instance rescans the folder.
            m_bDirty = true;

            m_xFolderListDoc = new XmlDocument();

            try
            {
                // A missing file leaves the document empty, so the Folders lookup below fails and
                // the cache is rebuilt; a load error is only logged.
                if (File.Exists(m_strFolderListXML))
                    m_xFolderListDoc.Load(m_strFolderListXML);
            }
            catch (Exception oE)
            {
                DebugWriter.WriteDebugLog(oE.ToString());
            }

            m_xFolderListNode = m_xFolderListDoc.SelectSingleNode("/FileCache/Folders");

            // start over if the folder list is missing or was written by another cache version
            if (m_xFolderListNode == null || !VerifyCacheVersion())
                ClearCache();
        }

        public string DataCacheFolder
        {
            get { return m_strDataCacheFolder; }
        }

        public bool IsDirty
        {
            get { return m_bDirty; }
            set { m_bDirty = value; }
        }

        /// <summary>
        /// GetCachedFolderDataFile - full path of the data file cached for a folder, null if not cached
        /// </summary>
        public string GetCachedFolderDataFile(string strFolderPath)
        {
            // Returns the cache folder plus the DataFile attribute of the first Folder whose Path
            // matches ignoring case, or null; the data file itself may not exist yet.
            if (m_xFolderListNode == null)
                return null;

            foreach (XmlElement xFolder in m_xFolderListNode.SelectNodes("Folder"))
            {
                if (string.Compare(xFolder.GetAttribute("Path"), strFolderPath, true) == 0)
                    return m_strDataCacheFolder + xFolder.GetAttribute("DataFile");
            }

            return null;
        }

        /// <summary>
        /// Returns true without touching the file when the folder is already listed, and the entry
        /// keeps its existing DataFile name. Otherwise it appends the entry, marks the cache dirty
        /// and returns the Save result. A null or empty path gives false.
        /// </summary>
        public bool AddFolderToCache(string strFolderPath, string strDataXMLName)
        {
            if (string.IsNullOrEmpty(strFolderPath) || m_xFolderListNode == null)
                return false;

            foreach (XmlElement xFolder in m_xFolderListNode.SelectNodes("Folder"))
            {
                if (string.Compare(xFolder.GetAttribute("Path"), strFolderPath, true) == 0)
                    return true;
            }

            try
            {
                XmlElement xNewFolder = m_xFolderListDoc.CreateElement("Folder");
                xNewFolder.SetAttribute("Path", strFolderPath);
                xNewFolder.SetAttribute("DataFile", strDataXMLName);
                m_xFolderListNode.AppendChild(xNewFolder);

                m_bDirty = true;

                return Save();
            }
            catch (Exception oE)
            {
                DebugWriter.WriteDebugLog(oE.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deletes the folder's cached data file before removing its entry, then saves; it returns
        /// false when no entry matches or a step throws.
        /// </summary>
        public bool RemoveFolderFromCache(string strFolderPath)
        {
            if (m_xFolderListNode == null)
                return false;

            foreach (XmlElement xFolder in m_xFolderListNode.SelectNodes("Folder"))
            {
                if (string.Compare(xFolder.GetAttribute("Path"), strFolderPath, true) == 0)
                {
                    try
                    {
                        string strDataFile = m_strDataCacheFolder + xFolder.GetAttribute("DataFile");
                        if (File.Exists(strDataFile))
                            File.Delete(strDataFile);

                        // Removing the element during enumeration is followed at once by a return,
                        // so the enumeration is never resumed.
                        m_xFolderListNode.RemoveChild(xFolder);

                        return Save();
                    }
                    catch (Exception oE)
                    {
                        DebugWriter.WriteDebugLog(oE.ToString());
                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Only the Path attribute changes: the entry keeps its DataFile, which was named from the
        /// old path, and the dirty flag is left as it is.
        /// </summary>
        public bool RenameCachedFolder(string strOldFolderPath, string strNewFolderPath)
        {
            if (string.IsNullOrEmpty(strNewFolderPath) || m_xFolderListNode == null)
                return false;

            foreach (XmlElement xFolder in m_xFolderListNode.SelectNodes("Folder"))
            {
                if (string.Compare(xFolder.GetAttribute("Path"), strOldFolderPath, true) == 0)
                {
                    xFolder.SetAttribute("Path", strNewFolderPath);
                    return Save();
                }
            }

            return false;
        }

        /// <summary>
        /// BuildUniqueDataFileName - data file name derived from the folder path
        /// </summary>
        public string BuildUniqueDataFileName(string strFolderPath)
        {
            // Replaces each character not allowed in a file name with '_' and appends .xml:
            // C:\Reports\Jan becomes C__Reports_Jan.xml, and a null path gives just .xml.
            StringBuilder sbName = new StringBuilder();
            char[] invalidChars = Path.GetInvalidFileNameChars();

            if (strFolderPath != null)
            {
                foreach (char c in strFolderPath)
                    sbName.Append((Array.IndexOf(invalidChars, c) >= 0) ? '_' : c);
            }

            return sbName.ToString() + ".xml";
        }

        /// <summary>
        /// Creates the cache folder on demand; errors are logged and reported as false rather than
        /// thrown.
        /// </summary>
        public bool Save()
        {
            try
            {
                if (!Directory.Exists(m_strDataCacheFolder))
                    Directory.CreateDirectory(m_strDataCacheFolder);

                m_xFolderListDoc.Save(m_strFolderListXML);

                return true;
            }
            catch (Exception oE)
            {
                DebugWriter.WriteDebugLog(oE.ToString());
                return false;
            }
        }

        public bool VerifyCacheVersion()
        {
            XmlElement root = m_xFolderListDoc.DocumentElement;
            if (root == null)
                return false;

            double dbVersion;
            // A missing Version attribute reads as an empty string and fails to parse, so it
            // counts as a mismatch; 1.1 and 1.10 both parse to the constant's value and pass.
            if (!Double.TryParse(root.GetAttribute("Version"), NumberStyles.Float, CultureInfo.InvariantCulture, out dbVersion))
                return false;

            return (dbVersion == KCACHEVERSION);
        }

        public bool ClearCache()
        {
            // Builds a fresh FileCache document with Version="1.1" and an empty Folders node in
            // memory before deleting files, so the object stays usable even if deletion fails.
            m_xFolderListDoc = new XmlDocument();
            XmlElement root = m_xFolderListDoc.CreateElement("FileCache");
            root.SetAttribute("Version", KCACHEVERSION.ToString(CultureInfo.InvariantCulture));
            m_xFolderListDoc.AppendChild(root);
            m_xFolderListNode = root.AppendChild(m_xFolderListDoc.CreateElement("Folders"));

            m_bDirty = true;

            try
            {
                if (Directory.Exists(m_strDataCacheFolder))
                {
                    // The *.xml pattern covers FolderList.xml itself and the per-folder data
                    // files, which BuildUniqueDataFileName names with .xml; Save below writes the
                    // new list back.
                    foreach (string strFile in Directory.GetFiles(m_strDataCacheFolder, "*.xml"))
                        File.Delete(strFile);
                }
            }
            catch (Exception oE)
            {
                DebugWriter.WriteDebugLog(oE.ToString());
            }

            return Save();
        }

        public bool LegacyZapHeadersExist()
        {
            return (GetLegacyZapHeaderCount() > 0);
        }

        /// <summary>
        /// Sums, over each listed folder that still exists, the files with the legacy zap header
        /// extension; a folder that cannot be read is logged and skipped.
        /// </summary>
        public int GetLegacyZapHeaderCount()
        {
            int nCount = 0;

            if (m_xFolderListNode == null)
                return nCount;

            foreach (XmlElement xFolder in m_xFolderListNode.SelectNodes("Folder"))
            {
                string strFolderPath = xFolder.GetAttribute("Path");

                try
                {
                    if (Directory.Exists(strFolderPath))
                        nCount += Directory.GetFiles(strFolderPath, "*" + Constants.KZAPHEADEREXTENSION).Length;
                }
                catch (Exception oE)
                {
                    DebugWriter.WriteDebugLog(oE.ToString());
                }
            }

            return nCount;
        }
    }
}
