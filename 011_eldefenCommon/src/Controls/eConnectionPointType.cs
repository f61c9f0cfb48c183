namespace eldefen.Common.Controls
{
    /// <summary>
    /// Where a HoverButton sits in a row of joined buttons.
    /// </summary>
    public enum eConnectionPointType
    {
        Left
    }
}
