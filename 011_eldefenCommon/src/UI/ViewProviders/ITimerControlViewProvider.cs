namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Timer view. Interval is in milliseconds, as on the WinForms timer.
    /// </summary>
    public partial interface ITimerControlViewProvider
    {
    }
}
