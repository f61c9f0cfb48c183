/*
 * Base class for a plugin page. It holds the page's host, name, index, button settings, custom
 * properties and plugin code, and provides empty lifecycle hooks (Initialize, Activate,
 * Deactivate, LeavePage) for subclasses to override. Subclasses must implement CreateView. This
 * class never calls CreateView or assigns m_view, so View stays null unless a subclass sets it.
 * Dispose runs the virtual Dispose(true) only once and then marks the page disposed, after which
 * ThrowIfDisposed throws.
 */
using System;
using Mercury.DeliveryPlugin.Common.Configuration;

namespace Mercury.DeliveryPlugin.Common
{
    public abstract partial class DeliveryPluginPageBase : IDisposable
    {
        /// <summary>
        /// Protected so that subclasses can assign the view; the read-only View property returns
        /// it.
        /// </summary>
        protected DeliveryPluginPageViewBase m_view;

        private bool m_disposed;
        private string m_name;
        private IDeliveryPluginHost m_host;
        private int m_index;
        private ButtonSettings m_buttonSettings;
        private CustomPropertyCollection m_properties;
        private string m_strPluginCode;


        protected bool Disposed
        {
            get { return m_disposed; }
            private set { m_disposed = value; }
        }


        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public IDeliveryPluginHost Host
        {
            get { return m_host; }
            set { m_host = value; }
        }

        public int Index
        {
            get { return m_index; }
            set { m_index = value; }
        }

        public ButtonSettings ButtonSettings
        {
            get { return m_buttonSettings; }
            set { m_buttonSettings = value; }
        }

        public CustomPropertyCollection Properties
        {
            get { return m_properties; }
            set { m_properties = value; }
        }

        public DeliveryPluginPageViewBase View
        {
            get { return m_view; }
        }


        /// <summary>
        /// The base page never allows activation; subclasses override this to return true.
        /// </summary>
        public virtual bool CanActivate
        {
            get { return false; }
        }

        [ Obsolete ( "Please use the LeavePage method." ) ]
        public virtual bool CanDeactivate
        {
            get { return false; }
        }

        public string PluginCode
        {
            get { return m_strPluginCode; }
            set { m_strPluginCode = value; }
        }


        protected DeliveryPluginPageBase(IDeliveryPluginHost host)
        {
            Host = host;
        }

        protected void ThrowIfDisposed()
        {
            if ( Disposed )
            {
                // The exception names the full type of the concrete subclass, not this base class.
                throw new ObjectDisposedException ( this.GetType().FullName );
            }
        }


        public virtual void Initialize()
        {
            // Do nothing by default.
        }

        public virtual void Activate()
        {
            // Do nothing by default.
        }

        public virtual void Deactivate()
        {
            // Do nothing by default.
        }

        /// <summary>
        /// The base returns false for every direction; subclasses override it to decide.
        /// </summary>
        public virtual bool LeavePage(NavigationDirection direction)
        {
            return false;
        }


        protected abstract DeliveryPluginPageViewBase CreateView();

        protected virtual void Dispose(bool disposing)
        {
            // Do nothing by default.
        }


        public void Dispose()
        {
            // This guard makes repeat Dispose calls skip Dispose(true), so subclass cleanup runs
            // at most once.
            if ( !Disposed )
            {
                Dispose(true);
            }

            Disposed = true;

            GC.SuppressFinalize(this);  // Make sure the finalizer, if any, is not called.
        }
    }
}
