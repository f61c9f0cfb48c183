/*
 * Carries the tab that was selected before and the tab selected now, after a gradient tab
 * selection switch has taken place.
 */
using System;

namespace eldefen.Common.Controls
{
	public class SelectedGradientTabChangedEventArgs : EventArgs
	{
		private GradientTab m_PreviousTab;
		private GradientTab m_NewTab;

		public GradientTab PreviousTab
		{
			get { return m_PreviousTab; }
			private set { m_PreviousTab = value; }
		}

		public GradientTab NewTab
		{
			get { return m_NewTab; }
			private set { m_NewTab = value; }
		}

		/// <summary>
		/// Both tabs are fixed at construction, because the property setters are private.
		/// </summary>
		public SelectedGradientTabChangedEventArgs(GradientTab previousTab, GradientTab newTab)
		{
			PreviousTab = previousTab;
			NewTab = newTab;
		}
	}
}
