/*
 * Pairs a tab with its layout bounds; both references are freely settable and nothing here keeps
 * them in step.
 */
namespace eldefen.Common.Controls {
	internal class GradientTabInfo {

		#region Fields

		GradientTab tab;

		GradientTabBounds bounds;

		#endregion

		#region Properties

		public GradientTab Tab {
			get { return this.tab; }
			set { this.tab = value; }
		}

		public GradientTabBounds Bounds {
			get { return this.bounds; }
			set { this.bounds = value; }
		}

		#endregion

	}

}
