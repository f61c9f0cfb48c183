/*
 * Keeps an in-memory XML list of sync folders, a MobileSync root holding MobileSyncFolder elements
 * keyed by their Location attribute, and pairs those folders with devices through the wsSync SOAP
 * client. MobileSyncManager owns the document and a dirty flag. SyncFolderInfo copies one folder
 * node's attributes, and its Save writes changes back into the manager's document and sets
 * IsDirty. SaveSyncXML first prunes or unpairs folders, then writes the file only when IsDirty is
 * set, and records the file time that RefreshXMLDoc compares against to decide on a reload. The
 * document must be loaded by CreateSyncFile, RefreshXMLDoc or the DocSync setter before the add,
 * lookup and list methods run; of these only GetSyncFolderState loads it on demand. Pairing
 * validation runs on thread-pool threads and reports back through the ValidatePairingFinished
 * event.
 */
using System;
using System.Xml;
using System.Data;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Common.Controls;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace eldefen.Appraisal.MobileSync
{
    public partial class MobileSyncManager : IMobileSyncManager
    {
        #region Member variables

        /// <summary>
        /// Data folder that holds the sync file. Every file path here is formed by plain
        /// concatenation with MobileSyncConstants.SYNC_XML_FILE_WINTOTAL, with no separator
        /// inserted, and SaveSyncXML creates this folder if it is missing.
        /// </summary>
        private string m_strMobileSyncFolder;
        /// <summary>
        /// Assigned only by CreateSyncFile; RefreshXMLDoc and SaveSyncXML rebuild the same path
        /// themselves instead of reading this field.
        /// </summary>
        private string m_strSyncXMLFile;
		/// <summary>
		/// Last-write time of the sync file, recorded only after a dirty save. Until then it holds
		/// default(DateTime), so the first RefreshXMLDoc call always re-reads the file.
		/// </summary>
		private DateTime m_dtSyncXMLFileTime;
        /// <summary>
        /// The shared sync document that all lookups, SyncFolderInfo.Save and the validation
        /// threads work on. It is null until loaded, and RefreshXMLDoc sets it back to null on some
        /// read failures.
        /// </summary>
        private XmlDocument m_DocSync;
        /// <summary>
        /// Set by SyncFolderInfo.Save and BreakPairing when they change a node; cleared only inside
        /// SaveSyncXML's write branch.
        /// </summary>
        private bool m_bIsDirty;

        private ProductInfo.Applications m_eProductInfoType;
        private Logging.eLogProducts m_eLogProduct;

        /// <summary>
        /// Assigned only by the constructor that takes a SettingsManager; the other constructors
        /// leave it null.
        /// </summary>
        private SettingsManager m_oSettingsManager;
		#endregion

        #region Events

        /// <summary>
        /// Handlers run on the thread-pool thread that did the validation, not on the UI thread.
        /// </summary>
        public delegate void ValidatePairingFinishedDelegate(object sender, ValidatePairingEventArgs e);
        /// <summary>
        /// Raised once by BeginValidatePairing, and once per paired folder by
        /// BeginValidateAllFolderPairings.
        /// </summary>
        public event ValidatePairingFinishedDelegate ValidatePairingFinished;

        #endregion

        #region Public parameter

        /// <summary>
        /// Uses the default folder from the product info entry as the data folder.
        /// </summary>
        public MobileSyncManager(ProductInfo.Applications eProductInfoType)
        {
            Init(eProductInfoType, ProductInfo.GetProductInfoEntry(eProductInfoType).DefaultFolder);
        }

        public MobileSyncManager(ProductInfo.Applications eProductInfoType, string strWinTOTALDataDir)
        {
            Init(eProductInfoType, strWinTOTALDataDir);
        }

        public MobileSyncManager(ProductInfo.Applications eProductInfoType, SettingsManager oSettingsManager)
        {
            m_oSettingsManager = oSettingsManager;
            // The data folder comes from the settings manager, which must be non-null here.
            Init(eProductInfoType, m_oSettingsManager.GetWinTOTALDataDir());
        }

        /// <summary>
        /// Stores the product and log identifiers and the folder only; it does not load the
        /// document, so callers still need CreateSyncFile or RefreshXMLDoc.
        /// </summary>
        private void Init(ProductInfo.Applications eProductInfoType, string strWinTOTALDataDir)
        {
            m_eProductInfoType = eProductInfoType;
            m_eLogProduct = Logging.GetProductInfoType(eProductInfoType);
            m_strMobileSyncFolder = strWinTOTALDataDir;
        }

        /// <summary>
        /// The setter swaps the whole document without touching IsDirty or the recorded file time.
        /// </summary>
        public XmlDocument DocSync
        {
          get
          {
			return m_DocSync;
          }
          set
          {
            m_DocSync = value;
          }
        }

        /// <summary>
        /// Public so that SyncFolderInfo.Save can flag changes it makes to this manager's document.
        /// </summary>
        public bool IsDirty
        {
          get
          {
            return m_bIsDirty;
          }
          set
          {
            m_bIsDirty = value;
          }
        }
        #endregion

        #region Public functions

        /// <summary>
        /// Loads the sync file into m_DocSync through a DataSet. On any exception it builds a fresh
        /// document instead, so m_DocSync is never null afterwards. It neither writes the fresh
        /// document nor sets IsDirty, so nothing reaches disk until a later change marks the
        /// document dirty and it is saved.
        /// </summary>
        public void CreateSyncFile()
        {
            m_strSyncXMLFile = m_strMobileSyncFolder + MobileSyncConstants.SYNC_XML_FILE_WINTOTAL;
            DataSet wsSync = new DataSet();

            try
            {
                xCore.ReadXmlIntoDataSet(m_strSyncXMLFile, wsSync);
                m_DocSync = xCore.CreateXmlDocument(wsSync);
            }
            catch(Exception ex)
            {
                // The fallback document is just an empty MobileSync root whose SyncXMLVersion
                // attribute is set to the running product version.
                m_DocSync = xCore.CreateXmlDocument(null);
                m_DocSync.AppendChild(m_DocSync.CreateElement("MobileSync"));                  
                m_DocSync.CreateAttribute(m_DocSync.LastChild, "SyncXMLVersion", Application.ProductVersion);

				// A failed read is logged only as a warning because the empty document lets
				// callers carry on.
				Logging.Logger.LogWarning(ex.ToString(), m_eLogProduct);
			}
		}

        /// <summary>
        /// Builds a new proxy on every call, so no proxy state is shared between calls or threads.
        /// </summary>
        private wsSync.MobileSync GetSyncSVC()
        {
            wsSync.MobileSync yoSync = null;

            yoSync = new eldefen.Appraisal.MobileSync.wsSync.MobileSync();
            // The endpoint comes from the application settings value, the same one the proxy's own
            // constructor reads.
            yoSync.Url = eldefen.Appraisal.MobileSync.Properties.Settings.Default.eldefen_Appraisal_Common_MobileSync_wsSync_MobileSync;
            // Going through the proxy's UseDefaultCredentials setter marks the value as explicit,
            // so a later Url change does not reset it.
            yoSync.UseDefaultCredentials = true;

            return yoSync;
        }

        /// <summary>
        /// Pairs the folder with a device through the sync service.
        /// </summary>
        /// <returns>Pairing GUID.</returns>
        public string PairWithDevice(string strFolderPath, string strCode, string strCustomerNumber)
        {
            wsSync.MobileSync yoSync = GetSyncSVC();

            try
            {
                // The device code must parse as an int: "0042" becomes 42, while "12a4" throws a
                // FormatException, which the catch below turns into a MobileSyncException.
                wsSync.PairWithDeviceReturn yoPairRet = yoSync.PairWithDevice(System.Convert.ToInt32(strCode), strCustomerNumber);

                // ErrorCode 0 means the service paired the device. The new GUID is then stored
                // against the folder, and a null node from AddSyncFolder makes this method return
                // the error text in place of a GUID instead of throwing.
                if (yoPairRet.ErrorCode == 0)
				{
					if (AddSyncFolder(strFolderPath, yoPairRet.PairingGUID) == null)
                        return "Adding sync folder failed. Cannot proceed.";
					else
                        return yoPairRet.PairingGUID;
				}
				else
				{
					// A nonzero service code is written to the log file. The exception thrown next
					// is also caught below, logged again and rewrapped, so callers always receive
					// a MobileSyncException.
					Logging.Logger.LogIOEventToFile("wsSync: PairWithDevice ErrorCode=" + yoPairRet.ErrorCode, m_eLogProduct, Logging.eLogOutputType.file);
					throw new MobileSyncException("Pairing Failed. Please try again.");
				}
            }
            catch (Exception ex)
            {
                Logging.Logger.LogError(ex);
                // Only the message survives into the rethrown exception; the original stack is
                // kept in the error log.
                throw new MobileSyncException(ex.Message);
            }
        }

        /// <summary>
        /// Pairs the folder with a device through the sync service.
        /// </summary>
        /// <returns>Pairing GUID.</returns>
        public string PairWithDevice(string strFolderPath, string strCode, string strCustomerNumber,
            int nFolderQLMode, string strFolderTDBUser, string strPairedUser)
        {
            // Same flow as the three-argument overload, but the QL mode, TDB user and paired user
            // are also passed to the five-argument AddSyncFolder.
            wsSync.MobileSync yoSync = GetSyncSVC();
			try
			{
                wsSync.PairWithDeviceReturn yoPairRet = yoSync.PairWithDevice(System.Convert.ToInt32(strCode), strCustomerNumber);

                if (yoPairRet.ErrorCode == 0)
				{
					if (AddSyncFolder(strFolderPath, yoPairRet.PairingGUID, nFolderQLMode, strFolderTDBUser, strPairedUser) == null)
                        return "Adding sync folder failed. Cannot proceed.";
					else
                        return yoPairRet.PairingGUID;
				}
				else
				{
					Logging.Logger.LogIOEventToFile("wsSync: PairWithDevice ErrorCode=" + yoPairRet.ErrorCode, m_eLogProduct, Logging.eLogOutputType.file);
					throw new MobileSyncException("Pairing Failed. Please try again.");
				}
			}
			catch (Exception ex)
			{
				Logging.Logger.LogError(ex);
				throw new MobileSyncException(ex.Message);
			}
		}

        /// <summary>
        /// Breaks the pairing on the sync service and removes the paired folder from the sync file.
        /// </summary>
        public void BreakPairing(string strPairingGUID)
        {
            // The service is called first, and local removal happens only on success. A failed
            // service call therefore leaves the sync file unchanged.
            wsSync.MobileSync yoSync = GetSyncSVC();

            try
            {
                wsSync.BreakPairingReturn yoBreakRet = yoSync.BreakPairing(strPairingGUID);

                if (yoBreakRet.ErrorCode != 0)
                {
                    Logging.Logger.LogIOEventToFile("wsSync: BreakPairing ErrorCode=" + yoBreakRet.ErrorCode, m_eLogProduct, Logging.eLogOutputType.file);
                    throw new MobileSyncException("Removing pairing failed.");
                }
                else
                {
                    // remove the folder that was paired
                    foreach (XmlNode xNodeSyncFolder in m_DocSync.SelectNodes("MobileSync/MobileSyncFolder"))
                    {
                        // Every folder node whose PairingGUID matches is removed, and each node is
                        // expected to carry a PairingGUID attribute.
                        if (xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value == strPairingGUID)
                        {
                            xNodeSyncFolder.ParentNode.RemoveChild(xNodeSyncFolder);
                            IsDirty = true;
                        }
                    }
                    // Saves with validation. If no node matched, IsDirty may still be false, in
                    // which case nothing is written and 0 comes back.
                    int nRet = SaveSyncXML();
                    if (nRet < 0)
                        throw new MobileSyncException("Removing pairing from local data failed.");
                }
            }
            catch(Exception ex)
            {
                Logging.Logger.LogError(ex);
                throw new MobileSyncException(ex.Message);
            }

        }

        /// <summary>
        /// Starts checking on the Sync Service if the PairingGUID is still valid.
        /// </summary>
        /// <returns>1 once the check has been started.</returns>
        public int ValidatePairing(string strPairingGUID)
        {
            // Returns 1 as soon as the request is queued. This path attaches no handler to the
            // proxy's ValidPairingCompleted, and ValidatePairingFinished is raised only by the
            // Begin methods below.
            wsSync.MobileSync yoSync = GetSyncSVC();

            try
            {
                // this takes a bit so lets go to a thread
                yoSync.ValidPairingAsync(strPairingGUID);
            }
            catch (Exception ex)
            {
                // A modal message box is shown on the calling thread before the exception is
                // rethrown.
                MessageBox.Show("Could not connect to the web service. Please try again.", "Verify");
                Logging.Logger.LogError(ex);
                throw new MobileSyncException(ex.Message);
            }
            return 1;
        }

        /// <summary>
        /// Returns immediately. BeginValidatePairing runs on a pool thread with the GUID as its
        /// state object, and the result arrives through ValidatePairingFinished.
        /// </summary>
        public void ValidatePairingAsync(string strPairingGUID)
        {
			ApplicationHandler.LogDebugImmediate("\r\n" + "ValidatePairingAsync", m_eProductInfoType);
			ApplicationHandler.LogDebugImmediate("strPairingGUID:" + strPairingGUID, m_eProductInfoType);

            ThreadPool.QueueUserWorkItem(BeginValidatePairing, strPairingGUID);
        }

        public void ValidatePairingAllFoldersAsync()
        {
			ApplicationHandler.LogDebugImmediate("\r\n" + "ValidatePairingAllFoldersAsync", m_eProductInfoType);

			// The lambda ignores the work-item state because the all-folders check reads every
			// GUID from m_DocSync itself.
			ThreadPool.QueueUserWorkItem(oState => BeginValidateAllFolderPairings());
        }

        /// <summary>
        /// Adds or updates the folder node for a path. A new path starts from SyncFolderInfo
        /// defaults, and Save appends the node. An existing path only gets its GUID replaced, and
        /// an empty GUID keeps the old one. The document is then saved with validation, whose
        /// return value is not checked. If the folder does not exist on disk, that validation
        /// removes the node again, so the returned node is detached from the document.
        /// </summary>
        public XmlNode AddSyncFolder(string strFolderPath, string strPairingGuid)
        {
            // ToXPathLiteral quotes the path so that apostrophes or double quotes in it cannot
            // break the XPath.
            XmlNode xNodeSyncFolder = m_DocSync.SelectSingleNode("/MobileSync/MobileSyncFolder[@Location=" + ToXPathLiteral(strFolderPath) + "]");

            if (xNodeSyncFolder == null)
            {
                SyncFolderInfo oSFI = new SyncFolderInfo(m_eProductInfoType, this, null);
                oSFI.FolderPath = strFolderPath;
                oSFI.PairingGUID = strPairingGuid;
                // Save finds or creates the node using its own double-quoted literal built
                // straight from the path, not through ToXPathLiteral.
                oSFI.Save();

                // Queried again because Save does not return the node it appended.
                xNodeSyncFolder = m_DocSync.SelectSingleNode("/MobileSync/MobileSyncFolder[@Location=" + ToXPathLiteral(strFolderPath) + "]");

                ApplicationHandler.LogDebugImmediate("\r\n" + "AddSyncFolder", m_eProductInfoType);
                // Value of an element node is null, so this log line shows only the label.
                ApplicationHandler.LogDebugImmediate("xNodeSyncFolder:" + xNodeSyncFolder.Value, m_eProductInfoType);
                ApplicationHandler.LogDebugImmediate("PairingGUID:" + xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value, m_eProductInfoType);
            }
            else
            {
                // The constructor reads all of the node's attributes. If a required one is
                // missing, it logs and leaves the remaining fields at their defaults, and Save
                // then compares against those defaults.
                SyncFolderInfo oSFI = new SyncFolderInfo(m_eProductInfoType, this, xNodeSyncFolder);
                oSFI.PairingGUID = strPairingGuid;
                oSFI.Save();

                ApplicationHandler.LogDebugImmediate("\r\n" + "AddSyncFolder", m_eProductInfoType);
                ApplicationHandler.LogDebugImmediate("xNodeSyncFolder:" + xNodeSyncFolder.Value, m_eProductInfoType);
                ApplicationHandler.LogDebugImmediate("PairingGUID:" + xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value, m_eProductInfoType);
            }

            SaveSyncXML();

            return xNodeSyncFolder;
        }

        /// <summary>
        /// Same as the two-argument AddSyncFolder, but the QL mode, TDB user and paired user are
        /// set too. For an existing node, Save updates each of these only if the node already has
        /// the matching attribute.
        /// </summary>
        public XmlNode AddSyncFolder(string strFolderPath, string strPairingGuid,
            int nFolderQLMode, string strFolderTDBUser, string strPairedUser)
        {
            XmlNode xNodeSyncFolder = m_DocSync.SelectSingleNode("/MobileSync/MobileSyncFolder[@Location=" + ToXPathLiteral(strFolderPath) + "]");

            if (xNodeSyncFolder == null)
            {
                SyncFolderInfo oSFI = new SyncFolderInfo(m_eProductInfoType, this, null);
                oSFI.FolderPath = strFolderPath;
                oSFI.PairingGUID = strPairingGuid;
                // These three values go only into a newly created node, together with the defaults
                // for the remaining attributes.
                oSFI.FolderQLMode = nFolderQLMode; oSFI.FolderTDBUser = strFolderTDBUser; oSFI.PairedUser = strPairedUser;
                oSFI.Save();

                xNodeSyncFolder = m_DocSync.SelectSingleNode("/MobileSync/MobileSyncFolder[@Location=" + ToXPathLiteral(strFolderPath) + "]");

                ApplicationHandler.LogDebugImmediate("\r\n" + "AddSyncFolder", m_eProductInfoType);
                ApplicationHandler.LogDebugImmediate("xNodeSyncFolder:" + xNodeSyncFolder.Value, m_eProductInfoType);
                ApplicationHandler.LogDebugImmediate("PairingGUID:" + xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value, m_eProductInfoType);
            }
            else
            {
                SyncFolderInfo oSFI = new SyncFolderInfo(m_eProductInfoType, this, xNodeSyncFolder);
                oSFI.PairingGUID = strPairingGuid;
                oSFI.FolderQLMode = nFolderQLMode;
                oSFI.FolderTDBUser = strFolderTDBUser;
                oSFI.PairedUser = strPairedUser;
                oSFI.Save();

                ApplicationHandler.LogDebugImmediate("\r\n" + "AddSyncFolder", m_eProductInfoType);
                ApplicationHandler.LogDebugImmediate("xNodeSyncFolder:" + xNodeSyncFolder.Value, m_eProductInfoType);
                ApplicationHandler.LogDebugImmediate("PairingGUID:" + xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value, m_eProductInfoType);
            }

            SaveSyncXML();

            return xNodeSyncFolder;
        }

        /// <summary>
        /// Re-reads the sync file when its last-write time differs from the time recorded by the
        /// last dirty save, for example after another process saved it. Returns true only when a
        /// document is in memory afterwards. A reload does not update m_dtSyncXMLFileTime, so each
        /// later call reads the file again until a save records the time.
        /// </summary>
        public bool RefreshXMLDoc()
        {
			bool bRetSpecific = false;
			bool bRetBase = false;
			string strSourceFile = m_strMobileSyncFolder + MobileSyncConstants.SYNC_XML_FILE_WINTOTAL;
			DataSet wsSyncBase = new DataSet();

            try
            {
                FileInfo oFile = new FileInfo(strSourceFile);
                // FileInfo does not require the file to exist; for a missing file, LastWriteTime
                // reports midnight of 1 January 1601 UTC, adjusted to local time.
                if (oFile != null)
                {
                    // The timestamp of the file in the directory is different than the last time we read it.
                    // We must have modified in a different session of TWp. Let's just get the db in memory back into sync.
                    if (oFile.LastWriteTime != this.m_dtSyncXMLFileTime)
                    {
                        xCore.ReadXmlIntoDataSet(strSourceFile, wsSyncBase);
                        m_DocSync = xCore.CreateXmlDocument(wsSyncBase);
                    }
                }
				oFile = null;

				// Both flags always take the same value here: true exactly when m_DocSync is
				// non-null.
				bRetBase = bRetSpecific = (m_DocSync != null);

				if (!bRetSpecific || !bRetBase)
				{
					// clear out the possibly changed XmlDoc
					// so it can be used again the next time.
					m_DocSync = null;
					// Lands in the catch below. Its message lacks the corruption text, so
					// non-modular products keep the null document, and every product gets false
					// back.
					throw new Exception("An unexpected read issue has occurred.");
				}
				else
					return true;
			}
			catch (Exception ex)
			{
				// For the modular product with file-based settings, a corruption message asks the
				// user what to do. Every other exception in this branch is only logged, and
				// m_DocSync keeps whatever value it had.
				if (m_eProductInfoType == ProductInfo.Applications.WTModular)
				{
					var oAppType = ApplicationHandler.Handler.GetApplicationSettingsType();

					if (oAppType == ApplicationHandler.Handler.ApplicationSettingsType.File)
					{
						if (ex.Message.Contains("IS CORRUPTED AND I'LL HAVE TO OVERWRITE IT"))
						{
							// The splash screen is closed so that the modal prompt is not hidden
							// behind it, and it is reopened afterwards.
							ApplicationHandler.SplashScreenClose();

							// Yes rebuilds an empty document in memory through CreateSyncFile; No
							// calls Application.Exit. Either way this call still returns false.
							if (MessageBox.Show(ex.Message + Environment.NewLine + "Do you want to overwrite it now? (No will exit the application.)", "Sync File Corrupted", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
								CreateSyncFile();
							else
								Application.Exit();

							ApplicationHandler.SplashScreenOpen();
						}
					}
				}
				else
				{
                    // lets take the intial read in error handling (corrupted files/backups)
                    if (ex.Message.Contains("IS CORRUPTED AND I'LL HAVE TO OVERWRITE IT"))
                    {
                        // Same empty MobileSync root that CreateSyncFile builds, so callers get a
                        // usable document after a corrupted read.
                        m_DocSync = xCore.CreateXmlDocument(null);
                        m_DocSync.AppendChild(m_DocSync.CreateElement("MobileSync"));
                        m_DocSync.CreateAttribute(m_DocSync.LastChild, "SyncXMLVersion", Application.ProductVersion);
                    }
                    else 
                    { 
					    // clear out the possibly changed XmlDoc
					    // so it can be used again the next time.
					    m_DocSync = null;
                    }

					// Non-modular products get both this warning and the error entry below.
					Logging.Logger.LogWarning(ex.ToString(), m_eLogProduct);
				}

                Logging.Logger.LogError(ex);
            }

			// Reached on every caught path, even when an empty replacement document was built
			// above.
			return false;
        }

        /// <summary>
        /// Returns the paired status of the input folder in the SyncXmlFile.
        /// </summary>
        /// <param name="strFolder">WinTOTAL folders that require a specific status.</param>
        /// <returns></returns>
        public MobileSyncFolderState GetSyncFolderState(string strFolder)
        {
            // Loads the file on first use if nothing is in memory. The state then comes only from
            // whether a node exists for the path and whether its PairingGUID is empty; the node
            // must carry that attribute.
            XmlNode xNodeSyncFolder;

            // Read the Sync File.
            if (m_DocSync == null)
                CreateSyncFile();

			// Find the folder if it exists.
			xNodeSyncFolder = m_DocSync.SelectSingleNode("MobileSync/MobileSyncFolder[@Location=" + ToXPathLiteral(strFolder) + "]");

            // No node for this exact Location string means the folder is not a sync folder at all.
            // The match is exact, with no normalising of case or trailing separators.
            if (xNodeSyncFolder == null)
                return MobileSyncFolderState.None;
            else
            {
                // An empty GUID marks a folder that is still listed but unpaired, which is what
                // ValidateFoldersAndFiles leaves behind when it unpairs.
                if (xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value == "")
                    return MobileSyncFolderState.SyncFolderNotPaired;
                else
                    return MobileSyncFolderState.SyncFolderPaired;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>return 0 saved or nothing to save, -1 error</returns>
        public int SaveSyncXML()
        {
            // The parameterless form always runs folder validation before the dirty check.
            return SaveSyncXML(true);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>return 0 saved or nothing to save, -1 error</returns>
        public int SaveSyncXML(bool bValidateFoldersAndFiles)
        {
            // Validation runs first and may remove or unpair nodes, but it does not set IsDirty,
            // so its edits are written only when something else has already marked the document
            // dirty. When the write returns false, the method still records the file time and
            // clears IsDirty, yet returns -1.
            int nRetTotal = 0;
			bool bRetSpecific = false;

			try
			{
                if (bValidateFoldersAndFiles)
                {
                    // first 
                    ValidateFoldersAndFiles();
                }

                // second
                if (IsDirty)
                {
                    // Save our SyncXml File for MobileSync, in its folder made if not there yet.
                    Directory.CreateDirectory(m_strMobileSyncFolder);
                    // Writes the shared document through the DocSync property; false comes back
                    // when the file cannot be written.
                    bRetSpecific = xCore.WriteXmlFileFromXmlDocument(DocSync, m_strMobileSyncFolder + MobileSyncConstants.SYNC_XML_FILE_WINTOTAL);

                    if (!bRetSpecific)
                    {
                        Logging.Logger.LogWarning("Could not write to MobileSync file. Check if file is read only.", m_eLogProduct);
                        nRetTotal = -1;
                    }
                    else
                    {
                        DataSet wsSync = new DataSet();
                        // Reads the file just written. If that read throws, the catch below
                        // returns -1 before IsDirty is cleared, so the next save tries the write
                        // again.
                        xCore.ReadXmlIntoDataSet(m_strMobileSyncFolder + MobileSyncConstants.SYNC_XML_FILE_WINTOTAL, wsSync);
                    }
                
                    // Recording this time stops RefreshXMLDoc from re-reading a file this instance
                    // wrote itself.
                    m_dtSyncXMLFileTime = File.GetLastWriteTime(m_strMobileSyncFolder + MobileSyncConstants.SYNC_XML_FILE_WINTOTAL);

                    // third
                    IsDirty = false;
                }
            }
			catch (Exception ex)
			{
				Logging.Logger.LogError(ex);
				// Any exception, including a bad QLSyncDate in validation, is reported as -1 and
				// skips the steps after the point of failure.
				nRetTotal = -1;
			}

			return nRetTotal;
        }

        /// <summary>
        /// Lists sync folder paths: a paired folder as its plain path, and an unpaired one with a
        /// trailing "*" when bIncludeSyncNotPaired is true. For example, a node with Location
        /// C:\Reports and an empty PairingGUID yields "C:\Reports*". The path is the node's first
        /// attribute, which is where Save puts Location. A document must be loaded, and no
        /// exception is caught here.
        /// </summary>
        public List<string> GetSyncFolders(bool bIncludeSyncNotPaired)
        {
            string strPairingGuid;
            List<string> oSyncFolderList = new List<string>();

            XmlDocument xDocSyncXml = m_DocSync;
            if (xDocSyncXml.HasChildNodes)
            {
                // Loop through each location node.
                foreach (XmlNode xLocationNode in xDocSyncXml.GetElementsByTagName("MobileSyncFolder"))
                {
                    // Each node must carry a PairingGUID attribute; GetNamedItem returns null
                    // otherwise.
                    strPairingGuid = xLocationNode.Attributes.GetNamedItem("PairingGUID").Value;

                    if (strPairingGuid != "")
                        oSyncFolderList.Add(xLocationNode.Attributes.Item(0).Value);
                    else if (bIncludeSyncNotPaired == true)
                        oSyncFolderList.Add(xLocationNode.Attributes.Item(0).Value + "*");
                }
            }

            return oSyncFolderList;
        }

        /// <summary>
        /// Same keys as GetSyncFolders, mapped to SyncFolderInfo objects built from each node. Two
        /// nodes with the same Location make Dictionary.Add throw; the catch logs this and returns
        /// the entries collected before it.
        /// </summary>
        public Dictionary<string, SyncFolderInfo> GetSyncFoldersEx(bool bIncludeSyncNotPaired)
        {
            Dictionary<string, SyncFolderInfo> oSFIL = new Dictionary<string,SyncFolderInfo>();

            try
            {
                XmlDocument xDocSyncXml = m_DocSync;
                if (xDocSyncXml.HasChildNodes)
                {
                    // Loop through each location node.
                    foreach (XmlNode xLocationNode in xDocSyncXml.GetElementsByTagName("MobileSyncFolder"))
                    {
                        SyncFolderInfo oSFI = new SyncFolderInfo(m_eProductInfoType, this, xLocationNode);

                        if(oSFI.PairingGUID != "")
                            oSFIL.Add(xLocationNode.Attributes.Item(0).Value, oSFI);
                        else if (bIncludeSyncNotPaired == true)
                            oSFIL.Add(xLocationNode.Attributes.Item(0).Value + "*", oSFI);

                        oSFI = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.LogError(ex);
            }

            return oSFIL;
        }

        /// <summary>
        /// Allows for quick lookup of sync folder info while not having to loop through all the folders.
        /// </summary>
        /// <param name="strFolderPath">Folder where the report lives.</param>
        /// <returns></returns>
        public SyncFolderInfo GetSyncFolderInfo(string strFolderPath)
        {
            // Returns null when no node has this exact Location. The object is a copy, and edits
            // reach the document only through its Save.
            SyncFolderInfo oSFI = null;
            XmlNode xNodeSyncFolder = m_DocSync.SelectSingleNode("/MobileSync/MobileSyncFolder[@Location=" + ToXPathLiteral(strFolderPath) + "]");

            if (xNodeSyncFolder != null)
                oSFI = new SyncFolderInfo(m_eProductInfoType, this, xNodeSyncFolder);

            return oSFI;
        }

        #endregion

        #region Private functions

        /// <summary>
        /// Quotes a value as an XPath string literal, using concat when it holds both quote kinds.
        /// </summary>
        private static string ToXPathLiteral(string strValue)
        {
            // Chooses the quoting for an XPath string literal. O'Brien contains an apostrophe but
            // no double quote, so it becomes "O'Brien". The value a'b"c contains both, so it
            // becomes concat('a',"'",'b"c'). A null value becomes '' and matches an empty
            // Location.
            if (strValue == null || !strValue.Contains("'"))
                return "'" + strValue + "'";
            if (!strValue.Contains("\""))
                return "\"" + strValue + "\"";
            return "concat('" + strValue.Replace("'", "',\"'\",'") + "')";
        }

        /// <summary>
        /// Runs on a pool thread. A null GUID produces reason code 1 without contacting the
        /// service; otherwise the reason code is the service's ValidPairingID. Any exception gives
        /// -1 plus its message. FolderPath is always null in the event args here.
        /// </summary>
        private void BeginValidatePairing(object oPairingGUID)
        {
			wsSync.MobileSync yoSync = GetSyncSVC();

            int nErrorCode = 0;
            ValidatePairingEventArgs oEventArgsRet = null;

            try
            {
                if (oPairingGUID != null)
                {
                    // This just validates the pairing. If not valid, the handheld user 
                    // will need to re-validate this in TotalPDA.
                    nErrorCode = yoSync.ValidPairing(oPairingGUID.ToString()).ValidPairingID;
                }
                else
                    nErrorCode = 1;

                // Convert.ToString on a null GUID gives an empty string, so handlers never get a
                // null PairingGUID from this path.
                oEventArgsRet = new ValidatePairingEventArgs(null, System.Convert.ToString(oPairingGUID), nErrorCode);
            }
            catch (Exception ex)
            {
                Logging.Logger.LogError("Validating Pairing failed.", ex, m_eLogProduct);
                oEventArgsRet = new ValidatePairingEventArgs(null, System.Convert.ToString(oPairingGUID), -1, ex.Message);
            }

            // Both the success path and the exception path build event args, so the event is
            // raised once per call.
            if (oEventArgsRet != null)
                RaiseValidatePairingFinished(this, oEventArgsRet);
        }

        /// <summary>
        /// Validates every folder that has a GUID. Saving first runs ValidateFoldersAndFiles, so
        /// folders it removes or unpairs are not checked. An exception from the service call for
        /// one folder becomes code 1 for that folder and does not stop the loop. Any other
        /// exception ends the loop, and folders not yet reached get no event.
        /// </summary>
        private void BeginValidateAllFolderPairings()
        {
			ApplicationHandler.LogDebugImmediate("\r\n" + "BeginValidateAllFolderPairings", m_eProductInfoType);

			wsSync.MobileSync yoSync = GetSyncSVC();

            int nErrorCode = 0;
            ValidatePairingEventArgs oEventArgsRet = null;

            try
            {
                if (this.IsDirty == true)
                {
                    // Saving runs only when the document is dirty, so this folder validation
                    // happens only in that case.
                    SaveSyncXML();
                }

                // Loop through each location node.
                foreach (XmlNode xNodeSyncFolder in m_DocSync.GetElementsByTagName("MobileSyncFolder"))
                {
                    if (xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value != "")
                    {
                        if ((xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value != "") && (xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value != null))
                        {
                            // This just validates the pairing. If not valid, the handheld user 
                            // will need to re-validate this in TotalPDA.
                            try
                            {
                                // A failure contacting the service for this folder is reported as
                                // reason code 1, the same code BeginValidatePairing uses for a
                                // missing GUID.
                                nErrorCode = yoSync.ValidPairing(xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value).ValidPairingID;
                            }
                            catch
                            {
                                nErrorCode = 1;
                            }

                            ApplicationHandler.LogDebugImmediate("FolderPath:" + xNodeSyncFolder.Attributes.GetNamedItem("Location").Value, m_eProductInfoType);
                            ApplicationHandler.LogDebugImmediate("PairingGUID:" + xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value, m_eProductInfoType);
                            ApplicationHandler.LogDebugImmediate("nErrorCode:" + nErrorCode, m_eProductInfoType);

                            // Each event carries the folder's Location, so handlers can tell
                            // folders apart; unpaired folders raise none.
                            oEventArgsRet = new ValidatePairingEventArgs(xNodeSyncFolder.Attributes.GetNamedItem("Location").Value, xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value, nErrorCode);
                            RaiseValidatePairingFinished(this, oEventArgsRet);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.LogError("Validating All Folder Pairings failed.", ex, m_eLogProduct);
            }
        }

        /// <summary>
        /// Removes folder nodes whose directory no longer exists and unpairs folders that another
        /// user synced on an earlier day. Nodes are copied into a list first because
        /// GetElementsByTagName returns a live list, which removing nodes during the loop would
        /// change.
        /// </summary>
        private void ValidateFoldersAndFiles()
        {
            ApplicationHandler.LogDebugImmediate("\r\n" + "ValidateFoldersAndFiles", m_eProductInfoType);

            List<XmlNode> oLocationNodes = new List<XmlNode>();
            foreach (XmlNode xNode in m_DocSync.GetElementsByTagName("MobileSyncFolder"))
                oLocationNodes.Add(xNode);

            // Loop through each location node.
            foreach (XmlNode xLocationNode in oLocationNodes)
            {
                // 1.  Validate the folder still exists
                if (Directory.Exists(xLocationNode.Attributes.Item(0).Value) == false)
                {
                    // remove the folder from the Sync file.
                    xLocationNode.ParentNode.RemoveChild(xLocationNode);
                }
                else
                {
                    // 2. check if another database used this file and was the last one
                    SyncFolderInfo oSFI = new SyncFolderInfo(m_eProductInfoType, this, xLocationNode);
                    // A missing QLSyncDate, QLSyncTDBUser or OriginalPairedUser attribute is read
                    // as an empty string, and an empty or missing original user falls back to the
                    // current paired user.
                    XmlNode xQLSyncDate = xLocationNode.Attributes.GetNamedItem("QLSyncDate");
                    XmlNode xQLSyncTDBUser = xLocationNode.Attributes.GetNamedItem("QLSyncTDBUser");
                    XmlNode xOriginalPairedUser = xLocationNode.Attributes.GetNamedItem("OriginalPairedUser");
                    string strQLSyncDate = xQLSyncDate != null ? xQLSyncDate.Value : "";
                    string strQLSyncTDBUser = xQLSyncTDBUser != null ? xQLSyncTDBUser.Value : "";
                    string strOriginalPairedUser = (xOriginalPairedUser != null && xOriginalPairedUser.Value != "") ?
                        xOriginalPairedUser.Value : oSFI.PairedUser;

                    // All conditions must hold. Take QLSyncDate as yesterday, PairedUser "userA",
                    // QLSyncTDBUser "userB" and OriginalPairedUser "userA": every test passes, so
                    // the GUID is cleared. With a QLSyncDate of today, or with QLSyncTDBUser
                    // "userA", the folder stays paired. An unparsable date makes DateTime.Parse
                    // throw out of this method.
                    if ((strQLSyncDate != "") && (DateTime.Compare(DateTime.Parse(strQLSyncDate).Date, DateTime.Now.Date) != 0) &&
                        (oSFI.PairedUser != strQLSyncTDBUser) && (strOriginalPairedUser != strQLSyncTDBUser) && (strQLSyncTDBUser != ""))
                    {
                        // Only the GUID is cleared. The node stays, so the folder now shows as
                        // SyncFolderNotPaired, and the document is not flagged dirty here.
                        xLocationNode.Attributes.GetNamedItem("PairingGUID").Value = "";

                        ApplicationHandler.LogDebugImmediate("Was paired by:" + strQLSyncTDBUser + ", Currently paired by:" + oSFI.PairedUser, m_eProductInfoType);
                        ApplicationHandler.LogDebugImmediate("Unpaired folder, folder path:" + 
                            xLocationNode.Attributes.Item(0).Value, m_eProductInfoType);
                        ApplicationHandler.LogDebugImmediate("Unpaired folder, last sync date:" + strQLSyncDate, m_eProductInfoType);
                    }

                    oSFI = null;
                }


            }
        }

        /// <summary>
        /// Handles the ValidatePairingFinished event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Contains the event data.</param>
        internal void RaiseValidatePairingFinished(object sender, ValidatePairingEventArgs e)
        {
            // Invokes the handlers synchronously on the calling thread, which is a pool thread in
            // both Begin methods.
            if (this.ValidatePairingFinished != null)
            {
                this.ValidatePairingFinished(sender, e);
            }
        }

		#endregion
    }

    /// <summary>
    /// Returned event arguments for the PairingValidation event.
    /// </summary>
    public class ValidatePairingEventArgs : EventArgs
    {
        #region Member Variables
        /// <summary>
        /// Set to the GUID that was checked; an empty string when the single-folder check got a
        /// null GUID.
        /// </summary>
        public string PairingGUID;
        /// <summary>
        /// The service's ValidPairingID; 1 for a null GUID or a per-folder service failure, and -1
        /// when the single-folder check threw.
        /// </summary>
        public int ReasonCode;
        /// <summary>
        /// Filled only on the -1 path of the single-folder check; null otherwise.
        /// </summary>
        public string ErrorMessage;
        /// <summary>
        /// Null for the single-folder check; the node's Location for the all-folders check.
        /// </summary>
        public string FolderPath;
        #endregion

        #region Constructors

        public ValidatePairingEventArgs(string strFolderPath, string strPairingGUID, int nReasonCode)
        {
            FolderPath = strFolderPath;
            PairingGUID = strPairingGUID;
            ReasonCode = nReasonCode;
        }

        public ValidatePairingEventArgs(string strFolderPath, string strPairingGUID, int nReasonCode, string strErrorMessage)
        {
            FolderPath = strFolderPath;
            PairingGUID = strPairingGUID;
            ReasonCode = nReasonCode;
            ErrorMessage = strErrorMessage;
        }
        #endregion
    }

    /// <summary>
    /// Holds one sync folder's attributes. It is filled from a MobileSyncFolder node, or from
    /// defaults when the node is null. Property changes stay in this object until Save, which finds
    /// the node by FolderPath in the manager's document, appends a full node or updates changed
    /// attributes, and sets the manager's IsDirty. Save does not write the file.
    /// </summary>
    public class SyncFolderInfo
    {
        #region Member variables

            private XmlNode m_xNodeSyncFolder;

            private string m_strFolderPath;
            private string m_strPairingGUID;
            /// <summary>
            /// Starts as empty; both constructor paths overwrite it, using the current Windows user
            /// name when no PairedUser attribute is present.
            /// </summary>
            private string m_strPairedUser = "";

            private int m_nFolderQLMode;
            private string m_strFolderTDBUser;

            /// <summary>
            /// This field and the four after it have no public properties; they come from the node
            /// or from defaults and are written back by Save.
            /// </summary>
            private int m_nQLMode;
            private DateTime m_dtQLSyncDate;
            private string m_strQLSyncTDBUser;
            private string m_strQLProduct;
            private string m_strOriginalPairedUser;

            private Logging.eLogProducts m_eLogProduct;
            private ProductInfo.Applications m_eProductInfoType;
            private MobileSyncManager m_oMobileSyncManager;

        #endregion

        #region Public functions

        /// <summary>
        /// A node must carry Location, PairingGUID, FolderQLMode, FolderTDBUser, QLMode,
        /// QLSyncTDBUser, QLSyncDate and QLProduct. A missing attribute throws, is caught and
        /// logged, and leaves every field after it unset. For a node without QLMode, m_nQLMode
        /// stays 0 and m_strQLSyncTDBUser stays null.
        /// </summary>
        public SyncFolderInfo(ProductInfo.Applications eProductInfoType, MobileSyncManager oMobileSyncManager, XmlNode xNodeSyncFolder)
        {
            try
            {
                m_eProductInfoType = eProductInfoType;
                m_oMobileSyncManager = oMobileSyncManager;

                m_eLogProduct = Logging.GetProductInfoType(m_eProductInfoType);

                if (xNodeSyncFolder != null)
                {
                    m_strFolderPath = xNodeSyncFolder.Attributes.GetNamedItem("Location").Value;
                    m_strPairingGUID = xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value;
                    // PairedUser is optional and defaults to the current Windows user name.
                    if (xNodeSyncFolder.Attributes.GetNamedItem("PairedUser") != null)
                        m_strPairedUser = xNodeSyncFolder.Attributes.GetNamedItem("PairedUser").Value;
                    else
                        m_strPairedUser = System.Environment.UserName;

                    // Parsed with Convert.ToInt32, so a non-numeric value throws into the catch
                    // below.
                    m_nFolderQLMode = System.Convert.ToInt32(xNodeSyncFolder.Attributes.GetNamedItem("FolderQLMode").Value);
                    m_strFolderTDBUser = xNodeSyncFolder.Attributes.GetNamedItem("FolderTDBUser").Value;

                    m_nQLMode = System.Convert.ToInt32(xNodeSyncFolder.Attributes.GetNamedItem("QLMode").Value);
                    m_strQLSyncTDBUser = xNodeSyncFolder.Attributes.GetNamedItem("QLSyncTDBUser").Value;
                    // Parsed with the current culture, which matches the DateTime.ToString that
                    // Save uses on the same machine.
                    m_dtQLSyncDate = System.Convert.ToDateTime(xNodeSyncFolder.Attributes.GetNamedItem("QLSyncDate").Value);
                    m_strQLProduct = xNodeSyncFolder.Attributes.GetNamedItem("QLProduct").Value;

                    // OriginalPairedUser is optional; when it is absent or empty, it falls back to
                    // the paired user.
                    if (xNodeSyncFolder.Attributes.GetNamedItem("OriginalPairedUser") != null)
						m_strOriginalPairedUser = xNodeSyncFolder.Attributes.GetNamedItem("OriginalPairedUser").Value != "" ?
							xNodeSyncFolder.Attributes.GetNamedItem("OriginalPairedUser").Value : m_strPairedUser;
                    else
                        m_strOriginalPairedUser = m_strPairedUser;
                }
                else
                {
                    // Defaults for a new folder: an empty path and GUID, the current Windows user
                    // for every user field, draft QL mode, and 1 January 1980 as a sync date.
                    m_strFolderPath = "";
                    m_strPairingGUID = "";
                    m_strPairedUser = System.Environment.UserName;
                    m_strOriginalPairedUser = m_strPairedUser;

                    m_nFolderQLMode = MobileSyncConstants.QL_MODE_DRAFT;
                    m_strFolderTDBUser = m_strPairedUser;

                    m_nQLMode = MobileSyncConstants.QL_MODE_DRAFT;
                    m_dtQLSyncDate = new DateTime(1980, 1, 1);
                    m_strQLSyncTDBUser = System.Environment.UserName;
                    m_strQLProduct = "";

                }
            }
            catch (Exception ex)
            {
                Logging.Logger.LogError("Retrieving WoirkstationID failed.", ex, m_eLogProduct);
            }

        }
        #endregion

        #region Public properties
        /// <summary>
        /// Save uses this value as the Location lookup key, so changing it makes Save treat the
        /// folder as a new node.
        /// </summary>
        public string FolderPath
        {
            get
            {
                return m_strFolderPath;
            }
            set
            {
                m_strFolderPath = value;
            }
        }

        /// <summary>
        /// An empty value never clears an existing node's GUID, because Save keeps the node's value
        /// in that case.
        /// </summary>
        public string PairingGUID
        {
            get
            {
                return m_strPairingGUID;
            }
            set
            {
                m_strPairingGUID = value;
            }
        }

        public string PairedUser
        {
            get
            {
                return m_strPairedUser;
            }
            set
            {
                m_strPairedUser = value;
            }
        }

        public int FolderQLMode
        {
            get { return m_nFolderQLMode; }
            set { m_nFolderQLMode = value; }
        }

        public string FolderTDBUser
        {
            get { return m_strFolderTDBUser; }
            set { m_strFolderTDBUser = value; }
        }


        #endregion

        #region Public functions

        /// <summary>
        /// Finds the node for FolderPath and either appends a full new node or updates the
        /// attributes that differ, setting the manager's IsDirty whenever something changes. Every
        /// exception is caught and logged, so the caller is never told of a failure.
        /// </summary>
        public void Save()
        {
            try
            {
                // The path goes inside double quotes without escaping, unlike the manager's
                // lookups, which use ToXPathLiteral.
                XmlNode xNodeSyncFolder = m_oMobileSyncManager.DocSync.SelectSingleNode("/MobileSync/MobileSyncFolder[@Location=\"" + m_strFolderPath + "\"]");

                if (xNodeSyncFolder == null)
                {
                    // The /MobileSync root must exist; if it does not, reading its LastChild below
                    // throws into the catch and no node is added.
                    XmlNode xMobileNode = m_oMobileSyncManager.DocSync.SelectSingleNode("/MobileSync");

                    //create a new MobileSyncFolder node
                    XmlNode xNewNode = m_oMobileSyncManager.DocSync.CreateNode(XmlNodeType.Element, "MobileSyncFolder", null);

                    //add a Location node
                    XmlAttribute xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("Location");
                    xAttrib.Value = m_strFolderPath;
                    xNewNode.Attributes.SetNamedItem(xAttrib);

                    //add a PairingGUID node
                    xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("PairingGUID");
                    xAttrib.Value = m_strPairingGUID;
                    xNewNode.Attributes.SetNamedItem(xAttrib);

                    //add a PairedUser node
                    xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("PairedUser");
                    xAttrib.Value = m_strPairedUser;
                    xNewNode.Attributes.SetNamedItem(xAttrib);

                    //add a FolderQLMode node
                    xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("FolderQLMode");
                    xAttrib.Value = m_nFolderQLMode.ToString();
                    xNewNode.Attributes.SetNamedItem(xAttrib);

                    //add a FolderTDBUser node
                    xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("FolderTDBUser");
                    xAttrib.Value = m_strFolderTDBUser;
                    xNewNode.Attributes.SetNamedItem(xAttrib);


                    //add a QLMode node
                    xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("QLMode");
                    xAttrib.Value = m_nQLMode.ToString();
                    xNewNode.Attributes.SetNamedItem(xAttrib);

                    //add a QLSyncTDBUser node
                    xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("QLSyncTDBUser");
                    xAttrib.Value = m_strQLSyncTDBUser;
                    xNewNode.Attributes.SetNamedItem(xAttrib);

                    //add a QLSyncDate node
                    xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("QLSyncDate");
                    xAttrib.Value = m_dtQLSyncDate.ToString();
                    xNewNode.Attributes.SetNamedItem(xAttrib);

                    //add a QLProduct node
                    xAttrib = m_oMobileSyncManager.DocSync.CreateAttribute("QLProduct");
                    xAttrib.Value = m_strQLProduct;
                    xNewNode.Attributes.SetNamedItem(xAttrib);

                    // Each new node gets an empty LastSyncID child element, and OriginalPairedUser
                    // is not written here, so new nodes lack that attribute.
                    xNewNode.AppendChild(m_oMobileSyncManager.DocSync.ImportNode(
                        m_oMobileSyncManager.DocSync.CreateNode(XmlNodeType.Element, "LastSyncID", null), true));
                    // The new node is placed relative to the root's current last child through
                    // MobileSyncConstants.NodeInsertAfter.
                    MobileSyncConstants.NodeInsertAfter(xNewNode, xMobileNode.LastChild);


                    if (m_oMobileSyncManager.IsDirty == false)
                        m_oMobileSyncManager.IsDirty = true;
                }
                else
                {
                    // An empty GUID in this object keeps the node's GUID: with "abc" on the node
                    // and "" here, the node keeps "abc" and nothing is marked dirty.
                    m_strPairingGUID = m_strPairingGUID != "" ? m_strPairingGUID : xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value;

                    // update the pairing_GUID
                    if (xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value != m_strPairingGUID)
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("PairingGUID").Value = m_strPairingGUID;

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }

                    // update the paired_user
                    if ((xNodeSyncFolder.Attributes.GetNamedItem("PairedUser") != null) &&
                        (xNodeSyncFolder.Attributes.GetNamedItem("PairedUser").Value != m_strPairedUser))
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("PairedUser").Value = m_strPairedUser;

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }

                    // update the folder_QL_mode
                    if ((xNodeSyncFolder.Attributes.GetNamedItem("FolderQLMode") != null) && 
                        (System.Convert.ToInt32(xNodeSyncFolder.Attributes.GetNamedItem("FolderQLMode").Value) != m_nFolderQLMode))
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("FolderQLMode").Value = m_nFolderQLMode.ToString(); 

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }


                    // update the folder_TDB_user
                    if ((xNodeSyncFolder.Attributes.GetNamedItem("FolderTDBUser") != null) && 
                        (xNodeSyncFolder.Attributes.GetNamedItem("FolderTDBUser").Value != m_strFolderTDBUser))
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("FolderTDBUser").Value = m_strFolderTDBUser;

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }

                    // update the ql_mode
                    if ((xNodeSyncFolder.Attributes.GetNamedItem("QLMode") != null) && 
                        (System.Convert.ToInt32(xNodeSyncFolder.Attributes.GetNamedItem("QLMode").Value) != m_nQLMode))
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("QLMode").Value = m_nQLMode.ToString();

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }

                    // update the ql_sync_TDB_user
                    if ((xNodeSyncFolder.Attributes.GetNamedItem("QLSyncTDBUser") != null) && 
                        (xNodeSyncFolder.Attributes.GetNamedItem("QLSyncTDBUser").Value != m_strQLSyncTDBUser))
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("QLSyncTDBUser").Value = m_strQLSyncTDBUser;

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }

                    // update the QLSyncDateTime
                    if ((xNodeSyncFolder.Attributes.GetNamedItem("QLSyncDate") != null) && 
                        (DateTime.Equals(System.Convert.ToDateTime(xNodeSyncFolder.Attributes.GetNamedItem("QLSyncDate").Value), m_dtQLSyncDate) == false))
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("QLSyncDate").Value = m_dtQLSyncDate.ToString();

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }

                    // update the ql_product
                    if ((xNodeSyncFolder.Attributes.GetNamedItem("QLProduct") != null) && (xNodeSyncFolder.Attributes.GetNamedItem("QLProduct").Value != m_strQLProduct))
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("QLProduct").Value = m_strQLProduct;

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }

                    // update the original paired user
                    if ((xNodeSyncFolder.Attributes.GetNamedItem("OriginalPairedUser") != null) &&
                        (xNodeSyncFolder.Attributes.GetNamedItem("OriginalPairedUser").Value != m_strOriginalPairedUser) &&
                        (m_strOriginalPairedUser != ""))
                    {
                        xNodeSyncFolder.Attributes.GetNamedItem("OriginalPairedUser").Value = m_strOriginalPairedUser;

                        if (m_oMobileSyncManager.IsDirty == false)
                            m_oMobileSyncManager.IsDirty = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.Logger.LogError("Retrieving WoirkstationID failed.", ex, m_eLogProduct);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>Folder path.</returns>
        public override string ToString()
        {
            // Returns the folder path, so lists and logs that display this object show the path.
            return m_strFolderPath;
        }
        #endregion
    }
}
