using System;
using System.Windows.Forms;

using eldefen.Common.Library;
using Logger = Mercury.Library.Logger;

using Mercury.Library.Classes;
using Mercury.PreCheck.Controllers;
using Mercury.Orders.SalesOrders.Models;

namespace Mercury.PreCheck.Views
{
    internal partial class MainForm : Mercury.Library.MercuryForm
    {
        // attributes
        private bool m_bWizardFinished; 

		/// <summary>
        /// Returns the application wizard controller
        /// </summary>
        public MainController Controller { get; private set; }
        #region Constructors
        /// <summary>
        /// Overrided to initialize components
        /// </summary>
        /// 
        public MainForm(MainController controller)
        {
            // setup the controller and view
            this.Controller = controller;

            InitializeComponent();
            controller.PrecheckController.ChangePage += PrecheckController_NavigateNext;
            controller.PrecheckController.PreCheckClose += WizardController_WizardClose;
            controller.PrecheckController.PreCheckFinished += WizardController_WizardFinished;
            controller.Refused += (s, e) => MessageBox.Show(this, controller.RefusalReason, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion
        #region Methods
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
                foreach (MercuryOrder order in Mercury.PreCheck.Controllers.MainController.OrderList)
                {
                    // The catch sits outside the loop, so an exception from one order ends the
                    // loop and orders after it are not stopped.
                    order.StopExecution();
                }
            }
            catch
            {

            }

            // WizardFinished clears Cancelled before calling Close, so a completed wizard skips
            // stopping INET and the app here.
            if (this.Controller.Cancelled)
            {
                try
                {
                    Mercury.PreCheck.Program.oINet.Stop();
                    Mercury.Library.MercuryApp.StopExecution();
                }
                catch
                {
                    // do nothing here
                }
            }
        } //

        /// <summary>
        /// Updates the selected page from the wizard
        /// </summary>
        private void SetPage()
        {
            // first find and clear the previous page
            if (this.pnlWizardPage.Controls.Count > 0)
            {
                // clear the contents
                this.pnlWizardPage.CleanUserControl();
                // Controls.Clear only detaches the page and does not dispose it, so
                // CleanUserControl runs first while the page is still attached.
                this.pnlWizardPage.Controls.Clear();
            }

            // load the new page
            if (this.Controller.CurrentPage != null)
            {
                int nIndex = this.Controller.PageIndex;

                // Only page 1 carries the NOTIFICATION suffix, e.g. "MERCURY MANAGER - PAGE 1
                // (NOTIFICATION)".
                if( nIndex == 1)
                    this.Text = string.Format("MERCURY MANAGER - PAGE {0} (NOTIFICATION)", nIndex);
                else
                    this.Text = string.Format("MERCURY MANAGER - PAGE {0}", nIndex);

                // A new panel is created on every navigation; it is docked and wired to the
                // controller and form before it is added.
                WizardPagePanel oPage = WizardPagePanel.CreatePanel(this.Controller.CurrentPage);
                oPage.Dock = DockStyle.Fill;
                oPage.Controller = this.Controller;
                oPage.WizardForm = this;
                this.pnlWizardPage.Controls.Add(oPage);
            }
            else
            {
                // A null CurrentPage means no pages remain.
                CloseWizard();
            }            
        } //


        /// <summary>
        /// Cleans up form
        /// </summary>
        private void CloseWizard()
        {
            // determine if there is a page control
            if (this.pnlWizardPage.Controls.Count > 0)
            {
                // if there is, clean up its code
                this.pnlWizardPage.CleanUserControl();
                // INET is shut down only when a page was on screen; with an empty panel this
                // method does nothing.
                this.pnlWizardPage.Controls.Clear();

                // Close Down INET only if we were planning on closing this.
                Mercury.PreCheck.Program.oINet.ShutDown();
            }
        } //


        /// <summary>
        /// Called after the form is shown
        /// </summary>
        void MainForm_Load( object sender, EventArgs e )
        {
            // The first page appears only through the controller's navigation, not directly from
            // here.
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
                // The flag is set before Close so a later NavigateNext closes instead of loading a
                // page. Clearing Cancelled stops FormClosing from shutting down INET and the app.
                this.m_bWizardFinished = true;
                this.Controller.Cancelled = false;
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
