#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;
using eldefen.Common.Controls;

#endregion

namespace eldefen.Common.Library.Content
{
	/// <summary>
	/// Summary description for InfoSplashForm.
	/// </summary>
	public class InfoSplashForm : EldefenForm
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.WebBrowser wwwWebBrowser;
		private System.Windows.Forms.CheckBox m_ShowAgainCheckBox;
		private System.Windows.Forms.Panel panel1;

		private bool ShowAgain
		{
			get
			{
				return false;
			}
		}


		private InfoSplashForm(string a_Caption, string a_URLString)
		{
		}

		private void wwwWebBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}


		public static void ShowInfoSplash(SettingsManager a_SettingsManager, string a_EventKey)
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		}


		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}

		#endregion
	}
}
