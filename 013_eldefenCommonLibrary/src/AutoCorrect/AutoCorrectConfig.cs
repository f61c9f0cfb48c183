/*
 * A settings panel for editing a user's autocorrect list. Setting Manager binds the grid, through
 * a BindingSource, to the manager's cached entry collection, and selecting a row copies its two
 * texts into the text boxes. Typing in the boxes switches the first button between Add and Replace
 * and enables the buttons. Add either changes an existing entry's replacement or adds a new entry
 * through the manager, and Delete removes the current entry from the collection. Save asks the
 * manager to store the edits and then rebinds the grid.
 */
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
		/// <summary>
		/// May be null; each handler that uses it then returns early or leaves the buttons
		/// disabled.
		/// </summary>
		private IAutoCorrectManager manager;
		private BindingSource autoCorrectSource;
		private string replaceText;

		/// <summary>
		/// Set after Add or Replace so that the next SelectionChanged scrolls the grid to the
		/// entry, then cleared so that ordinary selection does not move the view.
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
		private Guid userGuid;
		#endregion

		#region constructor
		public AutoCorrectConfig()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets UserGuid, which Add gives to new entries, and then Manager, whose setter binds the
		/// grid.
		/// </summary>
		public AutoCorrectConfig(IAutoCorrectManager autoCorrectManager, Guid currentUserGuid)
			: this()
		{
			UserGuid = currentUserGuid;
			Manager = autoCorrectManager;
		}
		#endregion

		#region Public Properties
		[Browsable(false)]
		public bool AutoCorrectEnabled
		{
						get
			{
				return chkEnabled.Checked;
			}
			set
			{
				chkEnabled.Checked = value;
			}
		}
		#endregion

		#region Private properties
		[Browsable(false)]
		public IAutoCorrectManager Manager
		{
						get
			{
				return manager;
			}
			set
			{
				manager = value;
				LoadDataGrid();
			}
		}

		[Browsable(false)]
		public Guid UserGuid
		{
						private get
			{
				return userGuid;
			}
			set
			{
				userGuid = value;
			}
		}

		/// <summary>
		/// Setting it also writes txtReplace, whose TextChanged handler then relabels and enables
		/// the buttons.
		/// </summary>
		public string ReplaceText
		{
						private get
			{
				return replaceText;
			}
			set
			{
				// Fills the text to replace from outside, e.g. with the word selected in the editor.
				replaceText = value;
				txtReplace.Text = value;
			}
		}
		#endregion

		#region protected methods
		
		// load each entry into a new data row
		private void LoadDataGrid()
		{
			// With no manager, the source is bound to the entry type, so the grid takes its
			// columns from AutoCorrectEntry but shows no rows.
			autoCorrectSource.DataSource = manager != null ? (object)manager.CachedEntryCollection : typeof(AutoCorrectEntry);
			dgvAutoCorrect.DataSource = autoCorrectSource;
		}

		/// <summary>
		/// Call this method from the parent container to save the changes
		/// </summary>
		public void Save()
		{
			if (manager == null)
				return;
			manager.Save();
			// Rebinding is needed because AutoCorrectManager's Save replaces its cached collection
			// with a new one, and the old binding would keep showing the old list.
			LoadDataGrid();
		}
		#endregion

		#region event handlers
		private void dgvAutoCorrect_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			ShowEntry(e.RowIndex);
		}

		private void lblReplace_TextChanged(object sender, EventArgs e)
		{
			// The lookup is trimmed and ignores case, so with an entry "ALA" stored, typing " ala
			// " labels the button Replace.
			btnAddOrReplace.Text = FindEntry(txtReplace.Text.Trim()) != null ? "Replace" : "Add";
			UpdateButtons();
		}

		private void lblReplaceWith_TextChanged(object sender, EventArgs e)
		{
			UpdateButtons();
		}

		// Add or replace a new entry E.g. Type 'ALA' and replace with 'EldeFen'
		private void btnAddOrReplace_Click(object sender, EventArgs e)
		{
			string strEntry = txtReplace.Text.Trim();
			string strReplaceWith = txtReplaceWith.Text.Trim();
			// Blank text in either box after trimming does nothing; this is the same state in
			// which UpdateButtons disables the button.
			if (manager == null || strEntry.Length == 0 || strReplaceWith.Length == 0)
				return;
			AutoCorrectEntry entry = FindEntry(strEntry);
			// An existing entry keeps its id and only its replacement changes, which marks a
			// stored entry dirty.
			if (entry != null)
				entry.CorrectedEntryText = strReplaceWith;
			else
			{
				entry = new AutoCorrectEntry(strEntry, strReplaceWith, userGuid);
				manager.AddEntry(entry);
			}
			// ResetBindings redraws the changed list. The scroll flag is set before Position
			// moves, so the selection change that follows scrolls to the entry. Running the text
			// handler again relabels the button, now Replace.
			autoCorrectSource.ResetBindings(false);
			scrollToSelectedRow = true;
			autoCorrectSource.Position = autoCorrectSource.IndexOf(entry);
			lblReplace_TextChanged(sender, e);
		}

		// hook our delete event here
		private void btnDelete_Click(object sender, EventArgs e)
		{
			AutoCorrectEntry entry = autoCorrectSource.Current as AutoCorrectEntry;
			if (manager == null || entry == null)
				return;
			// This only drops the entry from the list; the manager stores the deletion on Save.
			// Clearing both boxes then disables both buttons through their TextChanged handlers.
			manager.CachedEntryCollection.Remove(entry);
			autoCorrectSource.ResetBindings(false);
			txtReplace.Text = string.Empty;
			txtReplaceWith.Text = string.Empty;
		}


		// Pull the values out of the selected row and display in the textbox
		private void dgvAutoCorrect_SelectionChanged(object sender, EventArgs e)
		{
			if (dgvAutoCorrect.CurrentRow == null)
				return;
			ShowEntry(dgvAutoCorrect.CurrentRow.Index);
			if (scrollToSelectedRow)
			{
				scrollToSelectedRow = false;
				dgvAutoCorrect.FirstDisplayedScrollingRowIndex = dgvAutoCorrect.CurrentRow.Index;
			}
		}

		private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
		}

		private void lblReplaceWith_Enter(object sender, EventArgs e)
		{
			txtReplaceWith.SelectAll();
		}

		#endregion

				protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns the first entry whose text equals strEntry, ignoring case, or null when there is
		/// no manager or collection.
		/// </summary>
		private AutoCorrectEntry FindEntry(string strEntry)
		{
			if (manager == null || manager.CachedEntryCollection == null)
				return null;
			return manager.CachedEntryCollection.FirstOrDefault(a => string.Equals(a.EntryText, strEntry, StringComparison.OrdinalIgnoreCase));
		}

		private void ShowEntry(int nRow)
		{
			// Row indexes outside the source, such as -1 or any index on an empty list, are
			// ignored.
			if (nRow < 0 || nRow >= autoCorrectSource.Count)
				return;
			AutoCorrectEntry entry = (AutoCorrectEntry)autoCorrectSource[nRow];
			txtReplace.Text = entry.EntryText;
			txtReplaceWith.Text = entry.CorrectedEntryText;
		}

		private void UpdateButtons()
		{
			// Add needs both trimmed boxes filled; Delete needs the typed text to match an entry,
			// so selecting a row enables Delete.
			btnAddOrReplace.Enabled = manager != null && txtReplace.Text.Trim().Length > 0 && txtReplaceWith.Text.Trim().Length > 0;
			btnDelete.Enabled = manager != null && FindEntry(txtReplace.Text.Trim()) != null;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.autoCorrectSource = new BindingSource(this.components);
			this.chkEnabled = new alaCheckBox();
			this.label12 = new Label();
			this.label11 = new Label();
			this.txtReplace = new TextBox();
			this.txtReplaceWith = new TextBox();
			this.btnAddOrReplace = new GlassButton();
			this.btnDelete = new GlassButton();
			this.dgvAutoCorrect = new DataGridView();
			this.linkLabel1 = new LinkLabel();
			((ISupportInitialize)this.autoCorrectSource).BeginInit();
			((ISupportInitialize)this.dgvAutoCorrect).BeginInit();
			this.SuspendLayout();
			this.chkEnabled.SetBounds(8, 8, 300, 20);
			this.chkEnabled.Text = "Replace text as you type";
			this.chkEnabled.Checked = true;
			this.label12.SetBounds(8, 36, 150, 16);
			this.label12.Text = "Replace:";
			this.label11.SetBounds(166, 36, 250, 16);
			this.label11.Text = "With:";
			this.txtReplace.SetBounds(8, 54, 150, 20);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.TextChanged += new EventHandler(this.lblReplace_TextChanged);
			this.txtReplaceWith.SetBounds(166, 54, 250, 20);
			this.txtReplaceWith.Name = "txtReplaceWith";
			this.txtReplaceWith.TextChanged += new EventHandler(this.lblReplaceWith_TextChanged);
			this.txtReplaceWith.Enter += new EventHandler(this.lblReplaceWith_Enter);
			this.dgvAutoCorrect.SetBounds(8, 82, 408, 200);
			this.dgvAutoCorrect.Name = "dgvAutoCorrect";
			this.dgvAutoCorrect.ReadOnly = true;
			this.dgvAutoCorrect.AllowUserToAddRows = false;
			this.dgvAutoCorrect.AllowUserToDeleteRows = false;
			this.dgvAutoCorrect.MultiSelect = false;
			this.dgvAutoCorrect.RowHeadersVisible = false;
			this.dgvAutoCorrect.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dgvAutoCorrect.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvAutoCorrect.RowEnter += new DataGridViewCellEventHandler(this.dgvAutoCorrect_RowEnter);
			this.dgvAutoCorrect.SelectionChanged += new EventHandler(this.dgvAutoCorrect_SelectionChanged);
			this.btnAddOrReplace.SetBounds(250, 290, 80, 26);
			this.btnAddOrReplace.Name = "btnAddOrReplace";
			this.btnAddOrReplace.Text = "Add";
			this.btnAddOrReplace.Enabled = false;
			this.btnAddOrReplace.Click += new EventHandler(this.btnAddOrReplace_Click);
			this.btnDelete.SetBounds(336, 290, 80, 26);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Text = "Delete";
			this.btnDelete.Enabled = false;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			this.linkLabel1.SetBounds(8, 296, 200, 16);
			this.linkLabel1.Visible = false;
			this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
			this.Controls.AddRange(new Control[] { this.chkEnabled, this.label12, this.label11, this.txtReplace, this.txtReplaceWith, this.dgvAutoCorrect, this.btnAddOrReplace, this.btnDelete, this.linkLabel1 });
			this.Size = new System.Drawing.Size(424, 324);
			((ISupportInitialize)this.autoCorrectSource).EndInit();
			((ISupportInitialize)this.dgvAutoCorrect).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
