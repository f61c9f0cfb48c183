/*
 * A small notice window, built on frmToastBase, that shows a bold "Notice" caption and a fixed
 * message about posted loan-application changes. The designer method lays out both labels, and the
 * constructor then sets the background to stretch. Only a click on the message label reaches
 * ToastClicked subscribers.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using eldefen.XSitesDesktop.Common;

#endregion


namespace eldefen.XSitesDesktop.Plugins.Chat
{
	/// <summary>
	/// Summary description for frmLoanAppToast.
	/// </summary>
	public class frmLoanAppToast
		: frmToastBase
	{
		#region Fields (2)

		private IContainer components;
		private Label lblName;
		private Label lblText;
		/// <summary>
		/// This override has its own subscriber list, and lblText_Click raises it.
		/// </summary>
		public override event ToastClickedDelegate ToastClicked;

		#endregion Fields 

		#region Methods (3)


		// Private Methods (2) 

		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "components")]
		protected override void Dispose(bool disposing)
		{
			// The designer's component container is released only on an explicit dispose, while
			// the base call runs in both cases.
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
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      this.lblName = new System.Windows.Forms.Label();
      this.lblText = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblName
      // 
      this.lblName.BackColor = System.Drawing.Color.Transparent;
      this.lblName.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblName.ForeColor = System.Drawing.Color.DarkGreen;
      this.lblName.Location = new System.Drawing.Point(8, 96);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(176, 20);
      this.lblName.TabIndex = 4;
      this.lblName.Text = "Notice";
      // 
      // lblText
      // 
      this.lblText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblText.ForeColor = System.Drawing.Color.DarkGreen;
      this.lblText.Location = new System.Drawing.Point(8, 133);
      this.lblText.Name = "lblText";
      this.lblText.Size = new System.Drawing.Size(171, 56);
      this.lblText.TabIndex = 10;
      this.lblText.Text = "Your request changes have been posted.  This loan application may be deleted at a later date.";
      this.lblText.Click += new System.EventHandler(this.lblText_Click);
      // 
      // frmLoanAppToast
      // 
      this.ClientSize = new System.Drawing.Size(192, 192);
      this.Controls.Add(this.lblText);
      this.Controls.Add(this.lblName);
      this.Name = "frmLoanAppToast";
      this.Text = "Loan Application Requested";
      this.Controls.SetChildIndex(this.lblName, 0);
      this.Controls.SetChildIndex(this.lblText, 0);
      this.ResumeLayout(false);

		}


		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "lblText")]
		private void lblText_Click( object sender, EventArgs e )
		{
			// The toast, not the clicked label, is passed as sender, and with no subscribers the
			// click does nothing.
			if ( ToastClicked != null )
				ToastClicked( this, e );
		}

		#endregion


		#endregion Methods 

    #region Constructors (1) 

    public frmLoanAppToast()
    {
      //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		  BackgroundImageLayout = ImageLayout.Stretch;
		}

    #endregion Constructors 
	}
}
