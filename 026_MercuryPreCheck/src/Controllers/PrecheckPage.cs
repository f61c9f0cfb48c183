using System;

namespace Mercury.PreCheck.Controllers
{
    /// <summary>
    /// Serves as a definition for an task performed at any time by the precheck program.
    /// </summary>
    internal class PrecheckPage
    {
        #region Properties
        /// <summary>
        /// Index of the point in the program 
        /// that this page should be executed
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Name of the wizard panel that display for this particular precheck page
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Whether this page is enabled for the program or not.
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// If true, then the page will be run a second time at the end
        /// </summary>
        public bool SendAfterPage { get; set; }

        /// <summary>
        /// When the application is set to "full" mode. Meaning it 
        /// only checks the orders. This will run the Directon page
        /// </summary>
        public bool ForceSendAfterPage { get; set; }
        #endregion

        /// <summary>
        /// Returns the name of the precheck page so it can be 
        /// displayed clearly to the user in the application
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns Name as is, so a page whose Name was never set yields null and shows as
            // empty text wherever the page is listed.
            return this.Name;
        }
    }
}
