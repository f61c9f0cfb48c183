/*
 * Indexes passed to GetDeviceCaps for a device's pixel size, pixels per inch and physical page
 * geometry.
 */
namespace eldefen.Common.Win32
{
    /// <summary>GetDeviceCaps indexes.</summary>
    public enum DeviceCaps
    {
        HORZRES = 8,
        VERTRES = 10,
        LOGPIXELSX = 88,
        LOGPIXELSY = 90,
        PHYSICALWIDTH = 110,
        PHYSICALHEIGHT = 111,
        PHYSICALOFFSETX = 112,
        PHYSICALOFFSETY = 113
    }
}
