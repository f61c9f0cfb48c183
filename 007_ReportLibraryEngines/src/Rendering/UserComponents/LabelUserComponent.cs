using System.Drawing;

using eldefen.Common.Library;


namespace ReportLibrary.Engines.Rendering.UserComponents
{
	/// <summary>
	/// Draws a text label on the report surface using Font and TextColor.
	/// </summary>
	public class LabelUserComponent : UserComponent
	{
		#region Private fields

		private string text;
		private Font font;
		private Color textColor;
		private bool autoSize;

		/// <summary>
		/// Lazy, so the default font is built only when no Font has been set and a paint needs it.
		/// </summary>
		private Lazy<Font> defaultFont;

		#endregion

		#region Events

		/// <summary>
		/// Raised through OnTextChanged when Text changes.
		/// </summary>
		public event System.EventHandler TextChanged;

		#endregion

		#region Public properties

		public string Text
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		public Font Font
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		private Font DefaultFont
		{
			get
			{
				return null;
			}
		}

		public Color TextColor
		{
			get
			{
				return Color.Empty;
			}
			set
			{
			}
		}

		public bool AutoSize
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		#endregion

		#region Construction

		public LabelUserComponent(ReportEngineControl reportEngineControl)
			: base(null)
		{
		}

		#endregion

		#region Overrides

		protected override void OnPaint(ComponentPaintEventArgs e)
		{
		}

		/// <summary>
		/// Disposes the fonts this component holds. A caller-supplied Font should not be disposed
		/// twice elsewhere.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		}

		protected virtual void OnTextChanged()
		{
		}

		#endregion
	}
}
