using System.Windows.Forms;

using eldefen.WinTOTAL.Controls;

namespace eldefen.WinTOTAL.Controls
{
	/// <summary>
	/// Hidden form whose only job is to own a window handle and hand its messages to a
	/// DriveDetector.
	/// </summary>
	internal class DetectorForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private DriveDetector mDetector;

		/// <summary>
		/// detector must not be null, because WndProc calls it for every message.
		/// </summary>
		public DetectorForm ( DriveDetector detector )
		{
			this.Load += new System.EventHandler ( this.Load_Form );
			this.Activated += new System.EventHandler ( this.Form_Activated );
			InitializeComponent();

			//Update the local instance of the detector
			mDetector = detector;
		}

		private void Load_Form ( object sender, System.EventArgs e )
		{
		}

		private void Form_Activated ( object sender, System.EventArgs e )
		{
			//Locate the form off the screen
			Hide();
			// Each activation hides the form and parks it off screen at 50 by 50; the handle stays
			// alive to receive messages.
			this.Location = new System.Drawing.Point ( -100, -100 );
			this.Width = 50;
			this.Height = 50;
		}

		protected override void WndProc ( ref Message m )
		{
			//Pass all messages to the detector, we must also call the
			//base-class function so that the default Window message
			//processing can still occur
			mDetector.WndProc ( ref m );
			// The detector sees each message before default processing.
			base.WndProc ( ref m );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent ()
		{
			this.label1 = new System.Windows.Forms.Label ();
			this.SuspendLayout ();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point ( 56, 104 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size ( 120, 23 );
			this.label1.TabIndex = 0;
			this.label1.Text = "USB Driver Detector";
			// 
			// DetectorForm
			// 
			this.ClientSize = new System.Drawing.Size ( 225, 262 );
			this.Controls.Add ( this.label1 );
			this.Name = "DetectorForm";
			this.ResumeLayout ( false );

		}
		#endregion
	}

	/// <summary>
	/// Event arguments class for the DriveDetector class
	/// </summary>
	public class DriveDetectorEventArgs : System.EventArgs
	{
		public bool Cancel;
		public string Drive;
		public bool HookQueryRemove;
	}
}
