using System;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    /// <summary>
    /// Represents a single CoreLibrary package installed in the alFusion directory.
    /// </summary>
    public class CoreLibraryPackage : PackageBase
    {
        #region Fields

        /// <summary>
        /// Layout is {install}\Packages\CoreLibrary, with bin, resources and review folders under
        /// it and the assembly at bin\Mercury.DeliveryPlugin.CoreLibrary.dll. Every path is rebuilt
        /// on each access from InstallHelper.InstallPath.
        /// </summary>
        public const string CoreLibraryPackageName = "CoreLibrary.zmp";
        private const string CoreLibraryBinSubPath = "bin";
        private const string CoreLibraryPackageSubPath = "CoreLibrary";
        private const string CoreLibraryAssemblySubPath = "Mercury.DeliveryPlugin.CoreLibrary.dll";
        private const string CoreLibraryNamespace = "Mercury.DeliveryPlugin.CoreLibrary";
        private const string CoreLibraryResourcesSubPath = "resources";
        private const string CoreLibraryReviewSubPath = "review";

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets the path within the Packages directory used by the Core Library.
        /// </summary>
        public static string CoreLibraryPackagePath
        {
            get
            {
                return EldefenUtils.BuildPath(BasePackagesPath, CoreLibraryPackageSubPath);
            }
        }

        public static string CoreLibraryBinPath
        {
            get
            {
                return EldefenUtils.BuildPath(CoreLibraryPackagePath, CoreLibraryBinSubPath);
            }
        }

        public static string CoreLibraryAssemblyPath
        {
            get
            {
                return EldefenUtils.BuildPath(CoreLibraryBinPath, CoreLibraryAssemblySubPath);
            }
        }

        public override string InstallPath
        {
            get
            {
                // The install path is the package folder, not bin, so PackageInstaller moves and
                // backs up the whole folder.
                return CoreLibraryPackagePath;
            }
        }

        public static string CoreLibraryResourcePath
        {
            get
            {
                return EldefenUtils.BuildPath(CoreLibraryPackagePath, CoreLibraryResourcesSubPath);
            }
        }

        public static string CoreLibraryReviewPath
        {
            get
            {
                return EldefenUtils.BuildPath(CoreLibraryPackagePath, CoreLibraryReviewSubPath);
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// The package name is always CoreLibrary.zmp, but InstallPath does not depend on it.
        /// </summary>
        public CoreLibraryPackage() : base(CoreLibraryPackageName) { }

        #endregion Constructors

        #region Functions

        /// <summary>
        /// Checks if the package name is the correct name of CoreLibrary.
        /// </summary>
        /// <param name="strPackageName">Package name.</param>
        /// <returns>True when the package is a CoreLibrary package.</returns>
        public static bool IsPackageCoreLibrary(string strPackageName)
        {
            // The comparison is case-insensitive under the current culture, and a null name
            // returns false.
            return (String.Equals(
                strPackageName,
                CoreLibraryPackageName,
                StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Gets the full type, along with the namespace, of a class in the CoreLibrary package bin folder.
        /// </summary>
        /// <param name="strClassName">Name of the class.</param>
        /// <returns>Returns a CoreLibrary plugin's full type if found - otherwise returns null.</returns>
        public static string GetFullTypeName(string strClassName)
        {
            // Null or empty input gives null. Otherwise the name is prefixed without checking that
            // the type exists, so "Foo" becomes "Mercury.DeliveryPlugin.CoreLibrary.Foo".
            return (String.IsNullOrEmpty(strClassName))
                ? null
                : CoreLibraryNamespace + "." + strClassName;
        }

        #endregion Functions
    }//end of class
}//end of namespace
