/*
 * Provides a header control for the ISideBySideHeader contract whose market-area members do
 * nothing. MarketArea always reads null and ignores writes, GetMarketAreaFocused always returns
 * false, and the other market methods are empty. Image, Price and Address keep whatever is
 * assigned to them.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ReportLibrary.Engines.Rendering
{
	public class TestHeader : UserControl, ISideBySideHeader
	{
		#region Events

        public event EventHandler<CompKeyPressEventArgs> MarketAreaKeyPressed;

		#endregion

        #region Clean up

        protected override void Dispose(bool disposing)
        {
        }

        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
        }
        #endregion

		#region Constructors
		public TestHeader()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		public string MarketArea 
        {
            get { return null; }
            set {}
        }
		public Image Image
		{
			get; set; 
		}
		public string Price
		{
			get; set; 
		}
        public string Address
        {
            get; set; 
        }
		#endregion

		#region Methods

		public void CallMarketStuff()
		{
		}

		public bool GetMarketAreaFocused()
		{
            return false;
		}

		public void SetMarketAreaFocus()
		{
		}

		/// <summary>
		/// Returns the header itself, so callers can place it as a WinForms control.
		/// </summary>
		public Control control
		{
			get { return this; }
		}

		/// <summary>The column the header was put over (0 the subject).</summary>
		public int Column { get; private set; }

		/// <summary>
		/// Column can be changed only through this method, because its setter is private.
		/// </summary>
		public void SetColumn(int column)
		{
			Column = column;
		}

		#endregion
	}
}
