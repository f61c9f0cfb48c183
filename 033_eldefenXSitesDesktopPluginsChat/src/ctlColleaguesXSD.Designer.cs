using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
	public class ctlColleaguesXSD : ctlColleaguesPassport
	{
		private System.ComponentModel.IContainer components;

        //========================================================================
        // ctlColleaguesXSD
        //
        // This method handles the constructor.
        // Parameters:
        //		
        // Return Value:
        //		
        // Member Variables:
        //
		public ctlColleaguesXSD()
		{
		
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		//========================================================================
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		//========================================================================
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		//========================================================================
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		//========================================================================
		private void InitializeComponent()
		{
        }
		#endregion
	}
}
