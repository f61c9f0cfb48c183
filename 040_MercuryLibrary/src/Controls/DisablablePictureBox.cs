/*
 * Declares a PictureBox subclass whose OnPaint override is empty and skips base.OnPaint, so the
 * control draws nothing itself.
 */
using System.Windows.Forms;

namespace Mercury.Library.Controls
{
    public class DisablablePictureBox : PictureBox
    {
        protected override void OnPaint(PaintEventArgs pe)
        {
        }

        public DisablablePictureBox()
        {
        }
    }
}
