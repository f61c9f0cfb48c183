/*
 * Carries the old and new gradient tabs for a pending selection switch, before the switch happens.
 * The inherited Cancel flag lets a handler ask that it not go ahead.
 */
using System.ComponentModel;

namespace eldefen.Common.Controls
{
	public class SelectedGradientTabChangingEventArgs : CancelEventArgs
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
		/// Both tabs are read-only after construction, because their setters are private.
		/// </summary>
		public SelectedGradientTabChangingEventArgs(GradientTab previousTab, GradientTab newTab)
		{
			PreviousTab = previousTab;
			NewTab = newTab;
		}
	}
}
