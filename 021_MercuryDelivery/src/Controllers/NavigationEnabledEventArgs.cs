/*
 * Carries one flag for a navigation change event: whether wizard navigation is on. The constructor
 * sets it and it stays settable.
 */
using System;

namespace Mercury.Delivery.Controllers
{
    internal class NavigationEnabledEventArgs : EventArgs
    {
        public bool NavigationEnabled
        {
            get;
            set;
        }

        public NavigationEnabledEventArgs(bool bNavigationEnabled)
        {
            this.NavigationEnabled = bNavigationEnabled;
        }
    }
}
