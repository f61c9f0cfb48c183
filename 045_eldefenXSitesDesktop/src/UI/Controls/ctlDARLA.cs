/*
 * A user control that shows a title label above a row of four day-range pictures. It loads those
 * pictures from PNG files in the program folder and lines them up bottom-aligned, left to right,
 * after a fixed-width day-label box. It then narrows itself to fit and moves so its right edge
 * sits at x = 305 in its parent. The constructor and setting ImagesVisible to true both run that
 * load and layout through BuildImage, while setting it to false just drops the pictures. A click
 * on the control raises ShowDARLAPage.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.UI.Controls
{
	/// <summary>
	/// Shows the day-range images and raises ShowDARLAPage when clicked.
	/// </summary>
	internal class ctlDARLA : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.PictureBox pbDayLabel;
		private System.Windows.Forms.PictureBox pb7;
		private System.Windows.Forms.PictureBox pb720;
		private System.Windows.Forms.PictureBox pb2060;
		private System.Windows.Forms.PictureBox pb60;
		private System.Windows.Forms.ToolTip ttDarla;

		/// <summary>
		/// Disposing the container also disposes the tooltip, which was created with it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new System.Windows.Forms.Label();
			this.pbDayLabel = new System.Windows.Forms.PictureBox();
			this.pb7 = new System.Windows.Forms.PictureBox();
			this.pb720 = new System.Windows.Forms.PictureBox();
			this.pb2060 = new System.Windows.Forms.PictureBox();
			this.pb60 = new System.Windows.Forms.PictureBox();
			this.ttDarla = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.BackColor = System.Drawing.Color.Transparent;
			this.lblTitle.Font = new System.Drawing.Font("Lucida Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(102)), ((System.Byte)(153)), ((System.Byte)(204)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(54, 16);
			this.lblTitle.TabIndex = 7;
			this.lblTitle.Text = "label14";
			// 
			// pbDayLabel
			// 
			this.pbDayLabel.BackColor = System.Drawing.Color.Transparent;
			this.pbDayLabel.Location = new System.Drawing.Point(0, 23);
			this.pbDayLabel.Name = "pbDayLabel";
			this.pbDayLabel.Size = new System.Drawing.Size(51, 86);
			this.pbDayLabel.TabIndex = 8;
			this.pbDayLabel.TabStop = false;
			// 
			// pb7
			// 
			this.pb7.BackColor = System.Drawing.Color.Transparent;
			this.pb7.Location = new System.Drawing.Point(53, 23);
			this.pb7.Name = "pb7";
			this.pb7.Size = new System.Drawing.Size(20, 86);
			this.pb7.TabIndex = 9;
			this.pb7.TabStop = false;
			// 
			// pb720
			// 
			this.pb720.BackColor = System.Drawing.Color.Transparent;
			this.pb720.Location = new System.Drawing.Point(73, 23);
			this.pb720.Name = "pb720";
			this.pb720.Size = new System.Drawing.Size(26, 86);
			this.pb720.TabIndex = 10;
			this.pb720.TabStop = false;
			// 
			// pb2060
			// 
			this.pb2060.BackColor = System.Drawing.Color.Transparent;
			this.pb2060.Location = new System.Drawing.Point(99, 23);
			this.pb2060.Name = "pb2060";
			this.pb2060.Size = new System.Drawing.Size(34, 86);
			this.pb2060.TabIndex = 11;
			this.pb2060.TabStop = false;
			// 
			// pb60
			// 
			this.pb60.BackColor = System.Drawing.Color.Transparent;
			this.pb60.Location = new System.Drawing.Point(133, 23);
			this.pb60.Name = "pb60";
			this.pb60.Size = new System.Drawing.Size(51, 86);
			this.pb60.TabIndex = 12;
			this.pb60.TabStop = false;
			// 
			// ctlDARLA
			// 
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pb60);
			this.Controls.Add(this.pb2060);
			this.Controls.Add(this.pb720);
			this.Controls.Add(this.pb7);
			this.Controls.Add(this.pbDayLabel);
			this.Controls.Add(this.lblTitle);
			this.Name = "ctlDARLA";
			this.Size = new System.Drawing.Size(305, 236);
			this.Click += new System.EventHandler(this.ctlDARLA_Click);
			this.ResumeLayout(false);

		}
		#endregion


		public ctlDARLA()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The day-range images ship in the program folder.
			string strFolder = AppDomain.CurrentDomain.BaseDirectory;
			this.BuildImage(System.IO.Path.Combine(strFolder, "7.png"), System.IO.Path.Combine(strFolder, "720.png"),
							System.IO.Path.Combine(strFolder, "2060.png"), System.IO.Path.Combine(strFolder, "60.png"));
		}

		public void BuildImage(string str7, string str720, string str2060, string str60)
		{
			// If any file fails to load, the method returns at once: pictures loaded before the
			// failure stay shown, but sizes and positions are left as they were.
			try
			{
				pb7.Image = Image.FromFile(str7);
				pb720.Image = Image.FromFile(str720);
				pb2060.Image = Image.FromFile(str2060);
				pb60.Image = Image.FromFile(str60);
			}
			catch (Exception) { return; }

			pb7.Size = pb7.Image.Size;
			pb720.Size = pb720.Image.Size;
			pb2060.Size = pb2060.Image.Size;
			pb60.Size = pb60.Image.Size;

			int totalWidth = 305;
			int x = 0;
			// Each box is sized to its picture and placed flush with the control's bottom edge.
			// For example, widths 20, 26, 34 and 51 after the 51-wide day label give a control
			// width of 182 and a left edge of 305 - 182 = 123.
			pbDayLabel.Location = new Point(x, this.Height - pbDayLabel.Height);
			x += pbDayLabel.Width;
			pb7.Location = new Point(x, this.Height - pb7.Height);
			x += pb7.Width;
			pb720.Location = new Point(x, this.Height - pb720.Height);
			x += pb720.Width;
			pb2060.Location = new Point(x, this.Height - pb2060.Height);
			x += pb2060.Width;
			pb60.Location = new Point(x, this.Height - pb60.Height);
			x += pb60.Width;
			this.Size = new Size(x, this.Height);
			Location = new Point(totalWidth - Width, Location.Y);
			this.BringToFront();
			this.Show();
		}

		public bool ImagesVisible
		{
			get { return m_bImagesVisible; }
			set
			{
				m_bImagesVisible = value;

				// Clearing only removes the pictures; the boxes keep their last sizes and
				// positions.
				if (!m_bImagesVisible)
				{
					pb7.Image = null;
					pb720.Image = null;
					pb2060.Image = null;
					pb60.Image = null;
				}
				else
				{
					string strFolder = AppDomain.CurrentDomain.BaseDirectory;
					this.BuildImage(System.IO.Path.Combine(strFolder, "7.png"), System.IO.Path.Combine(strFolder, "720.png"),
						System.IO.Path.Combine(strFolder, "2060.png"), System.IO.Path.Combine(strFolder, "60.png"));
				}

			}
		}

		private bool m_bImagesVisible = false;	

		[Browsable(true)]
		public override string Text
		{
			get { return lblTitle.Text; }
			set { lblTitle.Text = value; }
		}

		public DateTime Updated
		{
			get { return m_dtUpdated; }
			set { m_dtUpdated = value; }
		}

		/// <summary>
		/// Only stored here; the control's own code never reads it.
		/// </summary>
		DateTime m_dtUpdated = new DateTime(1901, 1, 1);

		private void ctlDARLA_Click(object sender, EventArgs e)
		{
			if(this.ShowDARLAPage != null)
				this.ShowDARLAPage();
		}

		public delegate void ShowDARLAPageDelegate();
		public event ShowDARLAPageDelegate ShowDARLAPage;

		protected override void OnClick(EventArgs e)
		{
			if (ShowDARLAPage != null)
				this.ShowDARLAPage();
		}

		private void UpdateText()
		{
		}
	}
}
