/*
 * Dialog for choosing a printer and ticking which note sections to print. Initialize fills the
 * printer combo and the section grid; when pdfOnly is set, only printers whose name contains
 * "acrobat" are listed. In the grid, rows whose text starts with four spaces are children of the
 * non-indented row above them. The grid handlers keep parent and child ticks in step, and row 0
 * acts as a master for every other row. Print reads the chosen printer into PrinterName and closes
 * with DialogResult OK; an empty PrinterName stands for the default printer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using eldefen.Appraisal.Report;

using ReportLibrary.Engines.Reporting;


namespace eldefen.WinTOTAL.Library
{
	public class PrintNotesForm : eldefen.Common.Library.EldefenForm
	{
		string m_Printer;
		Dictionary<string, bool> m_NotePrintItems;
		/// <summary>
		/// True only while CurrentCellDirtyStateChanged commits a checkbox edit; during that commit
		/// CellValueChanged skips its step of ticking the row above.
		/// </summary>
		bool m_HandlingCellValueChanged = false;

		/// <summary>
		/// Set for the length of Initialize so CellValueChanged ignores the rows being added.
		/// </summary>
		bool m_Initializing = false;

		private System.ComponentModel.IContainer components = null;
		private eldefen.Common.Controls.HeaderPanel m_LoadToDoListHeaderPanel;
		private System.Windows.Forms.Panel panel1;
		private eldefen.Common.Controls.GlassButton m_CancelGlassButton;
		private eldefen.Common.Controls.GlassButton m_PrintGlassButton;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton m_PrinterRadioButton;
		private System.Windows.Forms.RadioButton radioButton1;
		private System.Windows.Forms.ComboBox m_PrinterListComboBox;
		private System.Windows.Forms.DataGridView m_PrintSectionsDataGridView;
		private System.Windows.Forms.DataGridViewCheckBoxColumn PrintColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn SectionsColumn;
		private eldefen.Common.Controls.GlassButton m_UnmarkAllGlassButton;
		private eldefen.Common.Controls.GlassButton m_MarkAllGlassButton;

		/// <summary>
		/// The ctor.
		/// </summary>
		public PrintNotesForm()
		{
			InitializeComponent();
			this.m_Printer = "";
		}



		public Dictionary<string, bool> NotePrintItems
		{
			get 
			{ 
				return this.m_NotePrintItems;
			}

			private set
			{
				this.m_NotePrintItems = value;
			}
		}



		public string PrinterName
		{
			get
			{
				return m_Printer;
			}

			private set
			{
				this.m_Printer = value;
			}
		}




		/// <summary>
		/// NotePrintItems is replaced by a new empty dictionary on every call.
		/// </summary>
		public void Initialize(bool pdfOnly)
		{
			this.m_Initializing = true;

			List<string> list = new List<string>();
			foreach (string name in PrinterSettings.InstalledPrinters)
			{	list.Add(name);
			}

			// The test is a case-insensitive substring match on "acrobat"; when no printer
			// matches, the combo stays empty and nothing is selected.
			if (pdfOnly)
			{	foreach(string strInstalledPrinters in PrinterSettings.InstalledPrinters)
					if(strInstalledPrinters.ToLower().IndexOf("acrobat") >=0)
						this.m_PrinterListComboBox.Items.Add(strInstalledPrinters);	
			}
			else
				this.m_PrinterListComboBox.DataSource = list;

			if (m_PrinterListComboBox.Items.Count > 0)
				m_PrinterListComboBox.SelectedIndex = 0;

			// Row 0 is the top-level section; a change to its Print cell sets every later row to
			// the same value.
			m_PrintSectionsDataGridView.Rows.Add(false, "Comments/Additional Features");
			this.m_NotePrintItems = new Dictionary<string, bool>();

			foreach (string strText in this.m_NotePrintItems.Keys)
				m_PrintSectionsDataGridView.Rows.Add(false, "    " + strText);

			this.m_Initializing = false;
		}
	
		/// <summary>
		/// When a checkbox is clicked, copies the clicked row's Print value to the following rows
		/// for as long as their section text starts with four spaces, stopping at the first
		/// non-indented row. For example, clicking row 2 applies its value to rows 3 and 4 when
		/// both are indented and row 5 is not.
		/// </summary>
		private void m_PrintSectionsDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex<0 || e.RowIndex<0)
				return;

			if (m_PrintSectionsDataGridView.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
			{
				bool b = (bool)m_PrintSectionsDataGridView[PrintColumn.Index, e.RowIndex].Value;
				for (int row = e.RowIndex + 1; row < m_PrintSectionsDataGridView.Rows.Count; row++)
				{	if (m_PrintSectionsDataGridView["SectionsColumn", row].Value.ToString().StartsWith("    "))
						m_PrintSectionsDataGridView["PrintColumn", row].Value = b;
					else
						break;
				}
			}
		}
		
		/// <summary>
		/// For checkbox changes made while m_HandlingCellValueChanged is false (values set from
		/// code, not the commit of a user click), a newly ticked row after the first also ticks the
		/// row directly above it. Separately, any change to row 0 copies row 0's value to every
		/// later row.
		/// </summary>
		private void m_PrintSectionsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (this.m_Initializing == true || e.ColumnIndex < 0 || e.RowIndex < 0)
				return;

			if (m_PrintSectionsDataGridView.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
			{
				if (m_HandlingCellValueChanged == false && e.RowIndex > 0)
				{	if (m_PrintSectionsDataGridView["PrintColumn", e.RowIndex].Value != null && (bool)m_PrintSectionsDataGridView["PrintColumn", e.RowIndex].Value == true)
					{	m_PrintSectionsDataGridView["PrintColumn", e.RowIndex - 1].Value = true;
						if (m_PrintSectionsDataGridView[0, e.RowIndex].Value.ToString().StartsWith("    ") && e.RowIndex == m_PrintSectionsDataGridView.Rows.Count)
							m_PrintSectionsDataGridView[PrintColumn.Index, e.RowIndex].Value = true;
					}
				}
			}

			if (e.RowIndex == 0)
			{	if ((bool)m_PrintSectionsDataGridView["PrintColumn", e.RowIndex].Value == true)
				{	for (int n = e.RowIndex + 1; n < m_PrintSectionsDataGridView.Rows.Count; n++)
						m_PrintSectionsDataGridView["PrintColumn", n].Value = true;
				}
				else
				{	for (int n = e.RowIndex + 1; n < m_PrintSectionsDataGridView.Rows.Count; n++)
						m_PrintSectionsDataGridView["PrintColumn", n].Value = false;
				}
			}
		}

		/// <summary>
		/// Commits a checkbox click at once, so CellValueChanged fires immediately rather than when
		/// the cell loses focus; the flag set around EndEdit marks that commit.
		/// </summary>
		private void m_PrintSectionsDataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (m_PrintSectionsDataGridView.CurrentCell.OwningColumn is DataGridViewCheckBoxColumn)
			{
				m_HandlingCellValueChanged = true;
				m_PrintSectionsDataGridView.EndEdit();
				m_HandlingCellValueChanged = false;
			}
		}
		
		/// <summary>
		/// An empty PrinterName means the default printer. The combo selection is read when
		/// this button becomes checked and again when Print is clicked.
		/// </summary>
		private void m_PrinterRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (m_PrinterRadioButton.Checked == true)
			{	m_PrinterListComboBox.Enabled = true;
				PrinterName = Convert.ToString(m_PrinterListComboBox.SelectedItem);
			}
			else
			{	m_PrinterListComboBox.Enabled = false;
				PrinterName = "";
			}
		}

		/// <summary>
		/// Reads the combo again so a selection changed after the radio button was checked is used;
		/// the button's DialogResult OK is what the caller sees.
		/// </summary>
		private void m_PrintGlassButton_Click(object sender, EventArgs e)
		{	if (m_PrinterRadioButton.Checked == true)
				PrinterName = Convert.ToString(m_PrinterListComboBox.SelectedItem);
			this.Close();
		}

		/// <summary>
		/// Each assignment raises CellValueChanged, so the row 0 rule also runs while marking.
		/// </summary>
		private void m_MarkAllGlassButton_Click(object sender, EventArgs e)
		{
			for (int n = 0; n < m_PrintSectionsDataGridView.Rows.Count; n++)
				m_PrintSectionsDataGridView["PrintColumn", n].Value = true;
		}

		private void m_UnmarkAllGlassButton_Click(object sender, EventArgs e)
		{	for (int n = 0; n < m_PrintSectionsDataGridView.Rows.Count; n++)
				m_PrintSectionsDataGridView["PrintColumn", n].Value = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.m_LoadToDoListHeaderPanel = new eldefen.Common.Controls.HeaderPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_CancelGlassButton = new eldefen.Common.Controls.GlassButton();
			this.m_PrintGlassButton = new eldefen.Common.Controls.GlassButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.m_PrinterRadioButton = new System.Windows.Forms.RadioButton();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.m_PrinterListComboBox = new System.Windows.Forms.ComboBox();
			this.m_PrintSectionsDataGridView = new System.Windows.Forms.DataGridView();
			this.PrintColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.SectionsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.m_UnmarkAllGlassButton = new eldefen.Common.Controls.GlassButton();
			this.m_MarkAllGlassButton = new eldefen.Common.Controls.GlassButton();
			this.m_LoadToDoListHeaderPanel.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_PrintSectionsDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// m_LoadToDoListHeaderPanel
			// 
			this.m_LoadToDoListHeaderPanel.Controls.Add(this.m_PrintSectionsDataGridView);
			this.m_LoadToDoListHeaderPanel.Controls.Add(this.panel2);
			this.m_LoadToDoListHeaderPanel.Controls.Add(this.panel1);
			this.m_LoadToDoListHeaderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_LoadToDoListHeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.m_LoadToDoListHeaderPanel.Name = "m_LoadToDoListHeaderPanel";
			this.m_LoadToDoListHeaderPanel.Size = new System.Drawing.Size(420, 400);
			this.m_LoadToDoListHeaderPanel.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.m_PrinterRadioButton);
			this.panel2.Controls.Add(this.radioButton1);
			this.panel2.Controls.Add(this.m_PrinterListComboBox);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(420, 60);
			this.panel2.TabIndex = 0;
			// 
			// radioButton1
			// 
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(12, 6);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(200, 20);
			this.radioButton1.TabIndex = 0;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "Default printer";
			// 
			// m_PrinterRadioButton
			// 
			this.m_PrinterRadioButton.Location = new System.Drawing.Point(12, 32);
			this.m_PrinterRadioButton.Name = "m_PrinterRadioButton";
			this.m_PrinterRadioButton.Size = new System.Drawing.Size(80, 20);
			this.m_PrinterRadioButton.TabIndex = 1;
			this.m_PrinterRadioButton.Text = "Printer:";
			this.m_PrinterRadioButton.CheckedChanged += new System.EventHandler(this.m_PrinterRadioButton_CheckedChanged);
			// 
			// m_PrinterListComboBox
			// 
			this.m_PrinterListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_PrinterListComboBox.Enabled = false;
			this.m_PrinterListComboBox.FormattingEnabled = true;
			this.m_PrinterListComboBox.Location = new System.Drawing.Point(96, 31);
			this.m_PrinterListComboBox.Name = "m_PrinterListComboBox";
			this.m_PrinterListComboBox.Size = new System.Drawing.Size(312, 21);
			this.m_PrinterListComboBox.TabIndex = 2;
			// 
			// m_PrintSectionsDataGridView
			// 
			this.m_PrintSectionsDataGridView.AllowUserToAddRows = false;
			this.m_PrintSectionsDataGridView.AllowUserToDeleteRows = false;
			this.m_PrintSectionsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.m_PrintSectionsDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.PrintColumn,
				this.SectionsColumn});
			this.m_PrintSectionsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_PrintSectionsDataGridView.Location = new System.Drawing.Point(0, 60);
			this.m_PrintSectionsDataGridView.Name = "m_PrintSectionsDataGridView";
			this.m_PrintSectionsDataGridView.RowHeadersVisible = false;
			this.m_PrintSectionsDataGridView.Size = new System.Drawing.Size(420, 300);
			this.m_PrintSectionsDataGridView.TabIndex = 1;
			this.m_PrintSectionsDataGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_PrintSectionsDataGridView_CellContentClick);
			this.m_PrintSectionsDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.m_PrintSectionsDataGridView_CellValueChanged);
			this.m_PrintSectionsDataGridView.CurrentCellDirtyStateChanged += new System.EventHandler(this.m_PrintSectionsDataGridView_CurrentCellDirtyStateChanged);
			// 
			// PrintColumn
			// 
			this.PrintColumn.HeaderText = "Print";
			this.PrintColumn.Name = "PrintColumn";
			this.PrintColumn.Width = 50;
			// 
			// SectionsColumn
			// 
			this.SectionsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.SectionsColumn.HeaderText = "Sections";
			this.SectionsColumn.Name = "SectionsColumn";
			this.SectionsColumn.ReadOnly = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_MarkAllGlassButton);
			this.panel1.Controls.Add(this.m_UnmarkAllGlassButton);
			this.panel1.Controls.Add(this.m_PrintGlassButton);
			this.panel1.Controls.Add(this.m_CancelGlassButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 360);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(420, 40);
			this.panel1.TabIndex = 2;
			// 
			// m_MarkAllGlassButton
			// 
			this.m_MarkAllGlassButton.Location = new System.Drawing.Point(12, 8);
			this.m_MarkAllGlassButton.Name = "m_MarkAllGlassButton";
			this.m_MarkAllGlassButton.Size = new System.Drawing.Size(84, 24);
			this.m_MarkAllGlassButton.TabIndex = 0;
			this.m_MarkAllGlassButton.Text = "Mark All";
			this.m_MarkAllGlassButton.Click += new System.EventHandler(this.m_MarkAllGlassButton_Click);
			// 
			// m_UnmarkAllGlassButton
			// 
			this.m_UnmarkAllGlassButton.Location = new System.Drawing.Point(102, 8);
			this.m_UnmarkAllGlassButton.Name = "m_UnmarkAllGlassButton";
			this.m_UnmarkAllGlassButton.Size = new System.Drawing.Size(84, 24);
			this.m_UnmarkAllGlassButton.TabIndex = 1;
			this.m_UnmarkAllGlassButton.Text = "Unmark All";
			this.m_UnmarkAllGlassButton.Click += new System.EventHandler(this.m_UnmarkAllGlassButton_Click);
			// 
			// m_PrintGlassButton
			// 
			this.m_PrintGlassButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_PrintGlassButton.Location = new System.Drawing.Point(234, 8);
			this.m_PrintGlassButton.Name = "m_PrintGlassButton";
			this.m_PrintGlassButton.Size = new System.Drawing.Size(84, 24);
			this.m_PrintGlassButton.TabIndex = 2;
			this.m_PrintGlassButton.Text = "Print";
			this.m_PrintGlassButton.Click += new System.EventHandler(this.m_PrintGlassButton_Click);
			// 
			// m_CancelGlassButton
			// 
			this.m_CancelGlassButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CancelGlassButton.Location = new System.Drawing.Point(324, 8);
			this.m_CancelGlassButton.Name = "m_CancelGlassButton";
			this.m_CancelGlassButton.Size = new System.Drawing.Size(84, 24);
			this.m_CancelGlassButton.TabIndex = 3;
			this.m_CancelGlassButton.Text = "Cancel";
			// 
			// PrintNotesForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(420, 400);
			this.Controls.Add(this.m_LoadToDoListHeaderPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintNotesForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Print Notes";
			((System.ComponentModel.ISupportInitialize)(this.m_PrintSectionsDataGridView)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.m_LoadToDoListHeaderPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
