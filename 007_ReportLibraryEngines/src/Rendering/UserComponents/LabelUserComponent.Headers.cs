namespace ReportLibrary.Engines.Rendering.UserComponents
{
	public partial class LabelUserComponent
	{
		/// <summary>A part made inside another part, on that part's control.</summary>
		public LabelUserComponent(UserComponent parent) : this(parent.EngineControl)
		{
		}

		public eldefen.Common.Controls.TextAlignments TextAlignment { get; set; }

		/// <summary>Height of one line of the label's text.</summary>
		public float LineHeight { get; set; }

		public float GetLineHeightForFont(System.Drawing.Font font)
		{
			return font != null ? font.GetHeight() : 0;
		}

		public enum TextAlignNearFarCenter
		{
			Near,
			Far,
			Center
		}

		public enum LabelAlignmentStyle
		{
			Left,
			Right,
			Center
		}

		/// <summary>Where the text sits across the label.</summary>
		public TextAlignNearFarCenter TextAlign { get; set; }

		/// <summary>The same, under the name the subject header uses.</summary>
		public LabelAlignmentStyle AlignmentStyle
		{
			get { return TextAlign == TextAlignNearFarCenter.Far ? LabelAlignmentStyle.Right : TextAlign == TextAlignNearFarCenter.Center ? LabelAlignmentStyle.Center : LabelAlignmentStyle.Left; }
			set { TextAlign = value == LabelAlignmentStyle.Right ? TextAlignNearFarCenter.Far : value == LabelAlignmentStyle.Center ? TextAlignNearFarCenter.Center : TextAlignNearFarCenter.Near; }
		}
	}
}
