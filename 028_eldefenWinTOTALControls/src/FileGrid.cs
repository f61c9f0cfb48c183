using System.Windows.Forms ;
 
namespace eldefen.WinTOTAL.Controls
{
    /// <summary>
    /// Get notified about drives after inserting or removing
    /// </summary>
    public delegate void DriveDetectorEventHandler(object sender, DriveDetectorEventArgs e);

    public enum FMFolderLoadState
    {
        /// <summary>
        /// Unknown comes first, so it is the zero value and the default.
        /// </summary>
        Unknown, Partial, Full, NotLoaded, Loaded, RefreshNeeded
    }

    /// <summary>
    /// Flags, as callers combine them (FolderTypesToShow = Private | Public).
    /// </summary>
    [System.Flags]
    public enum FMFolderType
    {
        Unknown = 0, Private = 0x1, Public = 0x2, CD = 0x4, Removable = 0x8, DeletedItems = 0x10, Attached = 0x20, Seperator = 0x40, Aurora = 0x80,
        RootPrivate = 0x100, RootPublic = 0x200, RootApp = 0x400, RootAurora = 0x800, RootDeleted = 0x1000, RootPortfolio = 0x2000,
        Drive = 0x4000, DaVinciSyncFolder = 0x8000
    }
}
