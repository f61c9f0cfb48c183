namespace eldefen.Common.Controls
{
    /// <summary>
    /// Look of a GlassButton.
    /// </summary>
    public enum GlassButtonStyle
    {
        Type_Office2007
    }
}
