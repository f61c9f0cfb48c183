namespace eldefen.Appraisal.MobileSync
{
    /// <summary>
    /// The MobileSync state of a folder: MobileSyncManager.GetSyncFolderState gives None, SyncFolderNotPaired or
    /// SyncFolderPaired from the sync file; FolderTree uses Unknown when it has no manager and shows
    /// OnlyOnWorkingCopy folders as DaVinci sync folders.
    /// </summary>
    public enum MobileSyncFolderState
    {
        Unknown, None, SyncFolderNotPaired, SyncFolderPaired, OnlyOnWorkingCopy
    }
}
