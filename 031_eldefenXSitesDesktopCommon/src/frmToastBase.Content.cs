using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.XSitesDesktop.Common
{
	/// <summary>
	/// The content of a toast (ctlContent): title and description labels, and the item the toast is about
	/// in tag.
	/// </summary>
	public class ToastContent : Panel
	{
		public Label lblTitle;
		public Label lblDescription;
		public object tag;

		public ToastContent()
		{
			lblTitle = new Label();
			lblTitle.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
			lblTitle.ImageAlign = ContentAlignment.MiddleLeft;
			lblTitle.TextAlign = ContentAlignment.MiddleLeft;
			lblTitle.Location = new Point(6, 4);
			lblTitle.Size = new Size(202, 36);
			lblTitle.Text = "";

			lblDescription = new Label();
			lblDescription.Font = new Font("Tahoma", 8.25F);
			lblDescription.Location = new Point(6, 42);
			lblDescription.Size = new Size(202, 40);
			lblDescription.Text = "";

			Controls.Add(lblTitle);
			Controls.Add(lblDescription);
		}
	}

	/// <summary>
	/// The rest of frmToastBase that the toasts use: the content panel with its close box, the
	/// wait before fading out, and showing/hiding a toast in the shared stack.
	/// </summary>
	public partial class frmToastBase
	{
		protected internal Panel panel1;
		protected internal PictureBox pbClose;
		protected internal ToastContent ctlContent;

		/// <summary>
		/// The wait before the toast fades out on its own; it only fades out while
		/// m_bFadeOutOnTimer is set (the close box and a click hold it open).
		/// </summary>
		protected System.Windows.Forms.Timer timerWait;
		protected bool m_bFadeOutOnTimer = true;

		/// <summary>
		/// The fade-in runs on the state timer, so stopping this stops the toast where it is.
		/// </summary>
		protected System.Timers.Timer timerFadeIn
		{
			get { return m_tmrManager; }
		}

		private void InitializeToastContent()
		{
			this.panel1 = new Panel();
			this.pbClose = new PictureBox();
			this.ctlContent = new ToastContent();
			this.timerWait = new System.Windows.Forms.Timer(this.components);

			this.panel1.BorderStyle = BorderStyle.FixedSingle;
			this.panel1.BackColor = Color.White;
			this.panel1.Dock = DockStyle.Fill;

			this.pbClose.Size = new Size(16, 16);
			this.pbClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pbClose.Location = new Point(this.ClientSize.Width - 20, 2);
			this.pbClose.Cursor = Cursors.Hand;
			this.pbClose.MouseDown += delegate { this.HideToast(); };

			this.ctlContent.Dock = DockStyle.Fill;

			this.panel1.Controls.Add(this.pbClose);
			this.panel1.Controls.Add(this.ctlContent);
			this.Controls.Add(this.panel1);

			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.StartPosition = FormStartPosition.Manual;

			this.timerWait.Interval = 8000;
			this.timerWait.Tick += delegate
			{
				if (m_bFadeOutOnTimer)
					this.HideToast();
			};
		}

		/// <summary>
		/// Puts the toast in the shared stack at the bottom right of the screen and shows it; it
		/// fades in, waits timerWait, then fades out.
		/// </summary>
		public void ShowToast()
		{
			lock (m_oLockStart)
			{
				if (m_arrToasts == null)
					m_arrToasts = new List<frmToastBase>();
				m_arrToasts.Add(this);
			}
			ToastNotificationAdd(this);
			this.Opacity = 0d;
			this.Show();
			this.timerWait.Start();
		}

		/// <summary>
		/// Starts the fade-out; the state timer closes the toast and takes it off the stack.
		/// </summary>
		protected void HideToast()
		{
			this.timerWait.Stop();
			this.m_nState = StateConstants.Hiding;
			this.m_tmrManager.Start();
		}

		/// <summary>
		/// Grows the toast to show the whole description.
		/// </summary>
		protected void ResizeToContent()
		{
			Size szText = TextRenderer.MeasureText(ctlContent.lblDescription.Text, ctlContent.lblDescription.Font, new Size(ctlContent.lblDescription.Width, int.MaxValue), TextFormatFlags.WordBreak);
			ctlContent.lblDescription.Height = Math.Max(ctlContent.lblDescription.Height, szText.Height);
			this.Height = Math.Max(this.Height, ctlContent.lblDescription.Bottom + 8);
		}

		/// <summary>
		/// Gives a clickable label the link look.
		/// </summary>
		protected void SetLinkLabelColor(Label lbl)
		{
			lbl.ForeColor = Color.FromArgb(0, 102, 204);
			lbl.Font = new Font(lbl.Font, lbl.Font.Style | FontStyle.Underline);
		}
	}
}
