using System.Windows.Forms;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Start-up helpers the library's own dialogs use to look and behave like the application.
    /// </summary>
    internal static class MainStartup
    {
        /// <summary>
        /// Gives a form without a caption the application's caption and the application's icon.
        /// </summary>
        public static void SetAppStyle(Form form, string defaultCaption)
        {
            if (string.IsNullOrEmpty(form.Text))
                form.Text = defaultCaption;
            if (form.Owner != null && form.Owner.Icon != null)
                form.Icon = form.Owner.Icon;
        }

        /// <summary>
        /// Adds the standard keyboard handling of a dialog: Escape closes it as Cancel.
        /// </summary>
        public static void AddStandardControls(ref Form form)
        {
            Form dialog = form;
            dialog.KeyPreview = true;
            dialog.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    dialog.DialogResult = DialogResult.Cancel;
                    dialog.Close();
                }
            };
        }
    }
}
