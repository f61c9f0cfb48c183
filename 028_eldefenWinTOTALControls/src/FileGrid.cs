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
        Unknown, Partial, Full
    }

    public enum FMFolderType
    {
        Unknown, Private, Public, CD, Removable, DeletedItems, Attached, Seperator, Aurora
    }
}
