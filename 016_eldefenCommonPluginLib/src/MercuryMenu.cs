using System;
using System.Reflection;
using DevComponents.DotNetBar;

namespace eldefen.Common.PluginLib
{
    /// <summary>Keyboard shortcut of a Mercury menu entry.</summary>
    public enum KeyboardShortcuts
    {
        None
    }

    /// <summary>How the Mercury shell adds a menu entry.</summary>
    public enum AddStyle
    {
        New
    }

    /// <summary>Where the Mercury shell places a menu entry.</summary>
    public enum Placement
    {
        Top
    }

    /// <summary>
    /// A power view's menu entry in the Mercury shell: a DynamicMenu that also names the assembly
    /// and the full type name of the panel it opens, so the shell can find the panel again.
    /// </summary>
    public class MercuryMenu : DynamicMenu
    {
        public KeyboardShortcuts Shortcut { get; private set; }
        public AddStyle Style { get; private set; }
        public Placement Place { get; private set; }
        public bool BeginGroup { get; private set; }
        public bool Checked { get; private set; }
        public bool Disabled { get; private set; }
        public Assembly PanelAssembly { get; private set; }
        public string PanelTypeName { get; private set; }

        public MercuryMenu(string szPath, KeyboardShortcuts shortcut, AddStyle style, Placement placement, bool bBeginGroup, bool bChecked, bool bDisabled, Assembly panelAssembly, string strPanelTypeName)
            : base(szPath, new ButtonItem())
        {
            this.Shortcut = shortcut;
            this.Style = style;
            this.Place = placement;
            this.BeginGroup = bBeginGroup;
            this.Checked = bChecked;
            this.Disabled = bDisabled;
            this.PanelAssembly = panelAssembly;
            this.PanelTypeName = strPanelTypeName;
            this.MenuItem.Name = strPanelTypeName;
            this.MenuItem.Enabled = !bDisabled;
        }
    }
}
