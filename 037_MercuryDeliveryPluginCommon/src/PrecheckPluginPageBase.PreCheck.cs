using System.Windows.Forms;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// What the pre-check program (026) asks of a pre-check page, as of a delivery page: its view,
    /// made once when first shown, and whether the user may move on from it.
    /// </summary>
    public abstract partial class PrecheckPluginPageBase
    {
        private Control m_view;

        public Control View
        {
            get { return m_view ?? (m_view = CreateView()); }
        }

        protected abstract Control CreateView();

        /// <summary>True when the user may go on to the next page.</summary>
        public virtual bool NavigateForward()
        {
            return true;
        }
    }
}
