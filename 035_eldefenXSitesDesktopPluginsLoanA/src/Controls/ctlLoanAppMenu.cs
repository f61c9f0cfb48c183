/*
 * Builds a drop-down menu with four buttons under one top ButtonItem and turns each button's Click
 * into a parameterless event of its own, so the owner can subscribe to ExportClickEvent and the
 * others without touching DotNetBar items. The owner enables or disables each button through the
 * *Enabled properties and the whole menu through Visible. Name and Visible read and write the top
 * item that is passed to the base constructor.
 */
using DevComponents.DotNetBar;
using eldefen.Common.PluginLib;

namespace eldefen.XSitesDesktop.Plugins.LoanApps.Controls
{
	/// <summary>
	/// The Loan Applications menu the plug-in hands the shell (a DynamicMenu): Export, Import,
	/// Print and Configure, each raising its click event.
	/// </summary>
	public class ctlLoanAppMenu : DynamicMenu
	{
		/// <summary>
		/// All four events share this signature with no sender or arguments, so a handler knows
		/// which button was clicked only by which event it subscribed to.
		/// </summary>
		public delegate void ClickDelegate();
		public event ClickDelegate ConfigureClickEvent;
		public event ClickDelegate ExportClickEvent;
		public event ClickDelegate ImportClickEvent;
		public event ClickDelegate PrintClickEvent;

		private readonly ButtonItem m_btnExport = new ButtonItem("btnExport", "Export to Point");
		private readonly ButtonItem m_btnImport = new ButtonItem("btnImport", "Import Point file");
		private readonly ButtonItem m_btnPrint = new ButtonItem("btnPrint", "Print");
		private readonly ButtonItem m_btnConfigure = new ButtonItem("btnConfigure", "Configure");

		public ctlLoanAppMenu()
			: base("Loan Applications", new ButtonItem("menuLoanApps"))
		{
			// The order of these Add calls sets the order of the entries in the drop-down: Export,
			// Import, Print, Configure.
			MenuItem.SubItems.Add(m_btnExport);
			MenuItem.SubItems.Add(m_btnImport);
			MenuItem.SubItems.Add(m_btnPrint);
			MenuItem.SubItems.Add(m_btnConfigure);
			// Each handler checks for subscribers first, so a click with no handler attached does
			// nothing instead of throwing NullReferenceException.
			m_btnExport.Click += delegate { if (ExportClickEvent != null) ExportClickEvent(); };
			m_btnImport.Click += delegate { if (ImportClickEvent != null) ImportClickEvent(); };
			m_btnPrint.Click += delegate { if (PrintClickEvent != null) PrintClickEvent(); };
			m_btnConfigure.Click += delegate { if (ConfigureClickEvent != null) ConfigureClickEvent(); };
		}

		public string Name { get { return MenuItem.Name; } set { MenuItem.Name = value; } }
		public bool Visible { get { return MenuItem.Visible; } set { MenuItem.Visible = value; } }
		public bool ExportEnabled { get { return m_btnExport.Enabled; } set { m_btnExport.Enabled = value; } }
		public bool ImportEnabled { get { return m_btnImport.Enabled; } set { m_btnImport.Enabled = value; } }
		public bool PrintEnabled { get { return m_btnPrint.Enabled; } set { m_btnPrint.Enabled = value; } }
		/// <summary>
		/// Despite its name, this property enables or disables the Configure button.
		/// </summary>
		public bool FormattingEnabled { get { return m_btnConfigure.Enabled; } set { m_btnConfigure.Enabled = value; } }

		internal ButtonItem ExportItem { get { return m_btnExport; } }
	}
}
