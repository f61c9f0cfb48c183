/*
 * Carries the tab whose dock button was clicked; the private setter leaves it fixed after
 * construction.
 */
namespace eldefen.Common.Controls {
	using System;

	public class GradientTabDockButtonClickedEventArgs : EventArgs {

		GradientTab tab;

		public GradientTab Tab { get { return this.tab; } private set { this.tab = value; } }

		public GradientTabDockButtonClickedEventArgs( GradientTab tab ) {
			this.tab = tab;
		}

	}

}
