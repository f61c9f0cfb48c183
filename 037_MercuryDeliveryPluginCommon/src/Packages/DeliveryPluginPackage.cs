using System;
using System.IO;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    /// <summary>
    /// Represents a single DeliveryPlugin package installed in the alFusion directory.
    /// </summary>
    public class DeliveryPluginPackage : PackageBase
    {
        #region Fields

        /// <summary>
        /// Plugins live under {install}\Packages\Plugins\{PackageName}. Each has bin, resources and
        /// review folders and a {PackageName}.xml configuration file.
        /// </summary>
        private const string BaseDeliveryPluginPackageSubPath = "Plugins";
        private const string DeliveryPluginBinSubPath = "bin";
        private const string DeliveryPluginResourcesSubPath = "resources";
        private const string DeliveryPluginReviewSubPath = "review";
        private const string DeliveryPluginConfigExtension = ".xml";

        /// <summary>
        /// Name is stored separately from PackageName and plays no part in any path built here.
        /// </summary>
        private string m_strName;

        #endregion Fields

        #region Properties

        public static string BaseDeliveryPluginPackagesPath
        {
            get
            {
                return EldefenUtils.BuildPath(BasePackagesPath, BaseDeliveryPluginPackageSubPath);
            }
        }

        public string Name
        {
            get
            { 
                return m_strName; 
            }
            set
            {
                m_strName = value;
            }
        }

        public override string InstallPath
        {
            get
            {
                // Unlike the core library, the folder is named after the package name passed to
                // the constructor.
                return EldefenUtils.BuildPath(BaseDeliveryPluginPackagesPath, PackageName);
            }
        }

        #endregion Properties

        #region Constructors

        public DeliveryPluginPackage(string strPackageName) : base(strPackageName) { }

        #endregion Constructors

        #region Functions

        /// <summary>
        /// Gets the full path of a plugin's configuration XML file based on the package name.
        /// </summary>
        /// <param name="strPackageName">Name of the package.</param>
        /// <returns>Returns a plugin's configuration path if found - otherwise returns null.</returns>
        public static string GetPluginConfigurationXmlPath(string strPackageName)
        {
            // Returns null for a null or empty name. A non-empty name always yields a path,
            // whether or not the file exists.
            if (!String.IsNullOrEmpty(strPackageName))
            {
                // The resulting path to the Plugin Configuration XML should be:
                // {BaseDeliveryPluginPackagesPath}\{PackageName}\{PackageName}.xml

                return EldefenUtils.BuildPath(
                    BaseDeliveryPluginPackagesPath,
                    strPackageName,
                    strPackageName + DeliveryPluginConfigExtension);
            }

            return null;
        }

        /// <summary>
        /// Keeps only the file name of strDllPath and places it in the package's bin folder:
        /// "C:\tmp\A.dll" with base "D:\P" and package "X" gives "D:\P\X\bin\A.dll". Returns null
        /// when the base path or package name is empty, or when the base folder is missing. The DLL
        /// itself is not checked.
        /// </summary>
        public static string GetAssemblyPath(string strDllPath, string strBasePath, string strPackageName)
        {
            if ((String.IsNullOrEmpty(strBasePath))
                || (String.IsNullOrEmpty(strPackageName)))
            {
                return null;
            }

            if (Directory.Exists(strBasePath))
            {               
                string strDll = Path.GetFileName(strDllPath);
                return EldefenUtils.BuildPath(
                    strBasePath,
                    strPackageName,
                    DeliveryPluginBinSubPath,
                    strDll
                    );

            }

            return null;
        }

        /// <summary>
        /// Gets the full path of the delivery plugin's bin path based on the package name.
        /// </summary>
        /// <param name="strPackageName">Name of the package.</param>
        /// <returns>Returns a plugin's bin path if found - otherwise returns null.</returns>
        public static string GetBinPath(string strPackageName)
        {
            // Null or empty input returns null. Otherwise the path is built without checking that
            // the folder exists.
            if (!String.IsNullOrEmpty(strPackageName))
            {
                // The resulting path to the bin folder should be:
                // {BaseDeliveryPluginPackagesPath}\{PackageName}\bin

                return EldefenUtils.BuildPath(
                    BaseDeliveryPluginPackagesPath,
                    strPackageName,
                    DeliveryPluginBinSubPath
                );
            }

            return null;
        }

        /// <summary>
        /// Gets the full path of the delivery plugin's resources path based on the package name.
        /// </summary>
        /// <param name="strPackageName">Name of the package.</param>
        /// <returns>Returns a plugin's resources path if found - otherwise returns null.</returns>
        public static string GetResourcePath(string strPackageName)
        {
            // Same rule as GetBinPath: empty input gives null, and existence is not checked.
            if (!String.IsNullOrEmpty(strPackageName))
            {
                // The resulting path to the resources folder should be:
                // {BaseDeliveryPluginPackagesPath}\{PackageName}\resources

                return EldefenUtils.BuildPath(
                    BaseDeliveryPluginPackagesPath,
                    strPackageName,
                    DeliveryPluginResourcesSubPath
                );
            }

            return null;
        }

        /// <summary>
        /// Gets the full path of the delivery plugin's review path based on the package name.
        /// </summary>
        /// <param name="strPackageName">Name of the package.</param>
        /// <returns>Returns a plugin's review path if found - otherwise returns null.</returns>
        public static string GetReviewPath(string strPackageName)
        {
            // Same rule as GetBinPath: empty input gives null, and existence is not checked.
            if (!String.IsNullOrEmpty(strPackageName))
            {
                // The resulting path to the review folder should be:
                // {BaseDeliveryPluginPackagesPath}\{PackageName}\review

                return EldefenUtils.BuildPath(
                    BaseDeliveryPluginPackagesPath,
                    strPackageName,
                    DeliveryPluginReviewSubPath
                );
            }

            return null;
        }

        #endregion Functions
    }//end of class
}//end of namespace
