/*
 * Shows a fixed-size dialog whose two text boxes start with the settings object's folders. Only a
 * click on OK writes their text back into that same object and then raises ReloadEvent, so the
 * owner can reload with the new folders. Cancel leaves the settings unchanged.
 */
using System;
using System.Windows.Forms;
using eldefen.Common.PluginLib;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.LoanApps
{
	/// <summary>
	/// The plug-in's setup dialog: the folder downloaded loan applications are taken from and
	/// the folder they are exported to on their own. OK saves them and asks for a reload.
	/// </summary>
	internal class frmSetup : Form
	{
		public delegate void ReloadDelegate();
		public delegate void ShowUpgradeDelegate(frmUpgrade.Source src);
		public event ReloadDelegate ReloadEvent;
		public event ShowUpgradeDelegate ShowUpgradeEvent;

		private readonly clsSettings m_oSettings;
		private readonly TextBox txtDownloadFolder = new TextBox();
		private readonly TextBox txtAutoExportFolder = new TextBox();

		public frmSetup(clsController oController, clsSettings oSettings, IShell oShell)
		{
			m_oSettings = oSettings;
			Text = "Loan Applications Setup";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new System.Drawing.Size(360, 130);

			Controls.Add(new Label { Text = "Download folder", Location = new System.Drawing.Point(8, 12), AutoSize = true });
			txtDownloadFolder.SetBounds(130, 8, 220, 20);
			txtDownloadFolder.Text = oSettings.DownloadFolder;
			Controls.Add(txtDownloadFolder);
			Controls.Add(new Label { Text = "Auto export folder", Location = new System.Drawing.Point(8, 42), AutoSize = true });
			txtAutoExportFolder.SetBounds(130, 38, 220, 20);
			txtAutoExportFolder.Text = oSettings.AutoExportFolder;
			Controls.Add(txtAutoExportFolder);

			// Because the button has a DialogResult, a modal ShowDialog closes with OK after the
			// Click handler has run, so btnOK_Click needs no Close call.
			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
			btnOK.SetBounds(194, 90, 75, 25);
			btnOK.Click += new EventHandler(btnOK_Click);
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			btnCancel.SetBounds(275, 90, 75, 25);
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			// Enter triggers OK and Esc triggers Cancel.
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The text is stored exactly as typed; an empty box stores an empty string.
			m_oSettings.DownloadFolder = txtDownloadFolder.Text;
			m_oSettings.AutoExportFolder = txtAutoExportFolder.Text;
			// The event is raised after both settings are set, so a handler already sees the new
			// folders.
			if (ReloadEvent != null)
				ReloadEvent();
		}
	}
}
