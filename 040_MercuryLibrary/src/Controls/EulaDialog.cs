/*
 * Shows a pending license agreement from the Mercury web service and records the user's
 * acceptance. CheckEula asks the service for the agreement; an empty agreement means nothing is
 * pending, so it returns true at once. Otherwise it builds the dialog, shows it modally, and on I
 * Agree asks the service to accept the latest version. Each failure is logged and returns false,
 * and the first two failure points also show a message box.
 */
#region

using System;
using System.Diagnostics.Contracts;
using System.Windows.Forms;
using eldefen.Common;
using eldefen.Common.Imaging;
using eldefen.Common.Controls;
using eldefen.Common.Controls.Classes;
using Mercury.Library.Classes;
using Mercury.Library.MercuryDesktopSvc;
using String = System.String;

#endregion

namespace Mercury.Library.Controls
{
    public class EulaDialog : MercuryForm
    {
        #region Constants

        private const int MercuryDesktopLicenseId = 1;

        #endregion

        #region Fields

        private System.ComponentModel.IContainer components;
        private HeaderPanel headerPanel1;
        private PictureBox pbLogo;
        private GlassButton btnAgree;
        private GlassButton btnCancel;
        private RichTextBox rtbEula;

        #endregion

        #region Constructors

        public EulaDialog(string strLicenseAgreement = null)
        {
            InitializeComponent();

            // TrimStart lets leading whitespace come before the RTF header, so "  {\rtf1..." loads
            // as RTF while "Terms..." loads as plain text. A null argument takes the else branch
            // and shows an empty box.
            if (strLicenseAgreement != null && strLicenseAgreement.TrimStart().StartsWith(@"{\rtf"))
                rtbEula.Rtf = strLicenseAgreement;
            else
                rtbEula.Text = strLicenseAgreement ?? String.Empty;

			rtbEula.Select(0, 0); //--remove initially highlighted text
        	RtfKeywordSynonymConverter.ConvertRtfKeywordsToSynonyms(rtbEula);
            
            // Keeps the agreement above other windows while it waits for an answer.
            TopMost = true;
        }

        private static LicenseAgreementReturn GetLicenseAgreement (MercuryDesktopSvc.Mercury svc, MercUser mercUser, bool bAlwaysIncludeContent)
        {
            Contract.Requires(svc != null);
            Contract.Requires(mercUser != null);

            // The user's stored name and password go with every request. CheckEula passes false
            // for the content flag.
            var myReturn = svc.GetLicenseAgreement(mercUser.UserName, mercUser.Password, bAlwaysIncludeContent);
            Contract.Assume(myReturn != null);
			return myReturn;
        }

        /// <summary>
        /// Returns true when no agreement is pending or the user pressed I Agree and the service recorded
        /// the acceptance. Returns false on
        /// Cancel, on closing the dialog, and on any failure, which callers treat as locked.
        /// </summary>
        public static bool CheckEula(MercUser mercUser)
        {
            Contract.Requires(mercUser != null);

            LicenseAgreementReturn myReturn;
            //Throws and catches here.
            try
            {
                var svc = WebServiceUtils.GetMercuryService();
                Contract.Assume(svc != null);

				myReturn = GetLicenseAgreement(svc, mercUser, false);
                Contract.Assume(myReturn != null);
            }
            catch (Exception exc)
            {
                Contract.Assume(exc != null);
                Contract.Assume(exc.Message != null);
                LogUtils.ErrorLog.Log(exc.Message);
                MessageBox.Show(exc.Message, Vocabulary.Lookup("SYS_0004", "Software Is Locked"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

			Contract.Assume(myReturn != null);
            // A null or empty agreement means nothing is waiting for acceptance, so no dialog is
            // built.
            var bReturn = String.IsNullOrEmpty(myReturn.LicenseAgreement);
            if (bReturn)
                return true;

            EulaDialog dlg;
            try
            {
                dlg = new EulaDialog(myReturn.LicenseAgreement);
                Contract.Assume(dlg != null);
            }
            catch (Exception exc)
            {
                Contract.Assume(exc != null);
                Contract.Assume(exc.Message != null);
                LogUtils.ErrorLog.Log(exc.Message);
                MessageBox.Show(exc.Message, Vocabulary.Lookup("SYS_0004", "Software Is Locked"),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        	try
            {
                // I Agree carries DialogResult.OK from InitializeComponent, so it closes the form
                // with OK. Cancel or closing the window gives another result.
                dlg.ShowDialog();
                Contract.Assume(dlg.DialogResult != null);
                if (dlg.DialogResult != DialogResult.OK)
                    return false;

                // The acceptance of the version shown is recorded with the service; the software
                // stays locked unless the service records it.
                var acceptReturn = WebServiceUtils.GetMercuryService().AcceptLicenseAgreement(mercUser.UserName, mercUser.Password, myReturn.LatestVersion);
                // A null reply counts as a failure, the same as Successful being false.
                return acceptReturn != null && acceptReturn.Successful;
            }
            catch (Exception exc)
            {
                // Failures while showing or accepting are only logged, with no message box, unlike
                // the two earlier catches.
                LogUtils.ErrorLog.Log(exc.Message);
                return false;
            }
            finally
            {
                // Runs on every path once the dialog exists, including the early return on Cancel.
                dlg.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose. Setting the field to
            // null keeps a second call from disposing them again.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Docking follows the reverse of the add order. headerPanel1 takes the top first,
        /// btnCancel then btnAgree stack at the bottom, and rtbEula fills what is left. Enter
        /// triggers I Agree and Escape triggers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            headerPanel1 = new HeaderPanel();
            pbLogo = new PictureBox();
            btnAgree = new GlassButton();
            btnCancel = new GlassButton();
            rtbEula = new RichTextBox();
            ((System.ComponentModel.ISupportInitialize)pbLogo).BeginInit();
            SuspendLayout();

            headerPanel1.Name = "headerPanel1";
            headerPanel1.Dock = DockStyle.Top;
            headerPanel1.Height = headerPanel1.HeaderHeight;

            pbLogo.Name = "pbLogo";
            pbLogo.SizeMode = PictureBoxSizeMode.Zoom;

            rtbEula.Name = "rtbEula";
            rtbEula.ReadOnly = true;
            rtbEula.Dock = DockStyle.Fill;

            btnAgree.Name = "btnAgree";
            btnAgree.Text = "I Agree";
            btnAgree.DialogResult = DialogResult.OK;
            btnAgree.Dock = DockStyle.Bottom;

            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Dock = DockStyle.Bottom;

            Controls.Add(rtbEula);
            Controls.Add(btnAgree);
            Controls.Add(btnCancel);
            Controls.Add(pbLogo);
            Controls.Add(headerPanel1);
            AcceptButton = btnAgree;
            CancelButton = btnCancel;
            Name = "EulaDialog";
            Text = "End User License Agreement";

            ((System.ComponentModel.ISupportInitialize)pbLogo).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
