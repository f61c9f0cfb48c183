using System;
using System.IO;

namespace eldefen.WinTOTAL.Controls
{
	public partial class FolderTree
	{
		/// <summary>
		/// The folder types the tree shows, as flags: Private, Public, CD, Removable, DeletedItems,
		/// Attached and Aurora turn the matching Show* properties on or off.
		/// </summary>
		public FMFolderType FolderTypesToShow
		{
			get
			{
				FMFolderType eTypes = FMFolderType.Unknown;
				if (this.m_bShowPrivateFolders) eTypes |= FMFolderType.Private;
				if (this.m_bShowPublicFolders) eTypes |= FMFolderType.Public;
				if (this.m_bShowCDDrives) eTypes |= FMFolderType.CD;
				if (this.m_bShowRemovableDrives) eTypes |= FMFolderType.Removable;
				if (this.m_bShowDeletedItems) eTypes |= FMFolderType.DeletedItems;
				if (this.m_bShowAttachedFolders) eTypes |= FMFolderType.Attached;
				if (this.m_bShowAuroraFolders) eTypes |= FMFolderType.Aurora;
				return eTypes;
			}
			set
			{
				this.m_bShowPrivateFolders = (value & FMFolderType.Private) != 0;
				this.m_bShowPublicFolders = (value & FMFolderType.Public) != 0;
				this.m_bShowCDDrives = (value & FMFolderType.CD) != 0;
				this.m_bShowRemovableDrives = (value & FMFolderType.Removable) != 0;
				this.m_bShowDeletedItems = (value & FMFolderType.DeletedItems) != 0;
				this.m_bShowAttachedFolders = (value & FMFolderType.Attached) != 0;
				this.m_bShowAuroraFolders = (value & FMFolderType.Aurora) != 0;
			}
		}

		/// <summary>
		/// True when the sync file holds a folder (paired or not) directly inside this one.
		/// </summary>
		private bool RootFolderHasSubfoldersViaMobileSync(string strFolderPath)
		{
			if (this.m_MobileSyncManager == null || this.m_MobileSyncManager.DocSync == null)
				return false;

			string strFolder = strFolderPath.TrimEnd(Path.DirectorySeparatorChar, '\\');
			foreach (string strSyncFolder in this.m_MobileSyncManager.GetSyncFolders(true))
			{
				string strParent = Path.GetDirectoryName(strSyncFolder.TrimEnd('*'));
				if (string.Equals(strParent, strFolder, StringComparison.OrdinalIgnoreCase))
					return true;
			}

			return false;
		}
	}
}
