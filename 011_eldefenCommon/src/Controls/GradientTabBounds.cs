/*
 * Holds the layout for one tab: its rectangle, the dock and undock button rectangles for normal,
 * hovered and pressed states, maximum button sizes and a few state flags. It has no logic; every
 * property stores and returns its value unchanged, so the code that fills it must keep the
 * rectangles consistent.
 */
namespace eldefen.Common.Controls {
	using System;
	using System.Drawing;

	internal class GradientTabBounds {

		#region Fields

		Rectangle tabBounds;

		Rectangle undockButtonBounds;
		Rectangle undockButtonHoveredBounds;
		Rectangle undockButtonPressedBounds;

		Rectangle dockButtonBounds;
		Rectangle dockButtonHoveredBounds;
		Rectangle dockButtonPressedBounds;

		/// <summary>
		/// MaximumDockButtonSize reads and writes the first of these fields, and
		/// MaximumUndockButtonSize the second.
		/// </summary>
		Size maximumDockButtonNormalSize;
		Size maximumDockButtonHoveredSize;

		Boolean dockable;
		Boolean autoReduced;

		#endregion

		#region Properties

		/// <summary>
		/// Rectangle and Size are structs, so getters return copies; to change a bound, assign a
		/// whole new value rather than modifying a field of the returned one.
		/// </summary>
		public Rectangle TabBounds {
			get { return this.tabBounds; }
			set { this.tabBounds = value; }
		}

		public Rectangle UndockButtonBounds {
			get { return this.undockButtonBounds; }
			set { this.undockButtonBounds = value; }
		}

		public Rectangle UndockButtonHoveredBounds {
			get { return this.undockButtonHoveredBounds; }
			set { this.undockButtonHoveredBounds = value; }
		}

		public Rectangle UndockButtonPressedBounds {
			get { return this.undockButtonPressedBounds; }
			set { this.undockButtonPressedBounds = value; }
		}

		public Rectangle DockButtonBounds {
			get { return this.dockButtonBounds; }
			set { this.dockButtonBounds = value; }
		}

		public Rectangle DockButtonHoveredBounds {
			get { return this.dockButtonHoveredBounds; }
			set { this.dockButtonHoveredBounds = value; }
		}

		public Rectangle DockButtonPressedBounds {
			get { return this.dockButtonPressedBounds; }
			set { this.dockButtonPressedBounds = value; }
		}

		public Size MaximumDockButtonSize {
			get { return this.maximumDockButtonNormalSize; }
			set { this.maximumDockButtonNormalSize = value; }
		}

		public Size MaximumUndockButtonSize {
			get { return this.maximumDockButtonHoveredSize; }
			set { this.maximumDockButtonHoveredSize = value; }
		}

		internal Boolean Dockable {
			get { return this.dockable; }
			set { this.dockable = value; }
		}

		internal Boolean AutoReduced {
			get { return this.autoReduced; }
			set { this.autoReduced = value; }
		}

		/// <summary>
		/// Set while the mouse is over the tab's dock or undock button.
		/// </summary>
		internal Boolean DockButtonHovered { get; set; }

		/// <summary>
		/// Kept independently of DockButtonHovered; nothing in this class sets one from the other.
		/// </summary>
		internal Boolean UndockButtonHovered { get; set; }

		#endregion

	}

}
