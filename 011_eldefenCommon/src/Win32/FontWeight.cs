namespace eldefen.Common.Win32
{
    /// <summary>LOGFONT font weights (FW_NORMAL, FW_BOLD).</summary>
    public enum FontWeight
    {
        Normal = 400,
        Bold = 700
    }
}
