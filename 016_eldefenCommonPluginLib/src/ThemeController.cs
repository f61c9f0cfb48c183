using System.Drawing;
using System.Windows.Forms;

// The desktop theme that plug-in dialogs (033 Chat) apply on load.
namespace eldefen.Common.PluginLib
{
    /// <summary>The colours of a desktop theme.</summary>
    public class Theme
    {
        public Color BackColor = SystemColors.Control;
        public Color ForeColor = SystemColors.ControlText;
    }

    public static class ThemeController
    {
        private static readonly Theme s_oDefault = new Theme();

        /// <summary>The theme in use (the desktop's default colours).</summary>
        public static Theme CurrentTheme
        {
            get { return s_oDefault; }
        }
    }
}

namespace eldefen.XSitesDesktop.Plugins.Chat
{
    public static class ThemeExtensions
    {
        /// <summary>Gives the form the theme's colours.</summary>
        public static void ApplyTheme(this Form frm, eldefen.Common.PluginLib.Theme oTheme)
        {
            frm.BackColor = oTheme.BackColor;
            frm.ForeColor = oTheme.ForeColor;
        }
    }
}
