namespace eldefen.Common.Controls {
	using System;
	using System.Drawing;

	/// <summary>
	/// The outcome of testing one client point against the tabs. Area, TabInfo and DockButtonState
	/// describe what was hit, and Success shows whether anything matched.
	/// </summary>
	internal class GradientTabHitTestResult {

		#region Fields

		/// <summary>
		/// Kept in client coordinates, matching the rectangles held in GradientTabBounds.
		/// </summary>
		Point clientPoint;
		Boolean success;
		GradientTabArea area;
		GradientTabInfo tabInfo;
		GradientTabDockButtonState dockButtonState;

		#endregion

		#region Properties

		public Point ClientPoint {
			get { return this.clientPoint; }
			set { this.clientPoint = value; }
		}

		public Boolean Success {
			get { return this.success; }
			set { this.success = value; }
		}

		public GradientTabArea Area {
			get { return this.area; }
			set { this.area = value; }
		}

		public GradientTabInfo TabInfo {
			get { return this.tabInfo; }
			set { this.tabInfo = value; }
		}

		public GradientTabDockButtonState DockButtonState {
			get { return this.dockButtonState; }
			set { this.dockButtonState = value; }
		}

		/// <summary>
		/// True when the point is on the dock (or undock) button of a tab.
		/// </summary>
		public Boolean DockButtonHovered {
			get { return this.area == GradientTabArea.DockButton; }
		}

		/// <summary>
		/// The bounds of the tab that was hit, or null.
		/// </summary>
		public GradientTabBounds GradientTabBounds {
			get { return this.tabInfo != null ? this.tabInfo.Bounds : null; }
		}

		#endregion

	}

}
