/*
 * Hosts the delivery wizard inside the calling application's window. Load runs the plugin update
 * or refresh pass, launches the plugin and shows the wizard controller's current display in
 * pnlWizardPage. Back and Next call DeliveryController's static navigation, then SetPage swaps in
 * the resulting page. Button state comes in through the WizardController_ handlers and the
 * IUpdateWizardButtons methods, and each button is read and written through Invoke so callers on
 * other threads reach it. A close that did not start in CloseWizard is routed through it, so
 * FinishWizard runs before teardown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Mercury.Delivery.Controllers;
using Mercury.DeliveryPlugin.Common;
using Mercury.Delivery.Model;
using Mercury.DeliveryPlugin.Common.Exceptions;
using Mercury.Library;
using eldefen.Common.Library;
using Mercury.DeliveryPlugin.Common.Interfaces;
using Mercury.DeliveryPlugin.Common.Data;
using Mercury.DeliveryPlugin.Common.Configuration;
using static Mercury.DeliveryPlugin.Common.DeliveryReturnFlags;
using System.Timers;
using DevComponents.DotNetBar;
using eldefen.ReviewSystem;

namespace Mercury.Delivery.Views
{
    /// <summary>
    /// MainForm of Mercury Delivery
    /// </summary>
    internal partial class MainForm : MercuryForm, Model.IUpdateWizardButtons
    {
        /// <summary>
        /// Set only by CloseWizard. FormClosing reads it to choose between routing the close
        /// through CloseWizard and doing the final teardown.
        /// </summary>
        private bool m_bWizardFinished;

        #region Properties
        public MainController Controller
        {
            get;
            private set;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a MainForm object from a MainController
        /// </summary>
        /// <param name="controller">The controller to be associated with this form</param>
        public MainForm(MainController controller)
        {
            this.Controller = controller;

            InitializeComponent();

            // Each toggle writes the checkbox state to the registry at once through SetAgreeState.
            chkTransactionAgree.CheckedChanged += (s, e) => SetAgreeState();
            HookWizard();
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Handles any key down events in the wizard to handle the transition key strokes
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments for the key down event</param>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Alt with Left or Right counts, and only while navigation is enabled. The keys
            // go through the buttons' own click handlers, so keyboard and mouse navigation share
            // one path.
            if (Controller.WizardController.IsNavigationEnabled && e.Modifiers == Keys.Alt)
            {
                if (e.KeyCode == Keys.Right)
                {
                    btnNext.PerformClick();
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Left)
                {
                    btnBack.PerformClick();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// First event handler called when the wizard form opens. If there are no available plugins, a form opens to install a plugin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // attempt to bind to current window
            IntPtr currentHandle = new IntPtr(int.Parse(Controller.WizardController.CurrentWindowHandle));
            // Reparents this form under the calling window. The handle string is parsed as a
            // 32-bit integer, so a non-numeric or null value throws here.
            Mercury.Library.DllImports.SetParent(Handle, currentHandle);

            // Both calls show a modal status form before this form appears. The refresh runs only
            // when the update pass installed nothing.
            if (!Controller.CheckForPluginUpdates())
                Controller.RefreshAvailablePlugins();

            DeliveryController.LaunchPlugin();

            // With no transactions the form closes during Load, before any page is set.
            if (Controller.WizardController.IsTransactionListEmpty)
            {
                Close();
                return;
            }

            // set the current wizard page
            SetPage();

            // allow plugins to change the size of the delivery area
            pnlDeliveryPlugin.Width = Controller.WizardController.PluginWidthOverride;
        }

        /// <summary>
        /// Updates the step information for the wizard. If no step names are available, the step label is hidden.
        /// </summary>
        private void UpdateStepInfo()
        {
            // With no step names the label is hidden and nothing else about steps is updated.
            if (Controller.WizardController.StepNames.Count == 0)
            {
                lblSteps1.Visible = false;
                return;
            }

            uint uiCurrentStep = Controller.WizardController.CurrentStep;
            uint uiStepCount = Controller.WizardController.StepCount;

            if (!Controller.WizardController.PageExists)
            {
                // Steps are unsigned, so a CurrentStep of 0 here would wrap rather than go
                // negative.
                uiCurrentStep -= 1; // in cases where there are only 4 transaction pages, there won't be a first page and there won't be any navigation
            }

            // Step numbers are 1-based and StepCount is not adjusted. Example: CurrentStep 3,
            // StepCount 4 and PageExists false give step 2, StepNames[1] and "Step 2 of 4 : "
            // followed by that name.
            string StepText = "Step " + uiCurrentStep.ToString() + " of " + uiStepCount.ToString() + " : " + Controller.WizardController.StepNames[int.Parse(uiCurrentStep.ToString()) - 1];

            // The label's height follows the measured height of the text in the label's own font.
            System.Drawing.SizeF stepTextSize = lblSteps1.CreateGraphics().MeasureString(StepText, lblSteps1.Font);

            lblSteps1.Height = (int)stepTextSize.Height;

            lblSteps1.Text = StepText;

        }

        /// <summary>
        /// Sets the UserControl currently viewable in the form window
        /// </summary>
        private void SetPage()
        {
            // The display must be a Control. Otherwise the cast yields null and setting Dock
            // throws.
            Control c = Controller.WizardController.CurrentDisplay as Control;
            c.Dock = System.Windows.Forms.DockStyle.Fill;

            // Start the current display's WizardInitialize event, throw a
            // nice exception if the plugin doesn't properly handle it
            try
            {
                // Any exception from the plugin's initialization is rethrown wrapped, with the
                // plugin type in the message. The finally block still swaps the page into the
                // panel.
                Controller.WizardController.InitializeWizard();
            }
            catch (Exception ex)
            {
                throw new ExceptionHandlingException("Unhandled excpetion in the IController.WizardInitialize() method of the " + Controller.WizardController.CurrentDisplay.GetType() + " plugin. Inner Exception: " + ex.ToString());
            }
            finally
            {
                // Clearing removes the previous page, and on the first call it also removes the
                // designer's pnlWizardTop. The page is then added docked to fill the panel.
                pnlWizardPage.Invoke((Action)(() => pnlWizardPage.Controls.Clear()));
                pnlWizardPage.Invoke((Action)(() => pnlWizardPage.Controls.Add(c)));
            }

            // Dispatch for the wizard page visibility after the wizard has initialized sometimes the Initialize event will cause the plugin not to display

            if (c.Visible == false)
            {
                // Steps back and recurses, so SetPage repeats until initialization leaves a page
                // visible. Each pass runs InitializeWizard again on the earlier page.
                DeliveryController.Back();
                SetPage();
                return;
            }

            UpdateStepInfo();

            // With no current process the title is blank.
            lblPluginTitle.Text = Controller.WizardController.WizardController.CurrentProcess?.Name ?? "";

            // Centres each button vertically in the button strip: with the designer sizes, 44 / 2
            // - 29 / 2 = 22 - 14 = 8, which matches the designer's Y of 8.
            btnNext.Location = new System.Drawing.Point(btnNext.Location.X, flpWizardButtons.Height / 2 - btnNext.Height / 2);
            btnCancel.Location = new System.Drawing.Point(btnCancel.Location.X, flpWizardButtons.Height / 2 - btnCancel.Height / 2);
            btnBack.Location = new System.Drawing.Point(btnBack.Location.X, flpWizardButtons.Height / 2 - btnBack.Height / 2);

            if (flpWizardButtons.InvokeRequired)
                flpWizardButtons.Invoke((Action)(() => flpWizardButtons.Show()));
            else
                flpWizardButtons.Show();

            // Cancel takes focus on every page. Enter and Escape are disabled in ProcessDialogKey,
            // so focus alone triggers nothing.
            btnCancel.Invoke((Action)(() => btnCancel.Focus()));


            // Shows the notice controls and writes the checkbox's current state to the registry.
            // Nothing here hides them again on later pages.
            if (Controller.WizardController.ShowTransactionNotice)
            {
                this.Invoke((Action)(() => { chkTransactionAgree.Visible = lblTransactionNote.Visible = true; SetAgreeState(); }));
            }

            if (Controller.WizardController.BackButtonDefaultMode)
            {
                // For the default Back button, visibility mirrors the enabled state.
                UpdateBackButton(Controller.WizardController.IsBackButtonEnabled, null, Controller.WizardController.IsBackButtonEnabled);
            }
            if (Controller.WizardController.NextButtonDefaultMode)
            {
                // On a finishing page the text is null, which leaves the Next button's text
                // unchanged. Otherwise NEXT_MESSAGE is forced onto it even when the text already
                // matches.
                UpdateNextButton(Controller.WizardController.IsNextButtonEnabled, Controller.WizardController.NextButtonFinish ? null : DeliveryController.NEXT_MESSAGE, true, true);
            }
            if (Controller.WizardController.CancelButtonDefaultMode)
            {
                UpdateCancelButton(Controller.WizardController.IsCancelButtonEnabled, DeliveryController.CANCEL_MESSAGE, true);
            }

        }

        /// <summary>
        /// Text is taken from the event for all three buttons. Enabled and visible are applied only
        /// to buttons in default mode, and for those visibility mirrors enabled. Each value is
        /// compared on the UI thread and written only when it differs.
        /// </summary>
        private void UpdateButtons(DeliveryPluginButtonChangedEventArgs e)
        {
            // update button text if its not already set
            if (!(btnBack.Invoke(new Func<bool>(() => btnBack.Text == e.BackButtonText)) as bool?).Value)
                btnBack.Invoke((Action)(() => btnBack.Text = e.BackButtonText));

            if (!(btnBack.Invoke(new Func<bool>(() => btnNext.Text == e.NextButtonText)) as bool?).Value)
                btnNext.Invoke((Action)(() => btnNext.Text = e.NextButtonText));

            if (!(btnCancel.Invoke(new Func<bool>(() => btnCancel.Text == e.CancelButtonText)) as bool?).Value)
                btnCancel.Invoke((Action)(() => btnCancel.Text = e.CancelButtonText));

            // only accept updates on private buttons
            if (Controller.WizardController.BackButtonDefaultMode)
            {
                if (!(btnBack.Invoke(new Func<bool>(() => btnBack.Enabled == e.BackButtonEnabled)) as bool?).Value)
                    btnBack.Invoke((Action)(() => btnBack.Enabled = e.BackButtonEnabled));

                if (!(btnBack.Invoke(new Func<bool>(() => btnBack.Visible == e.BackButtonEnabled)) as bool?).Value)
                    btnBack.Invoke((Action)(() => btnBack.Visible = e.BackButtonEnabled));
            }

            if (Controller.WizardController.NextButtonDefaultMode)
            {
                if (!(btnNext.Invoke(new Func<bool>(() => btnNext.Enabled == e.NextButtonEnabled)) as bool?).Value)
                    btnNext.Invoke((Action)(() => btnNext.Enabled = e.NextButtonEnabled));

                if (!(btnNext.Invoke(new Func<bool>(() => btnNext.Visible == e.NextButtonEnabled)) as bool?).Value)
                    btnNext.Invoke((Action)(() => btnNext.Visible = e.NextButtonEnabled));
            }

            if (Controller.WizardController.CancelButtonDefaultMode)
            {
                if (!(btnCancel.Invoke(new Func<bool>(() => btnCancel.Enabled == e.CancelButtonEnabled)) as bool?).Value)
                    btnCancel.Invoke((Action)(() => btnCancel.Enabled = e.CancelButtonEnabled));

                if (!(btnCancel.Invoke(new Func<bool>(() => btnCancel.Visible == e.CancelButtonEnabled)) as bool?).Value)
                    btnCancel.Invoke((Action)(() => btnCancel.Visible = e.CancelButtonEnabled));
            }

        }

        /// <summary>
        /// Triggered when a controller changes its local states regarding the navigation abilities on back and next
        /// </summary>
        /// <param name="bNavigationEnabled"></param>
        private void SetNavigationEnabled(bool bNavigationEnabled)
        {
            // Only buttons in default mode follow the flag, and only their Enabled state changes.
            // Visibility is left alone. Comparing the Invoke result with == true treats a null
            // result as no change.
            if (btnNext.Invoke(new Func<bool>(() => btnNext.Enabled != bNavigationEnabled && Controller.WizardController.NextButtonDefaultMode)) as bool? == true)
                btnNext.Invoke((Action)(() => btnNext.Enabled = bNavigationEnabled));


            // only accept updates on private buttons after navigation
            if (btnBack.Invoke(new Func<bool>(() => btnBack.Enabled != bNavigationEnabled && Controller.WizardController.BackButtonDefaultMode)) as bool? == true)
                btnBack.Invoke((Action)(() => btnBack.Enabled = bNavigationEnabled));

            // needs to always be UpdateWizardButtons driven since it can change in any plugin
            if (btnCancel.Invoke(new Func<bool>(() => btnCancel.Enabled != bNavigationEnabled && Controller.WizardController.CancelButtonDefaultMode)) as bool? == true)
                btnCancel.Invoke((Action)(() => btnCancel.Enabled = bNavigationEnabled));

        }

        /// <summary>
        /// A missing value reads as false. A bool stored by SetAgreeState comes back as the string
        /// "True" or "False", which Convert.ToBoolean turns back into a bool.
        /// </summary>
        private bool GetAgreeState()
        {
            RegistryKey key = AppData.GetAppDataRegistryKey();
            bool bShouldShow = Convert.ToBoolean(key.GetValue(DeliveryController.ShowTransactionNoticeKey, false));
            key.Close();
            return bShouldShow;
        }

        private void SetAgreeState()
        {
            RegistryKey key = AppData.GetAppDataRegistryKey();
            // Passing a bool to SetValue stores its ToString text as a string value.
            key.SetValue(DeliveryController.ShowTransactionNoticeKey, chkTransactionAgree.Checked);
            key.Close();
        }



        /// <summary>
        /// Closes the wizard form and triggers finishing functions in the plugins
        /// </summary>
        private void CloseWizard()
        {
            // fire wizard finished to the plugins
            DeliveryController.FinishWizard();

            // FinishWizard has already run, even when the form is disposed or disposing. In that
            // case the form itself is left untouched.
            if (IsDisposed || Disposing)
                return;

            // Set before Close so that FormClosing takes its teardown branch instead of calling
            // CloseWizard again.
            m_bWizardFinished = true;
            Visible = false;
            Close();
        }
        #endregion

        /// <summary>
        /// keyData includes modifier keys, so only unmodified Enter and Escape are suppressed.
        /// Combinations such as Shift+Enter still reach the base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // disables the enter key and esc as accept and cancel buttons respectively
            if (keyData == (Keys.Enter) || keyData == (Keys.Escape))
            {
                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        #region Form Event Handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SetPage may step back further when the earlier page hides itself during initialization.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            // dispatch back call to wizard controller
            DeliveryController.Back();
            SetPage();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            // dispatch next call to wizard controller
            DeliveryController.Next();

            // An index of -1 means no transaction is selected after Next, and the current page is
            // kept as it is.
            if (DeliveryController.IndexOfSelectedTransaction == -1)
                return;

            SetPage();

            UpdateStepInfo();

            // After the last page is shown, the wizard closes unless the plugin asks to stay open.
            if (DeliveryController.IsLastPage && !Controller.WizardController.PluginWantsToStayOpen)
            {
                CloseWizard();
            }
        }

        /// <summary>
        /// Handles the click event on the cancel button, called only if no plugin is a delivery process
        /// </summary>
        /// <param name="sender">Sender of the event, usually the cancel button.</param>
        /// <param name="e">Arguments of the cancel click event</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The wizard closes only when DeliveryController confirms the cancel.
            if (DeliveryController.CancelConfirmCheck())
                CloseWizard();
        }

        /// <summary>
        /// This check runs on every close attempt, and a false result keeps the form open.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // disable peripherals if there are forms to interrupt the transaction
            if (DeliveryController.CancelCheckToConfirm() == false)
            {
                e.Cancel = true;
                return;
            }

            // A close that did not come through CloseWizard is sent through it, so FinishWizard
            // runs and the flag is set.
            if (m_bWizardFinished == false)
            {
                CloseWizard();
                return;
            }

            // clear controls that are no longer valid
            pnlWizardPage.Controls.Clear();

            // close wizard from the controller
            DeliveryController.WizardController.CloseWizard();
        }


        #endregion

        #region IController Events

        // Used to update the buttons
        /// <summary>
        /// Updates the wizard buttons in the wizard for transaction steps in a plugin
        /// </summary>
        /// <param name="sender">Usually the current controller, or null</param>
        /// <param name="e">Arguments for the wizard buttons changed event. See class.</param>
        private void WizardController_DeliveryPluginButtonChanged(object sender, DeliveryPluginButtonChangedEventArgs e)
        {
            UpdateButtons(e);
        }

        /// <summary>
        /// Updates the step information on the wizard UI if the controller informs of a step change
        /// </summary>
        /// <param name="sender">Usually the current controller, or null</param>
        /// <param name="e">Event arguments for the wizard information changed method. Will always be EventArgs.Empty</param>
        public void WizardController_StepInformationChanged(object sender, EventArgs e)
        {
            UpdateStepInfo();
        }

        /// <summary>
        /// Closes the wizard by calling the CloseWizard() method
        /// </summary>
        /// <param name="sender">Usually the current controller, or null</param>
        /// <param name="e">Event arguments for the wizard close event. Will always be EventArgs.Empty</param>
        private void WizardController_WizardClose(object sender, EventArgs e)
        {
            // Invoke runs CloseWizard on the form's thread and blocks the raising thread until it
            // finishes.
            this.Invoke((Action)(() => CloseWizard()));
        }

        private void WizardController_WizardFinished(object sender, EventArgs e)
        {
            CloseWizard();
        }

        /// <summary>
        /// Enables or disables the navigation in the wizard. If disabled (thus during transactions or uploads), the back and next buttons are disabled as well as
        /// the cancel button.
        /// </summary>
        /// <param name="sender">Usually the current controller, or null</param>
        /// <param name="e">Arguments for the managed event args. See <see cref="NavigationEnabledEventArgs"/> for details</param>
        private void WizardController_NavigationEnabledChanged(object sender, NavigationEnabledEventArgs e)
        {
            SetNavigationEnabled(e.NavigationEnabled);
        }

        /// <summary>
        /// Each non-null argument is applied only when it differs from the current value. A null
        /// argument leaves that property unchanged. A missing or disposed button makes the call do
        /// nothing.
        /// </summary>
        public void UpdateBackButton(bool? bEnabled, string strText, bool? bVisible, bool bUpdateStepInfo)
        {
            if (btnBack == null || btnBack.IsDisposed || btnBack.Disposing)
                return;

            if (bEnabled.HasValue)
                if (!(btnBack.Invoke(new Func<bool>(() => btnBack.Enabled == bEnabled)) as bool?).Value)
                {
                    btnBack.Invoke((Action)(() => btnBack.Enabled = bEnabled.Value));
                }

            if (strText != null)
                if (!(btnBack.Invoke(new Func<bool>(() => btnBack.Text == strText)) as bool?).Value)
                {
                    btnBack.Invoke((Action)(() => { btnBack.Text = strText; btnBack.Refresh(); }));
                }

            if (bVisible.HasValue)
                if (!(btnBack.Invoke(new Func<bool>(() => btnBack.Visible == bVisible)) as bool?).Value)
                    btnBack.Invoke((Action)(() => btnBack.Visible = bVisible.Value));


        }

        /// <summary>
        /// bForceTextChange rewrites and repaints the text even when it already matches, but only
        /// when strText is non-null.
        /// </summary>
        public void UpdateNextButton(bool? bEnabled, string strText, bool? bVisible, bool bForceTextChange, bool bUpdateStepInfo)
        {
            if (btnNext == null || btnNext.IsDisposed || btnNext.Disposing)
                return;

            if (bEnabled.HasValue)
                if (!(btnNext.Invoke(new Func<bool>(() => btnNext.Enabled == bEnabled)) as bool?).Value)
                {
                    btnNext.Invoke((Action)(() => btnNext.Enabled = bEnabled.Value));
                }

            if (strText != null)
                if (!(btnNext.Invoke(new Func<bool>(() => btnNext.Text == strText)) as bool?).Value || bForceTextChange == true)
                {
                    btnNext.Invoke((Action)(() => { btnNext.Text = strText; btnNext.Refresh(); }));
                }

            if (bVisible.HasValue)
                if (!(btnNext.Invoke(new Func<bool>(() => btnNext.Visible == bVisible)) as bool?).Value)
                    btnNext.Invoke((Action)(() => btnNext.Visible = bVisible.Value));

        }

        public void UpdateCancelButton(bool? bEnabled, string strText, bool? bVisible, bool bUpdateStepInfo)
        {
            if (btnCancel == null || btnCancel.IsDisposed || btnCancel.Disposing)
                return;

            if (bEnabled.HasValue)
                if (!(btnCancel.Invoke(new Func<bool>(() => btnCancel.Enabled == bEnabled)) as bool?).Value)
                {
                    btnCancel.Invoke((Action)(() => btnCancel.Enabled = bEnabled.Value));
                }

            if (strText != null)
                if (!(btnCancel.Invoke(new Func<bool>(() => btnCancel.Text == strText)) as bool?).Value)
                {
                    btnCancel.Invoke((Action)(() => { btnCancel.Text = strText; btnCancel.Refresh(); }));
                }

            if (bVisible.HasValue)
                if (!(btnCancel.Invoke(new Func<bool>(() => btnCancel.Visible == bVisible)) as bool?).Value)
                    btnCancel.Invoke((Action)(() => btnCancel.Visible = bVisible.Value));


        }

        /// <summary>
        /// Passes false for bUpdateStepInfo.
        /// </summary>
        public void UpdateBackButton(bool? bEnabled, string strText, bool? bVisible)
        {
            UpdateBackButton(bEnabled, strText, bVisible, false);
        }

        public void UpdateNextButton(bool? bEnabled, string strText, bool? bVisible, bool bForceTextChange)
        {
            UpdateNextButton(bEnabled, strText, bVisible, bForceTextChange, false);
        }

        public void UpdateCancelButton(bool? bEnabled, string strText, bool? bVisible)
        {
            UpdateCancelButton(bEnabled, strText, bVisible, false);
        }




        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlTop;
        public System.Windows.Forms.Panel pnlWizardTop;
        private System.Windows.Forms.Panel pnlWizardBottom;
        private System.Windows.Forms.Panel pnlDeliveryPlugin;
        private System.Windows.Forms.FlowLayoutPanel flpWizardButtons;
        private eldefen.Common.Controls.GlassButton btnCancel;
        private eldefen.Common.Controls.GlassButton btnNext;
        private eldefen.Common.Controls.GlassButton btnBack;
        private System.Windows.Forms.PictureBox pbLogo;
        private eldefen.Common.Controls.ShadowLine slSeperator;
        /// <summary>
        /// Once SetPage has run, this panel holds only the current page. Its designer child
        /// pnlWizardTop, which has zero height and holds the logo, is cleared out with the first
        /// page.
        /// </summary>
        private System.Windows.Forms.Panel pnlWizardPage;
        private eldefen.Common.Controls.GlassPanel pnlHeader;
        public System.Windows.Forms.Label lblTitle;
        public System.Windows.Forms.Label lblSteps1;
        public System.Windows.Forms.Label lblPluginTitle;
        /// <summary>
        /// A button-style checkbox, hidden until a page sets ShowTransactionNotice. Every change to
        /// its state is saved to the registry.
        /// </summary>
        private CheckBox chkTransactionAgree;
        private LabelX lblTransactionNote;
        private eldefen.Common.Controls.HeaderPanel pnlBase;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.slSeperator = new eldefen.Common.Controls.ShadowLine();
            this.pnlHeader = new eldefen.Common.Controls.GlassPanel();
            this.lblSteps1 = new System.Windows.Forms.Label();
            this.lblPluginTitle = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlWizardTop = new System.Windows.Forms.Panel();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pnlWizardBottom = new System.Windows.Forms.Panel();
            this.flpWizardButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new eldefen.Common.Controls.GlassButton();
            this.btnNext = new eldefen.Common.Controls.GlassButton();
            this.btnBack = new eldefen.Common.Controls.GlassButton();
            this.pnlDeliveryPlugin = new System.Windows.Forms.Panel();
            this.pnlWizardPage = new System.Windows.Forms.Panel();
            this.pnlBase = new eldefen.Common.Controls.HeaderPanel();
            this.chkTransactionAgree = new System.Windows.Forms.CheckBox();
            this.lblTransactionNote = new DevComponents.DotNetBar.LabelX();
            this.pnlTop.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlWizardTop.SuspendLayout();
            this.pnlWizardBottom.SuspendLayout();
            this.flpWizardButtons.SuspendLayout();
            this.pnlDeliveryPlugin.SuspendLayout();
            this.pnlWizardPage.SuspendLayout();
            this.pnlBase.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 100);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(4, 415);
            this.pnlLeft.TabIndex = 2;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.slSeperator);
            this.pnlTop.Controls.Add(this.pnlHeader);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(4, 4);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(863, 96);
            this.pnlTop.TabIndex = 3;
            // 
            // slSeperator
            // 
            this.slSeperator.Angle = 4.712389F;
            this.slSeperator.BottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(171)))), ((int)(((byte)(175)))));
            this.slSeperator.Dock = System.Windows.Forms.DockStyle.Top;
            this.slSeperator.Location = new System.Drawing.Point(0, 95);
            this.slSeperator.Name = "slSeperator";
            this.slSeperator.RightBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(171)))), ((int)(((byte)(175)))));
            this.slSeperator.Size = new System.Drawing.Size(863, 4);
            this.slSeperator.TabIndex = 6;
            this.slSeperator.TopBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(171)))), ((int)(((byte)(175)))));
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblSteps1);
            this.pnlHeader.Controls.Add(this.lblPluginTitle);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.GradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.pnlHeader.GradientBottomBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(171)))), ((int)(((byte)(175)))));
            this.pnlHeader.GradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(215)))), ((int)(((byte)(222)))));
            this.pnlHeader.GradientTopBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(171)))), ((int)(((byte)(175)))));
            this.pnlHeader.LeftBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(171)))), ((int)(((byte)(175)))));
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.RightBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(171)))), ((int)(((byte)(175)))));
            this.pnlHeader.Size = new System.Drawing.Size(863, 95);
            this.pnlHeader.TabIndex = 4;
            // 
            // lblSteps1
            // 
            this.lblSteps1.AutoSize = true;
            this.lblSteps1.BackColor = System.Drawing.Color.Transparent;
            this.lblSteps1.Location = new System.Drawing.Point(631, 45);
            this.lblSteps1.Name = "lblSteps1";
            this.lblSteps1.Size = new System.Drawing.Size(104, 13);
            this.lblSteps1.TabIndex = 2;
            this.lblSteps1.Text = "StepInfoPlaceholder";
            this.lblSteps1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblPluginTitle
            // 
            this.lblPluginTitle.AutoSize = true;
            this.lblPluginTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblPluginTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPluginTitle.Location = new System.Drawing.Point(20, 39);
            this.lblPluginTitle.Name = "lblPluginTitle";
            this.lblPluginTitle.Size = new System.Drawing.Size(89, 20);
            this.lblPluginTitle.TabIndex = 1;
            this.lblPluginTitle.Text = "Plugin Title";
            this.lblPluginTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(15, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(131, 24);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Delivery Wizard";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlWizardTop
            // 
            this.pnlWizardTop.Controls.Add(this.pbLogo);
            this.pnlWizardTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlWizardTop.Location = new System.Drawing.Point(4, 0);
            this.pnlWizardTop.Name = "pnlWizardTop";
            this.pnlWizardTop.Size = new System.Drawing.Size(863, 0);
            this.pnlWizardTop.TabIndex = 5;
            // 
            // pbLogo
            // 
            this.pbLogo.Image = ((System.Drawing.Image)(resources.GetObject("pbLogo.Image")));
            this.pbLogo.Location = new System.Drawing.Point(673, 28);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(165, 73);
            this.pbLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLogo.TabIndex = 3;
            this.pbLogo.TabStop = false;
            // 
            // pnlWizardBottom
            // 
            this.pnlWizardBottom.Controls.Add(this.flpWizardButtons);
            this.pnlWizardBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlWizardBottom.Location = new System.Drawing.Point(4, 471);
            this.pnlWizardBottom.Name = "pnlWizardBottom";
            this.pnlWizardBottom.Size = new System.Drawing.Size(863, 44);
            this.pnlWizardBottom.TabIndex = 6;
            // 
            // flpWizardButtons
            // 
            this.flpWizardButtons.BackColor = System.Drawing.Color.Transparent;
            this.flpWizardButtons.Controls.Add(this.chkTransactionAgree);
            this.flpWizardButtons.Controls.Add(this.lblTransactionNote);
            this.flpWizardButtons.Controls.Add(this.btnCancel);
            this.flpWizardButtons.Controls.Add(this.btnNext);
            this.flpWizardButtons.Controls.Add(this.btnBack);
            this.flpWizardButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpWizardButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpWizardButtons.Location = new System.Drawing.Point(0, 0);
            this.flpWizardButtons.Name = "flpWizardButtons";
            this.flpWizardButtons.Padding = new System.Windows.Forms.Padding(10, 5, 20, 0);
            this.flpWizardButtons.Size = new System.Drawing.Size(863, 44);
            this.flpWizardButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.FaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.btnCancel.Location = new System.Drawing.Point(712, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Picture = null;
            this.btnCancel.PictureColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(158)))), ((int)(((byte)(242)))));
            this.btnCancel.Size = new System.Drawing.Size(105, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnNext
            // 
            this.btnNext.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnNext.FaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.btnNext.Location = new System.Drawing.Point(598, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Picture = null;
            this.btnNext.PictureColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(158)))), ((int)(((byte)(242)))));
            this.btnNext.Size = new System.Drawing.Size(105, 29);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnBack
            // 
            this.btnBack.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBack.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnBack.FaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(243)))), ((int)(((byte)(245)))));
            this.btnBack.Location = new System.Drawing.Point(484, 8);
            this.btnBack.Name = "btnBack";
            this.btnBack.Picture = null;
            this.btnBack.PictureColor = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(158)))), ((int)(((byte)(242)))));
            this.btnBack.Size = new System.Drawing.Size(108, 29);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // pnlDeliveryPlugin
            // 
            this.pnlDeliveryPlugin.Controls.Add(this.pnlBase);
            this.pnlDeliveryPlugin.Controls.Add(this.pnlWizardBottom);
            this.pnlDeliveryPlugin.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlDeliveryPlugin.Location = new System.Drawing.Point(359, 100);
            this.pnlDeliveryPlugin.Name = "pnlDeliveryPlugin";
            this.pnlDeliveryPlugin.Size = new System.Drawing.Size(508, 515);
            this.pnlDeliveryPlugin.TabIndex = 4;
            // 
            // pnlWizardPage
            // 
            this.pnlWizardPage.AccessibleRole = System.Windows.Forms.AccessibleRole.Client;
            this.pnlWizardPage.AutoSize = true;
            this.pnlWizardPage.Controls.Add(this.pnlWizardTop);
            this.pnlWizardPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWizardPage.Location = new System.Drawing.Point(0, 0);
            this.pnlWizardPage.Name = "pnlWizardPage";
            this.pnlWizardPage.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.pnlWizardPage.Size = new System.Drawing.Size(508, 471);
            this.pnlWizardPage.TabIndex = 7;
            // 
            // pnlBase
            // 
            this.pnlBase.Body = System.Drawing.Color.Transparent;
            this.pnlBase.Border = System.Drawing.Color.FromArgb(((int)(((byte)(166)))), ((int)(((byte)(171)))), ((int)(((byte)(175)))));
            this.pnlBase.Controls.Add(this.pnlWizardPage);
            this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBase.Header = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(215)))), ((int)(((byte)(222)))));
            this.pnlBase.Highlight = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.pnlBase.Location = new System.Drawing.Point(0, 0);
            this.pnlBase.Name = "pnlBase";
            this.pnlBase.Radius = 1;
            this.pnlBase.Size = new System.Drawing.Size(508, 471);
            this.pnlBase.TabIndex = 7;
            // 
            // chkTransactionAgree
            // 
            this.chkTransactionAgree.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkTransactionAgree.BackColor = System.Drawing.Color.White;
            this.chkTransactionAgree.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chkTransactionAgree.FlatAppearance.BorderSize = 0;
            this.chkTransactionAgree.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.chkTransactionAgree.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.chkTransactionAgree.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.chkTransactionAgree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.chkTransactionAgree.Image = global::Mercury.Delivery.Images.DontImage;
            this.chkTransactionAgree.Location = new System.Drawing.Point(195, 11);
            this.chkTransactionAgree.Name = "chkTransactionAgree";
            this.chkTransactionAgree.Size = new System.Drawing.Size(27, 24);
            this.chkTransactionAgree.TabIndex = 7;
            this.chkTransactionAgree.UseVisualStyleBackColor = false;
            this.chkTransactionAgree.Visible = false;
            // 
            // lblTransactionNote
            // 
            this.lblTransactionNote.BackgroundStyle.Class = "";
            this.lblTransactionNote.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTransactionNote.Location = new System.Drawing.Point(19, 8);
            this.lblTransactionNote.Name = "lblTransactionNote";
            this.lblTransactionNote.Size = new System.Drawing.Size(170, 30);
            this.lblTransactionNote.TabIndex = 8;
            this.lblTransactionNote.Text = "Do not show this message again";
            this.lblTransactionNote.Visible = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(867, 519);
            this.Controls.Add(this.pnlDeliveryPlugin);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlLeft);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(1600, 800);
            this.MinimumSize = new System.Drawing.Size(883, 557);
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.SnapShot = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.pnlTop.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlWizardTop.ResumeLayout(false);
            this.pnlWizardTop.PerformLayout();
            this.pnlWizardBottom.ResumeLayout(false);
            this.flpWizardButtons.ResumeLayout(false);
            this.pnlDeliveryPlugin.ResumeLayout(false);
            this.pnlWizardPage.ResumeLayout(false);
            this.pnlBase.ResumeLayout(false);
            this.pnlBase.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
