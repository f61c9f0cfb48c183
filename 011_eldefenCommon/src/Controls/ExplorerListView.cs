/*
 * A ListView preset to a details view with full-row, multiple selection and item tooltips. It is
 * drawn with the Windows Explorer theme once its window exists, and Ctrl+A selects all items. The
 * constructor sets the base properties, and the re-declared properties only pass through to them
 * while giving the designer matching default values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace eldefen.Common.Controls
{
    public class ExplorerListView : ListView
    {
        [DllImport("uxtheme.dll", CharSet = CharSet.Unicode)]
        private static extern int SetWindowTheme(IntPtr hWnd, string pszSubAppName, string pszSubIdList);

        public ExplorerListView()
            : base()
        {
            base.FullRowSelect = true;
            base.HideSelection = false;
            base.MultiSelect = true;
            base.ShowItemToolTips = true;
            base.View = View.Details;
        }

        /// <summary>
        /// DefaultValue matches what the constructor sets, so the designer writes this property out
        /// only when it is changed; the same holds for the four properties below.
        /// </summary>
        [DefaultValue(true)]
        public new bool FullRowSelect
        {
            get { return base.FullRowSelect; }
            set { base.FullRowSelect = value; }
        }

        [DefaultValue(false)]
        public new bool HideSelection
        {
            get { return base.HideSelection; }
            set { base.HideSelection = value; }
        }

        [DefaultValue(true)]
        public new bool MultiSelect
        {
            get { return base.MultiSelect; }
            set { base.MultiSelect = value; }
        }

        [DefaultValue(true)]
        public new bool ShowItemToolTips
        {
            get { return base.ShowItemToolTips; }
            set { base.ShowItemToolTips = value; }
        }

        [DefaultValue(View.Details)]
        public new View View
        {
            get { return base.View; }
            set { base.View = value; }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The explorer theme (hot-tracked, rounded selection) exists only on Windows.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // This runs after base.OnHandleCreated because the theme needs the window handle;
                // a recreated handle passes through here again and is themed anew.
                SetWindowTheme(this.Handle, "explorer", null);
            }
        }

        /// <summary>
        /// Ctrl+A selects every item when several may be selected.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control && this.MultiSelect)
            {
                // BeginUpdate and EndUpdate hold back redrawing, so a long list repaints once
                // rather than once per selected item.
                this.BeginUpdate();
                foreach (ListViewItem item in this.Items)
                {
                    item.Selected = true;
                }
                this.EndUpdate();
                // The key is marked handled only after base.OnKeyDown has already raised KeyDown
                // to subscribers.
                e.Handled = true;
            }
        }
    }
}
