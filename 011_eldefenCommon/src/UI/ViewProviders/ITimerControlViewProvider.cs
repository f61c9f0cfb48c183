namespace eldefen.Common.UI.ViewProviders
{
    /// <summary>
    /// Timer view. Interval is in milliseconds, as on the WinForms timer.
    /// </summary>
    public interface ITimerControlViewProvider
    {
        event Action TickAction;
        int Interval { get; set; }
        void Start();
        void Stop();
    }
}
