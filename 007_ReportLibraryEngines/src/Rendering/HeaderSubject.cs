/*
 * A WinForms user control that shows a subject's photo, address, price, comparison and suggested
 * values, with a market-area text box and clickable labels that raise the control's events. A
 * photo comes either from dragging a single image file onto the panel or from the Image property,
 * which moves the assignment to the UI thread when needed. Double-clicking the photo clears it.
 * Setting Price enables the Use button only when IsProperAsSalesComparison rejects the new value.
 * Key presses in the market area are forwarded through MarketAreaKeyPressed, and leaving the box
 * notifies ParentPage.
 */
namespace ReportLibrary.Engines.Rendering
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.IO;
	using System.Threading;
	using System.Drawing.Text;
	using eldefen.Common;
	using eldefen.Common.Controls;
	using System.Drawing.Drawing2D;
	using eldefen.Common.Win32;
	using ReportLibrary.Engines.Reporting.Commands;

	/// <summary>
	/// Summary description for HeaderSubject.
	/// </summary>
	public partial class HeaderSubject : System.Windows.Forms.UserControl, ISideBySideHeader
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected int lastX;
		protected int lastY;
		protected string lastFilename;

		protected DragDropEffects effect;
		protected bool validData;
		/// <summary>
		/// Backing value for the Image property; a drop also sets it directly.
		/// </summary>
		protected Image image;
		protected Image nextImage;
		protected Thread getImageThread;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblAddress;
		public System.Windows.Forms.PictureBox picPhoto;
		private System.Windows.Forms.Label lblStaticMarketArea;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.PictureBox picThumbnail;
		public System.Windows.Forms.Label lblSuggested_old;
		public System.Windows.Forms.Label lblComparison;
		public System.Windows.Forms.Label lblPrice;
		public System.Windows.Forms.Label lblStaticSuggested;
		public System.Windows.Forms.Label lblStaticComparison;
		public System.Windows.Forms.Label lblStaicPrice;
		public System.Windows.Forms.Label lblHelp;
		public System.Windows.Forms.Button btnUse;
		private System.Windows.Forms.ToolTip toolTip1;
		public System.Windows.Forms.TextBox txtMarketArea;
		private System.Windows.Forms.Label lblMoveBestCompsClose;
		private System.Windows.Forms.Label lblDetailView;
		public System.Windows.Forms.Label lblAutoAdjuster;
		public System.Windows.Forms.Label lblSuggested;
		public System.Windows.Forms.Button btnSuggested;
		private HeaderToolTip m_ImageTooltip;
		private System.Windows.Forms.ToolTip m_suggestedToolTip;

		public event EventHandler<CompKeyPressEventArgs> MarketAreaKeyPressed;


		public delegate void AssignImageDlgt();

		/// <summary>
		/// Wraps the key event with a comp index; this control's own text box passes 0.
		/// </summary>
		public void OnMarketAreaKeyPressed(System.Windows.Forms.KeyPressEventArgs e, int nComp)
		{
			if (MarketAreaKeyPressed != null)
				MarketAreaKeyPressed(this, new CompKeyPressEventArgs(e, nComp));
		}

		private Font m_Font;
		/// <summary>
		/// First tries to load familyName as a font file from the application's startup folder. If
		/// anything in that fails, the exception is swallowed and a font is requested by that name
		/// instead.
		/// </summary>
		private static Font CreateFont(string familyName, float emSize, FontStyle style)
		{
			try
			{
				PrivateFontCollection pfc = new PrivateFontCollection();
				pfc.AddFontFile(Application.StartupPath + "\\" + familyName);
				return new Font(pfc.Families[0], emSize, style);
			}
			catch
			{
			}
			return new Font(familyName, emSize, style);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panel1 fills the control and has AllowDrop set, so drag events arrive on the panel
		/// rather than on the control itself.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblAddress = new System.Windows.Forms.Label();
			this.picPhoto = new System.Windows.Forms.PictureBox();
			this.lblStaticMarketArea = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.picThumbnail = new System.Windows.Forms.PictureBox();
			this.lblSuggested_old = new System.Windows.Forms.Label();
			this.lblComparison = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lblStaticSuggested = new System.Windows.Forms.Label();
			this.lblStaticComparison = new System.Windows.Forms.Label();
			this.lblStaicPrice = new System.Windows.Forms.Label();
			this.lblHelp = new System.Windows.Forms.Label();
			this.btnUse = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.txtMarketArea = new System.Windows.Forms.TextBox();
			this.lblMoveBestCompsClose = new System.Windows.Forms.Label();
			this.lblDetailView = new System.Windows.Forms.Label();
			this.lblAutoAdjuster = new System.Windows.Forms.Label();
			this.lblSuggested = new System.Windows.Forms.Label();
			this.btnSuggested = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picThumbnail)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AllowDrop = true;
			this.panel1.Controls.Add(this.lblAddress);
			this.panel1.Controls.Add(this.picPhoto);
			this.panel1.Controls.Add(this.lblStaticMarketArea);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.picThumbnail);
			this.panel1.Controls.Add(this.lblSuggested_old);
			this.panel1.Controls.Add(this.lblComparison);
			this.panel1.Controls.Add(this.lblPrice);
			this.panel1.Controls.Add(this.lblStaticSuggested);
			this.panel1.Controls.Add(this.lblStaticComparison);
			this.panel1.Controls.Add(this.lblStaicPrice);
			this.panel1.Controls.Add(this.lblHelp);
			this.panel1.Controls.Add(this.btnUse);
			this.panel1.Controls.Add(this.txtMarketArea);
			this.panel1.Controls.Add(this.lblMoveBestCompsClose);
			this.panel1.Controls.Add(this.lblDetailView);
			this.panel1.Controls.Add(this.lblAutoAdjuster);
			this.panel1.Controls.Add(this.lblSuggested);
			this.panel1.Controls.Add(this.btnSuggested);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Name = "panel1";
			this.panel1.DragDrop += new System.Windows.Forms.DragEventHandler(this.panel1_DragDrop);
			this.panel1.DragEnter += new System.Windows.Forms.DragEventHandler(this.panel1_DragEnter);
			this.panel1.DragLeave += new System.EventHandler(this.panel1_DragLeave);
			this.panel1.DragOver += new System.Windows.Forms.DragEventHandler(this.panel1_DragOver);
			// 
			// lblAddress
			// 
			this.lblAddress.Name = "lblAddress";
			// 
			// picPhoto
			// 
			this.picPhoto.Name = "picPhoto";
			this.picPhoto.Paint += new System.Windows.Forms.PaintEventHandler(this.picPhoto_Paint);
			this.picPhoto.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picPhoto_MouseDoubleClick);
			// 
			// lblStaticMarketArea
			// 
			this.lblStaticMarketArea.Name = "lblStaticMarketArea";
			// 
			// label1
			// 
			this.label1.Name = "label1";
			// 
			// picThumbnail
			// 
			this.picThumbnail.Name = "picThumbnail";
			// 
			// lblSuggested_old
			// 
			this.lblSuggested_old.Name = "lblSuggested_old";
			// 
			// lblComparison
			// 
			this.lblComparison.Name = "lblComparison";
			// 
			// lblPrice
			// 
			this.lblPrice.Name = "lblPrice";
			// 
			// lblStaticSuggested
			// 
			this.lblStaticSuggested.Name = "lblStaticSuggested";
			// 
			// lblStaticComparison
			// 
			this.lblStaticComparison.Name = "lblStaticComparison";
			// 
			// lblStaicPrice
			// 
			this.lblStaicPrice.Name = "lblStaicPrice";
			// 
			// lblHelp
			// 
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Click += new System.EventHandler(this.lblHelp_Click);
			this.lblHelp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblHelp_MouseUp);
			// 
			// btnUse
			// 
			this.btnUse.Name = "btnUse";
			this.btnUse.Click += new System.EventHandler(this.btnUse_Click);
			// 
			// txtMarketArea
			// 
			this.txtMarketArea.Name = "txtMarketArea";
			this.txtMarketArea.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMarketArea_KeyDown);
			this.txtMarketArea.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMarketArea_KeyPress);
			this.txtMarketArea.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMarketArea_KeyUp);
			this.txtMarketArea.Enter += new System.EventHandler(this.txtMarketArea_Enter);
			this.txtMarketArea.Leave += new System.EventHandler(this.txtMarketArea_Leave);
			// 
			// lblMoveBestCompsClose
			// 
			this.lblMoveBestCompsClose.Name = "lblMoveBestCompsClose";
			this.lblMoveBestCompsClose.Click += new System.EventHandler(this.lblMoveBestCompsClose_Click);
			// 
			// lblDetailView
			// 
			this.lblDetailView.Name = "lblDetailView";
			this.lblDetailView.Click += new System.EventHandler(this.lblDetailView_Click);
			// 
			// lblAutoAdjuster
			// 
			this.lblAutoAdjuster.Name = "lblAutoAdjuster";
			this.lblAutoAdjuster.Click += new System.EventHandler(this.lblAutoAdjuster_Click);
			// 
			// lblSuggested
			// 
			this.lblSuggested.Name = "lblSuggested";
			this.lblSuggested.Click += new System.EventHandler(this.lblSuggested_Click);
			this.lblSuggested.Resize += new System.EventHandler(this.lblSuggested_Resize);
			// 
			// btnSuggested
			// 
			this.btnSuggested.Name = "btnSuggested";
			this.btnSuggested.Click += new System.EventHandler(this.btnSuggested_Click);
			this.btnSuggested.MouseEnter += new System.EventHandler(this.btnSuggested_MouseEnter);
			this.btnSuggested.MouseLeave += new System.EventHandler(this.btnSuggested_MouseLeave);
			// 
			// HeaderSubject
			// 
			this.Controls.Add(this.panel1);
			this.Name = "HeaderSubject";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picPhoto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picThumbnail)).EndInit();
			this.ResumeLayout(false);
		}


		public event MarketAreaFocusedHandler OnMarketAreaFocused;

		/// <summary>
		/// Raises OnMarketAreaFocused; MarketAreadFocused below is the method that actually moves
		/// focus into the box.
		/// </summary>
		public void SetMarketAreaFocus()
		{
			if (OnMarketAreaFocused != null)
			{
				OnMarketAreaFocused();
			}
		}


		public void MarketAreadFocused()
		{
			this.txtMarketArea.Focus();
		}

		public HeaderSubject()
		{
			InitializeComponent();
		}

		//This needs to be the full prefix (with or without T).
		public string SubjectPrefix
		{
			get { return m_strSubjectPrefix; }
			set { m_strSubjectPrefix = value; }
		}

		string m_strSubjectPrefix;

		/// <summary>
		/// Returns Text for text boxes, buttons, list controls and labels, and "" for null or any
		/// other control. The first three checks use IsSubclassOf, which is false for the base type
		/// itself, while Label is tested with "is", so the Label type and its subclasses both
		/// match.
		/// </summary>
		public static string ReadControlText(System.Windows.Forms.Control varControl)
		{
			if (varControl == null)
				return "";
			else if (varControl.GetType().IsSubclassOf(typeof(System.Windows.Forms.TextBoxBase)))
			{
				System.Windows.Forms.TextBoxBase tb = (System.Windows.Forms.TextBoxBase)varControl;
				return tb.Text;
			}
			else if (varControl.GetType().IsSubclassOf(typeof(System.Windows.Forms.ButtonBase)))
			{
				System.Windows.Forms.ButtonBase bu = (System.Windows.Forms.ButtonBase)varControl;
				return bu.Text;
			}
			else if (varControl.GetType().IsSubclassOf(typeof(System.Windows.Forms.ListControl)))
			{
				System.Windows.Forms.ListControl lc = (System.Windows.Forms.ListControl)varControl;
				return lc.Text;
			}
			else if (varControl is System.Windows.Forms.Label)
			{
				System.Windows.Forms.Label lb = (System.Windows.Forms.Label)varControl;
				return lb.Text;
			}
			else
				return "";
		}

		public static Image ReadControlImage(System.Windows.Forms.PictureBox varControl)
		{
			if (varControl == null)
				return null;

			return varControl.Image;
		}

		PageCommand m_ParentPage;

		public PageCommand ParentPage
		{
			get { return m_ParentPage; }
			set { m_ParentPage = value; }
		}
        
		public delegate void MarketAreaFocusedHandler();


		/// <summary>
		/// IsProperAsSalesComparison(value) returning true disables btnUse; returning false enables
		/// it.
		/// </summary>
		private void SetPrice(string value)
		{
			lblPrice.Text = value;
			SetEnableUseButton(!(IsProperAsSalesComparison(value)));
		}

		public string Price
		{
			get { return lblPrice.Text; }
			set { SetPrice(value); }
		}

		private void SetSalesComparison(string value)
		{
			lblComparison.Text = value;
		}

		public string SalesComparison
		{
			get { return lblComparison.Text; }
			set { SetSalesComparison(value); }
		}

		private void SetSuggestedPrice(string value)
		{
			lblSuggested.Text = value;
		}

		public void SetDetailViewText(string strValue)
		{
			this.lblDetailView.Text = strValue;
		}

		public void SetShowAutoAdjusterText(string strValue)
		{
			this.lblAutoAdjuster.Text = strValue;
		}

		private void SetEnableUseButton(bool value)
		{
			btnUse.Enabled = value;
		}

		public bool EnableUseButton
		{
			get { return btnUse.Enabled; }
			set { SetEnableUseButton(value); }
		}

		public string SuggestedPrice
		{
			get { return lblSuggested.Text; }
			set { SetSuggestedPrice(value); }
		}


		/// <summary>
		/// The field is updated first, on whatever thread calls. The control is updated through a
		/// blocking Invoke when the caller is not on the UI thread.
		/// </summary>
		private void SetImage(Image value)
		{
			image = value;
			if (this.InvokeRequired)
			{
				this.Invoke(new AssignImageDlgt(AssignImage));
				return;
			}
			else
				AssignImage();
		}

		public Image Image
		{
			set { SetImage(value); }
			get { return image; }
		}

		/// <summary>
		/// Draws a 1-pixel border on the top, right and bottom sides and none on the left, then
		/// calls ReloadImage on every paint.
		/// </summary>
		private void picPhoto_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Color clr = Color.FromArgb(87, 106, 172);
			ControlPaint.DrawBorder(e.Graphics,
				picPhoto.ClientRectangle,
				clr, 0, ButtonBorderStyle.None,
				clr, 1, ButtonBorderStyle.Solid,
				clr, 1, ButtonBorderStyle.Solid,
				clr, 1, ButtonBorderStyle.Solid);
			Trace.Indent();
			ReloadImage();
			Trace.Unindent();
		}

		private void SetAddress(string value)
		{
			lblAddress.Text = value;
		}

		public string Address
		{
			get { return lblAddress.Text; }
			set { SetAddress(value); }
		}

		private void SetMarketArea(string value)
		{
			txtMarketArea.Text = value;
		}

		public string MarketArea
		{
			get { return txtMarketArea.Text; }
			set { SetMarketArea(value); }
		}

		private void btnUse_Click(object sender, System.EventArgs e)
		{
			if (OnUse != null)
			{
				OnUse(this);
			}
		}

		private void txtMarketArea_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void txtMarketArea_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			OnMarketAreaKeyPressed(e, 0);
		}


		private void txtMarketArea_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}


		/// <summary>
		/// ParentPage must be set before focus leaves the box, or this call throws.
		/// </summary>
		private void txtMarketArea_Leave(object sender, System.EventArgs e)
		{
			m_ParentPage.SetMarketAreaExternalChange();
		}

		private void txtMarketArea_Enter(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Accepts only Copy-capable drags of exactly one file ending in .jpg, .png, .gif or .bmp,
		/// in any case: "Photo.JPG" passes, two files do not. filename still holds the path when
		/// only the extension check fails.
		/// </summary>
		protected bool GetFilename(out string filename, System.Windows.Forms.DragEventArgs e)
		{
			bool ret = false;
			filename = String.Empty;

			if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
			{
				Array data = ((IDataObject)e.Data).GetData("FileDrop") as Array;
				if (data != null)
				{
					if ((data.Length == 1) && (data.GetValue(0) is String))
					{
						filename = ((string[])data)[0];
						string ext = Path.GetExtension(filename).ToLower();
						if ((ext == ".jpg") || (ext == ".png") || (ext == ".gif") || (ext == ".bmp"))
						{
							ret = true;
						}
					}
				}
			}
			return ret;
		}

		private void panel1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Calls MoveThumbnailWithDrag before the image is read, the same call DragOver makes.
			MoveThumbnailWithDrag(sender, e);
			string filename;
			if (GetFilename(out filename, e))
			{
				// Sets the field and picture box directly, so unlike the Image setter it does not
				// update the tooltip or the help label.
				image = CreateBitmap(filename);
				this.picPhoto.Image = image;//Set the control.
			}
		}

		private void panel1_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string filename;
			// DragOver leaves e.Effect unchanged, so the effect chosen here holds for the rest of
			// the drag.
			e.Effect = GetFilename(out filename, e) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void panel1_DragLeave(object sender, System.EventArgs e)
		{
			validData = false;
		}

		private void panel1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			MoveThumbnailWithDrag(sender, e);
		}

		/// <summary>
		/// A point (100, 40) places the thumbnail at (110, 45).
		/// </summary>
		protected void SetThumbnailLocation(System.Drawing.Point p)
		{
			// Small fixed offset, looks better while tracking mouse around
			this.picThumbnail.Location = new System.Drawing.Point(10 + p.X, 5 + p.Y);
		}

		/// <summary>
		/// Copies the loaded image into a new Bitmap and disposes the original, so the returned
		/// image does not keep the file open as a Bitmap built from a path does.
		/// </summary>
		private static Bitmap CreateBitmap(string filename)
		{
			Trace.WriteLine("createBitmap:" + filename);
			Trace.Indent();
			Bitmap src = new Bitmap(filename);
			Trace.Indent();
			Trace.WriteLine("Created new Bitmap from constructor");
			Bitmap res = new Bitmap(src);
			Trace.WriteLine("Cloned Bitmap");
			src.Dispose();
			Trace.WriteLine("Disposed of original Bitmap");
			Trace.Unindent();
			Trace.Unindent();
			return res;
		}


		/// <summary>
		/// Hides the market-area caption and the address, shows the help label, and picks the
		/// tooltip according to whether a photo is present.
		/// </summary>
		protected void LoadImage()
		{
			Trace.WriteLine("LoadImage");
			lblStaticMarketArea.Visible = false;
			lblAddress.Visible = false;
			lblHelp.Visible = true;
			if (picPhoto.Image == null)
			{
				toolTip1.SetToolTip(picPhoto,
					"Drag and drop your image from Windows Explorer to this box.");
			}
			else
			{
				toolTip1.SetToolTip(picPhoto,
					"Right click for more options or double-click to remove.");
			}
		}

		/// <summary>
		/// Touches controls, so it must run on the UI thread; SetImage ensures this.
		/// </summary>
		protected void AssignImage()
		{
			picPhoto.Image = image;
			picPhoto.Invalidate(picPhoto.ClientRectangle, true);
			LoadImage();
		}

		private void lblHelp_Click(object sender, System.EventArgs e)
		{
			lblHelp.Visible = false;
		}

		/// <summary>
		/// A right click shows the help label again, invalidating the control first if the label
		/// was hidden.
		/// </summary>
		private void lblHelp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				if (!lblHelp.Visible)
				{
					this.Invalidate();
				}

				lblHelp.Visible = true;
			}

		}


		public bool GetMarketAreaFocused()
		{
			return this.txtMarketArea.Focused;
		}

		/// <summary>
		/// Clearing through the Image setter already runs LoadImage via AssignImage; it is then
		/// called once more.
		/// </summary>
		private void picPhoto_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			Image = null;
			LoadImage();
		}

		private void lblMoveBestCompsClose_Click(object sender, System.EventArgs e)
		{
			if (this.OnMissingComp != null)
				OnMissingComp(this);
		}

		private void lblDetailView_Click(object sender, System.EventArgs e)
		{
			if (this.OnShowDetailView != null)
				OnShowDetailView(this);
		}

		private void lblAutoAdjuster_Click(object sender, System.EventArgs e)
		{
			if (this.OnShowAutoAdj != null)
				OnShowAutoAdj(this);
		}


		private void lblSuggested_Click(object sender, System.EventArgs e)
		{
			if (this.OnAddtoNextPage != null)
				OnAddtoNextPage(this);
		}

		/// <summary>
		/// Keeps lblMoveBestCompsClose aligned to the right edge of lblSuggested's width.
		/// </summary>
		private void lblSuggested_Resize(object sender, System.EventArgs e)
		{
			this.lblMoveBestCompsClose.Left = this.lblSuggested.Width - this.lblMoveBestCompsClose.Width;
		}

		/// <summary>
		/// Raises the same event as clicking lblSuggested.
		/// </summary>
		private void btnSuggested_Click(object sender, System.EventArgs e)
		{
			if (OnAddtoNextPage != null)
			{
				OnAddtoNextPage(this);
			}
		}

		//  Summary :
		//  During the mouse hover, hides the original control and draws the text 
		//  horizontally on the button.
		private void btnSuggested_MouseEnter(object sender, EventArgs e)
		{
			btnSuggested.Text = this.lblSuggested.Text.TrimEnd();
			this.lblSuggested.Visible = false;
		}

		// Summary:
		// Shows the original control and hides the text that is on 
		// the button.
		private void btnSuggested_MouseLeave(object sender, EventArgs e)
		{
			btnSuggested.Text = "";
			this.lblSuggested.Visible = true;
		}

	}
}
