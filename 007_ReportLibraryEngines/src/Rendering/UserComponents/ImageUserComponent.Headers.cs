namespace ReportLibrary.Engines.Rendering.UserComponents
{
	public partial class ImageUserComponent
	{
		/// <summary>A part made inside another part, on that part's control.</summary>
		public ImageUserComponent(UserComponent parent) : this(parent.EngineControl)
		{
		}

		public System.Drawing.Image MouseDownImage { get; set; }

		public System.Drawing.Image MouseOverImage { get; set; }

		public enum ImageStyles
		{
			Normal,
			Stretch
		}

		/// <summary>Stretch draws the image over the whole part (DisplayMode FitToControl).</summary>
		public ImageStyles ImageStyle
		{
			get { return DisplayMode == ImageDisplayMode.FitToControl ? ImageStyles.Stretch : ImageStyles.Normal; }
			set { DisplayMode = value == ImageStyles.Stretch ? ImageDisplayMode.FitToControl : ImageDisplayMode.None; }
		}
	}
}
