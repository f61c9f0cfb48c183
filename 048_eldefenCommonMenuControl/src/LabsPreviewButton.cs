/*
 * A PictureBox subclass whose constructor and whose mouse enter, leave, down and up, size-change
 * and location-change hooks all have empty bodies. None of them calls the base method, so the
 * matching events such as MouseEnter and SizeChanged are not raised to subscribers.
 */
using System;
using System.Windows.Forms;

namespace eldefen.Common.MenuControl
{
    public class LabsPreviewButton : PictureBox
    {
        #region Constructor

        public LabsPreviewButton()
        {
        }

        #endregion //Constructor

        #region Label Events

        protected override void OnMouseEnter(EventArgs e)
        {
        }

        protected override void OnMouseLeave(EventArgs e)
        {
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
        }

        protected override void OnSizeChanged(EventArgs e)
        {
        }

        protected override void OnLocationChanged(EventArgs e)
        {
        }

        #endregion //Label Events
    }
}
