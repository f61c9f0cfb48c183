/*
 * Hosts a DotNetBar menu bar (the across menu) inside a rounded panel, next to a gradient tab
 * strip and optional help, labs and dashboard controls. Callers build the menu with AddMenu, which
 * walks a slash-separated path under the bar's layout item and can then resize the bar. Tab
 * operations are forwarded to tabStrip. Tab-strip events, the picture and button clicks and the
 * bar manager's expanded-change are re-raised as this control's own events. The boolean properties
 * call their virtual On...Changed hooks only on a real change, and those hooks set child
 * visibility. The tab strip and the bar are sized by one width formula, which reruns for the tab
 * strip on every resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using eldefen.Common.Controls;
using eldefen.Common.MenuControl.Properties;

namespace eldefen.Common.MenuControl
{
  [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
  public partial class MenuControl2 : UserControl
  {
    /// <summary>
    /// Bar taken from acrossMenuDockSite in InitializeAcrossMenu; ClearMenus, RemoveMenu,
    /// ResizeAcrossMenu and the lookups work on its LayoutItem, so none of them can run before the
    /// constructor finishes, and Dispose sets it to null.
    /// </summary>
    private Bar m_acrossMenu;
    private bool m_bHideToolbarButtons;
    private bool m_bShowHelpIcon;
    private bool m_bShowEldefenButton;
    private bool m_bShowLabsButton;
    /// <summary>
    /// Stored and exposed by Shape, whose change hook does nothing in this class.
    /// </summary>
    private GlassDraw.ButtonShape m_eShape;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Bar AcrossMenu
    {
      get
      {
        return m_acrossMenu;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public DotNetBarManager DotNetBarMgr
    {
      get
      {
        return barManager;
      }
    }

    [DefaultValue(false)]
    public bool HideToolbarButtons
    {
      get
      {
        return m_bHideToolbarButtons;
      }
      set
      {
        // Setting the same value again returns here, so the hook runs only on a real change; the
        // other property setters follow the same pattern.
        if (m_bHideToolbarButtons == value)
          return;
        m_bHideToolbarButtons = value;
        OnHideToolbarButtonsChanged();
      }
    }

    [DefaultValue(GlassDraw.ButtonShape.Rectangle)]
    public GlassDraw.ButtonShape Shape
    {
      get
      {
        return m_eShape;
      }
      set
      {
        if (m_eShape == value)
          return;
        m_eShape = value;
        OnShapeChanged();
      }
    }

    [DefaultValue(false)]
    public bool ShowHelpIcon
    {
      get
      {
        return m_bShowHelpIcon;
      }
      set
      {
        if (m_bShowHelpIcon == value)
          return;
        m_bShowHelpIcon = value;
        OnShowHelpIconChanged();
      }
    }

    [DefaultValue(false)]
    public bool ShowEldefenButton
    {
      get
      {
        return m_bShowEldefenButton;
      }
      set
      {
        if (m_bShowEldefenButton == value)
          return;
        m_bShowEldefenButton = value;
        OnShowEldefenButtonChanged();
      }
    }

    public bool ShowLabsButton
    {
      get
      {
        return m_bShowLabsButton;
      }
      set
      {
        if (m_bShowLabsButton == value)
          return;

        m_bShowLabsButton = value;
        OnShowLabsButtonChanged();
      }
    }

    public event ClickEventHandler ExpandClick;
    public event ClickEventHandler HelpClick;
    public event ClickEventHandler EldefenButtonClick;
    public event ClickEventHandler LabsButtonClick;
    public event EventHandler<SelectedGradientTabChangedEventArgs> SelectedTabChanged;
    public event EventHandler<SelectedGradientTabChangingEventArgs> SelectedTabChanging;
    public event EventHandler<GradientTabDockButtonClickedEventArgs> DockButtonClicked;

    public MenuControl2()
    {
      InitializeComponent();
      // InitializeAcrossMenu reads acrossMenuDockSite, so it must follow InitializeComponent,
      // which creates it; ResizeTabStrip then fits the tab strip to the designer sizes.
      InitializeAcrossMenu();

      ResizeTabStrip();

      // Every expand or collapse reported by the bar manager is re-raised as ExpandClick, with
      // moMenu as sender.
      barManager.ExpandedChange += new EventHandler(barManager_ExpandedChange);
    }

    /// <summary>
    /// Turns the dock site's bar into a visible, horizontal, undocked menu bar and registers its
    /// dock site with barManager.
    /// </summary>
    private void InitializeAcrossMenu()
    {
      m_acrossMenu = acrossMenuDockSite.AcrossMenu;
      m_acrossMenu.BarType = eBarType.MenuBar;
      m_acrossMenu.DockSide = eDockSide.None;
      m_acrossMenu.DockOrientation = eOrientation.Horizontal;
      m_acrossMenu.Visible = true;
      barManager.AddDockSite(m_acrossMenu.DockSite);

      moMenu.Expand();
      moMenu.PopupOpen -= new EventHandler(moMenu.ExpandOnClick);
    }

    /// <summary>
    /// Copies the new item's BeginGroup, and for a ButtonItem its MouseOver and item alignment,
    /// onto the existing menu, then returns that same menu object, so a caller assigning the result
    /// keeps the same parent; oNewItem itself is added nowhere.
    /// </summary>
    private BaseItem CreateMenu(BaseItem oBaseMenu, BaseItem oNewItem)
    {
      oBaseMenu.BeginGroup = oNewItem.BeginGroup;

      ButtonItem oBtnItem = oNewItem as ButtonItem;

      if (oBtnItem != null)
      {
        oBaseMenu.MouseOver = oBtnItem.MouseOver;
        oBaseMenu.ItemAligned = true;
      }

      // On a crumb-bar dock site an item named "Separator" forces a group break even when its own
      // BeginGroup is false.
      if (oBaseMenu.DockSite is CrumbBarDockSite)
      {
        if (oNewItem.Name == "Separator")
          oBaseMenu.BeginGroup = true;
      }
      return oBaseMenu;
    }

    /// <summary>
    /// Merges oNewItem under the ButtonItem oBaseMenu: if a ButtonItem there already has the same
    /// text, the method returns without changing the collection; otherwise the item or its children
    /// are appended.
    /// </summary>
    private void CreateLayeredMenu(BaseItem oBaseMenu, BaseItem oNewItem)
    {
      ButtonItem oRootButton = oBaseMenu as ButtonItem;
      ButtonItem oChildButton = oNewItem as ButtonItem;
      foreach (BaseItem item in oRootButton.SubItems)
      {
        ButtonItem oExisting = item as ButtonItem;

        if (oExisting != null)
        {
          if (oExisting.Text == oChildButton.Text)
          {
            oExisting = oChildButton;
            oExisting.Enabled = oChildButton.Enabled;
            return;
          }
        }
      }

      // A child that is not a ButtonItem, or has no BeginGroup, is added as a whole; a grouped
      // ButtonItem instead contributes each of its sub-items directly under the root, and its own
      // entry is not added.
      if (oChildButton == null || oChildButton.BeginGroup == false)
        oRootButton.SubItems.Add(oNewItem);
      else
        foreach (BaseItem item in oChildButton.SubItems)
          oRootButton.SubItems.Add(item);
    }

    /// <summary>
    /// Searches one level below each top-level ButtonItem for a ButtonItem whose text equals
    /// oItem's and removes only the first match from its parent; top-level items are never removed
    /// here.
    /// </summary>
    private void RemoveLayeredMenu(BaseItem oItem)
    {
      ButtonItem oBtnItem = oItem as ButtonItem;
      ButtonItem oChildItem = null;
      foreach (BaseItem item in m_acrossMenu.LayoutItem.SubItems)
      {
        ButtonItem oExisting = item as ButtonItem;
        if (oExisting != null)
        {
          foreach (BaseItem item2 in oExisting.SubItems)
          {
            oChildItem = item2 as ButtonItem;

            if (oChildItem != null)
            {
              if (oChildItem.Text == oBtnItem.Text)
              {
                oExisting.SubItems.Remove(oChildItem);
                return;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Width is the panel width, minus the menu panel's right edge, minus one less than the
    /// dashboard button's width, minus two fixed 25-pixel margins. With pnlMain 1000 wide and
    /// pnlMenu at X 3 and 460 wide: 1000 - 463 - 108 - 50 = 379. The height stays as it was.
    /// </summary>
    private void ResizeTabStrip()
    {
      int nWidth = pnlMain.Width;
      nWidth -= (pnlMenu.Location.X + pnlMenu.Width);
      // Parsed as nWidth -= (btnEldefen.Width - 1), so one pixel less than the button's width is
      // taken off.
      nWidth -= btnEldefen.Width - 1;
      nWidth -= 25;
      nWidth -= 25;

      int nHeight = tabStrip.Height;
      tabStrip.Size = new Size(nWidth, nHeight);
    }

    protected virtual void OnDockButtonClicked(GradientTabDockButtonClickedEventArgs e)
    {
      if (DockButtonClicked != null)
        DockButtonClicked(this, e);
    }

    protected virtual void OnHideToolbarButtonsChanged()
    {
      tabStrip.Visible = !m_bHideToolbarButtons;
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);

      // Only the tab strip follows the resize; the menu bar keeps its size until ResizeAcrossMenu
      // is called.
      ResizeTabStrip();
    }

    protected virtual void OnSelectedTabChanged(SelectedGradientTabChangedEventArgs e)
    {
      if (SelectedTabChanged != null)
        SelectedTabChanged(this, e);
    }

    protected virtual void OnSelectedTabChanging(SelectedGradientTabChangingEventArgs e)
    {
      if (SelectedTabChanging != null)
        SelectedTabChanging(this, e);
    }

    protected virtual void OnShapeChanged() { }

    protected virtual void OnShowHelpIconChanged()
    {
      picHelp.Visible = m_bShowHelpIcon;
    }

    protected virtual void OnShowEldefenButtonChanged()
    {
      btnEldefen.Visible = m_bShowEldefenButton;
      // Also reapplies the ShowLabsButton flag to picLabs.
      picLabs.Visible = m_bShowLabsButton;
    }

    protected virtual void OnShowLabsButtonChanged()
    {
      picLabs.Visible = m_bShowLabsButton;
    }

    /// <summary>
    /// The sender is moMenu, not this control. The other click events likewise pass picHelp,
    /// btnEldefen or picLabs as sender.
    /// </summary>
    protected virtual void OnExpandClick(ClickEventArgs e)
    {
      if (ExpandClick != null)
        ExpandClick(moMenu, e);
    }

    protected virtual void OnHelpClick(ClickEventArgs e)
    {
      if (HelpClick != null)
        HelpClick(picHelp, e);
    }

    protected virtual void OnEldefenButtonClick(ClickEventArgs e)
    {
      if (EldefenButtonClick != null)
        EldefenButtonClick(btnEldefen, e);
    }

    protected virtual void OnLabsButtonClick(ClickEventArgs e)
    {
      if (LabsButtonClick != null)
        LabsButtonClick(picLabs, e);
    }

    /// <summary>
    /// Uses the item's trimmed text as a one-segment path, with bold root and resizing both on.
    /// </summary>
    public void AddMenu(BaseItem oItem)
    {
      string strRootMenu = oItem.Text.Trim();
      AddMenu(oItem, strRootMenu, true, true);
    }

    /// <summary>
    /// Walks strPath one slash-separated segment at a time, building an accumulated key and looking
    /// it up in the current parent's sub-items. With resizeMenuIfNeeded true the parent never
    /// advances: a missing key adds oItem under the bar's layout item, an existing one takes
    /// oItem's children, and the bar is resized at the end. With it false, existing keys are
    /// descended into, and a missing key only has CreateMenu copy settings onto the current parent.
    /// </summary>
    public void AddMenu(BaseItem oItem, string strPath, bool bBoldRootMenu, bool resizeMenuIfNeeded)
    {
      string[] aPaths = strPath.Split('/');
      BaseItem oParentItem = acrossMenuDockSite.AcrossMenu.LayoutItem;
      // With bBoldRootMenu false, " File / Open" gives the keys "File" then "File/Open"; with it
      // true the key starts out as the first segment before the loop runs.
      strPath = "";
      if (bBoldRootMenu == true)
        strPath = aPaths[0].Trim();

      // Add the full path to the menu.
      foreach (string strParent in aPaths)
      {
        if (strPath.Length > 0)
          strPath += "/";

        strPath += strParent.Trim();
        // A null result counts as no item at that path.
        BaseItem oPathItem = oParentItem.SubItems[strPath] as BaseItem;
        if (oPathItem == null)
        {
          if (resizeMenuIfNeeded)
          {
            oParentItem.SubItems.Add(oItem);
          }
          else
            oParentItem = CreateMenu(oParentItem, oItem);
        }
        else
        {
          if (resizeMenuIfNeeded)
          {
            // An existing entry takes in oItem only when oItem has children; a childless item at
            // an existing path adds nothing.
            if (oItem.HasChildren)
              CreateLayeredMenu(oPathItem, oItem);
          }
          else
          {
            oParentItem = oPathItem;
          }
        }
      }

      if (resizeMenuIfNeeded)
        ResizeAcrossMenu();
    }

    /// <summary>
    /// Same walk as the four-argument overload, except that a missing key passes position unchanged
    /// to Insert on the current parent's sub-items instead of appending.
    /// </summary>
    public void AddMenu(BaseItem oItem, string strPath, bool bBoldRootMenu, bool resizeMenuIfNeeded, int position)
    {
      string[] aPaths = strPath.Split('/');
      BaseItem oParentItem = acrossMenuDockSite.AcrossMenu.LayoutItem;
      strPath = "";
      if (bBoldRootMenu == true)
        strPath = aPaths[0].Trim();
      // Add the full path to the menu.
      foreach (string strParent in aPaths)
      {
        if (strPath.Length > 0)
          strPath += "/";

        strPath += strParent.Trim();
        BaseItem oPathItem = oParentItem.SubItems[strPath] as BaseItem;
        if (oPathItem == null)
        {
          if (resizeMenuIfNeeded)
          {
            oParentItem.SubItems.Insert(position, oItem);
          }
          else
            oParentItem = CreateMenu(oParentItem, oItem);
        }
        else
        {
          if (resizeMenuIfNeeded)
          {
            if (oItem.HasChildren)
              CreateLayeredMenu(oPathItem, oItem);
          }
          else
          {
            oParentItem = oPathItem;
          }
        }
      }

      if (resizeMenuIfNeeded)
        ResizeAcrossMenu();
    }

    /// <summary>
    /// Disposes each top-level item before emptying the collection, then resets, recalculates and
    /// refreshes the bar's layout.
    /// </summary>
    public void ClearMenus()
    {
      foreach (BaseItem oItem in m_acrossMenu.LayoutItem.SubItems)
      {
        oItem.Dispose();
      }
      m_acrossMenu.LayoutItem.SubItems.Clear();
      m_acrossMenu.LayoutItem.ResetLayout(true);
      m_acrossMenu.LayoutItem.RecalcSize();
      m_acrossMenu.LayoutItem.Refresh();
    }

    /// <summary>
    /// With bSubMenusOnly true the top-level entries stay and only their sub-items are cleared,
    /// without being disposed; otherwise the full ClearMenus runs. The layout is recalculated in
    /// both cases.
    /// </summary>
    public void ClearMenus(bool bSubMenusOnly)
    {
      if (bSubMenusOnly == true)
      {
        foreach (BaseItem oItem in m_acrossMenu.LayoutItem.SubItems)
          oItem.SubItems.Clear();
      }
      else
      {
        ClearMenus();
      }

      m_acrossMenu.LayoutItem.ResetLayout(true);
      m_acrossMenu.LayoutItem.RecalcSize();
      m_acrossMenu.LayoutItem.Refresh();
    }

    /// <summary>
    /// Removes oItem only if it is a direct child of the bar's layout item; the item is not
    /// disposed, and unlike ClearMenus no Refresh is called.
    /// </summary>
    public void RemoveMenu(BaseItem oItem)
    {
      m_acrossMenu.LayoutItem.SubItems.Remove(oItem);
      m_acrossMenu.LayoutItem.ResetLayout(true);
      m_acrossMenu.LayoutItem.RecalcSize();
    }

    public void ResizeAcrossMenu()
    {
      int nWidth = pnlMain.Width;
      nWidth -= (pnlMenu.Location.X + pnlMenu.Width);
      nWidth -= btnEldefen.Width - 1;
      nWidth -= 25;
      nWidth -= 25;
      // Same width formula as ResizeTabStrip, but the height comes from pnlMenu rather than from
      // the bar itself.
      int nHeight = pnlMenu.Height;
      m_acrossMenu.Size = new Size(nWidth, nHeight);
      m_acrossMenu.LayoutItem.ResetLayout(true);
      m_acrossMenu.LayoutItem.RecalcSize();
      m_acrossMenu.LayoutItem.Refresh();
    }

    public void RemoveToolBarButton(string szName)
    {
      tabStrip.Remove(szName);
    }

    public void AddToolBarButton(string szText, int nWidth)
    {
      tabStrip.Add(szText, nWidth);
    }

    public GradientTab AddToolBarButton(string szText, int nWidth, bool bIsDockable)
    {
      return tabStrip.Add(szText, nWidth, bIsDockable);
    }

    public void SelectToolBarButton(int nIndex)
    {
      tabStrip.SelectedIndex = nIndex;
    }

    public void SelectTabByName(string tabName)
    {
      tabStrip.SelectTabByName(tabName);
    }

    public void SetTabDocked(string tabName, bool docked)
    {
      tabStrip.SetTabDocked(tabName, docked);
    }

    /// <summary>
    /// Enables or disables the whole tab strip, not single tabs.
    /// </summary>
    public void SetTabsEnabled(bool bEnabled)
    {
      tabStrip.Enabled = bEnabled;
    }

    public void SetTabVisibility(string strName, bool visible)
    {
      tabStrip.SetTabVisibility(strName, visible);
    }

    public void SetDockingAllowed(bool bIsAllowed)
    {
      tabStrip.SetDockingAllowed(bIsAllowed);
    }

    public void ShowTab(string strName)
    {
      SetTabVisibility(strName, true);
    }

    public void HideTab(string strName)
    {
      SetTabVisibility(strName, false);
    }

    /// <summary>
    /// Adds a plug-in's menu to the menu bar, merged with a top-level menu of the same path.
    /// </summary>
    public void AddNonStaticMenu(ButtonItem oItem)
    {
      AddMenu(oItem);
    }

    /// <summary>
    /// The first menu item, at any depth of the menu bar, whose displayed text is strText; null if
    /// there is none.
    /// </summary>
    public BaseItem GetMenuItemByText(string strText)
    {
      return FindMenuItemByText(m_acrossMenu.LayoutItem, strText);
    }

    /// <summary>
    /// Depth-first, pre-order search: each item is tested before its descendants, and the first
    /// match in that order wins; the comparison is exact and case-sensitive.
    /// </summary>
    private static BaseItem FindMenuItemByText(BaseItem oParent, string strText)
    {
      foreach (BaseItem item in oParent.SubItems)
      {
        if (item.Text == strText)
          return item;
        BaseItem oFound = FindMenuItemByText(item, strText);
        if (oFound != null)
          return oFound;
      }
      return null;
    }

    // Custom event handlers

    private void ButtonItem_EnabledChanged(object sender, EventArgs e)
    {
      // Mirrors the enabled state of the sender's first item onto moMenu; the sender must be a
      // ButtonItem with at least one item.
      moMenu.Enabled = ((ButtonItem)sender).Items[0].Enabled;
    }

    private void btnEldefen_MouseEnter(object sender, EventArgs e)
    {
      // Hover shows the hover image; MouseLeave restores the normal one, which is also the
      // designer's initial BackgroundImage.
      btnEldefen.BackgroundImage = Resources.Dashboard_Hover;
    }

    private void btnEldefen_MouseLeave(object sender, EventArgs e)
    {
      btnEldefen.BackgroundImage = Resources.Dashboard_Normal;
    }

    private void btnEldefen_Click(object sender, EventArgs e)
    {
      // Each click handler builds a fresh ClickEventArgs and goes through the virtual raiser, so a
      // subclass overriding it sees every click.
      ClickEventArgs m = new ClickEventArgs();
      OnEldefenButtonClick(m);
    }

    private void picHelp_Click(object sender, EventArgs e)
    {
      ClickEventArgs m = new ClickEventArgs();
      OnHelpClick(m);
    }

    private void barManager_ExpandedChange(object sender, EventArgs e)
    {
      ClickEventArgs m = new ClickEventArgs();
      OnExpandClick(m);
    }

    private void tabStrip_DockButtonClicked(object sender, GradientTabDockButtonClickedEventArgs e)
    {
      OnDockButtonClicked(e);
    }

    private void tabStrip_SelectedTabChanged(object sender, SelectedGradientTabChangedEventArgs e)
    {
      OnSelectedTabChanged(e);
    }

    private void tabStrip_SelectedTabChanging(object sender, SelectedGradientTabChangingEventArgs e)
    {
      OnSelectedTabChanging(e);
    }

    private void picLabs_Click(object sender, EventArgs e)
    {
      ClickEventArgs m = new ClickEventArgs();
      OnLabsButtonClick(m);
    }


    // Clean up any resources being used.
    protected override void Dispose(bool disposing)
    {
      // barManager was constructed with the components container, so it goes with that container's
      // disposal.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // The bar reference is dropped whether or not disposing is true.
      m_acrossMenu = null;
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;
    private eldefen.Common.Controls.GlassPanel pnlMain;
    private DevComponents.DotNetBar.DotNetBarManager barManager;
    private DevComponents.DotNetBar.DockSite dockSite4;
    private DevComponents.DotNetBar.DockSite dockSite1;
    private DevComponents.DotNetBar.DockSite dockSite2;
    private DevComponents.DotNetBar.DockSite dockSite3;
    private DevComponents.DotNetBar.DockSite dockSite5;
    private DevComponents.DotNetBar.DockSite dockSite6;
    /// <summary>
    /// Its AcrossMenu bar becomes m_acrossMenu, and both AddMenu walks read the layout item through
    /// it directly.
    /// </summary>
    private DevComponents.DotNetBar.DockSite acrossMenuDockSite;
    private DevComponents.DotNetBar.DockSite dockSite8;
    /// <summary>
    /// Expanded at startup; ExpandClick passes it as sender, and ButtonItem_EnabledChanged sets its
    /// Enabled.
    /// </summary>
    private DevComponents.DotNetBar.ButtonItem moMenu;
    private PictureBox picHelp;
    private PictureBox picLabs;
    private GlassPanel pnlMenu;
    private GradientTabStrip tabStrip;
    private GlassButton btnEldefen;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuControl2));
      this.pnlMenu = new eldefen.Common.Controls.GlassPanel();
      this.acrossMenuDockSite = new DevComponents.DotNetBar.DockSite();
      this.pnlMain = new eldefen.Common.Controls.GlassPanel();
      this.picLabs = new System.Windows.Forms.PictureBox();
      this.picHelp = new System.Windows.Forms.PictureBox();
      this.btnEldefen = new eldefen.Common.Controls.GlassButton();
      this.tabStrip = new eldefen.Common.Controls.GradientTabStrip();
      this.barManager = new DevComponents.DotNetBar.DotNetBarManager(this.components);
      this.dockSite4 = new DevComponents.DotNetBar.DockSite();
      this.moMenu = new DevComponents.DotNetBar.ButtonItem();
      this.dockSite1 = new DevComponents.DotNetBar.DockSite();
      this.dockSite2 = new DevComponents.DotNetBar.DockSite();
      this.dockSite3 = new DevComponents.DotNetBar.DockSite();
      this.dockSite5 = new DevComponents.DotNetBar.DockSite();
      this.dockSite6 = new DevComponents.DotNetBar.DockSite();
      this.dockSite8 = new DevComponents.DotNetBar.DockSite();
      this.pnlMenu.SuspendLayout();
      this.pnlMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.picLabs)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picHelp)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlMenu
      // 
      this.pnlMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlMenu.CellPadding = new System.Windows.Forms.Padding(0);
      this.pnlMenu.Controls.Add(this.acrossMenuDockSite);
      this.pnlMenu.FillColor = System.Drawing.Color.White;
      this.pnlMenu.FillGradientAngle = 0;
      this.pnlMenu.FillGradientColor = System.Drawing.Color.White;
      this.pnlMenu.Location = new System.Drawing.Point(3, 14);
      this.pnlMenu.Name = "pnlMenu";
      this.pnlMenu.Padding = new System.Windows.Forms.Padding(0);
      this.pnlMenu.Rounding = new System.Windows.Forms.Padding(3);
      this.pnlMenu.Size = new System.Drawing.Size(460, 25);
      this.pnlMenu.TabIndex = 4;
      // 
      // acrossMenuDockSite
      // 
      this.acrossMenuDockSite.BackColor = System.Drawing.Color.White;
      this.acrossMenuDockSite.BackgroundImageAlignment = DevComponents.DotNetBar.eBackgroundImageAlignment.Tile;
      this.acrossMenuDockSite.Dock = System.Windows.Forms.DockStyle.Top;
      this.acrossMenuDockSite.ForeColor = System.Drawing.SystemColors.ControlText;
      this.acrossMenuDockSite.Location = new System.Drawing.Point(0, 0);
      this.acrossMenuDockSite.Name = "acrossMenuDockSite";
      this.acrossMenuDockSite.Size = new System.Drawing.Size(460, 23);
      this.acrossMenuDockSite.Style.BackColor1.Color = System.Drawing.Color.White;
      this.acrossMenuDockSite.TabIndex = 3;
      this.acrossMenuDockSite.TabStop = false;
      // 
      // pnlMain
      // 
      this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlMain.BackColor = System.Drawing.Color.Transparent;
      this.pnlMain.CellPadding = new System.Windows.Forms.Padding(8);
      this.pnlMain.Controls.Add(this.picLabs);
      this.pnlMain.Controls.Add(this.picHelp);
      this.pnlMain.Controls.Add(this.btnEldefen);
      this.pnlMain.Controls.Add(this.tabStrip);
      this.pnlMain.Controls.Add(this.pnlMenu);
      this.pnlMain.FillColor = System.Drawing.SystemColors.ControlLight;
      this.pnlMain.FillGradientAngle = 90;
      this.pnlMain.FillGradientColor = System.Drawing.Color.FromArgb(((int)(((byte)(133)))), ((int)(((byte)(141)))), ((int)(((byte)(150)))));
      this.pnlMain.Location = new System.Drawing.Point(1, 1);
      this.pnlMain.Name = "pnlMain";
      this.pnlMain.Rounding = new System.Windows.Forms.Padding(8);
      this.pnlMain.Size = new System.Drawing.Size(539, 70);
      this.pnlMain.TabIndex = 0;
      this.pnlMain.Text = "Main Panel";
      // 
      // picLabs
      // 
      this.picLabs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.picLabs.Image = global::eldefen.Common.MenuControl.Properties.Resources.labs_preview_normal;
      this.picLabs.Location = new System.Drawing.Point(235, 42);
      this.picLabs.Name = "picLabs";
      this.picLabs.Size = new System.Drawing.Size(11, 11);
      this.picLabs.TabIndex = 8;
      this.picLabs.TabStop = false;
      this.picLabs.Visible = false;
      this.picLabs.Click += new System.EventHandler(this.picLabs_Click);
      // 
      // picHelp
      // 
      this.picHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.picHelp.Cursor = System.Windows.Forms.Cursors.Help;
      this.picHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHelp.Image")));
      this.picHelp.Location = new System.Drawing.Point(902, 16);
      this.picHelp.Name = "picHelp";
      this.picHelp.Size = new System.Drawing.Size(17, 18);
      this.picHelp.TabIndex = 5;
      this.picHelp.TabStop = false;
      this.picHelp.Visible = false;
      this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
      // 
      // btnEldefen
      // 
      this.btnEldefen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnEldefen.BackgroundImage = global::eldefen.Common.MenuControl.Properties.Resources.Dashboard_Normal;
      this.btnEldefen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.btnEldefen.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnEldefen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnEldefen.Font = new System.Drawing.Font("Verdana", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnEldefen.ForeColor = System.Drawing.Color.White;
      this.btnEldefen.Location = new System.Drawing.Point(938, 5);
      this.btnEldefen.Name = "btnEldefen";
      this.btnEldefen.Size = new System.Drawing.Size(109, 23);
      this.btnEldefen.TabIndex = 0;
      this.btnEldefen.Visible = false;
      this.btnEldefen.Click += new System.EventHandler(this.btnEldefen_Click);
      this.btnEldefen.MouseEnter += new System.EventHandler(this.btnEldefen_MouseEnter);
      this.btnEldefen.MouseLeave += new System.EventHandler(this.btnEldefen_MouseLeave);
      // 
      // tabStrip
      // 
      this.tabStrip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tabStrip.AreaAlignment = System.Windows.Forms.DockStyle.Top;
      this.tabStrip.BackColor = System.Drawing.Color.Transparent;
      this.tabStrip.Location = new System.Drawing.Point(470, 14);
      this.tabStrip.Name = "tabStrip";
      this.tabStrip.SelectedIndex = -1;
      this.tabStrip.Size = new System.Drawing.Size(421, 45);
      this.tabStrip.TabIndex = 5;
      this.tabStrip.DockButtonClicked += new System.EventHandler<eldefen.Common.Controls.GradientTabDockButtonClickedEventArgs>(this.tabStrip_DockButtonClicked);
      this.tabStrip.SelectedTabChanged += new System.EventHandler<eldefen.Common.Controls.SelectedGradientTabChangedEventArgs>(this.tabStrip_SelectedTabChanged);
      this.tabStrip.SelectedTabChanging += new System.EventHandler<eldefen.Common.Controls.SelectedGradientTabChangingEventArgs>(this.tabStrip_SelectedTabChanging);
      // 
      // barManager
      // 
      this.barManager.BottomDockSite = this.dockSite4;
      this.barManager.EnableFullSizeDock = false;
      this.barManager.FillTabArea = false;
      this.barManager.LeftDockSite = this.dockSite1;
      this.barManager.PopupFont = new System.Drawing.Font("Arial", 9.25F);
      this.barManager.RightDockSite = this.dockSite2;
      this.barManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows2000;
      this.barManager.TopDockSite = this.dockSite3;
      // 
      // dockSite4
      // 
      this.dockSite4.BackColor = System.Drawing.Color.White;
      this.dockSite4.BackgroundImageAlignment = DevComponents.DotNetBar.eBackgroundImageAlignment.Tile;
      this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(new DevComponents.DotNetBar.DockContainerItem[] {
                        this.moMenu}, 406, 25, System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(242)))), ((int)(((byte)(247)))))),
            new DevComponents.DotNetBar.DocumentBarContainer(new DevComponents.DotNetBar.DockContainerItem[] {
                        new DevComponents.DotNetBar.ButtonItem("ContainerBase1", null, new System.Guid("b941cb98-6a03-4d2d-9745-d1a91d6e9e5d"))}, -1, -1, System.Drawing.Color.FromArgb(((int)(((byte)(241)))), ((int)(((byte)(242)))), ((int)(((byte)(247))))), DevComponents.DotNetBar.eOrientation.Vertical)},
            0, System.Drawing.Color.Empty);
      this.dockSite4.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dockSite4.Location = new System.Drawing.Point(0, 590);
      this.dockSite4.Name = "dockSite4";
      this.dockSite4.Size = new System.Drawing.Size(982, 0);
      // 
      // moMenu
      // 
      this.moMenu.BackColor = System.Drawing.Color.Transparent;
      this.moMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.moMenu.ForeColor = System.Drawing.Color.Black;
      this.moMenu.GlobalItem = false;
      this.moMenu.Image = global::eldefen.Common.MenuControl.Properties.Resources.Dashboard_Normal;
      this.moMenu.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.moMenu.Name = "moMenu";
      // 
      // dockSite1
      // 
      this.dockSite1.BackColor = System.Drawing.Color.White;
      this.dockSite1.BackgroundImageAlignment = DevComponents.DotNetBar.eBackgroundImageAlignment.Tile;
      this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
      this.dockSite1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dockSite1.Location = new System.Drawing.Point(0, 70);
      this.dockSite1.Name = "dockSite1";
      this.dockSite1.Size = new System.Drawing.Size(0, 520);
      // 
      // dockSite2
      // 
      this.dockSite2.BackColor = System.Drawing.Color.White;
      this.dockSite2.BackgroundImageAlignment = DevComponents.DotNetBar.eBackgroundImageAlignment.Tile;
      this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
      this.dockSite2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dockSite2.Location = new System.Drawing.Point(982, 70);
      this.dockSite2.Name = "dockSite2";
      this.dockSite2.Size = new System.Drawing.Size(0, 520);
      // 
      // dockSite3
      // 
      this.dockSite3.BackColor = System.Drawing.Color.White;
      this.dockSite3.BackgroundImageAlignment = DevComponents.DotNetBar.eBackgroundImageAlignment.Tile;
      this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
      this.dockSite3.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dockSite3.Location = new System.Drawing.Point(0, 70);
      this.dockSite3.Name = "dockSite3";
      this.dockSite3.Size = new System.Drawing.Size(982, 0);
      // 
      // dockSite5
      // 
      this.dockSite5.AllowDrop = true;
      this.dockSite5.BackColor = System.Drawing.Color.White;
      this.dockSite5.BackgroundImageAlignment = DevComponents.DotNetBar.eBackgroundImageAlignment.Tile;
      this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
      this.dockSite5.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dockSite5.Location = new System.Drawing.Point(0, 0);
      this.dockSite5.Name = "dockSite5";
      this.dockSite5.Size = new System.Drawing.Size(0, 590);
      // 
      // dockSite6
      // 
      this.dockSite6.AllowDrop = true;
      this.dockSite6.BackColor = System.Drawing.Color.White;
      this.dockSite6.BackgroundImageAlignment = DevComponents.DotNetBar.eBackgroundImageAlignment.Tile;
      this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
      this.dockSite6.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dockSite6.Location = new System.Drawing.Point(774, 0);
      this.dockSite6.Name = "dockSite6";
      this.dockSite6.Size = new System.Drawing.Size(0, 500);
      // 
      // dockSite8
      // 
      this.dockSite8.AllowDrop = true;
      this.dockSite8.BackColor = System.Drawing.Color.White;
      this.dockSite8.BackgroundImageAlignment = DevComponents.DotNetBar.eBackgroundImageAlignment.Tile;
      this.dockSite8.Dock = System.Windows.Forms.DockStyle.Top;
      this.dockSite8.ForeColor = System.Drawing.SystemColors.ControlText;
      this.dockSite8.Location = new System.Drawing.Point(0, 0);
      this.dockSite8.Name = "dockSite8";
      this.dockSite8.Size = new System.Drawing.Size(774, 0);
      // 
      // MenuControl2
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.pnlMain);
      this.Controls.Add(this.dockSite8);
      this.Controls.Add(this.dockSite4);
      this.Controls.Add(this.dockSite2);
      this.Controls.Add(this.dockSite1);
      this.Controls.Add(this.dockSite3);
      this.Controls.Add(this.dockSite5);
      this.Controls.Add(this.dockSite6);
      this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Name = "MenuControl2";
      this.Size = new System.Drawing.Size(541, 71);
      this.pnlMenu.ResumeLayout(false);
      this.pnlMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.picLabs)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picHelp)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
