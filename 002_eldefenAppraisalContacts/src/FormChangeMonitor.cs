namespace eldefen.Appraisal.Contacts
{
	using System;
	using System.Collections.Generic;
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
			this.MarkChanged(sender);
		}


		private void cb_Click(object sender, EventArgs e)
		{
			this.MarkChanged(sender);
		}

		#region Monitor built control by control

		/// <summary>
		/// Controls whose edits are not reported (tabs, buttons); SetSkipForAllChildren applies it.
		/// </summary>
		public class Skip
		{
			internal readonly List<Control> m_lstControls = new List<Control>();

			public void Add(Control control)
			{
				this.m_lstControls.Add(control);
			}
		}

		private static readonly HashSet<Control> s_skipped = new HashSet<Control>();
		private readonly List<FormChangeMonitor> m_lstChildren = new List<FormChangeMonitor>();

		/// <summary>Raised on every reported edit (also from the monitors added to this one).</summary>
		public event EventHandler FormChanged;

		/// <summary>An empty monitor; watch controls with Add.</summary>
		public FormChangeMonitor()
		{
			this.m_cControls = new Control.ControlCollection(new Control());
		}

		public void Add(TextBox control)
		{
			control.TextChanged += new EventHandler(c_TextChanged);
		}

		public void Add(ComboBox control)
		{
			control.TextChanged += new EventHandler(c_TextChanged);
			control.SelectedIndexChanged += new EventHandler(c_TextChanged);
		}

		/// <summary>Check boxes and radio buttons report a click; up-downs and date pickers a new value.</summary>
		public void Add(Control control)
		{
			if (control is CheckBox || control is RadioButton)
				control.Click += new EventHandler(cb_Click);
			else if (control is NumericUpDown)
				((NumericUpDown)control).ValueChanged += new EventHandler(c_TextChanged);
			else
				control.TextChanged += new EventHandler(c_TextChanged);
		}

		public void Add(FormChangeMonitor child)
		{
			this.m_lstChildren.Add(child);
			child.FormChanged += delegate(object sender, EventArgs e) { this.OnFormChanged(); };
		}

		/// <summary>
		/// Looks through the controls and all their children for the controls of the skip list and
		/// marks those found as not reported (the fields inside a skipped tab control still are).
		/// </summary>
		public static void SetSkipForAllChildren(Control.ControlCollection controls, Skip skip)
		{
			foreach (Control control in controls)
			{
				if (skip.m_lstControls.Contains(control))
					lock (s_skipped)
						s_skipped.Add(control);
				if (control.HasChildren)
					SetSkipForAllChildren(control.Controls, skip);
			}
		}

		/// <summary>True once a watched control of this monitor or of one added to it was edited.</summary>
		public bool HasFormChanged
		{
			get
			{
				if (this.m_bHasChanged)
					return true;
				foreach (FormChangeMonitor child in this.m_lstChildren)
					if (child.HasFormChanged)
						return true;
				return false;
			}
		}

		/// <summary>Forgets the edits (after they were saved or undone).</summary>
		public void Reset()
		{
			this.m_bHasChanged = false;
			foreach (FormChangeMonitor child in this.m_lstChildren)
				child.Reset();
		}

		private void MarkChanged(object sender)
		{
			Control control = sender as Control;
			lock (s_skipped)
				if (control != null && s_skipped.Contains(control))
					return;
			this.m_bHasChanged = true;
			this.OnFormChanged();
		}

		private void OnFormChanged()
		{
			if (this.FormChanged != null)
				this.FormChanged(this, EventArgs.Empty);
		}

		#endregion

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
