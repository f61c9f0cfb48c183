using System;
using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace Mercury.Library.Classes
{
    /// <summary>
    /// The sign-in of a Mercury program (Program.RunApplication): the Mercury user name and password,
    /// filled in from the user's settings (UserLogin, Password). Sign In checks them with the Mercury
    /// service; a user it knows is kept in the settings and handed on as Parameters. Closing or
    /// Cancel leaves Cancelled set.
    /// </summary>
    public class Startup : Form
    {
        private readonly SettingsManager m_settings;
        private readonly TextBox txtUserName = new TextBox { Name = "txtUserName", Left = 110, Top = 20, Width = 200 };
        private readonly TextBox txtPassword = new TextBox { Name = "txtPassword", Left = 110, Top = 50, Width = 200, UseSystemPasswordChar = true };
        private readonly Label lblMessage = new Label { Name = "lblMessage", Left = 12, Top = 80, Width = 300, ForeColor = Color.DarkRed };
        private readonly Button btnSignIn = new Button { Name = "btnSignIn", Text = "Sign In", Left = 154, Top = 108, Width = 75 };
        private readonly Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Left = 235, Top = 108, Width = 75, DialogResult = DialogResult.Cancel };

        public Startup(string strProduct, string strPlatform, SettingsManager settings)
        {
            m_settings = settings;
            Text = "Mercury " + strProduct + " - Sign In";
            Name = "Startup";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(324, 144);
            Controls.Add(new Label { Text = "User name:", Left = 12, Top = 23, Width = 95 });
            Controls.Add(new Label { Text = "Password:", Left = 12, Top = 53, Width = 95 });
            Controls.AddRange(new Control[] { txtUserName, txtPassword, lblMessage, btnSignIn, btnCancel });
            AcceptButton = btnSignIn;
            CancelButton = btnCancel;
            txtUserName.Text = settings.GetUserSetting("UserLogin") ?? "";
            txtPassword.Text = settings.GetUserSetting("Password") ?? "";
            btnSignIn.Click += btnSignIn_Click;
        }

        /// <summary>True unless a user was signed in.</summary>
        public bool Cancelled { get; private set; } = true;

        /// <summary>The signed-in Mercury user; null until one is.</summary>
        public MercUser Parameters { get; private set; }

        private void btnSignIn_Click(object sender, EventArgs e)
        {
            MercUser user = MercuryMessage.SignIn(txtUserName.Text, txtPassword.Text, out string strError);
            if (user == null)
            {
                lblMessage.Text = strError;
                return;
            }
            m_settings.UserSettings.SetValue("UserLogin", txtUserName.Text);
            m_settings.UserSettings.SetValue("Password", txtPassword.Text);
            Parameters = user;
            Cancelled = false;
            DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// The Mercury sign-in checks of a program's start: the user with the Mercury service, then the
    /// licence agreement (EulaDialog), which the user must have accepted.
    /// </summary>
    public class MercuryMessage
    {
        /// <summary>The Mercury user of that name and password; null (with the service's reason) when refused.</summary>
        public static MercUser SignIn(string strUserName, string strPassword, out string strError)
        {
            strError = null;
            try
            {
                MercuryDesktopSvc.MercUserReturn ret = WebServiceUtils.GetMercuryService().GetUser(strUserName, strPassword);
                if (ret != null && ret.Successful && ret.User != null)
                {
                    ret.User.UserName = strUserName;
                    ret.User.Password = strPassword;
                    return ret.User;
                }
                strError = ret == null || String.IsNullOrEmpty(ret.ErrorMessage) ? "The user name or password is not known." : ret.ErrorMessage;
            }
            catch (Exception ex)
            {
                strError = ex.Message;
            }
            return null;
        }

        /// <summary>True when the user signs in and the licence agreement is accepted; false otherwise.</summary>
        public bool GetLogin(string strUserName, string strPassword, SettingsManager settings)
        {
            MercUser user = SignIn(strUserName, strPassword, out string strError);
            if (user == null)
            {
                Logger.LogError(strError, "MercuryMessage.GetLogin");
                return false;
            }
            return Controls.EulaDialog.CheckEula(user);
        }
    }
}
