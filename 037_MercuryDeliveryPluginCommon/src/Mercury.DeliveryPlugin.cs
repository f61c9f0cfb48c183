using System;
using System.ComponentModel;
using System.Linq;
using eldefen.Common.Controls;
using Mercury.Library;
using System.Windows.Forms;
using System.Threading;

namespace Mercury.DeliveryPlugin.Common
{
	public partial class SimpleStatusForm : MercuryForm
	{
		#region Component Designer generated code

		private System.ComponentModel.IContainer components;
		private HeaderPanel pnlStatus;
		private Label lblStatus;
		private ProgressBar pbStatus;
		private GlassButton btnCancel;

		#endregion

		public SimpleStatusForm()
		{
			this.InitializeComponent();

			this.Shown += new EventHandler(SimpleStatusForm_Shown);
		}

		public bool Cancelled { get; set; }

		public void SetAllowCancel(bool bAllowCancel)
		{
			btnCancel.Visible = bAllowCancel;
		}

		public void SetProgressText(string strProgressText)
		{
			if (this.InvokeRequired)
				this.Invoke(new SetProgressAction(SetProgress), strProgressText, true, true, 0, 0);
			else
				SetProgress(strProgressText, true, true, 0, 0);
		}

		/// <summary>
		/// This resets the style to marquee and zeroes the maximum and value.
		/// </summary>
		public void SetProgressVisible(bool bVisible)
		{
			if (this.InvokeRequired)
				this.Invoke(new SetProgressAction(SetProgress), null, bVisible, true, 0, 0);
			else
				SetProgress(null, bVisible, true, 0, 0);
		}

		/// <summary>
		/// This also hides the bar, because visible is passed as false.
		/// </summary>
		public void SetProgressIsMarquee(bool bIsMarquee)
		{ 
			if (this.InvokeRequired)
				this.Invoke(new SetProgressAction(SetProgress), null, false, bIsMarquee, 0, 0);
			else
				SetProgress(null, false, bIsMarquee, 0, 0);
		}

		/// <summary>
		/// Marshals onto the UI thread when called from the worker. A null text leaves the label
		/// unchanged. The value must stay within 0..maximum, or ProgressBar throws.
		/// </summary>
		public void SetProgress(string strProgressText, bool bProgressVisible, bool bProgressIsMarquee, int nProgressMaximum, int nProgressValue)
		{
			if (this.InvokeRequired)
				this.Invoke(new SetProgressAction(SetProgress), strProgressText, bProgressVisible, bProgressIsMarquee, nProgressMaximum, nProgressValue);
			else
			{
				if (strProgressText != null)
					this.lblStatus.Text = strProgressText;
				pbStatus.Visible = bProgressVisible;
				pbStatus.Style = bProgressIsMarquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
				pbStatus.Maximum = nProgressMaximum;
				pbStatus.Value = nProgressValue;
			}
		}

		public void SetHeaderText(string strHeaderText)
		{
			if (this.InvokeRequired)
				this.Invoke(new Action(() => SetHeaderText(strHeaderText)));
			else
				pnlStatus.HeaderText = strHeaderText;
		}

		private delegate void SetProgressAction(string strProgressText, bool bProgressVisible, bool bProgressIsMarquee, int nProgressMaximum, int nProgressValue);

		/// <summary>
		/// Runs func on a thread-pool thread while the dialog shows modally, and returns its result
		/// only after the dialog closes. The work starts from Shown, so the handle exists before
		/// the worker can Invoke back onto the form.
		/// </summary>
		public static TResult Execute<TResult>(IWin32Window ownerWindow, Func<SimpleStatusForm, TResult> func, string strHeaderText, string strProgressText, bool bProgressIsMarquee = true, bool bProgressVisible = true)
		{
			TResult result = default(TResult);
			using (SimpleStatusForm statusForm = new SimpleStatusForm())
			{
				statusForm.pnlStatus.HeaderText = strHeaderText;
				statusForm.lblStatus.Text = strProgressText;
				statusForm.pbStatus.Visible = bProgressVisible;
				statusForm.pbStatus.Style = bProgressIsMarquee ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
				Exception workerException = null;
				statusForm.Shown +=
					delegate(object o, EventArgs e)
					{
						ThreadPool.QueueUserWorkItem(
							delegate(object state)
							{
								try
								{
									result = func(statusForm);
								}
								catch (Exception ex)
								{
									workerException = ex;
								}
								finally
								{
									// Closing from finally marshals onto the UI thread. This runs
									// whether func succeeds or throws, so the modal loop always
									// ends.
									// After a user cancel the form may already be closed and disposed.
									try
									{
										statusForm.Invoke(
											new Action(
												delegate()
												{
													statusForm.Close();
												}
											)
										);
									}
									catch (ObjectDisposedException)
									{
									}
									catch (InvalidOperationException)
									{
									}
								}
							}
						);
					};

				DialogResult dr = statusForm.ShowDialog(ownerWindow);
				// Cancelled is set only by the Cancel button, so a Cancel result from any other
				// close does not count as a user cancel. The worker keeps running after a cancel,
				// because nothing here stops it.
				if (dr == DialogResult.Cancel && statusForm.Cancelled)
				{
					throw new AlaCheckedOperationException("Execution canceled.", AlaCheckedOperationException.BuildMessage(CheckedOperationType.Cancel, ""));
				}

				if (workerException != null)
				{
					//transform exception for a cleaner construction of the final exception msg.
					if (workerException.Message != null && workerException.Message.Any())
					{
						workerException = new Exception(workerException.Message);
					}

					throw new AlaCheckedOperationException(CheckedUserMessage.UNEXPECTED_ERROR, strHeaderText, workerException);
				}
				return result;
			}
		}

		public static void Execute(IWin32Window ownerWindow, Action<SimpleStatusForm> action, string strHeaderText, string strProgressText, bool bProgressIsMarquee = true, bool bProgressVisible = true)
		{
			// Wraps the action as a func that returns null so both overloads share one
			// implementation.
			Execute<object>(ownerWindow, s => { action(s); return null; }, strHeaderText, strProgressText, bProgressIsMarquee, bProgressVisible);
		}

		private void SimpleStatusForm_Shown(object sender, EventArgs e)
		{
			Focus();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Cancelled = true;
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void InitializeComponent()
		{
			this.pnlStatus = new eldefen.Common.Controls.HeaderPanel();
			this.lblStatus = new System.Windows.Forms.Label();
			this.pbStatus = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new eldefen.Common.Controls.GlassButton();
			this.pnlStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlStatus
			// 
			this.pnlStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlStatus.Controls.Add(this.btnCancel);
			this.pnlStatus.Controls.Add(this.lblStatus);
			this.pnlStatus.Controls.Add(this.pbStatus);
			this.pnlStatus.HeaderText = "Status";
			this.pnlStatus.Location = new System.Drawing.Point(6, 6);
			this.pnlStatus.Name = "pnlStatus";
			this.pnlStatus.Size = new System.Drawing.Size(382, 124);
			this.pnlStatus.TabIndex = 0;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(14, 42);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(354, 16);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.Text = "lblStatus";
			// 
			// pbStatus
			// 
			this.pbStatus.Location = new System.Drawing.Point(14, 66);
			this.pbStatus.Name = "pbStatus";
			this.pbStatus.Size = new System.Drawing.Size(354, 16);
			this.pbStatus.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.pbStatus.TabIndex = 2;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(145, 94);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(95, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// SimpleStatusForm
			// 
			this.ClientSize = new System.Drawing.Size(394, 136);
			this.Controls.Add(this.pnlStatus);
			this.Name = "SimpleStatusForm";
			this.Text = "Status";
			this.pnlStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// Base class for source plugin controllers, which reach the plugin host only through Host.
	/// </summary>
	public abstract partial class SourcePluginControllerBase
	{ 
		public abstract void Initialize();
		public abstract string CreateXap(SourcePluginControllerArgs args);
		public abstract int GetProductItemId();


		protected IDeliveryPluginHost Host { get; private set; }

		public SourcePluginControllerBase(IDeliveryPluginHost host)
		{
			Host = host;
		}
	}

#if OLDER_COPY // an older StateItemChangedEventArgs; DeliveryPluginStateItemChangedEventArgs.cs holds the fuller one
	public class StateItemChangedEventArgs : EventArgs
	{
		public StateItemChangeType Type { get; set; }
		public string Key { get; set; }

		public StateItemChangedEventArgs(StateItemChangeType type, string strKey)
		{
			this.Type = type;
			this.Key = strKey;
		}
	}
#endif
}
