/*
 * Draws the drop-down arrow button shown beside a combo-box field, with DrawToScreen turned off.
 * It reuses ButtonCommand's state-based image choice but supplies its three default pictures from
 * embedded resources, each loaded lazily on first use. Visibility, position and text members are
 * hidden behind constant values, and ParentField links the button to the field it belongs to.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;

using eldefen.Common.Library;


namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The Legacy has buttons for drop-down on all combo boxes.  This class is for drawing these buttons
    /// </summary>
    public class ComboBoxButtonCommand : ButtonCommand
    {
        #region Constructors and Destructors

        private BaseFieldCommand m_ParentField;

        /// <summary>
        /// Passes null to the base constructor and keeps the page in m_Page instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ComboBoxButtonCommand(PageCommand page)
            : base(null)
        {
            m_Page = page;

            //override in the constructor here.  we don't want this to show up on screen; we don't handle clicks either,
            //this is only for printing
            this.DrawToScreen = false;


            // Each Lazy defers reading its resource bitmap until the matching Default property
            // first asks for it.
            m_ImageNormal = new eldefen.Common.Library.Lazy<Bitmap>(() => ReportLibrary.Properties.Resources.btn_combobox_open_normal);
            m_ImageMouseDown = new eldefen.Common.Library.Lazy<Bitmap>(() => ReportLibrary.Properties.Resources.btn_combobox_open_pressed);
            m_ImageMouseOver = new eldefen.Common.Library.Lazy<Bitmap>(() => ReportLibrary.Properties.Resources.btn_combobox_open_hover);
        }
        #endregion

        #region Public Properties & Events
        protected internal override Bitmap DefaultImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The null checks make the Default properties return null if they are read while a
                // lazy field is still unassigned.
                return m_ImageNormal != null ? m_ImageNormal.Value : null;
            }
        }

        protected internal override Bitmap DefaultImageDown
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_ImageMouseDown != null ? m_ImageMouseDown.Value : null;
            }
        }

        protected internal override Bitmap DefaultImageOver
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return m_ImageMouseOver != null ? m_ImageMouseOver.Value : null;
            }
        }

        /// <summary>
        /// which field does this combo-box button belong to
        /// </summary>
        public BaseFieldCommand ParentField
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_ParentField; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_ParentField = value; }
        }

        /// <summary>
        /// These members are declared with new, so their constant values apply only through a
        /// ComboBoxButtonCommand reference. Code holding the object as a ButtonCommand or a base
        /// type reaches the inherited Visible, Left and Top instead. The setters discard their
        /// values.
        /// </summary>
        public new bool Visible
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return false;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public new double Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0d;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        public new double Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0d;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Returns null rather than any description of the button.
            return null;
        }

        private eldefen.Common.Library.Lazy<Bitmap> m_ImageMouseDown;
        private eldefen.Common.Library.Lazy<Bitmap> m_ImageMouseOver;
        private eldefen.Common.Library.Lazy<Bitmap> m_ImageNormal;
        #endregion
    }
}
