using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Mercury.DeliveryPlugin.Common
{
    /// <summary>
    /// Displays simple status form with progress bar
    /// </summary>
    public class OrderStatusForm : Library.MercuryForm
    {
        private IContainer components;
        private eldefen.Common.Controls.HeaderPanel pnlStatus;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar pbStatus;

        /// <summary>
        /// Matches the SetProgress signature so SetProgress can be passed to Invoke.
        /// </summary>
        private delegate void SetProgressAction
        (
            string strProgressText,
            bool bProgressVisible,
            bool bProgressIsMarquee,
            int nProgressMaximum,
            int nProgressValue 
        );

        /// <summary>
        /// Default constructor
        /// </summary>
        public OrderStatusForm()
        {
            this.InitializeComponent();
        }


        #region Setters

        /// <summary>
        /// Safely sets value of progress text label
        /// </summary>
        /// <param name="strProgressText">Text of progress label</param>
        public void SetProgressText(string strProgressText)
        {
            // This always passes true for visibility, so setting the text also shows the bar and
            // label.
            if (this.InvokeRequired)
                this.Invoke(new SetProgressAction(this.SetProgress), strProgressText, true, this.pbStatus.Style == ProgressBarStyle.Marquee, this.pbStatus.Maximum, this.pbStatus.Value);
            else
                this.SetProgress(strProgressText, true, this.pbStatus.Style == ProgressBarStyle.Marquee, this.pbStatus.Maximum, this.pbStatus.Value);
        }

        /// <summary>
        /// Safely sets currently visible progess bar
        /// </summary>
        /// <param name="bVisible">Permit to show progress bar</param>
        public void SetProgressVisible(bool bVisible)
        {
            if (this.InvokeRequired)
                this.Invoke(new SetProgressAction(this.SetProgress), this.lblStatus.Text, bVisible, this.pbStatus.Style == ProgressBarStyle.Marquee, this.pbStatus.Maximum, this.pbStatus.Value);
            else
                this.SetProgress(this.lblStatus.Text, bVisible, this.pbStatus.Style == ProgressBarStyle.Marquee, this.pbStatus.Maximum, this.pbStatus.Value);
        }

        /// <summary>
        /// Safely sets style of progress bar (marqee or standard)
        /// </summary>
        /// <param name="bIsMarquee">Permit to set progress bar as marquee</param>
        public void SetProgressIsMarquee(bool bIsMarquee)
        {
            // This also forces the bar and label visible.
            if (this.InvokeRequired)
                this.Invoke(new SetProgressAction(this.SetProgress), this.lblStatus.Text, true, bIsMarquee, this.pbStatus.Maximum, this.pbStatus.Value);
            else
                this.SetProgress(this.lblStatus.Text, true, bIsMarquee, this.pbStatus.Maximum, this.pbStatus.Value);
        }

        /// <summary>
        /// Safely sets progress label text, visibility, marquee state, progress maximum and value
        /// </summary>
        /// <param name="strProgressText">Text of progress label</param>
        /// <param name="bProgressVisible">Permit to show progress bar</param>
        /// <param name="bProgressIsMarquee">Permit to set progress bar as marquee</param>
        /// <param name="nProgressMaximum">Maximum of regular progress bar</param>
        /// <param name="nProgressValue">Current value of regular progress bar</param>
        public void SetProgress(string strProgressText, bool bProgressVisible, bool bProgressIsMarquee, int nProgressMaximum, int nProgressValue)
        {
            // When called off the UI thread, this method calls itself again through Invoke and
            // applies the values there.
            if (this.InvokeRequired)
                this.Invoke(new SetProgressAction(this.SetProgress), strProgressText, bProgressVisible, bProgressIsMarquee, nProgressMaximum, nProgressValue);
            else
            {
                this.lblStatus.Text = strProgressText;

                this.pbStatus.Style = bProgressIsMarquee 
                    ? ProgressBarStyle.Marquee 
                    : ProgressBarStyle.Continuous;

                // In marquee mode the existing maximum and value are kept.
                if (!bProgressIsMarquee)
                {
                    // Maximum is set before Value so a Value above the old maximum is accepted.
                    // For example, with Maximum 10, setting Maximum 100 and then Value 50 works,
                    // but setting Value 50 first would be out of range.
                    this.pbStatus.Maximum = nProgressMaximum;
                    this.pbStatus.Value = nProgressValue;
                }

                // One flag shows or hides both the label and the bar.
                this.pbStatus.Visible = bProgressVisible;
                this.lblStatus.Visible = bProgressVisible;
            }
        }

        /// <summary>
        /// Safely sets text of header row
        /// </summary>
        /// <param name="strHeaderText">Text of header</param>
        public void SetHeaderText(string strHeaderText)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action<string>(this.SetHeaderText), strHeaderText);
            else
                this.pnlStatus.Text = strHeaderText;
        }

        #endregion

        #region Execute

        /// <summary>
        /// Executes a series of commands while displaying a status form
        /// </summary>
        /// <typeparam name="TResult">The datatype of the object returned by func</typeparam>
        /// <param name="ownerWindow">Control opening the modal dialog</param>
        /// <param name="func">Actions to execute</param>
        /// <param name="strHeaderText">Text of header row</param>
        /// <param name="strProgressText">Text of progress bar</param>
        /// <param name="bProgressIsMarquee">Show marquee progress bar</param>
        /// <param name="bProgressVisible">Permit progress bar to be visible</param>
        public static TResult Execute<TResult>
        (
            IWin32Window ownerWindow,
            Func<OrderStatusForm, TResult> func,
            string strHeaderText,
            string strProgressText,
            bool bProgressIsMarquee = true,
            bool bProgressVisible = true
        )
        {
            // Stays default(TResult) when func throws.
            TResult result = default(TResult);
            OrderStatusForm statusForm = null;
            Exception workerException = null;
            bool bWorkerDone = false;

            // The worker starts only once the form is shown, so the form has a handle by the time
            // the worker calls Invoke to close it.
            EventHandler shown = delegate(object o, EventArgs e)
            {
                System.Threading.WaitCallback worker = delegate(object state)
                {
                    workerException = null;

                    try
                    {
                        // func runs on a thread-pool thread, so it must change the form only
                        // through the Set methods, which marshal to the UI thread.
                        result = func(statusForm);
                    }
                    catch (Exception ex)
                    {
                        workerException = ex;
                    }

                    // Close must run on the UI thread. This Invoke blocks the worker until the
                    // form is closed, and closing ends the ShowDialog call in Execute.
                    statusForm.Invoke((Action)delegate()
                    {
                        bWorkerDone = true;
                        statusForm.Close();
                    });
                };

                System.Threading.ThreadPool.QueueUserWorkItem(worker);
            };

            statusForm = new OrderStatusForm();
            statusForm.Shown += shown;
            // The form stays open until the worker has finished and closes it.
            statusForm.FormClosing += delegate(object o, FormClosingEventArgs e)
            {
                if (!bWorkerDone)
                    e.Cancel = true;
            };
            // These run before the form has a handle, so each setter applies directly on this
            // thread. SetProgressText and SetProgressIsMarquee both force the bar visible, so
            // SetProgressVisible must come last or a false bProgressVisible is lost.
            statusForm.SetHeaderText(strHeaderText);
            statusForm.SetProgressText(strProgressText);
            statusForm.SetProgressIsMarquee(bProgressIsMarquee);
            statusForm.SetProgressVisible(bProgressVisible);

            // A Form owner goes through ShowAndPreventMainFormHiding. Any other owner gets
            // ShowDialog(owner), and a null owner gets an ownerless ShowDialog.
            if (ownerWindow != null && ownerWindow is Form)
                ((Form)ownerWindow).ShowAndPreventMainFormHiding(statusForm);
            else if (ownerWindow != null)
                statusForm.ShowDialog(ownerWindow);
            else
                statusForm.ShowDialog();

            // An exception from func is caught on the worker and rethrown here, on the calling
            // thread, after the dialog has closed.
            if (workerException != null)
                throw workerException;

            return result;
        }

        /// <summary>
        /// Executes a series of commands while displaying a status form
        /// </summary>
        /// <param name="ownerWindow">Control opening the modal dialog</param>
        /// <param name="action">Actions to execute</param>
        /// <param name="strHeaderText">Text of header row</param>
        /// <param name="strProgressText">Text of progress bar</param>
        /// <param name="bProgressIsMarquee">Show marquee progress bar</param>
        /// <param name="bProgressVisible">Permit progress bar to be visible</param>
        public static void Execute
        (
            IWin32Window ownerWindow,
            Action<OrderStatusForm> action,
            string strHeaderText,
            string strProgressText,
            bool bProgressIsMarquee = true,
            bool bProgressVisible = true
        )
        {
            // Wraps the action in a func that returns null, so both overloads share one execution
            // path.
            OrderStatusForm.Execute
                (
                    ownerWindow,
                    (s) =>
                    {
                        action(s);

                        return (object)null;
                    },
                    strHeaderText,
                    strProgressText,
                    bProgressIsMarquee,
                    bProgressVisible
                );
        }

        #endregion

        #region Event Handlers

        void SimpleStatusForm_Shown(object sender, EventArgs e)
        {
            this.Refresh();
        }

        #endregion

        #region Disposal, Designer Stuff

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize components on page
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            eldefen.Common.Controls.HeaderLine headerLine1 = new eldefen.Common.Controls.HeaderLine();
            this.pnlStatus = new eldefen.Common.Controls.HeaderPanel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbStatus = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // pnlStatus
            // 
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStatus.ForeColor = System.Drawing.Color.White;
            this.pnlStatus.Location = new System.Drawing.Point(1, 1);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(498, 20);
            this.pnlStatus.TabIndex = 0;
            this.pnlStatus.Text = "Order Processing";
            // 
            // lblStatus
            // 
            this.lblStatus.AutoEllipsis = true;
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStatus.Location = new System.Drawing.Point(1, 21);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(498, 22);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "Status";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // pbStatus
            // 
            this.pbStatus.Location = new System.Drawing.Point(0, 42);
            this.pbStatus.Name = "pbStatus";
            this.pbStatus.Size = new System.Drawing.Size(498, 19);
            this.pbStatus.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.pbStatus.TabIndex = 3;
            this.pbStatus.Visible = false;
            // 
            // OrderStatusForm
            // 
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(500, 62);
            this.Controls.Add(this.pbStatus );
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pnlStatus);
            headerLine1.Location = new System.Drawing.Point(1, 17);
            headerLine1.Name = "headerLine1";
            headerLine1.Size = new System.Drawing.Size(498, 4);
            this.Controls.Add(headerLine1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderStatusForm";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Order Processing";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
