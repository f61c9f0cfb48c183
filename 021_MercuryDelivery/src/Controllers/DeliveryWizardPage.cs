/*
 * Holds one wizard page's settings: an optional position, a name that ToString returns, enabled
 * and send-after-page flags plus a forced variant, and a page type. Every member here stores any
 * value unchecked, including a null Name.
 */
namespace Mercury.Delivery.Controllers
{
    internal partial class DeliveryWizardPage
    {
        public int? Index
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public bool IsEnabled
        {
            get;
            set;
        }

        public bool SendAfterPage
        {
            get;
            set;
        }



        public bool ForceSendAfterPage
        {
            get;
            set;
        }

        public DeliveryWizardPageType PageType
        {
            get;
            set;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
