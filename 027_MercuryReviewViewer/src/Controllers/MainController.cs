/*
 * Loads the viewer's settings and keeps the package path given on the command line. The
 * constructor builds a SettingsManager over an INI data file and passes its settings to
 * ConfigLoader.Load. ReadArguments then stores the single argument, if there is one, and reports
 * whether it ends with the review viewer extension.
 */
using System;
using System.Windows.Forms;

using eldefen.Common.Library;
using eldefen.Configuration.Legacy;

namespace Mercury.ReviewViewer.Controllers
{
    class MainController
    {
        #region Member Variables

        /// <summary>
        /// Stays null unless ReadArguments receives exactly one argument.
        /// </summary>
        string _strCommandLineXrvPath;

        #endregion Member Variables

        #region Properties

        /// <summary>
        /// Set once by the constructor and never null afterwards. The form and the XRV controller
        /// read behavior and directory settings through it.
        /// </summary>
        public SettingsManager SettingsManager { get; private set; }

        public string CommandLineXrvPath
        {
            get { return _strCommandLineXrvPath; }
            set { _strCommandLineXrvPath = value; }
        }

        #endregion Properties

        #region Constructors

        ///-------------------------------------------------------------
        /// <summary>
        /// Constructor for MainController class. 
        /// </summary>
        ///-------------------------------------------------------------
        public MainController()
        {
            this.InitializeSettings();
        }

        #endregion

        #region Instance Methods

        private void InitializeSettings()
        {
            var settingsFilename = ApplicationUtilities.GetDataFilePath("ReviewViewer.ini");
            this.SettingsManager = new SettingsManager(settingsFilename);

            // Runs after the manager exists, because it is handed the manager's Settings object.
            ConfigLoader.Load(this.SettingsManager.Settings);
        }

        ///-------------------------------------------------------------
        /// <summary>
        /// Reads XrvPath argument
        /// </summary>
        ///-------------------------------------------------------------
        public bool ReadArguments(string[] args)
        {
            // Zero arguments return false with no message. Two or more show an error and return
            // false, and CommandLineXrvPath keeps its previous value. Only exactly one argument is
            // stored.
            bool bValidArgs = false;
            int nNumArgs = args.Length;

            if (nNumArgs == 0)
            {
                return bValidArgs;
            }
            else if (nNumArgs > 1)
            {
                ApplicationUtilities.ShowErrorMessage("Too many arguments passed to application.");
                return bValidArgs;
            }

            // The argument is stored before its extension is checked, so a path with another
            // extension is still kept. The test below upper-cases the path before comparing it.
            CommandLineXrvPath = args[0];

            // Return true if first arg is valid
            return (CommandLineXrvPath.ToUpper().EndsWith(Constants.REVIEWVIEWER_EXTENSION));

        }

        #endregion Instance Methods
    }
}
