// Stand-in for SkySoftware.FileViewControl.FileViewMode: the view modes of the file list, in the
// order of System.Windows.Forms.View that the list shows them with.
namespace SkySoftware.FileViewControl
{
    public enum FileViewMode
    {
        LargeIcons = System.Windows.Forms.View.LargeIcon,
        Details = System.Windows.Forms.View.Details,
        SmallIcons = System.Windows.Forms.View.SmallIcon,
        List = System.Windows.Forms.View.List,
        Thumbnails = System.Windows.Forms.View.Tile,
        Tiled = System.Windows.Forms.View.Tile
    }
}
