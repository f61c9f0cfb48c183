namespace Eldefen.Mercury
{
    /// <summary>
    /// How a Mercury form opens: to read only, or to act on.
    /// </summary>
    public enum FormViews
    {
        View,
        Edit
    }
}
