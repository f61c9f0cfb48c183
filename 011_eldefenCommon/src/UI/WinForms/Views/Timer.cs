/*
 * Puts the WinForms timer behind ITimerControlViewProvider. Each tick raises TickAction, and the
 * interface's Interval, Start and Stop go straight to the base timer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using eldefen.Common;

using TimerFW = System.Windows.Forms.Timer;
using ITimerControlViewProvider = eldefen.Common.UI.ViewProviders.ITimerControlViewProvider;

namespace eldefen.Common.UI.WinForms.Views
{
	public class Timer : TimerFW, ITimerControlViewProvider
    {
        public Timer()
            : base()
        {
        }

        public Timer(IContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Base OnTick is not called, so the inherited Tick event is not raised on ticks; with no
        /// TickAction subscriber, a tick does nothing.
        /// </summary>
        protected override void OnTick(EventArgs e)
        {
            if (TickAction != null)
                TickAction();
        }

        public event Action TickAction;

        int ITimerControlViewProvider.Interval
        {
            get { return Interval; }
            set { Interval = value; }
        }

        void ITimerControlViewProvider.Start()
        {
            Start();
        }

        void ITimerControlViewProvider.Stop()
        {
            Stop();
        }
    }
}
