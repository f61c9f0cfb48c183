using System.Drawing;
using System.Windows.Forms;

namespace eldefen.Common.Library
{
    /// <summary>
    /// Borderless dark window laid over an owner form while it is busy; a CurtainAnimation drives
    /// it from Begin through each step to End.
    /// </summary>
    public class CurtainForm : Form
    {
        public CurtainForm(Form owner)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            Opacity = 0;
            if (owner != null)
            {
                Owner = owner;
                Bounds = owner.Bounds;
            }
        }

        internal void Run(CurtainAnimation animation, int totalSteps)
        {
            animation.Begin(this);
            for (int step = 1; step <= totalSteps; step++)
            {
                animation.Animate(this, step, totalSteps);
                Application.DoEvents();
            }
            animation.End(this);
        }
    }
}
