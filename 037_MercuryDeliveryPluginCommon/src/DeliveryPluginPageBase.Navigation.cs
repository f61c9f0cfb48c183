using System;
using System.ComponentModel;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>The step a page asks the wizard to take (PageChangeEventArgs).</summary>
    public enum PageStep
    {
        PreviousStep,
        NextStep
    }

    /// <summary>A page's request to the wizard to change page; the host sets Cancel when it does not move.</summary>
    public class PageChangeEventArgs : CancelEventArgs
    {
        public PageStep Step { get; private set; }

        public PageChangeEventArgs(PageStep step)
        {
            Step = step;
        }
    }

    // The page navigation calls of 023's stock pages: a page asks the wizard (the host, which subscribes to these
    // events) to move on by itself (PageChanged) or to finish the delivery (Finished).
    public abstract partial class DeliveryPluginPageBase
    {
        /// <summary>Raised when the page asks the wizard to change page.</summary>
        public event EventHandler<PageChangeEventArgs> PageChanged;

        /// <summary>Raised when the page asks the wizard to finish.</summary>
        public event EventHandler Finished;

        /// <summary>Asks the wizard to take the step; with no wizard listening the request is cancelled.</summary>
        protected virtual void OnPageChanged(PageChangeEventArgs e)
        {
            if (PageChanged != null)
                PageChanged(this, e);
            else
                e.Cancel = true;
        }

        protected virtual void OnFinished()
        {
            if (Finished != null)
                Finished(this, EventArgs.Empty);
        }
    }
}
