namespace eldefen.Common.Library
{
    using eldefen.Common.Library.Interfaces;
    using Microsoft.Win32;
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Runtime.Remoting.Messaging;
    using System.Threading;
    using System.Xml;

    public partial class EldefenSettings : IDisposable, IManagedSettings
    {
        private EldefenSettings.ValueChangedHandler ValueChangedEvent;        
        private EldefenSettings.AttributeChangedHandler AttributeChangedEvent;

        private const double XML_SETTINGS_VER = 1.2;

        private int saveTransactionRefCount;

        // Wait up to 2 seconds for the named mutex that protects the backing XML file:
        private const int SettingsMutexTimeout = 2000;
        // Loading and saving can fail, so there's retry logic available:
        private const int SettingsRetryAttempts = 3;      

        // Logging constants
        private const int LogContextRetryLoadingSettingsXml = 462;
        private const int LogContextRetrySavingSettingsXml = 463;
        private const int LogContextRecreatingSettingsXml = 464;

        private const string ROOTNODE = "SETTINGS";

        internal ProductInfo.Applications m_piApp;
        protected internal string m_strAppBaseDir;
        protected internal string m_strAppDataDir;
        protected internal string m_strMachineDataDir;

        //xml variables
        private string m_strXMLVersion;
        private string m_strEldefenXMLPath;
        private string m_strCurrentNode;
        private string m_strCurrentNodePath;
        private bool m_bDisposed;
        protected bool m_bCaseSensitive;
        private static object m_xmlLock = new object();
        private DateTime m_dtModified;
        private DateTime m_dtLastBackup;
        protected bool m_bFileModified;
        protected string m_strSnapShot;
        protected string m_strRestorePoint;
        protected XmlDocument m_xmlDoc;
        protected string m_strServerName;

        //app setting
        public enum SettingsMode { Application = -1, Common, User };

        //settings value change event.  will raise for each value
        // that is changed.  WILL NOT RAISE on an attribute change
        public delegate void ValueChangedHandler(EldefenSettings source, string ParentNode, string SubNode, string OldValue, string NewValue);

        public event ValueChangedHandler ValueChanged
        {
            add { ValueChangedEvent += value; }
            remove { ValueChangedEvent -= value; }
        }

        //raises when an attribute changes
        public delegate void AttributeChangedHandler(EldefenSettings source, string ParentNode, string SubNode, string Attribute, string OldValue, string NewValue);

        public event AttributeChangedHandler AttributeChanged
        {
            add { AttributeChangedEvent += value; }
            remove { AttributeChangedEvent -= value; }
        }

        /// <summary>
        /// Simple constructor.  Uses default paths and loads the xml contents into the internal xmldoc.
        /// </summary>
        /// <param name="strCurrentNode">Current node to use in the xml document.  Remains the current node unless explicitly changed.</param>
        /// <param name="Mode">EldefenSettings.General or EldefenSettings.User settings file</param>
        public EldefenSettings(string strCurrentNode, SettingsMode Mode)
        {
            InitEldefenSettings(strCurrentNode, Mode, "", ProductInfo.Applications.NONE, null);
        }

        /// <summary>
        /// Constructor to be used by our apps that properly use our Common Setup.  Uses default paths and loads the xml contents into the internal xmldoc.
        /// </summary>
        /// <param name="strCurrentNode">Current node to use in the xml document.  Remains the current node unless explicitly changed.</param>
        /// <param name="Mode">EldefenSettings.General or EldefenSettings.User settings file</param>
        public EldefenSettings(string strCurrentNode, SettingsMode Mode, CommonSettings oCommonSettings)
        {
            InitEldefenSettings(strCurrentNode, Mode, "", ProductInfo.Applications.NONE, oCommonSettings);
        }

        /// <summary>
        /// Constructor for loading a xml document with a specific path.  Loads the xml contents into the internal xmldoc.
        /// </summary>
        /// <param name="strCurrentNode">Current node to use in the xml document.  Remains the current node unless explicitly changed.</param>
        /// <param name="Mode">EldefenSettings.General or EldefenSettings.User settings file</param>
        /// <param name="strSettingsPath">The full path to the xml document to use.</param>
        public EldefenSettings(string strCurrentNode, SettingsMode Mode, string strSettingsPath)
        {
            InitEldefenSettings(strCurrentNode, Mode, strSettingsPath, ProductInfo.Applications.NONE, null);
        }

        /// <summary>
        /// Constructor for loading a xml document with a specific path and common application settings.  Loads the xml contents into the internal xmldoc.
        /// </summary>
        /// <param name="strCurrentNode">Current node to use in the xml document.  Remains the current node unless explicitly changed.</param>
        /// <param name="Mode">EldefenSettings.General or EldefenSettings.User settings file</param>
        /// <param name="strSettingsPath">The full path to the xml document to use.</param>
        /// <param name="oCommonSettings">Setttings class for setting up product paths.</param>
        public EldefenSettings(string strCurrentNode, SettingsMode Mode, string strSettingsPath, CommonSettings oCommonSettings)
        {
            InitEldefenSettings(strCurrentNode, Mode, strSettingsPath, ProductInfo.Applications.NONE, oCommonSettings);
        }

        /// <summary>
        /// Constructor for loading a xml document with a product code.  Loads the xml contents into the internal xmldoc.
        /// </summary>
        /// <param name="strCurrentNode">Current node to use in the xml document.  Remains the current node unless explicitly changed.</param>
        /// <param name="Mode">EldefenSettings.General or EldefenSettings.User settings file</param>
        /// <param name="piApp">ProductInfo.Applications Product Code</param>
        public EldefenSettings(string strCurrentNode, SettingsMode Mode, ProductInfo.Applications piApp)
        {

            InitEldefenSettings(strCurrentNode, Mode, "", piApp, null);
        }

        /// <summary>
        /// Constructor for loading a xml document with a product code and common application settings.  Loads the xml contents into the internal xmldoc.
        /// </summary>
        /// <param name="strCurrentNode">Current node to use in the xml document.  Remains the current node unless explicitly changed.</param>
        /// <param name="Mode">EldefenSettings.General or EldefenSettings.User settings file</param>
        /// <param name="piApp">ProductInfo.Applications Product Code</param>
        /// <param name="oCommonSettings">Setttings class for setting up product paths.</param>
        public EldefenSettings(string strCurrentNode, SettingsMode Mode, ProductInfo.Applications piApp, CommonSettings oCommonSettings)
        {
            InitEldefenSettings(strCurrentNode, Mode, "", piApp, oCommonSettings);
        }

        // File locking for the overall settings system is handled behind a simple named mutex around
        // read/write operations. The mutex is named after the backing file in the Global namespace, so
        // every process working on the same file waits until the current operation has finished.
        private void ExecuteWithSettingsMutex(string strSettingsPath, AlaAction action)
        {
            string mutexName = "Global\\" + (strSettingsPath ?? "").Replace('\\', '_').ToLowerInvariant();

            using (Mutex settingsMutex = new Mutex(false, mutexName))
            {
                bool bOwned = false;
                try
                {
                    try
                    {
                        bOwned = settingsMutex.WaitOne(SettingsMutexTimeout);
                    }
                    catch (AbandonedMutexException)
                    {
                        bOwned = true;
                    }

                    action();
                }
                finally
                {
                    if (bOwned)
                        settingsMutex.ReleaseMutex();
                }
            }
        }

        private XmlNode GetParentRoot(bool bCaseSensitive)
        {
            XmlNode oXmlRoot;
            /* if the doc is rooted add it to the xpath.  if not we can skip it because this is where we would pick up our first element.
             */

            //try it as is first:
            string mCurNode = m_strCurrentNode;

            //if it isn't case sensitive force it in to the default case of the xmldoc.
            if (!bCaseSensitive)
                mCurNode = ForceCase(mCurNode, ((XmlElement)m_xmlDoc.FirstChild).Name);

            oXmlRoot = (XmlNode)m_xmlDoc.SelectSingleNode("/" + mCurNode);

            if (oXmlRoot == null)  // try it with the root included.
            {
                mCurNode = "//" + m_strCurrentNode;
                //if it isn't case sensitive force it in to the default case of the xmldoc.
                if (!bCaseSensitive)
                    mCurNode = ForceCase(mCurNode, ((XmlElement)m_xmlDoc.FirstChild).Name);
                //give it one more try with the whole thing
                oXmlRoot = (XmlNode)m_xmlDoc.SelectSingleNode("/" + ((XmlElement)m_xmlDoc.FirstChild).Name + mCurNode);
            }

            return oXmlRoot;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void RestoreSettings()
        {
            ReloadSettings(true);
        }

        public virtual void ReloadSettings()
        {
            ReloadSettings(false);
        }

        public virtual void ReloadSettings(bool bIgnoreFileTime)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                if (bIgnoreFileTime || File.GetLastWriteTime(m_strEldefenXMLPath).ToUniversalTime() > m_dtModified)
                    InitXMLDoc(m_strCurrentNode, m_strEldefenXMLPath);
            });
        }

        /// <summary>
        /// Saves the xml document to the local disk in the file specified when creating the class instance.
        /// </summary>
        public virtual void SaveSettings()
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                SaveFileToDisk();
            });

            m_bFileModified = false;
        }

        #region Get Functions

        public string GetValue(string strSubNode, string strdefault)
        {
            string netSettingsXml = null;
            string xPath = "//" + m_strCurrentNode + "/" + strSubNode;

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oXmlNode = (XmlNode)m_xmlDoc.SelectSingleNode(xPath);
                if (oXmlNode != null)
                    netSettingsXml = oXmlNode.InnerText;
                else
                    netSettingsXml = strdefault;
            });

            return netSettingsXml;
        }

        public string GetValue(string strParentNode, string strSubNode, string strdefault)
        {
            string netSettingsXml = null;
            string xPath = "//" + m_strCurrentNode + "/" + strParentNode + "/" + strSubNode;

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oXmlNode = (XmlNode)m_xmlDoc.SelectSingleNode(xPath);
                if (oXmlNode != null)
                    netSettingsXml = oXmlNode.InnerText;
                else
                    netSettingsXml = strdefault;
            });

            return netSettingsXml;
        }

        public bool GetBooleanValue(string strSubNode, bool bdefault)
        {
            if (Boolean.TryParse(GetValue(strSubNode, ""), out bool bResult))
            {
                return bResult;
            }
            else
            {
                return bdefault;
            }
        }

        public int GetInt32Value(string strSubNode, int ndefault)
        {
            if (Int32.TryParse(GetValue(strSubNode, ""), out int nResult))
            {
                return nResult;
            }
            else
            {
                return ndefault;
            }
        }

        public string GetValue(string strParentNode, string strSubNode, bool bCaseSensitive, string strdefault)
        {
            string netSettingsXml = null;
            string xPath = ForceCase("//" + m_strCurrentNode + "/" + strParentNode + "/" + strSubNode, bCaseSensitive);

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oXmlNode = (XmlNode)m_xmlDoc.SelectSingleNode(xPath);
                if (oXmlNode != null)
                    netSettingsXml = oXmlNode.InnerText;
                else
                    netSettingsXml = strdefault;
            });

            return netSettingsXml;
        }



        public string GetAttribute(string strSubNode, string strAttributeName, string strDefault)
        {
            string netSettingsXml = null;
            string xPath = "//" + m_strCurrentNode + "/" + strSubNode;

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oXmlNode = (XmlNode)m_xmlDoc.SelectSingleNode(xPath);
                if (oXmlNode != null)
                {
                    if (oXmlNode.Attributes[strAttributeName] != null)
                        netSettingsXml = oXmlNode.Attributes[strAttributeName].InnerText;
                    else
                        netSettingsXml = strDefault;
                }
                else
                    netSettingsXml = strDefault;
            });

            return netSettingsXml;
        }

        public string GetAttribute(string strSubNode, string strAttributeName, bool bCaseSensitive, string strDefault)
        {
            string netSettingsXml = null;
            string xPath = ForceCase("//" + m_strCurrentNode + "/" + strSubNode, bCaseSensitive);

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oXmlNode = (XmlNode)m_xmlDoc.SelectSingleNode(xPath);
                if (oXmlNode != null)
                {
                    if (oXmlNode.Attributes[strAttributeName] != null)
                        netSettingsXml = oXmlNode.Attributes[strAttributeName].InnerText;
                    else
                        netSettingsXml = strDefault;
                }
                else
                    netSettingsXml = strDefault;
            });

            return netSettingsXml;
        }



        public string GetAttribute(string strParentNode, string strSubNode, string strAttributeName, string strDefault)
        {
            string netSettingsXml = null;
            string xPath = "//" + m_strCurrentNode + "/" + strParentNode + "/" + strSubNode;

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oXmlNode = (XmlNode)m_xmlDoc.SelectSingleNode(xPath);
                if (oXmlNode != null)
                {
                    if (oXmlNode.Attributes[strAttributeName] != null)
                        netSettingsXml = oXmlNode.Attributes[strAttributeName].InnerText;
                    else
                        netSettingsXml = strDefault;
                }
                else
                    netSettingsXml = strDefault;
            });

            return netSettingsXml;

        }

        public string GetAttribute(string strParentNode, string strSubNode, string strAttributeName, bool bCaseSensitive, string strDefault)
        {
            string netSettingsXml = null;
            string xPath = ForceCase("//" + m_strCurrentNode + "/" + strParentNode + "/" + strSubNode, bCaseSensitive);

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oXmlNode = (XmlNode)m_xmlDoc.SelectSingleNode(xPath);
                if (oXmlNode != null)
                {
                    if (oXmlNode.Attributes[strAttributeName] != null)
                        netSettingsXml = oXmlNode.Attributes[strAttributeName].InnerText;
                    else
                        netSettingsXml = strDefault;
                }
                else
                    netSettingsXml = strDefault;
            });

            return netSettingsXml;
        }  

        #endregion Get Functions

        #region Set Functions

        public void SetValue(string strSubNode, string strValue)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oParent = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                XmlNode xmln = VerifyXMLElement(oParent, strSubNode, false);
                string oldValue = xmln.InnerText;
                xmln.InnerText = strValue;

                ValueChangedEvent?.Invoke(this, m_strCurrentNode, strSubNode, oldValue, strValue);
            });

            m_bFileModified = true;
        }

        public void SetValue(string strSubNode, bool bValue)
        {
            SetValue(strSubNode, bValue.ToString());
        }

        public void SetValue(string strSubNode, int nValue)
        {
            SetValue(strSubNode, nValue.ToString());
        }

        public void SetValue(string strSubNode, string strValue, bool bCaseSensitive)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oParent = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                XmlNode xmln = VerifyXMLElement(oParent, strSubNode, false);
                string oldValue = xmln.InnerText;
                xmln.InnerText = strValue;

                ValueChangedEvent?.Invoke(this, m_strCurrentNode, strSubNode, oldValue, strValue);
            });

            m_bFileModified = true;
        }

        public void SetValue(string strParentNode, string strSubNode, string strValue)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oParent1 = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                XmlNode oParent2 = VerifyXMLElement(oParent1, strParentNode, false);
                XmlNode xmln = VerifyXMLElement(oParent2, strSubNode, false);
                string oldValue = xmln.InnerText;
                xmln.InnerText = strValue;

                ValueChangedEvent?.Invoke(this, m_strCurrentNode + "/" + strParentNode, strSubNode, oldValue, strValue);
            });

            m_bFileModified = true;
        }

        public void SetValue(string strParentNode, string strSubNode, string strValue, bool bCaseSensitive)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oParent1 = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                XmlNode oParent2 = VerifyXMLElement(oParent1, strParentNode, bCaseSensitive);
                XmlNode xmln = VerifyXMLElement(oParent2, strSubNode, bCaseSensitive);
                string oldValue = xmln.InnerText;
                xmln.InnerText = strValue;

                ValueChangedEvent?.Invoke(this, m_strCurrentNode + "/" + strParentNode, strSubNode, oldValue, strValue);
            });

            m_bFileModified = true;
        }



        /// <summary>
        /// Sets an attribute on a sub node of the current node.
        /// </summary>
        /// <param name="strSubNode"></param>
        /// <param name="strAttributeName"></param>
        /// <param name="strAttributeValue"></param>
        public void SetAttribute(string strSubNode, string strAttributeName, string strAttributeValue)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oParent = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                XmlNode xmln = VerifyXMLElement(oParent, strSubNode, false);
                string oldValue = xmln.Attributes[strAttributeName] == null ? "" : xmln.Attributes[strAttributeName].InnerText;
                XmlAttribute Attribute = m_xmlDoc.CreateAttribute(strAttributeName);
                Attribute.InnerText = strAttributeValue;
                xmln.Attributes.SetNamedItem(Attribute);

                AttributeChangedEvent?.Invoke(this, m_strCurrentNode, strSubNode, strAttributeName, oldValue, strAttributeValue);
            });

            m_bFileModified = true;
        }

        public void SetAttribute(string strSubNode, string strAttributeName, string strAttributeValue, bool bCaseSensitive)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oParent = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                XmlNode xmln = VerifyXMLElement(oParent, strSubNode, false);
                string oldValue = xmln.Attributes[strAttributeName] == null ? "" : xmln.Attributes[strAttributeName].InnerText;
                XmlAttribute Attribute = m_xmlDoc.CreateAttribute(strAttributeName);
                Attribute.InnerText = strAttributeValue;
                xmln.Attributes.SetNamedItem(Attribute);

                AttributeChangedEvent?.Invoke(this, m_strCurrentNode, strSubNode, strAttributeName, oldValue, strAttributeValue);
            });

            m_bFileModified = true;
        }

        public void SetAttribute(string strParentNode, string strSubNode, string strAttributeName, string strAttributeValue)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oParent1 = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                XmlNode oParent2 = VerifyXMLElement(oParent1, strParentNode, false);
                XmlNode xmln = VerifyXMLElement(oParent2, strSubNode, false);
                string oldValue = xmln.Attributes[strAttributeName] == null ? "" : xmln.Attributes[strAttributeName].InnerText;
                XmlAttribute Attribute = m_xmlDoc.CreateAttribute(strAttributeName);
                Attribute.InnerText = strAttributeValue;
                xmln.Attributes.SetNamedItem(Attribute);

                AttributeChangedEvent?.Invoke(this, m_strCurrentNode + "/" + strParentNode, strSubNode, strAttributeName, oldValue, strAttributeValue);
            });

            m_bFileModified = true;
        }

        public void SetAttribute(string strParentNode, string strSubNode, string strAttributeName, string strAttributeValue, bool bCaseSensitive)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oParent1 = VerifyXMLElement(m_strCurrentNode, DocRooted(m_strCurrentNodePath));
                XmlNode oParent2 = VerifyXMLElement(oParent1, strParentNode, bCaseSensitive);
                XmlNode xmln = VerifyXMLElement(oParent2, strSubNode, bCaseSensitive);
                string oldValue = xmln.Attributes[strAttributeName] == null ? "" : xmln.Attributes[strAttributeName].InnerText;
                XmlAttribute Attribute = m_xmlDoc.CreateAttribute(strAttributeName);
                Attribute.InnerText = strAttributeValue;
                xmln.Attributes.SetNamedItem(Attribute);

                AttributeChangedEvent?.Invoke(this, m_strCurrentNode + "/" + strParentNode, strSubNode, strAttributeName, oldValue, strAttributeValue);
            });

            m_bFileModified = true;
        }

        #endregion Set Functions

        #region Remove Functions

        public void RemoveSetting(string strSubNode, bool bCaseSensitive)
        {
            string xPath = ForceCase("//" + m_strCurrentNode + "/" + strSubNode, bCaseSensitive);

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                //remove every node matching the path
                foreach (XmlNode N in m_xmlDoc.SelectNodes(xPath))
                {
                    N.ParentNode.RemoveChild(N);
                }
            });

            m_bFileModified = true;
        }

        public void RemoveSetting(string strParentNode, string strSubNode, bool bCaseSensitive)
        {
            string xPath = ForceCase("//" + m_strCurrentNode + "/" + strParentNode + "/" + strSubNode, bCaseSensitive);

            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                //remove every node matching the path
                foreach (XmlNode N in m_xmlDoc.SelectNodes(xPath))
                {
                    N.ParentNode.RemoveChild(N);
                }
            });

            m_bFileModified = true;
        }

        #endregion Remove Functions

        public void SetCurrentNode(string strPath, bool bCreatePathIfNotFound)
        {
            ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
            {
                XmlNode oNode = m_xmlDoc.DocumentElement.SelectSingleNode(strPath);

                if (oNode == null && bCreatePathIfNotFound)
                {
                    CreateNewSetting(strPath);
                }
            });
        }

        /// <summary>
        /// Initializes the EldefenSettings instance with the supplied parameters.
        /// </summary>
        /// <param name="strCurrentNode">Current node to use in the xml document.  Remains the current node unless explicitly changed.</param>
        /// <param name="Mode">EldefenSettings.General or EldefenSettings.User settings file</param>
        /// <param name="szSettingsFile">The full path to the xml document to use.</param>
        /// <param name="piApp">ProductInfo.Applications Product Code</param>
        /// <param name="oCommonSettings">Setttings class for setting up product paths.</param>
        private void InitEldefenSettings(string strCurrentNode, SettingsMode Mode, string szSettingsFile, ProductInfo.Applications piApp, CommonSettings oCommonSettings)
        {
            if (piApp == ProductInfo.Applications.NONE)
                m_piApp = ProductInfo.GetAppFromName(AppDomain.CurrentDomain.FriendlyName);
            else
                m_piApp = piApp;

            if (oCommonSettings == null)
            {
                // The common settings read their own folders; any other settings make a CommonSettings for them.
                CommonSettings oCommon = this as CommonSettings ?? new CommonSettings(m_piApp);
                m_strXMLVersion = oCommon.GetAppInfo(m_piApp).SettingsVersion;
                m_strAppBaseDir = oCommon.GetAppInfo(m_piApp).BasePath;
                m_strAppDataDir = oCommon.GetAppInfo(m_piApp).AppDataPath;
                m_strMachineDataDir = oCommon.GetAppInfo(m_piApp).MachineDataPath;
                if (oCommon != this)
                    ParseAppSettings(oCommon, Logging.eLogProducts.COMMON, Logging.eAppName);
            }
            else
            {
                m_strXMLVersion = oCommonSettings.GetAppInfo(m_piApp).SettingsVersion;
                m_strAppBaseDir = oCommonSettings.GetAppInfo(m_piApp).BasePath;
                m_strAppDataDir = oCommonSettings.GetAppInfo(m_piApp).AppDataPath;
                m_strMachineDataDir = oCommonSettings.GetAppInfo(m_piApp).MachineDataPath;
                ParseAppSettings(oCommonSettings, Logging.eLogProducts.COMMON, Logging.eAppName);
            }

            switch (Mode)
            {
                case SettingsMode.Application:
                    m_strEldefenXMLPath = Path.Combine(m_strAppBaseDir, "eldefen_settings.xml");
                    m_strCurrentNode = "settings";
                    break;
                case SettingsMode.Common:
                    m_strEldefenXMLPath = Path.Combine(m_strMachineDataDir, "CommonSettings.xml");
                    m_strCurrentNode = "settings";
                    break;
                default:
                    {	// SettingsMode.User and any custom stuff gets the current user's app support directory:
                        string experimentSettingsXML = Path.Combine("Test", "Settings.xml");
                        string productionSettingsXML = "Settings.xml";

                        m_strEldefenXMLPath = Path.Combine(m_strAppDataDir,
#if EXPERIMENTAL
                            experimentSettingsXML
#else
                            productionSettingsXML
#endif
                            );

                        m_strCurrentNode = string.IsNullOrEmpty(CurUser) ? strCurrentNode : CurUser + "/" + strCurrentNode;
                    }
                    break;
            }



            if (szSettingsFile != "")
            {
                m_strEldefenXMLPath = szSettingsFile;
            }

            m_strCurrentNodePath = m_strCurrentNode;

            m_bCaseSensitive = false; //for some reason xml is case sensitive

            InitXMLDoc(m_strCurrentNode, m_strEldefenXMLPath);
            RestoreNetSettings(oCommonSettings, Logging.eLogProducts.APP_LOGGING, Logging.eAppName);
        }

        /// <summary>
        /// Parses the non-user configureable application settings loaded from CommonSettings.xml
        /// </summary>
        /// <param name="commonSettings"></param>
        private void ParseAppSettings(CommonSettings commonSettings, Logging.eLogProducts logProduct, string logAppName)
        {
            int trys = 0;

            while (trys <= 2)
            {
                try
                {
                    //connection defauts:
                    m_strServerName = commonSettings.GetValue(CommonSettings.COMMON_SETTINGS_NODE, "HOST", "");

                    break;
                }
                catch (Exception ee)
                { //XmlNode.innertext failed
                    switch (trys)
                    {

                        case 0:
                            {
                                //do nothing, let it try again since the first call may have failed b/c of timing issues
                                break;
                            }
                        case 1:
                            {
                                InitXMLDoc(m_strCurrentNode, m_strEldefenXMLPath);
                                break;
                            }
                        default:
                            throw ee;
                    }
                    trys = trys + 1;
                } //end of catch
            } //end of while
        }

        /// <summary>
        /// Retore the settings from the remote server.
        /// </summary> 
        /// <param name="commonSettings"></param>
        private void RestoreNetSettings(CommonSettings commonSettings, Logging.eLogProducts logProduct, string logAppName)
        {
            // no-op
        }


        /// <summary>
        /// First we determine the current user (SubNodeName).  We check to see if there is already a settings directory for the user.
        /// If there is, load settings.xml into xmlDoc.  If not, create a new settings.xml file and point _strXMLPath to it.
        /// We set _current node to the strCurrentNode parameter passed in.
        /// </summary>
        /// <param name="strCurrentNode"></param>
        /// <returns></returns>
        protected virtual long InitXMLDoc(string strCurrentNode, string szSettingsFile)
        {
            int trys = 0;

            try
            {
                //first instantiate our xmlDocument object
                
                string file = ((szSettingsFile.Trim() == "") ? m_strEldefenXMLPath : szSettingsFile);

                if (file.Trim() == "")
                {
                    //--- nothing to load so throw an error ---//
                    throw new ALAException("EldefenSettings.CS", "InitXMLDoc", 61005, "Unable to locate the settings file.", Logging.ExceptionHandlingAction.ThrowException, Logging.eLogProducts.COMMON, Logging.eAppName);
                }
                else
                {
                    bool bCreateXml = !File.Exists(file);

                    var loadXmlSettings = new Action(delegate
                    {
                        m_xmlDoc = new XmlDocument();

                        while (trys < SettingsRetryAttempts)
                        {
                            try
                            {
                                m_xmlDoc.Load(file);
                                m_dtModified = File.GetLastWriteTime(file).ToUniversalTime();
                                trys = SettingsRetryAttempts;
                            } catch (System.Exception ex)
                            {
                                Logging.LogException(ex, Logging.eLogPriority.HIGH_PRIORITY, Logging.eLogProducts.COMMON, Logging.eAppName, LogContextRetryLoadingSettingsXml);

                                trys++;
                                Thread.Sleep(100);
                            }
                        }
                    });

                    ExecuteWithSettingsMutex(file, delegate
                    {
                        if (bCreateXml)
                        {
                            //no settings file yet, start with an empty document holding only the root element
                            m_xmlDoc = new XmlDocument();
                            m_xmlDoc.AppendChild(m_xmlDoc.CreateElement(ROOTNODE));
                        }
                        else
                        {
                            loadXmlSettings();
                        }
                    });

                } //end else file != ""

            }
            catch (Exception e)
            {
                //advise the user about the settings file
                if (e.Message.IndexOf(@"The system cannot find the file specified") == 0)
                {
                    String permissionError = "You have insufficient permission to the settings directory or file. If you are running Windows Vista, Windows 98, Windows ME, you must have Write permission in the directory or file.";
                    throw new ApplicationException(permissionError);
                }
                else
                {
                    String dataSavingError = @"You must have Windows Administrator privileges to save settings and perform registration.";
                    throw new ApplicationException(dataSavingError + e.Message);
                }
            }
            if (m_strCurrentNode.Trim() != "")
            {
                SetCurrentNode(m_strCurrentNode, true);

            } //end if
            return 0;
        }		//end InitXmlDoc


        /// <summary>
        /// saves the xml document to the local disk.
        /// </summary>
        /// <returns>1 = success, 2  = failed from account user being different, 0 all other failures.</returns>
        protected virtual long SaveFileToDisk()
        {
            SaveFileToDisk(false); //don't ignore check to see if the saved version is different from this instance.
            return 1;
        }

        protected virtual long SaveFileToDisk(bool ignoreComparison)
        {
            if (m_bDisposed)
                return 2;

            var save = new Action(delegate
            {
                if (!File.Exists(m_strEldefenXMLPath))
                {
                    var strFolderPath = Path.GetDirectoryName(m_strEldefenXMLPath);
                    if (!(Directory.Exists(strFolderPath)))
                    {
                        Directory.CreateDirectory(strFolderPath);
                    }

                    File.Create(m_strEldefenXMLPath).Close();
                    m_dtModified = File.GetLastWriteTime(m_strEldefenXMLPath).ToUniversalTime();
                }

                ExecuteWithSettingsMutex(m_strEldefenXMLPath, delegate
                {
                    if (!ignoreComparison && File.GetLastWriteTime(m_strEldefenXMLPath).ToUniversalTime() > m_dtModified)
                    {
                        RestoreSettings();
                        return;
                    }

                    bool savedSuccessfully = false;
                    int trys = 0;

                    while (!savedSuccessfully && trys < SettingsRetryAttempts)
                    {
                        try
                        {
                            m_xmlDoc.Save(m_strEldefenXMLPath);
                            savedSuccessfully = true;
                        }
                        catch (Exception ex)
                        {
                            trys++;

                            Logging.LogException(ex, Logging.eLogPriority.HIGH_PRIORITY, Logging.eLogProducts.COMMON, Logging.eAppName, LogContextRetrySavingSettingsXml);
                            GC.Collect();

                            Thread.Sleep(100);
                        }
                    }
                    // Set "last-modified" to a guaranteed-newer timestamp so other processes will notice the file has changed.
                    File.SetLastWriteTime(m_strEldefenXMLPath, DateTime.UtcNow.AddMilliseconds((trys + 1) * 2000));
                    m_dtModified = File.GetLastWriteTime(m_strEldefenXMLPath).ToUniversalTime();
                });
            });

            save();

            m_bFileModified = false;

            return 1;
        }
        #region Protected Fuctions

        protected System.Xml.XmlNode VerifyXMLElement(string strXMLRoot, bool bDocRooted)
        {
            XmlNode xmlRootNode;

            if (bDocRooted) // as is
                xmlRootNode = (XmlNode)m_xmlDoc.ChildNodes[1];
            else
            {
                //add the root element itself.  do it the save way as the other VerifyXMLElement
                if (m_xmlDoc.SelectSingleNode(((XmlElement)m_xmlDoc.FirstChild).Name + "/" + strXMLRoot) == null)
                {
                    XmlElement e1 = (XmlElement)m_xmlDoc.CreateNode(XmlNodeType.Element, strXMLRoot, "");
                    m_xmlDoc.ChildNodes[0].AppendChild(e1);
                }
                xmlRootNode = (XmlNode)m_xmlDoc.SelectSingleNode(((XmlElement)m_xmlDoc.FirstChild).Name + "/" + strXMLRoot);
            }


            return xmlRootNode;

        }


        protected System.Xml.XmlNode VerifyXMLElement(XmlNode ParentNode, string strXMLRoot, bool bDocRooted)
        {
            XmlNode xmlsubNode = null;
            if (ParentNode.SelectSingleNode(strXMLRoot) == null)
            {
                XmlElement e1 = (XmlElement)m_xmlDoc.CreateNode(XmlNodeType.Element, strXMLRoot, "");
                ParentNode.AppendChild(e1);
            }
            try
            {
                xmlsubNode = ParentNode.SelectSingleNode(strXMLRoot);
            }
            catch (Exception)
            {
            }

            return xmlsubNode;
        }

        #endregion

        #region Properties

        public string CurUser
        {
            get
            {
                return m_strServerName;
            }
            set
            {
                m_strServerName = value;
            }
        }

        public Guid ContactGuid
        {
            get
            {
                    var strRetVal = GetValue("CONTACTGUID", Guid.NewGuid().ToString());
                    return new Guid(strRetVal);
            }
            set
            {
                    string CurrentValue = GetValue("CONTACTGUID", "");
                    string NewValue = value.ToString();
                    string message = string.Format("Old Guid value: {0} New Guid value: {1}", CurrentValue, NewValue);

                    throw new Exception(string.Format("Ignoring attempt to set contactGuid.  {0}", message));
            }
        }
        public XmlDocument XmlDoc { get { return m_xmlDoc; } }
        public bool IsDirty { get { return m_bFileModified; } set { m_bFileModified = value; } }

        public string this[string strKeyName]
        {
            get
            {
                return GetValue(strKeyName, "");
            }
            set
            {
                SetValue(strKeyName, value);
            }
        }

        public string CurrentNode
        {
            get
            {
                return m_strCurrentNode;
            }
            set
            {
                m_strCurrentNode = value;
            }
        }

        public bool CaseSensitive
        {
            get
            {
                return m_bCaseSensitive;
            }
            set
            {
                m_bCaseSensitive = value;
            }
        }

        public string BasePath { get { return m_strAppBaseDir; } }

        public string FilePath { get { return m_strEldefenXMLPath; } }

        #endregion

        public void BeginSave()
        {
            if (Interlocked.Increment(ref saveTransactionRefCount) == 1)
                ReloadSettings(true);
        }

        /// <summary>Saves now, unless a BeginSave/EndSave transaction is open (EndSave saves then).</summary>
        protected void SaveUnlessInTransaction()
        {
            if (Volatile.Read(ref saveTransactionRefCount) == 0)
                SaveSettings();
        }

        public void EndSave()
        {
            EndSave(true);
        }

        public void EndSave(bool writeToDisk)
        {
            if (Interlocked.Decrement(ref saveTransactionRefCount) == 0)
            {
                if (writeToDisk)
                    SaveSettings();
                else
                    RestoreSettings();
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool bDisposing)
        {
            if (!m_bDisposed)
            {
                if (bDisposing)
                {
                    // Dispose of Declared, Managed Objects, here.
                }

                //common
                m_strXMLVersion = null;
                m_strEldefenXMLPath = null;
                m_strAppBaseDir = null;
                m_strAppDataDir = null;
                m_strCurrentNode = null;
                //this might be the only disposing we can or need to do, the rest are props.
                m_xmlDoc = null;
                m_strServerName = null;

                m_bDisposed = true;
            }
        }
        #endregion
    }
}
