using eldefen.Common.Library;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    /// <summary>
    /// Package base abstract class.
    /// Represents a general package of any type.
    /// </summary>
    public abstract class PackageBase
    {
        #region Fields

        /// <summary>
        /// All packages sit under {InstallHelper.InstallPath}\Packages, and the path is recomputed
        /// on each access.
        /// </summary>
        private const string BasePackageSubPath = "Packages";

        private string m_strPackageName;

        #endregion Fields

        #region Properties

        public static string BasePackagesPath
        {
            get
            {
                return EldefenUtils.BuildPath(InstallHelper.InstallPath, BasePackageSubPath);
            }
        }

        /// <summary>
        /// This is the target folder for the package. PackageInstaller moves the package here, and
        /// GetPackageDetails reads from here.
        /// </summary>
        public abstract string InstallPath
        {
            get;
        }

        public string PackageName
        {
            get
            {
                return m_strPackageName;
            }
            // Only the constructor sets the name.
            private set
            {
                m_strPackageName = value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of PackageBase with the specified package name.
        /// </summary>
        /// <param name="strPackageName">Name of the package.</param>
        public PackageBase(string strPackageName)
        {
            PackageName = strPackageName;
        }

        #endregion Constructors

        #region Functions

        /// <summary>
        /// Loads and gets the PackageDetails object from the XML file stored in the current package.
        /// </summary>
        /// <returns>Package details for that package.</returns>
        public PackageDetails GetPackageDetails()
        {
            // Reads PackageDetails.xml from the root of InstallPath. The update status code
            // instead reads the core library's details from its bin folder.
            return PackageDetails.FromFile(EldefenUtils.BuildPath(InstallPath, PackageDetails.FileName));
        }

        #endregion Functions
    }//end of class
}//end of namespace
