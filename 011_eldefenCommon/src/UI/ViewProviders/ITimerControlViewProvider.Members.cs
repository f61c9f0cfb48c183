/*
 * Adds timer members to the partial interface: an interval, start and stop calls, and a tick
 * event.
 */
using System;

namespace eldefen.Common.UI.ViewProviders
{
    public partial interface ITimerControlViewProvider
    {
        event Action TickAction;

        int Interval { get; set; }

        void Start();

        void Stop();
    }
}
