using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;

namespace eldefen.XSitesDesktop.UI.Controls
{
	/// <summary>
	/// IMPORTANT++++++++++++++++++
	/// the reason i have to override all the colors, sizes, etc, and include constant DefaultValue attributes is because...
	/// a branching, modifying a PodBox class through the interface designer causes the .internal binary file to not be created
	/// and there is some set of events that is not being fired, so we can no longer track what we changed.
	/// </summary>
	[GuidAttribute("35E3D200-949E-4a74-B12A-9593AACD3B68")]
	public class XSDMenuPodBox : eldefen.Common.Controls.PodBox
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// These feed the DefaultValue attributes below. They must equal what PodBox actually
		/// starts with, or the designer will omit or write these values wrongly.
		/// </summary>
		const int kDefaultCornerFactorTop = 4;
		const int kDefaultCornerFactorBottom = 4;
		const int kDefaultShadowOffset = 3;

		/// <summary>
		/// Each override exists only to carry a DefaultValue. The designer writes a property into
		/// InitializeComponent only when it differs from that value, and Reset in the property grid
		/// restores it.
		/// </summary>
		[DefaultValue( typeof( SystemColors ), "ControlLightLight" )]
		public override System.Drawing.Color BackColor
		{
			get	{	return base.BackColor;}
			set {	base.BackColor = value;}
		}

		[DefaultValue( typeof( Color ), "DimGray" )]
		public override System.Drawing.Color BorderColor
		{
			get	{ return base.BorderColor; }
			set { base.BorderColor = value; }
		}

		[DefaultValue( typeof( Color ), "DarkGray" )]
		public override System.Drawing.Color BorderGradientColor1
		{
			get	{ return base.BorderGradientColor1; }
			set { base.BorderGradientColor1 = value; }
		}

		[DefaultValue( typeof( Color ), "WhiteSmoke" )]
		public override System.Drawing.Color BorderGradientColor2
		{
			get	{return base.BorderGradientColor2;}
			set {base.BorderGradientColor2 = value;}
		}

		[DefaultValue( kDefaultCornerFactorBottom )]
		public override int BottomCornerFactor
		{
			get	{return base.BottomCornerFactor;}
			set {base.BottomCornerFactor = value;}
		}

		/// <summary>
		/// Font text is parsed by FontConverter, so it must keep the "name, size" form with an
		/// optional style part.
		/// </summary>
		[DefaultValue( typeof( Font ), "Verdana, 8.25pt" )]
		public override System.Drawing.Font Font
		{
			get	{return base.Font;}
			set {base.Font = value;}
		}

		[DefaultValue( typeof( Color ), "Black" )]
		public override System.Drawing.Color ForeColor
		{
			get	{return base.ForeColor;}
			set {base.ForeColor = value;}
		}

		[DefaultValue( typeof( Font ), "Verdana, 9.75pt, style=Bold" )]
		public override System.Drawing.Font HeaderFont
		{
			get	{ return base.HeaderFont; }
			set { base.HeaderFont = value; }
		}

		[DefaultValue( typeof( Color ), "DarkGray" )]
		public override System.Drawing.Color HeaderGradientColor
		{
			get	{ return base.HeaderGradientColor; }
			set { base.HeaderGradientColor = value; }
		}

		[DefaultValue( false )]
		public override bool HeaderVisible
		{
			get	{ return base.HeaderVisible; }
			set { base.HeaderVisible =value; }
		}

		[DefaultValue( typeof( Color ), "Silver" )]
		public override System.Drawing.Color HeaderLineColor
		{
			get	{ return base.HeaderLineColor; }
			set { base.HeaderLineColor = value; }
		}

		[DefaultValue( false )]
		public override bool HeaderLineVisible
		{
			get	{ return base.HeaderLineVisible; }
			set { base.HeaderLineVisible = value; }
		}

		/// <summary>
		/// The size text is parsed as width, then height.
		/// </summary>
		[DefaultValue( typeof( Size ), "25,25" )]
		public override System.Drawing.Size MinimumSize
		{
			get	{ return base.MinimumSize; }
			set { base.MinimumSize = value; }
		}

		[DefaultValue( kDefaultShadowOffset )]
		public override int ShadowOffset
		{
			get	{return base.ShadowOffset;}
			set {base.ShadowOffset =value;}
		}

		[DefaultValue( kDefaultCornerFactorTop )]
		public override int TopCornerFactor
		{
			get	{return base.TopCornerFactor;}
			set {base.TopCornerFactor = value;}
		}
		
		/// <summary>
		/// InitializeComponent sets nothing here, so every starting value comes from the PodBox
		/// constructor and must agree with the attributes above.
		/// </summary>
		public XSDMenuPodBox()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		}
		#endregion
	}
}
