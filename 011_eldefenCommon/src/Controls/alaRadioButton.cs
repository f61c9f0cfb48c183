using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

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
		public alaRadioButton()
            : base()
		{
			this.InitializeComponent();
			m_bEnabled = true;
			m_clrDisabledForeColor = Color.FromArgb(0xCC, 0xCC, 0xCC);
			m_clrEnabledForeColor = Color.FromArgb(0xCC, 0xCC, 0xCC);
			base.ForeColor = m_clrEnabledForeColor;
		}
		#endregion

		#region Control Event Overrides
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.Invalidate();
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
			get { return m_bEnabled; }
			set
			{
				// The base control stays enabled, so the text keeps the colour given here instead
				// of the system's grey; the mouse is refused below while this is false.
				m_bEnabled = value;
				base.ForeColor = value ? m_clrEnabledForeColor : m_clrDisabledForeColor;
				this.TabStop = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Hidden from the property grid and not serialized, so designer files never write a
		/// ForeColor that competes with the two state colours below.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				// Sets the colour of the current state.
				if (m_bEnabled)
					m_clrEnabledForeColor = value;
				else
					m_clrDisabledForeColor = value;
				base.ForeColor = value;
			}
		}

		/// <summary>
		/// The designer compares against this default to decide whether to serialize the value. The
		/// string must stay parseable as a Color by the Color type converter.
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "0xCCCCCC"), Browsable(true)]
		public Color DisabledForeColor
		{
			get { return m_clrDisabledForeColor; }
			set
			{
				m_clrDisabledForeColor = value;
				if (!m_bEnabled)
					base.ForeColor = value;
			}
		}

		/// <summary>
		/// Shares the same default string as DisabledForeColor. Keep each default in step with the
		/// value the field actually starts with, or the designer will serialize or reset it
		/// wrongly.
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "0xCCCCCC"), Browsable(true)]
		public Color EnabledForeColor
		{
			get { return m_clrEnabledForeColor; }
			set
			{
				m_clrEnabledForeColor = value;
				if (m_bEnabled)
					base.ForeColor = value;
			}
		}
		#endregion

		#region Easier Radio Button Clicking
		/// <summary>
		/// A press anywhere on the control (text included) checks the button at once; while the
		/// hidden Enabled is false the mouse does nothing.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			if (!m_bEnabled)
				return;
			base.OnMouseDown(mevent);
			if (mevent.Button == MouseButtons.Left && !this.Checked)
				this.Checked = true;
		}

		protected override void OnMouseEnter(EventArgs eventargs)
		{
			if (!m_bEnabled)
				return;
			base.OnMouseEnter(eventargs);
		}

		protected override void OnMouseLeave(EventArgs eventargs)
		{
			base.OnMouseLeave(eventargs);
		}

		protected override void OnClick(EventArgs e)
		{
			if (!m_bEnabled)
				return;
			base.OnClick(e);
		}
		#endregion
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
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
