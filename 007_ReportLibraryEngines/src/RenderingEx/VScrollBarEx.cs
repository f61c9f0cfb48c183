/*
 * A vertical scroll bar subclass that declares a ScrollEx event with its own handler delegate, a
 * SetValue method taking a new value and a flag for raising that event, and an override of the
 * Scroll notification.
 */
using System.Windows.Forms;
namespace ReportLibrary.Engines.RenderingEx
{
	#region Delegates

	public class VScrollBarEx : VScrollBar
	{
		/// <summary>
		/// Same shape as ScrollEventHandler: sender plus ScrollEventArgs.
		/// </summary>
		public delegate void ScrollExHandler( object sender, ScrollEventArgs e );
		
		private ScrollExHandler scrollEx;

		public event ScrollExHandler ScrollEx
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add { }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove { }
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetValue( int nNewValue,  bool bRaiseScrollExEvent )
		{
	   	}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnScroll( ScrollEventArgs se )
		{ }
	}
	#endregion // delegates
}
