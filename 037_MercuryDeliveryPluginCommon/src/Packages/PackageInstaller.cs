using System;
using eldefen.Common.Library;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    internal static class PackageInstaller
    {
        private static void InstallPackage(string strSourcePackagePath, PackageBase package, string strSourcePackageName = null)
        {
            if (String.Equals(strSourcePackagePath, package.InstallPath, StringComparison.CurrentCultureIgnoreCase))
            {
                return;
            }

            // Create a backup of the target directory before installation.
            string strCurDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            string strBackupPath = package.InstallPath + "_" + strCurDateTime;
            bool bHadExistingVersion = false;
            bool bMovedIn = false;

            try
            {
                // Move the existing installation to the backup path.
                if (Directory.Exists(package.InstallPath))
                {
                    if (Directory.Exists(strBackupPath))
                    {
                        Directory.Delete(strBackupPath, true);
                    }

                    SafeDirectoryMove(package.InstallPath, strBackupPath);
                    bHadExistingVersion = true;
                }

                // Copy resources.
                SafeDirectoryMove(strSourcePackagePath, package.InstallPath);
                bMovedIn = true;

                // Check if installing the delivery plugin with the source package name.
                if (!String.IsNullOrEmpty(strSourcePackageName))
                {
                    // Setup base paths.
                    string strDeliveryPluginSourcePath = DeliveryPluginPackage.GetBinPath(strSourcePackageName);
                    string strDeliveryPluginPath = DeliveryPluginPackage.GetBinPath(package.PackageName);
                    string strCoreLibraryPath = CoreLibraryPackage.CoreLibraryPackagePath;
                    // A plug-in installed from its own package has its bin in place from the move above:
                    // its bin is then neither deleted nor copied onto itself, nor the Core Library refreshed from it.
                    bool bOwnPackage = String.Equals(strDeliveryPluginSourcePath, strDeliveryPluginPath, StringComparison.CurrentCultureIgnoreCase);

                    string strPackageDetails = EldefenUtils.BuildPath(
                        strDeliveryPluginSourcePath,
                        strSourcePackageName,
                        PackageDetails.FileName);

                    PackageDetails packageDetails = PackageDetails.FromFile(strPackageDetails);

                    string strErrorMessage = null;

                    if (!String.Equals(
                        packageDetails.Name,
                        package.PackageName,
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        strErrorMessage = "The package file name is different than the internal name. Files could be corrupted.";
                    }

                    if (strErrorMessage == null)
                    {
                        // Delete the target directory.
                        if (!bOwnPackage)
                            Directory.Delete(strDeliveryPluginPath, true);

						// Get the Core Library package details
						string strCorePackageDetails = EldefenUtils.BuildPath(
							CoreLibraryPackage.CoreLibraryBinPath,
							PackageDetails.FileName);
						
						PackageDetails coreLibPackageDetails = PackageDetails.FromFile(strCorePackageDetails);

                       // Make sure the package is the correct version
						if (coreLibPackageDetails.Update.CompareTo(packageDetails.Update) != 0)
						{
							strErrorMessage = 
								"This package is not compatible with the current Core Library version. (Expected " 
								+ coreLibPackageDetails.Update + ", Found " + packageDetails.Update + ")";
						}

						if (strErrorMessage == null && !bOwnPackage)
						{
							// Create paths.
							EldefenUtils.CreatePath(strDeliveryPluginPath);
							EldefenUtils.CreatePath(strCoreLibraryPath);

							// Copy the delivery plugin bin file we extracted over to the path supplied.
							foreach (var strFile in Directory.GetFiles(strDeliveryPluginSourcePath))
							{
								string strDestFile = EldefenUtils.BuildPath(
									strDeliveryPluginPath,
									Path.GetFileName(strFile));

								File.Copy(strFile, strDestFile);
							}

							// Delete the CoreLibrary directory.
							Directory.Delete(strCoreLibraryPath, true);

							// Create the directory.
							Directory.CreateDirectory(strCoreLibraryPath);

							// Diff the dlls from the extracted package to the current files in target directory.
							var diffCore = EldefenUtils.GetDiff(
								Directory.GetFiles(CoreLibraryPackage.CoreLibraryBinPath),
								new string[] { Path.Combine(strSourcePackagePath, PackageDetails.FileName)}
								);

							// Copy the accepted files over.
							foreach (var strFile in diffCore)
							{
								string strFileName = Path.GetFileName(strFile);

								string strDestFile = EldefenUtils.BuildPath(
									strCoreLibraryPath,
									strFileName);

								File.Copy(strFile, strDestFile);
							}
						}
                    }

					if (strErrorMessage != null)
					{
						throw new PackageException(strErrorMessage);
					}
                }
            }
            catch(Exception)
            {
                // The installation process failed, restore the existing if we deleted one during the process,
                // else take out the package moved in.
                if (!String.Equals(strSourcePackagePath, strBackupPath, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (bHadExistingVersion)
                    {
                        TryDeleteDirectory(package.InstallPath, 5);
                        SafeDirectoryMove(strBackupPath, package.InstallPath);
                    }
                    else if (bMovedIn)
                        TryDeleteDirectory(package.InstallPath, 5);
                }

                // The caller learns that the package was not installed.
                throw;
            }
        }

        private static void SafeDirectoryMove(string strSource, string strTarget)
        {
            bool bSuccess = false;
            int nTries = 0;

            while (!bSuccess)
            {
                try
                {
                    Directory.Move(strSource, strTarget);
                    bSuccess = true;
                }
                catch(Exception)
                {
                    nTries++;
                    // The current thread could not write the file, ensure the handles are closed and retry.
                    if (nTries > 10)
                    {
                        // We've failed after 10 tries, give up and throw exception.
                        throw;
                    }
                    // Give some time for the other thread to release the file handles.
                    Thread.Sleep(10);
                }
            }
        }

        private static void TryDeleteDirectory(string strPath, int attempts)
        {
            // Don't try to delete a directory that doesn't exist.
            if (strPath == PackageBase.BasePackagesPath || !Directory.Exists(strPath))
            {
                return;
            }

            bool bDeleted = false;

            for (int nCounter = 0; nCounter < attempts; nCounter++)
            {
                try
                {
                    Directory.Delete(strPath, true);
                    bDeleted = true;
                    break;
                }
                catch(Exception)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    Thread.Sleep(nCounter * 50);
                }
            }

            if (!bDeleted)
            {
                throw new InvalidOperationException("Failed to delete successfully.");
            }
        }

		public static void InstallDeliveryPluginPackage(string strSourcePackagePath, string strSourcePackageName)
		{
			// Create the DeliveryPluginPackage object
			DeliveryPluginPackage packageUpdate = new DeliveryPluginPackage(strSourcePackageName);

			InstallPackage(strSourcePackagePath, packageUpdate, strSourcePackageName);
		}

		public static void InstallCoreLibraryPackage(string strSourcePackagePath)
		{
			// Create the CoreLibraryPackage object
			CoreLibraryPackage packageUpdate = new CoreLibraryPackage();

			InstallPackage(strSourcePackagePath, packageUpdate);
		}
    }
}
