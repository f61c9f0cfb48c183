using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using Mercury.Library.Classes;
using Mercury.PreCheck.Controllers;
using eldefen.Common.Library;
using eldefen.Mercury.Orders.Models;
using Mercury.Library;

namespace Mercury.PreCheck.Views
{
    public partial class MainView : System.Windows.Window, System.Windows.Forms.IWin32Window
    {
        #region Fields
            private bool m_bWizardFinished;
            private IntPtr _Handle;
        #endregion
        #region Properties
            /// <summary>
            /// Returns the application wizard controller
            /// </summary>
            public MainController Controller { get; private set; }

            /// <summary>
            /// Implements IWin32Window with the module instance handle, not a window handle. A
            /// value assigned through the setter is returned as is; IntPtr.Zero makes the next read
            /// compute it again.
            /// </summary>
            public IntPtr Handle
            {
                get
                {
                    // lazy, functional approach for Xceed's needs, this is only for the purpose of setting the MainWindow's parent HWND.
                    if (this._Handle == IntPtr.Zero)
                        this._Handle = System.Runtime.InteropServices.Marshal.GetHINSTANCE(new ModuleEx().Module);

                    return this._Handle;
                }
                set { this._Handle = value; }
            }
        #endregion
        #region Constructors
            /// <summary>
            /// Overrided to initialize components
            /// </summary>
            /// 
            public MainView(MainController controller)
            {
                // setup the controller and view
                this.Controller = controller;

                InitializeComponent();
            }
        #endregion
        #region Methods
        /// <summary>
        /// Called when the window is closing
        /// </summary>
        void MainView_Closing(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // check the setting to see if we should do this
            if (this.Controller.Cancelled && Settings.Default.max_user_schedule_num == 0)
            {
                // Reached only when the user cancelled and max_user_schedule_num is 0; otherwise
                // the window closes without stopping the app. Exceptions are swallowed and the
                // window still closes.
                try
                {
                    // Keep it open long enough to see the cancelling message but not longer.
                    if (Mercury.Library.MercuryApp.StopExecution(Mercury.Library.Settings.Default.MaximumAmountOfTimeDuringShutdown) == false)
                    {
                        // StopExecution returned false within the allowed time. Queued error mail
                        // is pushed first, then the log is flushed, because Environment.Exit ends
                        // the process with no further cleanup.
                        Mercury.Library.Classes.ErrorHandler.PushEmailQueue();
                        Mercury.Library.Logger.WaitForShutDown();
                        Environment.Exit(0);
                    }
                }
                catch { }
            }
        }


        /// <summary>
        /// Called after the controller requests navigation
        /// </summary>
        private void PrecheckController_NavigateNext(object sender, EventArgs e)
        {
            try
            {
                // determine if the wixard is finished
                if (this.m_bWizardFinished)
                    Close();
                else
                    // update the screen accordingly
                    SetPage();
            }
            catch (Exception ex)
            {
                // log the error
                ErrorHandler.HandleException(ex);
            }
        }


        /// <summary>
        /// Called whenever the form is closed
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // stop all plugins currently being executed
                foreach (MercuryOrderWrapper order in Mercury.PreCheck.Controllers.MainController.OrderList)
                {
                    // Orders are reached through the wrapper's Model. As in MainForm, an exception
                    // from one order ends the loop and stops the rest from being stopped.
                    order.Model.StopExecution();
                }
            }
            catch
            {

            }
        } //

        /// <summary>
        /// Updates the selected page from the wizard
        /// </summary>
        private void SetPage()
        {
            // load the new page
            if (this.Controller.CurrentPage != null)
            {
                int nIndex = this.Controller.PageIndex;

                // Titles match MainForm: only page 1 carries the NOTIFICATION suffix.
                if (nIndex == 1)
                    this.Title = string.Format("MERCURY MANAGER - PAGE {0} (NOTIFICATION)", nIndex);
                else
                    this.Title = string.Format("MERCURY MANAGER - PAGE {0}", nIndex);

                // Assigning Content replaces the previous page; unlike MainForm, no cleanup call
                // is made on the old page here.
                ucUIWizardPage oPage = WizardPagePanel.CreatePanel(this.Controller.CurrentPage);
                oPage.Controller = this.Controller;
                oPage.WizardForm = this;
                // set the page as the contents
                // http://wpf.codeplex.com/wikipage?title=WPF.Interop&referringTitle=Documentation
                this.pnlContents.Content = oPage;
            }
            else
            {
                // A null CurrentPage means no pages remain; INET is then shut down whether or not
                // a page was showing.
                CloseWizard();
            }
        } //


        /// <summary>
        /// Cleans up form
        /// </summary>
        private void CloseWizard()
        {
            // Close Down INET only if we were planning on closing this.
            Mercury.PreCheck.Program.oINet.ShutDown();
        } //


        /// <summary>
        /// Called after the form is shown
        /// </summary>
        void MainForm_Load(object sender, EventArgs e)
        {
            // Wired to ContentRendered, so the first page is requested only after the window has
            // first rendered.
            try
            {
                // show the first page
                this.Controller.NavigateNext();
            }
            catch (Exception ex)
            {
                // log the error
                Mercury.Library.Classes.ErrorHandler.HandleException(ex);
            }
        } //


        /// <summary>
        /// When the wizard is supposed to close
        /// </summary>
        void WizardController_WizardClose(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// When the wizards has completed the orders and is ready to be closed
        /// </summary>
        void WizardController_WizardFinished(object sender, EventArgs e)
        {
            try
            {
                // Unlike MainForm, Cancelled is left as it is, so MainView_Closing acts on
                // whatever value the controller holds.
                this.m_bWizardFinished = true;
                Close();
            }
            catch (Exception ex)
            {
                // log the error
                ErrorHandler.HandleException(ex, MercuryErrorType.Critical);
            }
        }
        #endregion
    }
}
