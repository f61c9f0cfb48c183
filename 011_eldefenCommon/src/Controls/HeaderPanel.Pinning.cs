using System.ComponentModel;
using System.Drawing;

namespace eldefen.Common.Controls
{
	/// <summary>
	/// The slide and pin settings a designer gives a header panel (044's AuthorizeUser sets them): kept as set; the
	/// panel is drawn and laid out as before.
	/// </summary>
	public partial class HeaderPanel
	{
		[DefaultValue(false)]
		public bool AllowPinning { get; set; }

		[DefaultValue(false)]
		public bool ShowPinButton { get; set; }

		[DefaultValue(false)]
		public bool Pinned { get; set; }

		[DefaultValue(false)]
		public bool EnableSlide { get; set; }

		[DefaultValue(false)]
		public bool Collapsed { get; set; }

		[DefaultValue(0)]
		public int ExpandedSize { get; set; }

		/// <summary>The image of the pin button while it is pressed.</summary>
		public Image ButtonPressed { get; set; }
	}
}
