using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.XSitesDesktop.Common
{
	/// <summary>
	/// Borderless corner notification driven by a timer state machine. It fades in, stays for a
	/// counted number of checks, then fades or closes. It shares one static list with the other
	/// toasts for stacking, and as an IMessageFilter it also sees left clicks.
	/// </summary>
	public partial class frmToastBase : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// Pixel gap left between stacked toasts when their heights are summed.
		/// </summary>
		private const int HEIGHT_BUFFER = 1;

		#region Member variable declarations

		private delegate void AdjustBoundsDelegate(Rectangle rectBounds);
		public delegate void ToastClickedDelegate(object sender, EventArgs e);

		public virtual event ToastClickedDelegate ToastClicked;
		private ToastClickedDelegate m_dlgToastClicked; //Only here of bypass .net limitation of abstract event implementations

		protected enum StateConstants { Startup, Growing, Showing, Hiding, Moving, Closing };
		protected StateConstants m_nState;
		protected int m_nDelta;
		protected int m_nMoveDelta;
		protected Point m_ptLocation;
		protected int m_nOriginalHeight;
		protected int m_nSecondsToShow;
		protected int m_nSecondsShown;
		protected DateTime m_dtNextCheck;

		protected bool m_bPaused;
		private System.Timers.Timer m_tmrManager;
		/// <summary>
		/// Static list shared by every toast. ToastCount treats null as empty, and a toast's index
		/// in this list decides where it is placed.
		/// </summary>
		protected static List<frmToastBase> m_arrToasts;
		/// <summary>
		/// Adding and removing take different locks, so each one only serializes against calls of
		/// its own kind.
		/// </summary>
		private static object m_oLockStart = new object();
		private static object m_oLockRemove = new object();
		protected System.ComponentModel.IContainer components = null;
		#endregion

		#region Properties
		public static int ToastCount
		{
			get
			{
				return (frmToastBase.m_arrToasts == null) ? 0 : frmToastBase.m_arrToasts.Count;
			}
		}

		#endregion

        #region Constructors
		public frmToastBase()
		{
            InitializeComponent();
            InitializeToastContent();
        }
		#endregion

		#region Member methods

		protected virtual void State_Grow()
		{
			//Do nothing
		}

		protected virtual void State_Hide()
		{
			//Do nothing
		}

		protected virtual void State_Move()
		{
			//Do nothing
		}

		protected virtual void State_Show()
		{
			//Do nothing
		}

		/// <summary>
		/// Moves the top edge up by nYDelta and grows the height by the same amount, so the bottom
		/// edge stays put; a negative value shrinks from the top. Example: Top 500, Height 87 and
		/// delta 20 give Top 480 and Height 107, with the bottom still at 587. Off the UI thread
		/// the change is posted with BeginInvoke.
		/// </summary>
		protected void UpdateLocation(int nYDelta)
		{
			if (this.InvokeRequired)
			{
				AdjustBoundsDelegate d = new AdjustBoundsDelegate(AdjustBounds);
				this.BeginInvoke(d, new object[] { new Rectangle(this.Left, this.Top - nYDelta, this.Width, this.Height + nYDelta) });
			}
			else
			{
				AdjustBounds(new Rectangle(this.Left, this.Top - nYDelta, this.Width, this.Height + nYDelta));
			}
		}
		#endregion

        #region Events
        /// <summary>
        /// Runs on the UI thread because the timer's SynchronizingObject is this form. While
        /// paused, nothing advances.
        /// </summary>
        private void m_tmrManager_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			frmToastBase frmToast = this;

			if (frmToast.m_bPaused)
				return;

			// in order to get the seconds, we have to get evilly specific
			// because of the way that Timespan TotalSeconds works.  It returns 
			// a number of seconds, but of type double and as a result, it is usually 
			// a bit out of whack with what it's supposed to be.  The following
			// may look evil, but it clears it right up.

			if (DateTime.Now.Subtract(frmToast.m_dtNextCheck).Milliseconds >= 0)
			{
				switch (frmToast.m_nState)
				{
					case StateConstants.Startup:
						break;

					case StateConstants.Growing:
						try
						{
							// From zero opacity, twelve ticks reach full opacity (eleven give
							// 0.99), since Form clamps Opacity at 1.
							frmToast.Opacity += .09;
							if (frmToast.Opacity >= 1d)
							{
								frmToast.m_nState = StateConstants.Showing;
								frmToast.m_dtNextCheck = DateTime.Now;
							}
						}
						catch (Exception)
						{
							// On failure the toast jumps to Showing so it never sticks in Growing.
							frmToast.m_nState = StateConstants.Showing;
							frmToast.m_dtNextCheck = DateTime.Now;
						}
						break;

					case StateConstants.Showing:
						// Each processed check counts as one second. The pacing of checks comes
						// from the next-check time set after the switch.
						frmToast.m_nSecondsShown += 1;
						// When time is up, OnFormClosing is called directly with a null argument,
						// so FormClosing handlers must accept null. That call also switches the
						// state to Closing and restarts the timer.
						if (frmToast.m_nSecondsShown >= frmToast.m_nSecondsToShow)
						{
							//Allow other module to perform "smart cleanup"
							frmToast.OnFormClosing(null);

							//Start the closing process based on whether its the last toast open or not
							if (frmToastBase.m_arrToasts == null ||
								frmToastBase.ToastCount <= 1)
							{
								// The base State_Hide does nothing, so unless a subclass overrides
								// it the last toast carries on in the Closing state.
								frmToast.State_Hide();
							}
							else
							{
								// With other toasts open, this one is hidden and closed at once
								// instead of fading.
								frmToast.m_nState = StateConstants.Closing;
								frmToast.Opacity = 0d;
								frmToast.Visible = false;
								if (frmToastBase.m_arrToasts != null)
									frmToastBase.m_arrToasts.Remove(this);
								frmToast.Close();
							}
						}
						break;

					case frmToastBase.StateConstants.Hiding:
						try
						{
							frmToast.Opacity -= .09;
							if (frmToast.Opacity <= 0d)
							{
								// Removing it from the shared list lowers ToastCount for the
								// toasts that time out later. Both the normal path and the failure
								// path unregister before closing.
								if (m_arrToasts != null)
									m_arrToasts.Remove(this);
								frmToast.Close();
							}
						}
						catch (Exception)
						{
							if (m_arrToasts != null)
								m_arrToasts.Remove(this);
							frmToast.Close();
						}
						break;

					case frmToastBase.StateConstants.Moving:
						try
						{
							// Fades in slowly, 0.02 per tick, while rising by m_nMoveDelta until
							// the next step would pass m_ptLocation.Y; then State_Show takes over,
							// and once fully faded in it is Showing, checked once a second like a
							// lone toast.
							frmToast.Opacity += .02;

							if ((frmToast.Top - frmToast.m_nMoveDelta) >= frmToast.m_ptLocation.Y)
							{
								frmToast.UpdateLocation(frmToast.m_nMoveDelta);
								if (frmToast.InvokeRequired)
								{
									AdjustBoundsDelegate d = new AdjustBoundsDelegate(AdjustBounds);
									frmToast.BeginInvoke(d, new object[] { new Rectangle(frmToast.Left, frmToast.Top - frmToast.m_nMoveDelta, frmToast.Width, frmToast.Height + frmToast.m_nMoveDelta) });
								}
								else
								{
									AdjustBounds(new Rectangle(frmToast.Left, frmToast.Top - frmToast.m_nMoveDelta, frmToast.Width, frmToast.Height + frmToast.m_nMoveDelta));
								}
							}
							else
							{
								if (frmToast.Opacity >= 1d)
								{
									frmToast.m_nState = StateConstants.Showing;
									frmToast.m_tmrManager.Interval = 1;
								}
								frmToast.State_Show();
							}
						}
						catch (Exception)
						{
							frmToast.State_Show();
						}
						break;

					case frmToastBase.StateConstants.Closing:
						//if we are in here, then another (or more) toasts are already showing so we don't
						//require a special case like when the last toast is closing
						frmToast.Opacity -= .09;
						// Fades by 0.09 and pulls the top edge down by m_nDelta on each tick,
						// keeping the bottom edge fixed.
						frmToast.UpdateLocation(-frmToast.m_nDelta);
						if (frmToast.Opacity <= 0)
						{
							try
							{

								// The toast is closed and disposed only while its top is within
								// the primary screen height; otherwise State_Show runs. Either way
								// it is then removed from the list.
								if ((frmToast.Top - frmToast.m_nDelta) <= Convert.ToInt32(Screen.PrimaryScreen.Bounds.Height))
								{
									//Reset the timer and reset the shown counter
									frmToast.m_tmrManager.Interval = 1;
									frmToast.m_nSecondsShown = 0;

									frmToast.Close();
									frmToast.Dispose();
								}
								else
								{
									frmToast.State_Show(); //other toast still busy, do as usual
								}

								//Remove the form from the toast list
								if (frmToastBase.m_arrToasts != null)
									frmToastBase.m_arrToasts.Remove(this);
							}
							catch (Exception)
							{
								frmToast.Close();
							}
						}
						break;
				}

				// The next check is 1000 / Interval ms away: an Interval of 1 gives 1000 ms and an
				// Interval of 20 gives 50 ms.
				frmToast.m_dtNextCheck = DateTime.Now.AddMilliseconds(1000.0 / (double)frmToast.m_tmrManager.Interval);
			}
		}

		/// <summary>
		/// This will handle all closing, processing, counter reset within Timeout
		/// when this Toast is closing
		/// </summary>
		/// <param name="e"></param>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);

            m_tmrManager.Stop();

			// Closing makes the next tick take the Closing branch.
			m_nState = StateConstants.Closing;

			//Reset the timer and reset the shown counter
			DateTime dtCacheDate = new DateTime(m_dtNextCheck.Ticks);
			m_tmrManager.Stop();
			// A 1 ms interval makes ticking resume at once.
			m_tmrManager.Interval = 1;
			m_tmrManager.Start();
			m_nSecondsShown = 0;
			// The next check moves five minutes past the previous one. When this runs from the
			// Showing branch, the timer handler overwrites it right after its switch.
			m_dtNextCheck = dtCacheDate.AddMinutes(5);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

            #region Show a new toast

            // The shared list must exist and already hold this toast. With more than one toast,
            // this one rises into place in Moving at a 20 ms interval; a lone toast just fades in.
            if (m_arrToasts.Count > 1)
            {
                //Start Positioning/Fading factors
                this.m_nMoveDelta = 1 + (this.Height / 10);
                this.m_nState = StateConstants.Moving;

                //Stop the timer so that the tick cant process while we are getting setup
                this.m_tmrManager.Stop();

                //Move new toast set start positioning
                this.m_nDelta = 1 + (this.Height / 10);
                // Index 0 sits at the bottom of the working area and each later toast sits
                // directly above the previous one. Example: a 1920 × 1040 working area and a 177 ×
                // 87 toast give X 1742 and Y 953. Only the working area's Width and Height are
                // used, not its X and Y.
                int nIndex = m_arrToasts.IndexOf(this);
                if (nIndex > 0)
                    this.m_ptLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width - 1, ((frmToastBase)m_arrToasts[nIndex - 1]).Top - this.Height);
                else
                    this.m_ptLocation = new Point(Screen.PrimaryScreen.WorkingArea.Width - this.Width - 1, Screen.PrimaryScreen.WorkingArea.Height - this.Height);

                this.Top = this.m_ptLocation.Y;
                this.Left = this.m_ptLocation.X;
                this.Invalidate();
                // Pumps pending messages so the new position is painted before the timer restarts.
                Application.DoEvents();

                this.m_tmrManager.Interval = 20;
                this.m_tmrManager.Start();
            }
            else
            {
                this.m_nState = StateConstants.Growing;
            }

            #endregion
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            #region Transitions Manager

            //Setup instance variables
            this.m_dtNextCheck = DateTime.Now;
            this.m_nOriginalHeight = this.Height;
            // OnShown runs after OnLoad, so this replaces the 1 + Height / 10 step set there, and
            // closing moves 20 pixels per tick.
            this.m_nDelta = 20;
            // Counted in Showing checks, each about one second apart at a 1 ms interval.
            this.m_nSecondsToShow = 600;
            this.m_nSecondsShown = 0;

            // Without a timer, the toast is shown but its state never advances.
            if (this.m_tmrManager == null)
            {
                Common.LogError("frmToastBase: m_tmrManager is null");
                return;
            }

            //Tick the timer
            this.m_tmrManager.Stop(); //Just incase
            this.m_tmrManager.Interval = 1;
            this.m_tmrManager.Start();

            #endregion
        }

        /// <summary>
        /// Always returns false, so the click still reaches its target. A click inside the toast
        /// stops its timer, freezing the current state, before ToastClicked fires.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            //Manage all the left click event when Toast is clicked
            //if the message is Left Mouse Click, perform the following action
            if (m.Msg == Win32.WM_LBUTTONDOWN)
            {
                //Convert the wParameter of the message into a Point,
                //That gives the location of the mouse when the message is generated. 
                //relative to the client area of the clicked window
                Point p = new Point((int)m.LParam);

                //If this message was called by the default screensaver
                //probably better to use Win32.SPI_SCREENSAVERRUNNING in the WParam
                if ((((long)p.X << 16) & p.Y) == 65535)
                    return false;

                //Convert the point into client/form coordinates
                Control ctlTarget = Control.FromHandle(m.HWnd);
                p = (ctlTarget != null) ? this.PointToClient(ctlTarget.PointToScreen(p)) : this.PointToClient(Control.MousePosition);

                //if the mouse click is within the Control bounds announce the event listener
                if (p.X >= 0 && p.X <= this.Size.Width &&
                    p.Y >= 0 && p.Y <= this.Size.Height)
                {
                    this.Cursor = Cursors.Default;
                    m_tmrManager.Stop();
                    // The handler is copied to a local so an unsubscribe between the null check
                    // and the call cannot null it.
                    ToastClickedDelegate dlgClicked = this.ToastClicked;
                    if (dlgClicked != null)
                        dlgClicked(this, EventArgs.Empty);
                }
            }

            return false;
        }

        #endregion

        #region Private Methods

        private void AdjustBounds(Rectangle rectBounds)
        {
            this.Location = new Point(rectBounds.Left, rectBounds.Top);
            this.Height = rectBounds.Height;
            this.Width = rectBounds.Width;
        }

        /// <summary>
        /// This performs in each toasts a bit of housekeeping where it will set the height
        /// properties of each System Tray Toast released
        /// </summary>
        /// <param name="frmAdd"></param>
        /// <returns></returns>
        private static int ToastNotificationAdd(frmToastBase frmAdd)
        {
            int nInsertPosition = 0;
            int nStartPosition = Screen.PrimaryScreen.WorkingArea.Y + Screen.PrimaryScreen.WorkingArea.Height;
            int nBaseHeight = 0;

            try
            {
                if (frmAdd == null)
                    throw new ArgumentNullException("frmAdd");
                if (frmAdd.IsDisposed)
                    throw new AccessViolationException("'frmAdd' has been disposed.");

                //Lock the current process until we find the exact position the toast will appear in the queued
                //list
                lock (m_oLockStart)
                {

                    nStartPosition =
                        Screen.PrimaryScreen.WorkingArea.Y +
                        Screen.PrimaryScreen.WorkingArea.Height -
                        frmAdd.Height - 1;
                    // When there are too few toasts to stack, the returned position is the last
                    // index.
                    nInsertPosition = m_arrToasts.Count - 1;
                    nBaseHeight = frmAdd.Height;

                    //Check if we can determine where the toast is suppose to appear within the Toast queue (m_arrToast)
                    if (m_arrToasts.Count > 1)
                    {
                        // The stack height is this toast's height plus each listed toast's height
                        // and the 1 px gap. Null or disposed entries add only the gap.
                        foreach (frmToastBase item in m_arrToasts)
                        {
                            if (!(item == null || item.IsDisposed))
                                nBaseHeight += item.Height + HEIGHT_BUFFER;
                            else
                                nBaseHeight += HEIGHT_BUFFER;
                        }
                        nStartPosition = Screen.PrimaryScreen.WorkingArea.Y + Screen.PrimaryScreen.WorkingArea.Height - nBaseHeight;
                        // The result is this toast's index in the list, or -1 when it is absent.
                        nInsertPosition = m_arrToasts.IndexOf(frmAdd);
                    }
                }

                //Set the start point for the 1st toast
                if (m_arrToasts == null)
                    throw new NullReferenceException("m_arrToasts");

                // A lone toast gets its top at the working-area height, 1 px in from the right.
                // Stacked toasts sit fully inside the working area against the screen's right
                // bound.
                if (m_arrToasts.Count <= 1)
                {
                    frmAdd.Left = Screen.PrimaryScreen.WorkingArea.Width - frmAdd.Width - 1;
                    frmAdd.Top = Screen.PrimaryScreen.WorkingArea.Height;
                }
                else
                {
                    frmAdd.Left = Screen.PrimaryScreen.Bounds.Right - frmAdd.Width - 1;
                    frmAdd.Top = (Screen.PrimaryScreen.WorkingArea.Y + Screen.PrimaryScreen.WorkingArea.Height) - frmAdd.Height;
                }

                frmAdd.Invalidate();

                return nInsertPosition;
            }
            catch (Exception err)
            {
                // Any failure is logged and reported as position 0.
                Common.LogError("frmToastBase (221)" + err.ToString());
                return 0;
            }
        }

        /// <summary>
        /// This performs in each toasts a bit of housekeeping where it will set the height
        /// properties of each System Tray Toast released
        /// </summary>
        /// <param name="frmRemove"></param>
        private static void ToastNotificationRemove(frmToastBase frmRemove)
        {
            // Checked before the lock, so a null toast throws instead of reflowing the stack.
            if (frmRemove == null)
                throw new ArgumentNullException("frmRemove");

            lock (m_oLockRemove)
            {
                //Set the start point for the 1st toast in the series
                int nTotalHeights = 0;
                Rectangle rectScreen = Screen.GetWorkingArea(frmRemove);
                // Totals the heights of all listed toasts plus their gaps. An empty or missing
                // list returns without moving anything.
                if (m_arrToasts != null && m_arrToasts.Count >= 1)
                {
                    foreach (object objItem in m_arrToasts)
                    {
                        if (objItem is frmToastBase)
                            nTotalHeights += ((frmToastBase)objItem).Height + HEIGHT_BUFFER;
                    }
                }
                else
                    return;

                //Get the working area from the current toast if we can
                if (frmRemove.Disposing == false)
                    rectScreen = Screen.GetWorkingArea(frmRemove);
                //Else will use the primary workin area

                nTotalHeights = rectScreen.Height - nTotalHeights;

                //Traverse the toastes and give them there numbers back
                frmToastBase frmToast;
                // Tops are reassigned in list order, going down from the working-area height minus
                // the total, so the stack ends at the working-area bottom. Example: two 87 px
                // toasts in a 1040 px working area get tops 864 and 952.
                for (int i = 0; i < m_arrToasts.Count; i++)
                {
                    frmToast = (frmToastBase)frmToastBase.m_arrToasts[i];
                    frmToast.Top = nTotalHeights;
                    nTotalHeights += frmToast.Height + HEIGHT_BUFFER;
                }
            }
        }

        /// <summary>
        /// Stopping the timer keeps ticks from running against a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_tmrManager != null)
                    m_tmrManager.Stop();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_tmrManager = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.m_tmrManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tmrManager
            // 
            this.m_tmrManager.SynchronizingObject = this;
            this.m_tmrManager.Elapsed += new System.Timers.ElapsedEventHandler(this.m_tmrManager_Elapsed);
            // 
            // frmToastBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(177, 87);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ForeColor = System.Drawing.Color.Black;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmToastBase";
            ((System.ComponentModel.ISupportInitialize)(this.m_tmrManager)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
