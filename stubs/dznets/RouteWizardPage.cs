// Stand-in for the dznets routed web wizard page (not served): an Intralink page that a host page activates; derived pages decide whether activation succeeds.
namespace dznets
{
    public class RouteWizardPage : Intralink.WizardPage
    {
        public virtual bool onSetActive()
        {
            return true;
        }
    }
}
