/*
 * Runs the update of one plug-in and of the shared Core Library. The constructor records a
 * PluginUpdateStatus once. InstallUpdates then handles the Core Library before the plug-in. For
 * the Core Library, it either downloads and unzips the server package or, when forced, copies the
 * installed bin and stamps it with the server's update number, then installs it with
 * PackageInstaller. The plug-in update empties its temporary folder and passes a callback to
 * UpdateStatusModule. Listeners follow the steps through the UpdateProgress event.
 */
using System;
using System.Net;
using System.IO;
using eldefen.Common.Library;
using Mercury.DeliveryPlugin.Common.Configuration;
using System.Windows.Forms;

namespace Mercury.DeliveryPlugin.Common.Packages
{
    /// <summary>
    /// Represents the plugin update process.
    /// </summary>
    public class PackageUpdateProcess
    {
        #region Private Fields

        private EventHandler<PackageUpdateEventArgs> m_eventUpdateProgress;
        private AvailablePlugin m_availablePlugin;
        /// <summary>
        /// This is assigned only in the constructor, so HasAvailableUpdates does not change after
        /// an install within the same instance.
        /// </summary>
        private PluginUpdateStatus m_UpdateStatus;

        #endregion Private Fields

        #region Properties

        public AvailablePlugin Plugin
        {
            get
            {
                return m_availablePlugin;
            }
            private set
            {
                m_availablePlugin = value;
            }
        }

        public PluginUpdateStatus UpdateStatus
        {
            get 
            { 
                return m_UpdateStatus; 
            }
            private set
            {
                m_UpdateStatus = value;
            }
        }

        public bool HasAvailableUpdates
        {
            get
            {
                return (UpdateStatus.IsCoreLibraryUpdateAvailable || UpdateStatus.IsPluginUpdateAvailable);
            }
        }

        #endregion Properties

        #region Events

        public event EventHandler<PackageUpdateEventArgs> UpdateProgress
        {
            add
            {
                // A handler that is already in the invocation list is not added again, so
                // subscribing twice still gives one call per event.
                if (m_eventUpdateProgress != null)
                {
                    foreach (EventHandler<PackageUpdateEventArgs> eventItem
                        in m_eventUpdateProgress.GetInvocationList())
                    {
                        if (eventItem.Equals(value))
                        {
                            return;
                        }
                    }
                }
                m_eventUpdateProgress += value;
            }
            remove
            {
                m_eventUpdateProgress -= value;
            }
        }

        #endregion Events

        #region Constructors

        /// <summary>
        /// Initializes a new update process for the specified plugin.
        /// </summary>
        /// <param name="availablePlugin">The plugin to update.</param>
        public PackageUpdateProcess(AvailablePlugin availablePlugin)
        {
            Plugin = availablePlugin;
            UpdateStatus = PluginUpdateStatus.ForAvailablePlugin(Plugin);
        }

        #endregion Constructors

        #region Functions

        private void DownloadCoreLibraryUpdate(string strPackagePath)
        {
            PackageDetails cpDetails = PackageDetails.FromFile(
                EldefenUtils.BuildPath(CoreLibraryPackage.CoreLibraryBinPath, PackageDetails.FileName));

            bool bForceUpgrade = Plugin.ForceUpgrade;
            if (bForceUpgrade)
            {
                // Forced ZXP if core library is less than or equal to the plugin.
                cpDetails.Update = 0;
            }

            // Without a forced upgrade, nothing happens when the installed Core Library is already
            // at or above the server's number (for example 5 against 5), or when no download URL
            // is set.
            if ((!bForceUpgrade) && ((UpdateStatus.CurrentCoreLibraryUpdate >= UpdateStatus.AvailableCoreLibraryUpdate)
                || String.IsNullOrEmpty(Plugin.CoreLibraryUpdateURL)))
            {
                return;
            }

            // Clean up the directory we download the CoreLibrary update to.
            if (Directory.Exists(strPackagePath))
            {
                // The temporary folder is emptied and recreated so that no files from an earlier
                // attempt get into the install.
                Directory.Delete(strPackagePath, true);

                // Wait for .NET to release the file handles.
                System.Threading.Thread.Sleep(10);
            }

            // Recreate deleted directory.
            Directory.CreateDirectory(strPackagePath);

            OnUpdateProgress(this, new PackageUpdateEventArgs(
                "Downloading latest Core Library Files...",
                true,
                true));

            if (!bForceUpgrade)
            {
                // BaseAddress is set to the plug-in's update URL, so a relative Core Library URL
                // is resolved against it.
                using (WebClient inet = new WebClient())
                {
                    // Set the URL to download.
                    inet.BaseAddress = Plugin.UpdateURL;

                    // Download the properties file from the server.
                    inet.DownloadFile(Plugin.CoreLibraryUpdateURL, EldefenUtils.BuildPath(
                        strPackagePath, Plugin.CoreLibraryUpdateFileName));

                    OnUpdateProgress(this, new PackageUpdateEventArgs(
                        "Decompressing Files...",
                        true,
                        true));

                    // Unzip in the temp directory.
                    UnzipProcess.Unzip(strPackagePath, Plugin.CoreLibraryUpdateFileName);

                    // Get the new package details, to compare to what's not installed.
                    cpDetails = PackageDetails.FromFile(EldefenUtils.BuildPath(
                        strPackagePath, PackageDetails.FileName));
                }
            }
            else
            {
                // A forced upgrade reinstalls the installed Core Library files from a copy,
                // overwriting files of the same name in the temporary folder.
                foreach (string strFilename in Directory.GetFiles(CoreLibraryPackage.CoreLibraryBinPath))
                {
                    string strTargetFile = Path.Combine(strPackagePath, Path.GetFileName(strFilename));
                    File.Copy(strFilename, strTargetFile, true);
                }

                cpDetails = PackageDetails.FromFile(Path.Combine(strPackagePath, PackageDetails.FileName));
                // The copy is stamped with the server's update number, or 0 if that number cannot
                // be parsed, and saved, so the reinstalled Core Library reports the new number.
                cpDetails.Update = Utils.ParseInt(Plugin.CoreLibraryUpdate, 0);
                cpDetails.Save(Path.Combine(strPackagePath, PackageDetails.FileName));
            }

            EldefenUtils.RunEventHandlerSafe(m_eventUpdateProgress, this, new PackageUpdateEventArgs(
                "Installing Core Library Files...",
                true,
                true));

			// Install and check for exceptions
			try
			{
				PackageInstaller.InstallCoreLibraryPackage(strPackagePath);
			}
			catch (Exception ex)
			{
				// Installation errors are shown to the user and not rethrown, so InstallUpdates
				// still goes on to the plug-in update.
				Mercury.Library.CustomMessageBox.Show("Installation of Core Library failed: \n" + ex.Message, "Overwrite Failed", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
			}
        }

        private void DownloadPluginUpdate(string strPackagePath)
        {
			// Clean up the directory we download the plugin update to.
			if (Directory.Exists(strPackagePath))
			{
				Directory.Delete(strPackagePath, true);

				// Wait for .NET to release the file handles.
				System.Threading.Thread.Sleep(10);
			}

			// Recreate deleted directory.
			Directory.CreateDirectory(strPackagePath);

			// Native alFusion updates
			if (Mercury.Library.GlobalDataHelper.IsRuntime)
			{
				// Under the runtime, the required desktop update number is passed along with the
				// plug-in's target number. Otherwise an empty string is passed in its place.
				UpdateStatusModule.StartUpdate(new Delegate[] { 
					(Func<string, bool>)((s)=>InstallUpdates())}, 
					UpdateStatus.RequiredMercuryDesktopUpdate.ToString(), 
					UpdateStatus.AvailablePluginUpdate.ToString());
			}
			else
			{
				UpdateStatusModule.StartUpdate(new Delegate[] { 
					(Func<string, bool>)((s)=>InstallUpdates())}, 
					String.Empty, UpdateStatus.AvailablePluginUpdate.ToString());
            }
        }

        /// <summary>
        /// Raises UpdateProgress() delegate.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">PackageUpdateEventArgs.</param>
        protected virtual void OnUpdateProgress(object sender, PackageUpdateEventArgs e)
        {
            // Without subscribers the delegate is null, so the event is raised only when one
            // exists.
            if (m_eventUpdateProgress != null)
            {
                m_eventUpdateProgress(sender, e);
            }
        }

        /// <summary>
        /// Installs downloaded updates.
        /// </summary>
        /// <returns>True if successful.</returns>
        public bool InstallUpdates()
        {
            // The temporary directory is checked before its update paths are used below.
            TemporaryDirectory.CheckInitialized();

            if (UpdateStatus.IsCoreLibraryUpdateAvailable)
            {
				DownloadCoreLibraryUpdate(TemporaryDirectory.CoreUpdatePath);
            }

            // The plug-in is updated only when its installed update number is below the server's.
            if ((UpdateStatus.CurrentPluginUpdate < UpdateStatus.AvailablePluginUpdate)
                && (UpdateStatus.IsPluginUpdateAvailable))
            {
				DownloadPluginUpdate(TemporaryDirectory.PluginUpdatePath);
            }

            // This returns true whatever the outcome, because failures are reported through
            // message boxes.
            return true;
        }

        private void inet_TransferProgress(object sender, TransferEventArgs e)
        {
            // The transfer size and the bytes transferred become the maximum and current value of
            // a bar that is not a marquee.
            EldefenUtils.RunEventHandlerSafe(m_eventUpdateProgress, this, new PackageUpdateEventArgs(
                "Downloading Update", 
                true, 
                false,
                e.TransferSize,
                e.TransferredBytes));
        }

        #endregion Functions
    }
}
