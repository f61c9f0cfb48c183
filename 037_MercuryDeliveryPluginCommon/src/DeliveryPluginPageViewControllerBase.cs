/*
 * Base classes for page view controllers. The non-generic base stores the host, and the two
 * generic variants add a typed Page: one for DeliveryPluginPageBase subclasses and one for
 * PrecheckPluginPageBase subclasses. Host and Page have private setters, so they are fixed by the
 * constructor.
 */
namespace Mercury.DeliveryPlugin.Common
{
    public abstract class DeliveryPluginPageViewControllerBase
    {
        private IDeliveryPluginHost m_host;

        public IDeliveryPluginHost Host
        {
            get { return m_host; }
            private set { m_host = value; }
        }


        public DeliveryPluginPageViewControllerBase(IDeliveryPluginHost host)
        {
            Host = host;
        }
    }


    public abstract class DeliveryPluginPageViewControllerBase<TPage> : DeliveryPluginPageViewControllerBase
        where TPage : DeliveryPluginPageBase
    {
        private TPage m_page;

        public TPage Page
        {
            get { return m_page; }
            private set { m_page = value; }
        }


        public DeliveryPluginPageViewControllerBase(IDeliveryPluginHost host, TPage page)
            : base(host)
        {
            Page = page;
        }
    }


    /// <summary>
    /// This derives directly from the non-generic base, so it declares its own Page property
    /// instead of inheriting one.
    /// </summary>
    public abstract class PrecheckPluginPageViewControllerBase<TPage> : DeliveryPluginPageViewControllerBase
        where TPage : PrecheckPluginPageBase
    {
        private TPage m_page;

        public TPage Page
        {
            get { return m_page; }
            private set { m_page = value; }
        }


        public PrecheckPluginPageViewControllerBase(IDeliveryPluginHost host, TPage page)
            : base(host)
        {
            Page = page;
        }
    }
}
