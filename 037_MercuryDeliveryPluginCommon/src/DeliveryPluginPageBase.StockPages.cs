using System.Windows.Forms;

namespace Mercury.DeliveryPlugin.Common
{
    // What 023's stock pages set on their page: the title (the page's PageTitle), the header line shown
    // above the page and the control the page aligns its view to.
    public abstract partial class DeliveryPluginPageBase
    {
        public string Title
        {
            get { return PageTitle; }
            set { PageTitle = value; }
        }

        public string Header { get; set; }

        public Control ActiveAligningControl { get; set; }
    }
}
