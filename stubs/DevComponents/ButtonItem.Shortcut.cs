// Stand-in for DevComponents.DotNetBar.ButtonItem (commercial, not served): text colour and keyboard shortcut.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public partial class ButtonItem
    {
        public Color TextColor { get; set; }

        /// <summary>The item's keyboard shortcut.</summary>
        public eShortcut Shortcut { get; set; }
    }

    public enum eShortcut { None, CtrlO, CtrlP, AltF4 }
}
