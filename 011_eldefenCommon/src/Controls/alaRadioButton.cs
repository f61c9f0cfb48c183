using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Runtime.CompilerServices;

namespace eldefen.Common.Controls
{
	/// <summary>
	/// RadioButton subclass that keeps separate text colours for the enabled and disabled states.
	/// The hidden ForeColor leaves EnabledForeColor and DisabledForeColor as the colours a designer
	/// edits.
	/// </summary>
	public class alaRadioButton : RadioButton
	{
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public alaRadioButton()
            : base()
		{
		}
		#endregion

		#region Control Event Overrides
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnResize(EventArgs e)
		{
		}
		#endregion

		#region Designer Properties

		/// <summary>
		/// "new" hides RadioButton.Enabled rather than overriding it. Code that holds the control
		/// as a plain RadioButton or Control reaches the base property, not this one.
		/// </summary>
		[DefaultValue(true), Browsable(true)]
		new public bool Enabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return false; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Hidden from the property grid and not serialized, so designer files never write a
		/// ForeColor that competes with the two state colours below.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new Color(); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// The designer compares against this default to decide whether to serialize the value. The
		/// string must stay parseable as a Color by the Color type converter.
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "0xCCCCCC"), Browsable(true)]
		public Color DisabledForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new Color(); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}

		/// <summary>
		/// Shares the same default string as DisabledForeColor. Keep each default in step with the
		/// value the field actually starts with, or the designer will serialize or reset it
		/// wrongly.
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "0xCCCCCC"), Browsable(true)]
		public Color EnabledForeColor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new Color(); }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		}
		#endregion

		#region Easier Radio Button Clicking
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs mevent)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseEnter(EventArgs eventargs)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseLeave(EventArgs eventargs)
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnClick(EventArgs e)
		{

		}
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{

		}

		#region Component Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{

		}
		#endregion

		/// <summary>
		/// Backing state for the hidden Enabled property, kept apart from the base control's
		/// enabled flag.
		/// </summary>
		private bool m_bEnabled;
		private Color m_clrDisabledForeColor;
		private Color m_clrEnabledForeColor;
		private RadioButton m_rbFakeButton;
	}
}
