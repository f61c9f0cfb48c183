/*
 * A Label that paints itself as a glass button through a GlassDraw bound to itself, then draws its
 * text on top. Most appearance properties forward to that GlassDraw and invalidate the label when
 * they change, while BackColor is kept in a field and copied across.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace eldefen.Common.Controls {
	public class GlassLabel: Label {
		private Color backColor;
		private GlassDraw Glass;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Declared virtual rather than override, so it hides Control.BackColor and only code
		/// holding a GlassLabel reaches it. The constructor sets it before Glass exists, hence the
		/// null check.
		/// </summary>
		public virtual Color BackColor {
			get {
				return backColor;
			}
			set {
				if(value!=backColor) {
					backColor=value;
					if(Glass!=null) {
						Glass.BackColor=value;
					}
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Forwards to GlassDraw.SupportsPressed, so it switches the pressed look on or off.
		/// </summary>
		public bool HoverEnabled {
			get {
				return Glass.SupportsPressed;
			}
			set {
				if(Glass.SupportsPressed!=value) {
					Glass.SupportsPressed=value;
					Invalidate();
				}
			}
		}
		public bool DisabledBackColorEnabled {
			get {
				return Glass.SupportsDisabled;
			}
			set {
				if(Glass.SupportsDisabled!=value) {
					Glass.SupportsDisabled=value;
					Invalidate();
				}
			}
		}
		public Color ShineColor {
			get {
				return Glass.ShineColor;
			}
			set {
				if(Glass.ShineColor!=value) {
					Glass.ShineColor=value;
					Invalidate();
				}
			}
		}
		public Color GlowColor {
			get {
				return Glass.GlowColor;
			}
			set {
				if(Glass.GlowColor!=value) {
					Glass.GlowColor=value;
					Invalidate();
				}
			}
		}
		public Color OuterBorderColor {
			get {
				return Glass.OuterBorderColor;
			}
			set {
				if(Glass.OuterBorderColor!=value) {
					Glass.OuterBorderColor=value;
					Invalidate();
				}
			}
		}
		public Color InnerBorderColor {
			get {
				return Glass.InnerBorderColor;
			}
			set {
				if(Glass.InnerBorderColor!=value) {
					Glass.InnerBorderColor=value;
					Invalidate();
				}
			}
		}
		public GlassDraw.ButtonShape Shape {
			get {
				return Glass.Shape;
			}
			set {
				if(Glass.Shape!=value) {
					Glass.Shape=value;
					Invalidate();
				}
			}
		}
		public int CornerFactor {
			get {
				return Glass.CornerFactor;
			}
			set {
				if(Glass.CornerFactor!=value) {
					Glass.CornerFactor=value;
					Invalidate();
				}
			}
		}
        
		public GlassLabel() {
			InitializeComponent();
			BackColor=Color.FromArgb(100, 100, 100, 255);

			// The grey back colour that CreateGlassDraw sets is replaced on the next line by the
			// label's colour, which re-renders the frames at the label's current size.
			Glass=CreateGlassDraw(this);
			Glass.BackColor=backColor;
        }
        /// <summary>
        /// Does not call base.OnPaint, so the glass frame and a text rectangle inset 3 px take the
        /// place of Label's own drawing. The text is always drawn in ForeColor, and TextAlign is
        /// reset to MiddleLeft on each paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe) {
            if(Glass==null) return;

			Glass.DrawButtonBackgroundFromBuffer(pe.Graphics);

            Rectangle textRect = new Rectangle(3, 3, this.Width - 3, this.Height - 3);

            TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            using (SolidBrush brush = new SolidBrush(ForeColor))
                pe.Graphics.DrawString(Text, Font, brush, textRect);
        }
        /// <summary>
        /// Sets both Supports flags and every colour; each change that differs from the current
        /// value rebuilds the GlassDraw frames.
        /// </summary>
        private static GlassDraw CreateGlassDraw(GlassLabel a_GlassLabel) {
			GlassDraw ret=new GlassDraw(a_GlassLabel);

			ret.SupportsDisabled=true;
			ret.SupportsPressed=true;
			ret.BackColor = Color.FromArgb (160, 160, 160, 160);
			ret.ForeColor = Color.Transparent;	
			
			ret.OuterBorderColor = Color.Red;
			ret.InnerBorderColor = Color.Magenta;
			
			ret.GlowColor = Color.FromArgb(50, 255, 255, 255);
			ret.ShineColor = Color.FromArgb(180, 245, 252, 255);
			return ret;
			
		}
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose (disposing);
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
