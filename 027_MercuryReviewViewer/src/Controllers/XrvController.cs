using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using eldefen.Appraisal.Legacy;
using eldefen.Appraisal.Report;
using eldefen.Common.Library;
using eldefen.Mercury.Common;
using Mercury.Review;
using ReportLibrary.Engines.Rendering;

using Mercury.Library;

namespace Mercury.ReviewViewer.Controllers
{
    /// <summary>
    /// Owns one extracted package in a private temp directory. Dispose removes that directory, so
    /// create one instance per opened package and dispose it before opening the next.
    /// </summary>
    class XrvController : IDisposable
    {
        #region Member Variables

        private MainController m_mainController;
        private string m_strWorkingDirectory;
        private bool m_bIsDisposed;

        private ReviewResults m_reviewResults = null;
        private ContentsInfo m_contentsInfo = null;
        private alaReport m_report = null;

        #endregion Member Variables

        #region Properties

        public string ReviewXmlPath
        {
            // These paths point inside the working directory and stop resolving to real files once
            // Dispose deletes it.
            get { return Path.Combine(this.m_strWorkingDirectory, Constants.REVIEWVIEWER_XML_FILENAME); }
        }

        public string ReportXmlPath
        {
            get { return Path.Combine(this.m_strWorkingDirectory, Constants.REVIEWVIEWER_XMLREPORT_FILENAME); }
        }

        public ContentsInfo ContentsInfo
        {
            get { return this.m_contentsInfo; }
        }

        public ReviewResults ReviewResults
        {
            get { return this.m_reviewResults; }
        }

        public string FormsPath
        {
            get { return m_mainController.SettingsManager.Settings.Dir.FormFiles; }
            private set { }
        }

        #endregion Properties

        #region Constructors

        ///-------------------------------------------------------------
        /// <summary>
        /// Sets XRV specifics such as extracting the XRV and reading the
        /// XML.
        /// </summary>
        /// <param name="mainController">Main controller</param>
        /// <param name="strXrvPath">Full path of XRV package</param>
        ///-------------------------------------------------------------
        public XrvController(MainController mainController, string strXrvPath)
        {
            this.m_mainController = mainController;

            // A GUID-named folder under the temp path keeps separate packages and separate viewer
            // processes from extracting into the same place.
            this.m_strWorkingDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory( this.m_strWorkingDirectory );

            // Extraction must finish before the contents file is read from the working directory.
            // If either step throws, the constructor throws and no controller is returned.
            ArchiveUtilities.Extract(strXrvPath, this.m_strWorkingDirectory);
            this.m_contentsInfo = ContentsInfo.LoadXml(Path.Combine(this.m_strWorkingDirectory, Constants.PACKAGING_CONTENTS_FILENAME));

            // only load if review has errors
            if (this.m_contentsInfo.HasError)
            {
                // The review XML is 047's (REVIEWERRESULTS/RESULT), which its parser reads.
                this.m_reviewResults = ReviewXmlParser.ReadFile(Path.Combine(this.m_strWorkingDirectory, Constants.REVIEWVIEWER_XML_FILENAME));
                this.m_reviewResults.DistributedRosettaVersion = this.m_contentsInfo.RosettaReviewVersion;
            }
        }

        #endregion Constructors

        #region Instance Methods

        ///-------------------------------------------------------------
        /// <summary>
        /// Deletes the working directory including its contents
        /// </summary>
        ///-------------------------------------------------------------
        private void DeleteWorkingDirectory()
        {
            try
            {
                // The results are released and the field cleared before the folder is deleted, so
                // ReviewResults returns null after disposal.
                if (this.m_reviewResults != null)
                {
                    this.m_reviewResults.Dispose();
                    this.m_reviewResults = null;
                }
                
                if (this.m_report != null)
                {
                    this.m_report.Dispose();
                    this.m_report = null;
                }

                (new System.IO.DirectoryInfo(this.m_strWorkingDirectory)).Delete(true);
            }
            catch (Exception e) 
            {
                ApplicationUtilities.LogError(e);
            }
        }

        ///-------------------------------------------------------------
        /// <summary>
        /// Used by sub functions to ensure control isn't disposed
        /// </summary>
        ///-------------------------------------------------------------
        private void VerifyNotDisposed()
        {
            if (this.m_bIsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().Name + " - Control has been disposed.");
            }
        }

        #endregion Instance Methods

        #region Event Handlers

		#region IDisposable Pattern

        ///-------------------------------------------------------------
        /// <summary>
        /// Protected dispose function for IDisposable pattern support.
        /// </summary>
        /// <param name="disposing">Boolean value indicating whether or
        /// not Dispose has been called.</param>
        ///-------------------------------------------------------------
        protected virtual void Dispose(bool disposing)
        {
            // Release only if control is not already disposed.
            if (!this.m_bIsDisposed)
            {
                // The working directory is deleted only on an explicit Dispose. The flag makes any
                // later Dispose call a no-op.
                if (disposing)
                {
                    // Dispose control object here
                    this.DeleteWorkingDirectory();
                }

                // Indicate that the class has been disposed.
                this.m_bIsDisposed = true;
            }

        }

        ///-------------------------------------------------------------
        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        ///-------------------------------------------------------------
        public void Dispose()
        {
            // Call the private dispose function where disposing is TRUE.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

		#endregion IDisposable Pattern

        #endregion Event Handlers

        #region Report Related

        ///-------------------------------------------------------------
        /// <summary>
        /// Takes in the report engine control for verification and loads
        /// the forms into the combo box
        /// </summary>
        ///-------------------------------------------------------------
        public void LoadReportForms(ReportEngineControl reportControl, ComboBox comboBox)
        {
            // Cleared first so reloading a package does not append to the previous package's
            // forms.
            comboBox.Items.Clear();

            //Initialize our ReportEngine
            // Setup field enhancers
            if (m_mainController.SettingsManager.Settings.Behavior.UseFieldEnhancers == true)
            {
                eldefen.Mercury.FieldEnhancers.EnhancerManager enhancerMgr = new eldefen.Mercury.FieldEnhancers.EnhancerManager(eldefen.Common.Library.ApplicationUtilities.GetFormFilesEnhancerPath());
                enhancerMgr.Setup();
                reportControl.ReportEngine.ElementRenderers.Add(enhancerMgr.Values);
            }

            // The reviewed report's forms, with its values, come from the package's report (046's alaReport; a legacy
            // report is converted by 003 first).
            this.OpenReport(reportControl);
            reportControl.ReportEngine.LoadForms(this.FormsPath);

            //Load forms that we're checking for
            foreach (XrvFormInfo fas in this.m_contentsInfo.InvolvedForms)
            {
                // Security file "00" is looked up by form code alone. Any other value is turned
                // into an eDocSecurity value and used together with the code.
                if (fas.SecurityFile.ToUpper() == "00") //Master
                {
                    if (reportControl.ReportEngine.Forms.Exist(fas.FormCode))
                    {
                        comboBox.Items.Add(reportControl.ReportEngine.Forms[fas.FormCode]);
                    }
                    else
                    {
                        // A form missing from the forms directory is skipped together with all of
                        // its supporting pages, because continue bypasses the addendum loop below.
                        continue;
                    }
                }
                else
                {
                    if (reportControl.ReportEngine.Forms.Exist(fas.FormCode, Enums.StringToEnum(Enums.eDocSecurity.Client.GetType(), fas.SecurityFile.ToUpper())))
                    {
                        comboBox.Items.Add(reportControl.ReportEngine.Forms[fas.FormCode, Enums.StringToEnum(Enums.eDocSecurity.Client.GetType(), fas.SecurityFile.ToUpper())]);
                    }
                    else
                    {
                        continue;
                    }
                }

                //Add supporting pages
                if (fas.SupportingPage != null)
                {
                    // Supporting pages are looked up by form code only and are listed right after
                    // their parent form.
                    foreach (AddendumForm af in fas.SupportingPage)
                    {
                        if (reportControl.ReportEngine.Forms.Exist(af.FormCode))
                        {
                            comboBox.Items.Add(reportControl.ReportEngine.Forms[af.FormCode]);
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
        }

        ///-------------------------------------------------------------
        /// <summary>
        /// Opens the package's report into the report control's engine: a TOTAL package (Report.zip) as it is, a
        /// legacy report archive (Report.zap) once 003 has converted it to one. Without a report the engine stays.
        /// </summary>
        ///-------------------------------------------------------------
        private void OpenReport(ReportEngineControl reportControl)
        {
            string strLegacyPath = Path.Combine(this.m_strWorkingDirectory, Constants.REVIEWVIEWER_LEGACYREPORT_FILENAME);
            if (!File.Exists(this.ReportXmlPath) && File.Exists(strLegacyPath))
            {
                // The converter writes the TOTAL package beside the archive (Report.zip).
                new eldefen.Appraisal.Legacy.Converters.LegacyReports(this.FormsPath, strLegacyPath, null, 0).Converter(strLegacyPath);
            }

            if (!File.Exists(this.ReportXmlPath))
            {
                return;
            }

            this.m_report = new alaReport(this.FormsPath);
            if (this.m_report.Open(this.ReportXmlPath, true, true))
            {
                reportControl.ReportEngine = this.m_report.ReportEngine;
            }
        }

        #endregion Report Related

    }
}
