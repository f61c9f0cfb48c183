/*
 * Builds a fixed-size progress dialog in code, which a caller running long work on the UI thread
 * drives step by step. The caller shows it with Show or StatusShow(true), updates it with
 * StatusText and StatusProgress, polls Cancelled, and calls Stop to close and dispose it. The
 * Application.DoEvents calls in the update methods let the window repaint and the Cancel click be
 * handled while the caller's loop keeps the thread busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Small progress window: a status line, a progress bar (continuous or marquee) and an optional
    /// Cancel button that sets Cancelled for the caller to poll.
    /// </summary>
    public class StatusDialog : Form
    {
        private readonly Label lblStatus = new Label();
        private readonly ProgressBar pbStatus = new ProgressBar();
        private readonly Button btnCancel = new Button();
        private readonly IWin32Window m_winOwner;

        public StatusDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // There is no close box, so the Cancel button is the only way for the user to set
            // Cancelled.
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            lblStatus.SetBounds(12, 12, 336, 34);
            pbStatus.SetBounds(12, 50, 336, 18);
            btnCancel.SetBounds(273, 76, 75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Visible = false;
            // This only sets a flag; the work stops only when the caller checks Cancelled.
            btnCancel.Click += (s, e) => Cancelled = true;
            Controls.Add(lblStatus);
            Controls.Add(pbStatus);
            Controls.Add(btnCancel);
        }

        public StatusDialog(string strCaption, IWin32Window winOwner, bool bTopMost, bool bTimer) : this()
        {
            Text = strCaption;
            TopMost = bTopMost;
            m_winOwner = winOwner;
            // bTimer picks the marquee style, for work whose length is not known.
            if (bTimer)
                pbStatus.Style = ProgressBarStyle.Marquee;
        }

        public string Caption { get { return Text; } set { Text = value; } }

        public bool Cancelled { get; set; }

        public bool ShowCancelButton { get { return btnCancel.Visible; } set { btnCancel.Visible = value; } }

        public ProgressBarStyle StatusBarStyle { get { return pbStatus.Style; } set { pbStatus.Style = value; } }

        public int MaxProgress { get { return pbStatus.Maximum; } set { pbStatus.Maximum = value; } }

        public int MarqueeAnimationSpeed { get { return pbStatus.MarqueeAnimationSpeed; } set { pbStatus.MarqueeAnimationSpeed = value; } }

        public string Status { get { return lblStatus.Text; } }

        public int Progress { get { return pbStatus.Value; } }

        public void StatusText(string strText)
        {
            lblStatus.Text = strText;
            // Refresh repaints the label at once, because the caller's loop may not yield to the
            // message loop.
            lblStatus.Refresh();
        }

        public void StatusProgress(int nValue)
        {
            // The value is clamped to the bar's range so an out-of-range value does not throw;
            // with Maximum 100, a value of 150 shows as 100 and -5 shows as 0.
            pbStatus.Value = Math.Max(pbStatus.Minimum, Math.Min(pbStatus.Maximum, nValue));
            Application.DoEvents();
        }

        public void StatusShow(bool bShow)
        {
            if (!bShow)
            {
                Hide();
                return;
            }
            // Show is skipped when the dialog is already visible. With an owner, the dialog is
            // shown as a window owned by it.
            if (!Visible)
            {
                if (m_winOwner != null)
                    Show(m_winOwner);
                else
                    Show();
            }
            Application.DoEvents();
        }

        /// <summary>Shows the dialog with the given status text.</summary>
        public void Show(string strStatusText)
        {
            StatusText(strStatusText);
            StatusShow(true);
        }

        /// <summary>Hides the dialog and releases it.</summary>
        public void Stop()
        {
            // After Stop the dialog is disposed and cannot be shown again.
            Close();
            Dispose();
        }
    }
}
