namespace Mercury.DeliveryPlugin.Common
{
    // What the delivery wizard (021) sets on the page it shows or hides: its view's visibility, and whether the
    // user has been on it.
    public abstract partial class DeliveryPluginPageBase
    {
        /// <summary>Whether the page's view shows (false for a page with no view yet).</summary>
        public bool Visible
        {
            get { return m_view != null && m_view.Visible; }
            set
            {
                Compose();
                m_view.Visible = value;
            }
        }

        /// <summary>True once the wizard has shown the page.</summary>
        public bool Visited { get; set; }
    }
}
