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

				private const string InfoSplashNode = "INFOSPLASH";

		private bool ShowAgain
		{
			get
			{
				return m_ShowAgainCheckBox.Checked;
			}
		}


		private InfoSplashForm(string a_Caption, string a_URLString)
		{
			InitializeComponent();
			this.Text = a_Caption;
			this.wwwWebBrowser.Navigate(a_URLString);
		}

		private void wwwWebBrowser_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Links open in the user's own browser rather than a new browser window of this one.
			e.Cancel = true;
			if (this.wwwWebBrowser.StatusText.StartsWith("http", System.StringComparison.OrdinalIgnoreCase))
				System.Diagnostics.Process.Start(this.wwwWebBrowser.StatusText);
		}


		public static void ShowInfoSplash(SettingsManager a_SettingsManager, string a_EventKey)
		{
			// The page for an event is the user setting INFOSPLASH/<event>; it is shown until the user
			// clears "Show this again", which is kept as INFOSPLASH/<event>_SHOW.
			UserSettings l_Settings = a_SettingsManager != null ? a_SettingsManager.UserSettings : null;
			if (l_Settings == null)
				return;
			string l_URL = l_Settings.GetValue(InfoSplashNode, a_EventKey, "");
			if (l_URL.Length == 0 || l_Settings.GetValue(InfoSplashNode, a_EventKey + "_SHOW", "True") == "False")
				return;
			using (InfoSplashForm l_Form = new InfoSplashForm(a_EventKey, l_URL))
			{
				l_Form.ShowDialog();
				l_Settings.SetValue(InfoSplashNode, a_EventKey + "_SHOW", l_Form.ShowAgain.ToString());
				l_Settings.SaveSettings();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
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
			this.wwwWebBrowser = new System.Windows.Forms.WebBrowser();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_ShowAgainCheckBox = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.wwwWebBrowser.Dock = DockStyle.Fill;
			this.wwwWebBrowser.ScriptErrorsSuppressed = true;
			this.wwwWebBrowser.NewWindow += new CancelEventHandler(this.wwwWebBrowser_NewWindow);
			this.panel1.Dock = DockStyle.Bottom;
			this.panel1.Height = 32;
			this.panel1.Controls.Add(this.m_ShowAgainCheckBox);
			this.m_ShowAgainCheckBox.SetBounds(8, 6, 250, 20);
			this.m_ShowAgainCheckBox.Text = "Show this again";
			this.m_ShowAgainCheckBox.Checked = true;
			this.ClientSize = new System.Drawing.Size(600, 450);
			this.Controls.Add(this.wwwWebBrowser);
			this.Controls.Add(this.panel1);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Name = "InfoSplashForm";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
