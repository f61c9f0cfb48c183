/*
 * Default colours and one font for the panel frames, created once when the class is first used.
 * The Font is a single shared instance, so disposing it would affect every user of this field.
 */
using System.Drawing;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// Default colours and fonts of the panel frames (HeaderPanel and its kin).
    /// </summary>
    public static class FormSkin
    {
        public static readonly Color HeaderBackColor = Color.FromArgb(82, 122, 229);
        public static readonly Color HeaderForeColor = Color.White;
        /// <summary>
        /// The four-argument FromArgb takes alpha first, so both border colours are partly
        /// transparent.
        /// </summary>
        public static readonly Color HeaderInnerBorderColor = Color.FromArgb(200, 255, 255, 255);
        public static readonly Color HeaderOutterBorderColor = Color.FromArgb(220, 100, 100, 100);
        public static readonly Color ShadowColor = Color.Gray;
        public static readonly Color HeaderParentBackColor = SystemColors.Control;
        public static readonly Font FormPanelTextSecondaryFont = new Font("Tahoma", 9F, FontStyle.Bold);
    }
}
