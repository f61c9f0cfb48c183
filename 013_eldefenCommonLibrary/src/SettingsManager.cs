/*
 * Holds one application's settings objects (common, application, user and registration) together
 * with a contact manager fetched on demand, and hands them out through a process-wide cache keyed
 * by application. GetSettingsManager creates a manager on the first request for an application
 * and, on later requests, runs the validators for the requested children, all under one lock. The
 * constructor builds common settings first, then application settings, then user settings, which
 * without a configured application directory name are built from the application settings' node
 * and path. The contact manager is fetched on a separate thread that signals a ManualResetEvent,
 * and the property getter waits for that signal before returning.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Configuration;
using System.Threading;
using System.Windows.Forms;
using eldefen.Common.Library.AutoCorrect;
using eldefen.Common.Library.AutoCorrect.Interfaces;

namespace eldefen.Common.Library
{
    public partial class SettingsManager
    {
        /// <summary>
        /// Selects which validators GetSettingsManager runs on a cache hit; the values play no part
        /// when a manager is first created.
        /// </summary>
        public enum ChildSettingsType
        {
            ApplicationSettings = 0,
            CommonSettings = 1,
            Registration = 2
        };

        /// <summary>
        /// Milliseconds the ContactManager getter waits for the background fetch before returning
        /// whatever the field holds.
        /// </summary>
        private const int ContactManagerTimeout = 120000; // 2 minute

        private ApplicationSettings m_applicationSettings;
        private CommonSettings m_commonSettings;
        private UserSettings m_userSettings;
        /// <summary>
        /// Typed as object; the worker thread in SetContactManagerAsync writes it, and SaveSettings
        /// casts it to IContactManager.
        /// </summary>
        private object m_contactManager;
        private object m_configSettings;
        private Hashtable m_genericHashtable;
        private Registration m_registration;
        private ProductInfo.Applications m_piApplication;
        private string m_strAppName;
        private string m_strFormalAppName;
        private string m_strAppSettingsName;
        private IAutoCorrectManager m_autoCorrectManager;

        // ManualResetEvent to inform the main thread that the contact manager was retrieved.
        ManualResetEvent m_contactManagerEvent;

        // Capture exceptions that may have occurred when fetching the contact manager.
        Exception m_contactManagerException;

        #region Properties

        public ApplicationSettings ApplicationSettings
        {
            set { m_applicationSettings = value; }
            get { return m_applicationSettings; }
        }

        public CommonSettings CommonSettings
        {
            // The setter also assigns this manager to the value's SettingsManager property; null
            // is stored without that step.
            set { m_commonSettings = value; if (value != null) value.SettingsManager = this; }
            get { return m_commonSettings; }
        }

        public UserSettings UserSettings
        {
            set { m_userSettings = value; }
            get { return m_userSettings; }
        }

        public IAutoCorrectManager AutoCorrectManager
        {
            set { m_autoCorrectManager = value; }
            get { return m_autoCorrectManager; }
        }

        public object ContactManager
        {
            set { m_contactManager = value; }
            get
            {
                // Each get that finds the field null starts a new fetch with a fresh event and
                // then waits up to two minutes; after a timeout the null field is returned and the
                // next get starts over.
                if (m_contactManager == null)
                {
                    // Will set the m_contactManager field asynchronously.
                    this.SetContactManagerAsync(delegate { return Singletons.GetContactManager(); });
                }

                // WaitOne returns true once the worker has called Set, and only then is an
                // exception captured by the worker thrown again here.
                if (m_contactManagerEvent != null && m_contactManagerEvent.WaitOne(ContactManagerTimeout, false))
                {
                    // The caller may have provided an alternate delegate for fetching the contact manager object,
                    // so we need to handle exceptions here.
                    if (m_contactManagerException != null)
                    {
                        // Throw the same exception on this thread.
                        throw m_contactManagerException;
                    }
                }

                return m_contactManager;
            }
        }

        public object ConfigSettings
        {
            set { m_configSettings = value; }
            get { return m_configSettings; }
        }

        public Hashtable GenericHashtable
        {
            get { return m_genericHashtable; }
        }

        public Registration Registration
        {
            set { m_registration = value; }
            get { return m_registration; }
        }

        public string AppName
        {
            get { return m_strAppName; }
        }

        public string FormalAppName
        {
            get { return m_strFormalAppName; }
        }

        public string AppSettingsName
        {
            get { return m_strAppSettingsName; }
        }


        public ProductInfo.Applications ApplicationID
        {
            get { return m_piApplication; }
            set { m_piApplication = value; }
        }

        /// <summary>
        /// Maps the application to its logging product; None and any application without a case
        /// give UNIDENTIFIED.
        /// </summary>
        public Logging.eLogProducts eLogProductID
        {
            get 
            {
                switch (m_piApplication) {
                    case ProductInfo.Applications.DaVinci:
                        return Logging.eLogProducts.DAVINCI; 
                    case ProductInfo.Applications.SmartPlot:
                        return Logging.eLogProducts.SMARTPLOT; 
                    case ProductInfo.Applications.UserManagement:
                        return Logging.eLogProducts.USERMANAGEMENT; 
                    case ProductInfo.Applications.MapMarker:
                        return Logging.eLogProducts.MAPMARKER; 
                    case ProductInfo.Applications.DesktopX:
                        return Logging.eLogProducts.DESKTOPX; 
                    case ProductInfo.Applications.TandemX:
                        return Logging.eLogProducts.TANDEMX; 
                    case ProductInfo.Applications.Reports:
                        return Logging.eLogProducts.TABASCO; 
                    default: 
                        return Logging.eLogProducts.UNIDENTIFIED; 
                }
            }
        }

        #endregion Properites

        #region Standard Settings File Names

        /// <summary>
        /// Small factories the constructor and SetContactManagerAsync use to create each settings
        /// object and the event.
        /// </summary>
        static ManualResetEvent CreateManualResetEvent(bool a_InitialState)
        {
            return new ManualResetEvent(a_InitialState);
        }

        static ApplicationSettings CreateApplicationSettings(ProductInfo.Applications a_ProductInfoApplication)
        {
            return new ApplicationSettings(a_ProductInfoApplication);
        }

        static CommonSettings CreateCommonSettings(string a_CurrentNode)
        {
            return new CommonSettings(a_CurrentNode);
        }

        static UserSettings CreateNewUserSettings(string a_CurrentNode, string a_SettingsPath)
        {
            return new UserSettings(a_CurrentNode, a_SettingsPath);
        }

        /// <summary>
        /// Replaces the event with an unsignalled one and runs valueFactory on a new thread, which
        /// stores either the result or the exception, clears the other, and then signals the event.
        /// The thread is a foreground thread, so the process does not end while a fetch is still
        /// running.
        /// </summary>
        public void SetContactManagerAsync(AlaFunc<object> valueFactory)
        {
            m_contactManagerEvent = CreateManualResetEvent(false);

            new Thread(() =>
            {
                try
                {
                    m_contactManager = valueFactory.Invoke();
                    m_contactManagerException = null;
                }
                catch (Exception ex)
                {
                    m_contactManagerException = ex;
                    m_contactManager = null;
                }

                m_contactManagerEvent.Set();
            }).Start();
        }

        #endregion Standard Settings File Names

        #region Static Cache Code

        /// <summary>
        /// cacheSyncRoot guards every read and write of cache, so creation and validation never run
        /// on two threads at once.
        /// </summary>
        static object cacheSyncRoot = new object();
        static Dictionary<ProductInfo.Applications, SettingsManager> cache = new Dictionary<ProductInfo.Applications, SettingsManager>();

        /// <summary>
        /// The single-argument form requests all three children, so every call after the first
        /// replaces the cached manager's Registration.
        /// </summary>
        public static SettingsManager GetSettingsManager(ProductInfo.Applications application)
        {
            return GetSettingsManager(application, SettingsManager.ChildSettingsType.ApplicationSettings, SettingsManager.ChildSettingsType.CommonSettings, SettingsManager.ChildSettingsType.Registration);
        }

        public static SettingsManager GetSettingsManager(ProductInfo.Applications application, params ChildSettingsType[] childSettingsToCreate)
        {
            lock (cacheSyncRoot)
            {
                SettingsManager settingsManager;

                settingsManager = null;

                // On a hit the requested validators run in the given order; on a miss the new
                // manager is stored without running them, so it keeps the null Registration its
                // constructor leaves.
                if (cache.TryGetValue(application, out settingsManager))
                {
                    foreach (var childSettingsType in childSettingsToCreate)
                    {
                        switch (childSettingsType)
                        {
                            case ChildSettingsType.ApplicationSettings:
                                SettingsManager.ValidateApplicationSettings(settingsManager);
                                break;
                            case ChildSettingsType.CommonSettings:
                                SettingsManager.ValidateCommonSettings(settingsManager);
                                break;
                            case ChildSettingsType.Registration:
                                SettingsManager.ValidateRegistration(settingsManager);
                                break;
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    settingsManager = new SettingsManager(application);
                    cache.Add(application, settingsManager);
                }

                return settingsManager;
            }
        }

        /// <summary>
        /// These shortcuts go through the three-child overload, so after the first call each of
        /// them also replaces the cached Registration.
        /// </summary>
        public static ApplicationSettings GetApplicationSettings(ProductInfo.Applications application)
        {
            return SettingsManager.GetSettingsManager(application).ApplicationSettings;
        }

        public static CommonSettings GetCommonSettings(ProductInfo.Applications application)
        {
            return SettingsManager.GetSettingsManager(application).CommonSettings;
        }


        public static Registration GetRegistration(ProductInfo.Applications application)
        {
            return SettingsManager.GetSettingsManager(application).Registration;
        }

        static CommonSettings GetCommonSettings(SettingsManager settingsManager)
        {
            return settingsManager.CommonSettings;
        }

        static ApplicationSettings GetApplicationSettings(SettingsManager settingsManager)
        {
            return settingsManager.ApplicationSettings;
        }

        /// <summary>
        /// Common and application validation only read the property and change nothing;
        /// registration validation builds a new Registration(true, true) every time.
        /// </summary>
        static void ValidateCommonSettings(SettingsManager settingsManager)
        {
            SettingsManager.GetCommonSettings(settingsManager);
        }

        static void ValidateApplicationSettings(SettingsManager settingsManager)
        {
            SettingsManager.GetApplicationSettings(settingsManager);
        }

        static void ValidateRegistration(SettingsManager settingsManager)
        {
            settingsManager.Registration = new Registration(true, true);
        }

        #endregion Static Cache Code

        /// <summary>
        /// Saves common, user and application settings in that order, skipping any that are null;
        /// an exception from one of them stops the saves after it.
        /// </summary>
        public void SaveSettings()
        {
            if (m_commonSettings != null)
                m_commonSettings.Save();

            if (m_userSettings != null)
                m_userSettings.Save();

            if (m_applicationSettings != null)
                m_applicationSettings.Save();

            // Reads the field, not the property, so saving never starts a contact manager fetch,
            // and a manager that was never fetched or set is skipped.
            if (m_contactManager != null)
            {
                // Marshal RemotingException and ContactException to MarshaledContactException
                try
                {
                    // RemotingException
                    ((IContactManager)m_contactManager).Save();

                    // eldefen.CommonLibrary.ContactException
                    ((IContactManager)m_contactManager).GetContacts();
                }
                catch (System.Runtime.Remoting.RemotingException remotingException)
                {
                    throw new MarshaledContactException(remotingException);
                }
                catch (ContactException contactException)
                {
                    throw new MarshaledContactException(contactException);
                }
            }
        }

        public void RestoreSettings()
        {
        }

        /// <summary>
        /// Leaves Registration null; GetSettingsManager's registration validator or a caller has to
        /// set it.
        /// </summary>
        public SettingsManager(ProductInfo.Applications piApplication)
        {
            m_registration = null;

            try
            {
                InitCommon(piApplication);

                // With no current company, the user settings are pointed at the common settings'
                // node, the previous user is removed and the company fields are cleared.
                if (m_commonSettings.CurrentCompany == null)
                {
                    if (m_userSettings == null)
                    {
                        m_userSettings = CreateNewUserSettings(m_commonSettings.CurrentNode, m_commonSettings.SettingsPath);
                    }
                    else
                    {
                        m_userSettings.CurrentNode = m_commonSettings.CurrentNode;
                    }
                    m_userSettings.RemovePreviousUser();

                    m_commonSettings.CurrentCompany = null;
                    m_commonSettings.CompanyList = null;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Chains to the main constructor and then leaves Registration null again.
        /// </summary>
        public SettingsManager(ProductInfo.Applications piApplication, bool bCreateUserSettings)
            : this(piApplication)
        {
            m_registration = null;
        }

        public SettingsManager(ProductInfo.Applications piApplication, System.Collections.Hashtable htSettings)
        {
        }

        void InitCommon(ProductInfo.Applications piApplication)
        {
            // Read before anything else; a non-empty value selects the application-directory path
            // for the user settings below.
            string appDirName = ConfigurationManager.AppSettings.Get(SettingsManager.CM_AL_APP_SECTION_APPDIRNAME);

            m_piApplication = piApplication;

            // None is treated as DaVinci here, while the cache key in GetSettingsManager stays
            // None.
            if (m_piApplication == ProductInfo.Applications.None) { m_piApplication = ProductInfo.Applications.DaVinci; }

            m_strAppName = m_piApplication.ToString();
            m_strFormalAppName = ProductInfo.GetFormalAppName(m_piApplication);
            // CStrSafe is applied to the application name before INIFILE_SETTINGS is appended,
            // giving the node name used for the common settings.
            m_strAppSettingsName = StringTools.CStrSafe(m_strAppName) + INIFILE_SETTINGS;

            //initalize common settings first in order to have acess to settingspath
            CommonSettings = SettingsManager.CreateCommonSettings(m_strAppSettingsName);

            //then application settings
            ApplicationSettings = SettingsManager.CreateApplicationSettings(m_piApplication);

            //initialize user settings only if not an mua
            if (!string.IsNullOrEmpty(appDirName))
                UserSettings = CreateNewUserSettings(
                    appDirName + SettingsManager.INIFILE_SECTION_SEPERATOR + CurrentUserSettings.UserSettingsFilename,
                    CurrentUserSettings.UserSettingsPathExt + SettingsManager.INIFILE_SECTION_SEPERATOR);
            else
                UserSettings = SettingsManager.CreateNewUserSettings(m_applicationSettings.CurrentNode, m_applicationSettings.SettingsPath);
        }
    }
}
