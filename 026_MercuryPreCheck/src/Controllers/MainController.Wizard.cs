using System;
using System.Collections.Generic;
using Mercury.DeliveryPlugin.Common;

namespace Mercury.PreCheck.Controllers
{
    /// <summary>
    /// What MainForm asks of the controller: the pre-check's current page and its number, moving
    /// on, whether the wizard was left unfinished, and the pre-checks running (to stop on close).
    /// </summary>
    public partial class MainController
    {
        internal static readonly List<PreCheckController> OrderList = new List<PreCheckController>();

        /// <summary>True until the pre-check finishes; a window closed before that cancels it.</summary>
        public bool Cancelled { get; set; } = true;

        public PrecheckPluginPageBase CurrentPage
        {
            get { return PrecheckController.GetCurrentPage(); }
        }

        public int PageIndex
        {
            get { return PrecheckController.GetStepInfo().Item1; }
        }

        /// <summary>
        /// Moves the pre-check on (the first call opens it on the report and its plug-in); a report
        /// or plug-in it refuses ends it, the reason told to the user.
        /// </summary>
        public void NavigateNext()
        {
            if (PrecheckController.PluginController == null && !PrecheckController.LoadPluginController())
                Refuse(String.Format("The pre-check plug-in '{0}' is not among the available plug-ins.", PrecheckController.DestinationPluginCode));
            else if (!PrecheckController.NavigateForward() && CurrentPage == null)
                Refuse(PrecheckController.RefusalReason);
        }

        void Refuse(string strReason)
        {
            RefusalReason = strReason;
            Mercury.Library.Logger.LogError(strReason, "MainController.NavigateNext");
            Refused?.Invoke(this, EventArgs.Empty);
            PrecheckController.ForceCloseWithoutCancelConfirmation();
        }

        /// <summary>Why the pre-check was refused; null while it was not.</summary>
        public string RefusalReason { get; private set; }

        /// <summary>Raised when the pre-check refuses the report, before the wizard closes.</summary>
        public event EventHandler Refused;
    }
}
