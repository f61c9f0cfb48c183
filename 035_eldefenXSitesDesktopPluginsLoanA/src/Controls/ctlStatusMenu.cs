/*
 * Builds a Status drop-down with Update Status and Configure entries and raises a parameterless
 * event for each entry's Click. The buttons are locals, so after construction only the top item's
 * Name and Visible can be changed.
 */
using DevComponents.DotNetBar;
using eldefen.Common.PluginLib;

namespace eldefen.XSitesDesktop.Plugins.LoanApps.Controls
{
	/// <summary>
	/// The Status menu the plug-in hands the shell (a DynamicMenu): Update and Configure.
	/// </summary>
	public class ctlStatusMenu : DynamicMenu
	{
		public delegate void ClickDelegate();
		public event ClickDelegate ConfigureClickEvent;
		public event ClickDelegate UpdateClickEvent;

		public ctlStatusMenu()
			: base("Status", new ButtonItem("menuStatus"))
		{
			ButtonItem btnUpdate = new ButtonItem("btnUpdate", "Update Status");
			ButtonItem btnConfigure = new ButtonItem("btnConfigure", "Configure");
			MenuItem.SubItems.Add(btnUpdate);
			MenuItem.SubItems.Add(btnConfigure);
			// The null check means a click with no subscriber does nothing instead of throwing.
			btnUpdate.Click += delegate { if (UpdateClickEvent != null) UpdateClickEvent(); };
			btnConfigure.Click += delegate { if (ConfigureClickEvent != null) ConfigureClickEvent(); };
		}

		public string Name { get { return MenuItem.Name; } set { MenuItem.Name = value; } }
		public bool Visible { get { return MenuItem.Visible; } set { MenuItem.Visible = value; } }
	}
}
