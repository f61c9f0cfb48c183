namespace eldefen.Appraisal.Contacts
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for FormChangeMonitor.
	/// </summary>
	public class FormChangeMonitor : IDisposable
	{
		private System.Windows.Forms.Control.ControlCollection m_cControls;
		private bool m_bHasChanged = false;

		public FormChangeMonitor(Control.ControlCollection cControls)
		{
			this.m_cControls = cControls;

			AttachControlListeners(this.m_cControls);

		}

		private void AttachControlListeners(System.Windows.Forms.Control.ControlCollection cControls)
		{
			foreach(System.Windows.Forms.Control control in cControls)
			{
				// Exact type checks are used, so subclasses of these controls (custom checkboxes,
				// for example) are not watched.
				if (control.GetType() == typeof(System.Windows.Forms.TextBox) )
					control.TextChanged += new EventHandler(c_TextChanged);

				if (control.GetType() == typeof(System.Windows.Forms.CheckBox) )
					control.Click += new EventHandler(cb_Click);

				if (control.GetType() == typeof(System.Windows.Forms.RadioButton) )
					control.Click += new EventHandler(cb_Click);

				// ComboBox and NumericUpDown are watched through Click only, so changes made from
				// the keyboard or the spin arrows may not set the flag.
				if (control.GetType() == typeof(System.Windows.Forms.ComboBox) )
					control.Click += new EventHandler(cb_Click);

				if (control.GetType() == typeof(System.Windows.Forms.DateTimePicker) )
					control.TextChanged += new EventHandler(c_TextChanged);

				if (control.GetType() == typeof(System.Windows.Forms.NumericUpDown) )
					control.Click += new EventHandler(cb_Click);

				// Recurses into containers so that fields inside panels and group boxes are also
				// watched.
				if (control.HasChildren)
				{
					AttachControlListeners(control.Controls);
				}//End if
			}
		}

		/// <summary>
		/// Must walk the same controls as AttachControlListeners. Removing a handler works because
		/// delegates to the same method on the same instance compare equal.
		/// </summary>
		private void DetachControlListeners(System.Windows.Forms.Control.ControlCollection cControls)
		{
			foreach(System.Windows.Forms.Control control in cControls)
			{
				if (control.GetType() == typeof(System.Windows.Forms.TextBox) )
					control.TextChanged -= new EventHandler(c_TextChanged);

				if (control.GetType() == typeof(System.Windows.Forms.CheckBox) )
					control.Click -= new EventHandler(cb_Click);

				if (control.GetType() == typeof(System.Windows.Forms.RadioButton) )
					control.Click -= new EventHandler(cb_Click);

				if (control.GetType() == typeof(System.Windows.Forms.ComboBox) )
					control.Click -= new EventHandler(cb_Click);

				if (control.GetType() == typeof(System.Windows.Forms.DateTimePicker) )
					control.TextChanged -= new EventHandler(c_TextChanged);

				if (control.GetType() == typeof(System.Windows.Forms.NumericUpDown) )
					control.Click -= new EventHandler(cb_Click);

				if (control.HasChildren)
				{
					DetachControlListeners(control.Controls);
				}//End if
			}
		}

		private void c_TextChanged(object sender, EventArgs e)
		{
			this.m_bHasChanged = true;
		}


		private void cb_Click(object sender, EventArgs e)
		{
			this.m_bHasChanged = true;
		}

		private void iChange_HasChanged(object sender, EventArgs e)
		{
			this.m_bHasChanged = true;
		}

		public bool HasChanged
		{
			get { return m_bHasChanged; }
		}

		#region IDisposable Members

		/// <summary>
		/// Unhooks every handler so the form's controls stop holding a reference to this monitor.
		/// </summary>
		public void Dispose()
		{
			DetachControlListeners(this.m_cControls);
		}

		#endregion
	}
}
