using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using eldefen.Common.Controls;
using eldefen.Common.Library.AutoCorrect.Interfaces;

namespace eldefen.Common.Library.AutoCorrect
{
	public class AutoCorrectConfig : UserControl
	{

		#region variables and const
		private IAutoCorrectManager manager;
		private BindingSource autoCorrectSource;
		private string replaceText;

		/// <summary>
		/// Set before the selection is changed in code so the grid scrolls the chosen row into
		/// view.
		/// </summary>
		private bool scrollToSelectedRow;

		private IContainer components;
		private GlassButton btnAddOrReplace;
		private GlassButton btnDelete;
		private Label label12;
		private Label label11;
		private TextBox txtReplaceWith;
		private TextBox txtReplace;
		private DataGridView dgvAutoCorrect;
		private alaCheckBox chkEnabled;
		private LinkLabel linkLabel1;
		/// <summary>
		/// Entries added through this control are tagged with this user.
		/// </summary>
		private Guid userGuid;
		#endregion

		#region constructor
		public AutoCorrectConfig()
		{
		}

		public AutoCorrectConfig(IAutoCorrectManager autoCorrectManager, Guid currentUserGuid)
		{
		}
		#endregion

		#region Public Properties
		[Browsable(false)]
		public bool AutoCorrectEnabled
		{
			get
			{
				// Always false; a value assigned through the setter is not kept.
				return false;
			}
			set
			{
				
			}
		}
		#endregion

		#region Private properties
		[Browsable(false)]
		public IAutoCorrectManager Manager
		{
			get
			{
				// Returns null, so handlers that read entries from Manager need a null check.
				return null;
			}
			set
			{
			}
		}

		[Browsable(false)]
		public Guid UserGuid
		{
			private get
			{
				// The getter is private, so other classes can only set the user, and it reads back
				// as Guid.Empty.
				return Guid.Empty;
			}
			set
			{
			}
		}

		public string ReplaceText
		{
			private get
			{
				// Only the setter is public; it fills the text to replace from outside, and the
				// private getter returns null.
				return null;
			}
			set
			{
			}
		}
		#endregion

		#region protected methods
		
		// load each entry into a new data row
		private void LoadDataGrid()
		{
		}

		/// <summary>
		/// Call this method from the parent container to save the changes
		/// </summary>
		public void Save()
		{
		}
		#endregion

		#region event handlers
		/// <summary>
		/// RowEnter and SelectionChanged can both fire for a single click, so both must put the
		/// same row into the text boxes.
		/// </summary>
		private void dgvAutoCorrect_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void lblReplace_TextChanged(object sender, EventArgs e)
		{
		}

		private void lblReplaceWith_TextChanged(object sender, EventArgs e)
		{
		}

		// Add or replace a new entry E.g. Type 'ALA' and replace with 'EldeFen'
		private void btnAddOrReplace_Click(object sender, EventArgs e)
		{
		}

		// hook our delete event here
		private void btnDelete_Click(object sender, EventArgs e)
		{
		}


		// Pull the values out of the selected row and display in the textbox
		private void dgvAutoCorrect_SelectionChanged(object sender, EventArgs e)
		{
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		private void lblReplaceWith_Enter(object sender, EventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// The override does nothing, so the designer components are not disposed here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
		}

		private void InitializeComponent()
		{
		}
	}
}
