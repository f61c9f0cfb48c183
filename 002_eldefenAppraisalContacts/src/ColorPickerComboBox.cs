/*
 * Shows a fixed set of ink colours in a drop-down that draws each item, a Color, as a swatch
 * beside its name. Every change of selection, by the user or through SelectedColor, passes through
 * OnSelectedIndexChanged. That method keeps m_clrSelected and raises SelectedColorChanged only
 * when the colour really changes. While AllowSelectColor is off, it moves the selection back to
 * m_clrSelected instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Appraisal.Contacts
{
    /// <summary>
    /// The colour chosen in a ColorPickerComboBox.
    /// </summary>
    public class ColorEventArgs : EventArgs
    {
        private readonly Color m_clr;

        public ColorEventArgs(Color clr)
        {
            m_clr = clr;
        }

        public Color Color
        {
            get { return m_clr; }
        }
    }

    /// <summary>
    /// A drop-down of ink colours for signatures and seals, each item drawn as a swatch with its name;
    /// choosing one raises SelectedColorChanged. With AllowSelectColor off the choice is locked.
    /// </summary>
    public partial class ColorPickerComboBox : ComboBox
    {
        /// <summary>
        /// These are listed at construction in this order, so their positions are the item indexes
        /// until SelectedColor appends another colour.
        /// </summary>
        private static readonly Color[] s_aColors =
        {
            Color.Black, Color.DarkBlue, Color.Blue, Color.Navy, Color.DarkGreen, Color.DarkRed, Color.Maroon, Color.Purple, Color.DimGray
        };

        private bool m_bAllowSelectColor = true;
        private Color m_clrSelected = Color.Black;

        public event SelectedColorChangedEventHandler SelectedColorChanged;

        public ColorPickerComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            // OwnerDrawFixed is what makes the list call OnDrawItem; without it the items would
            // show only as text.
            DrawMode = DrawMode.OwnerDrawFixed;
            foreach (Color clr in s_aColors)
                Items.Add(clr);
        }

        public bool AllowSelectColor
        {
            get { return m_bAllowSelectColor; }
            set { m_bAllowSelectColor = value; }
        }

        public Color SelectedColor
        {
            get { return m_clrSelected; }
            set
            {
                // A colour not yet listed is appended first, so SelectedIndex always gets a valid
                // index; for example Color.Teal becomes item 9.
                int n = Items.IndexOf(value);
                if (n < 0)
                    n = Items.Add(value);
                SelectedIndex = n;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex < 0)
                return;
            Color clr = (Color)Items[SelectedIndex];
            if (!m_bAllowSelectColor)
            {
                // Locked: go back to the colour chosen before.
                int n = Items.IndexOf(m_clrSelected);
                // Setting SelectedIndex here runs this method again; on that pass n equals
                // SelectedIndex, so it returns without another change.
                if (n != SelectedIndex && n >= 0)
                    SelectedIndex = n;
                return;
            }
            // Choosing the colour already held raises no event.
            if (clr == m_clrSelected)
                return;
            m_clrSelected = clr;
            if (SelectedColorChanged != null)
                SelectedColorChanged(this, new ColorEventArgs(clr));
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                Color clr = (Color)Items[e.Index];
                // The swatch is 24 pixels wide and inset 2 pixels from the item's left, top and
                // bottom edges; the name starts 4 pixels to its right.
                Rectangle rcSwatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 24, e.Bounds.Height - 4);
                using (Brush br = new SolidBrush(clr))
                    e.Graphics.FillRectangle(br, rcSwatch);
                e.Graphics.DrawRectangle(Pens.Gray, rcSwatch);
                TextRenderer.DrawText(e.Graphics, clr.Name, Font, new Point(rcSwatch.Right + 4, e.Bounds.Top + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }
    }
}
