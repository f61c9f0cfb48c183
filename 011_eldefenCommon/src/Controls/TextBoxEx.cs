/*
 * A TextBox that keeps a colour, width and ButtonBorderStyle for each of its four borders, and
 * repaints when one of them changes. Each setter compares the new value with the stored one first,
 * so assigning the same value again causes no redraw. Only the bottom width is clamped: negative
 * values are stored as 0. The constructor switches the box to user painting with double buffering,
 * and OnPaint passes straight to the base painting.
 */
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;


namespace eldefen.Common.Controls
{
    public class TextBoxEx : TextBox
    {
        private System.ComponentModel.IContainer components = null;
        Color moBorderLeftColor;
        int moBorderLeftSize;
        ButtonBorderStyle moBorderLeftStyle;
        Color moBorderTopColor;
        int moBorderTopSize;
        ButtonBorderStyle moBorderTopStyle;
        Color moBorderRightColor;
        int moBorderRightSize;
        ButtonBorderStyle moBorderRightStyle;
        Color moBorderBottomColor;
        int moBorderBottomSize;
        ButtonBorderStyle moBorderBottomStyle;

        /// <summary>
        /// OptimizedDoubleBuffer paints into an off-screen buffer before showing it, which cuts
        /// flicker. UserPaint makes the control paint itself through OnPaint instead of leaving
        /// that to the operating system.
        /// </summary>
        public TextBoxEx()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Invalidate runs only on a real change, so reassigning the current colour costs no
        /// repaint; every border setter here follows the same pattern.
        /// </summary>
        public Color BorderLeftColor
        {
            set
            {
                if (moBorderLeftColor != value)
                {
                    moBorderLeftColor = value;
                    Invalidate();
                }
            }
            get { return moBorderLeftColor; }
        }

        /// <summary>
        /// Unlike BorderBottomSize, a negative left width is stored as given; the top and right
        /// widths behave the same way.
        /// </summary>
        public int BorderLeftSize
        {
            set
            {
                if (moBorderLeftSize != value)
                {
                    moBorderLeftSize = value;
                    Invalidate();
                }
            }
            get { return moBorderLeftSize; }
        }

        public ButtonBorderStyle BorderLeftStyle
        {
            set
            {
                if (moBorderLeftStyle != value)
                {
                    moBorderLeftStyle = value;
                    Invalidate();
                }
            }
            get { return moBorderLeftStyle; }
        }

        public Color BorderTopColor
        {
            set
            {
                if (moBorderTopColor != value)
                {
                    moBorderTopColor = value;
                    Invalidate();
                }
            }
            get { return moBorderTopColor; }
        }

        public int BorderTopSize
        {
            set
            {
                if (moBorderTopSize != value)
                {
                    moBorderTopSize = value;
                    Invalidate();
                }
            }
            get { return moBorderTopSize; }
        }

        public ButtonBorderStyle BorderTopStyle
        {
            set
            {
                if (moBorderTopStyle != value)
                {
                    moBorderTopStyle = value;
                    Invalidate();
                }
            }
            get { return moBorderTopStyle; }
        }

        public Color BorderRightColor
        {
            set
            {
                if (moBorderRightColor != value)
                {
                    moBorderRightColor = value;
                    Invalidate();
                }
            }
            get { return moBorderRightColor; }
        }

        public int BorderRightSize
        {
            set
            {
                if (moBorderRightSize != value)
                {
                    moBorderRightSize = value;
                    Invalidate();
                }
            }
            get { return moBorderRightSize; }
        }

        public ButtonBorderStyle BorderRightStyle
        {
            set
            {
                if (moBorderRightStyle != value)
                {
                    moBorderRightStyle = value;
                    Invalidate();
                }
            }
            get { return moBorderRightStyle; }
        }

        public Color BorderBottomColor
        {
            set
            {
                if (moBorderBottomColor != value)
                {
                    moBorderBottomColor = value;
                    Invalidate();
                }
            }
            get { return moBorderBottomColor; }
        }

        public int BorderBottomSize
        {
            set
            {
                if (moBorderBottomSize != value)
                {
                    // Negative widths are stored as 0. Example: with 0 stored, setting -3 passes
                    // the change check, stores 0 and still invalidates. With 5 stored, setting -1
                    // stores 0 and invalidates.
                    if (value < 0)
                        moBorderBottomSize = 0;
                    else
                        moBorderBottomSize = value;
    
                    Invalidate();
                }
            }
            get
            {
                return moBorderBottomSize;
            }
        }

        public ButtonBorderStyle BorderBottomStyle
        {
            set
            {
                if (moBorderBottomStyle != value)
                {
                    moBorderBottomStyle = value;
                    Invalidate();
                }
            }
            get
            {
                return moBorderBottomStyle;
            }
        }

        /// <summary>
        /// Painting is left entirely to the base TextBox, which runs under the UserPaint and
        /// double-buffer styles set in the constructor.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe) 
		{ 
			base.OnPaint(pe);
		}

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TextBoxEx
            // 
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
