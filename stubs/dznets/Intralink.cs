// Stand-in for the dznets Intralink page registry (not served): the web wizard pages a host registers and AlaWizardForm appends to its own pages.
using System.Collections.Generic;

namespace dznets
{
    public static class Intralink
    {
        public class WizardPage
        {
            public string WPName { get; set; }
        }

        public static List<WizardPage> WizardPages { get; } = new List<WizardPage>();
    }
}
