using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Controls
{
    /// <summary>
    /// ListView preset for an explorer-style details list. The DefaultValue attributes below state
    /// the intended defaults, so the designer omits them.
    /// </summary>
    public class ExplorerListView : ListView
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExplorerListView()
            : base()
        {
        }

        [DefaultValue(true)]
        public bool FullRowSelect
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [DefaultValue(false)]
        public bool HideSelection
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [DefaultValue(true)]
        public bool MultiSelect
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        [DefaultValue(true)]
        public bool ShowItemToolTips
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        /// <summary>
        /// "new" hides ListView.View. Code that uses a base ListView reference bypasses this
        /// property and its Details default.
        /// </summary>
        [DefaultValue(View.Details)]
        public new View View
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return View.LargeIcon; }
            [MethodImpl(MethodImplOptions.NoInlining)] set { }
        }

        /// <summary>
        /// Runs every time the native handle is created, including when the handle is recreated.
        /// Any native styling applied here must therefore be safe to repeat.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHandleCreated(EventArgs e)
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnKeyDown(KeyEventArgs e)
        {

        }
    }
}
