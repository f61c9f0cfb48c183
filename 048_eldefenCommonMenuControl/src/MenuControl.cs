/*
 * Builds a Windows Forms user control with a menu panel (label, arrow, help and expand icons) and
 * a DotNetBar toolbar bar laid across it. Menu items go into the drop-down ButtonItem moMenu along
 * slash-separated paths and are registered in the DotNetBarManager, and ShowMenu refreshes the
 * label and arrow from moMenu after menu changes. The toolbar is m_oAcrossMenu, a Bar whose Tag
 * holds the GlassPanel that hosts it. CreateToolBar builds both and copies the manager's items in,
 * and ResizeAcrossMenu rescales the items to the panel width and stores the offset that
 * ResizeMenuBar uses to place pnlMenu. A timer polls while a popup is open, and the expand icon
 * toggles ExpandIconState and raises ExpandClick.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using eldefen.Common.Controls;
using DevComponents.DotNetBar;
using System.Security.Permissions;

namespace eldefen.Common.MenuControl
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public partial class MenuControl : UserControl
    {
        #region Constants and Enums

        /// <summary>
        /// Read only by ResizeMenuBar. Across shifts pnlMenu right by the offset ResizeAcrossMenu
        /// last stored, and Down puts it at Left 0.
        /// </summary>
        public enum eMenuLayoutMode
        {
            Down,
            Across
        }

        /// <summary>
        /// Hidden hides picExpand and makes both icon click handlers do nothing. Expanded shows the
        /// collapse image and Collapsed shows the expand image, and a click on picExpand switches
        /// between those two.
        /// </summary>
        public enum eExpandIconState
        {
            Hidden,
            Expanded,
            Collapsed,
        }

        /// <summary>
        /// Pixel margins for the icons and toolbar items, and BOTTOM_SPACE also serves as their top
        /// offset. For a 30-pixel-high pnlMenu each icon is 30 - 2 - 3 = 25 pixels high at y = 3.
        /// </summary>
        private const int TOP_SPACE = 2;
        private const int BOTTOM_SPACE = 3;

        #endregion //Constants and Enums

        #region Member Variables

        /// <summary>
        /// Sum of every bar item's width plus 3 each, plus 5, as set by CalcMenuBarWidth.
        /// ResizeAcrossMenu divides each item's width by it to get that item's share of the panel.
        /// </summary>
        private int mnBtnWidth;
        private Pen mPenSep1, mPenSep2;
        private Bar bar1;
        /// <summary>
        /// Set when a popup opens. Each timer tick ANDs it with the popup state, so once it turns
        /// false it stays false and the timer stops until the next open.
        /// </summary>
        private bool mbMenuShown = false;
        private Timer tmrPopup;

        private bool mbMenuBarVisible;
        private bool m_bMenuBarExpanded;
        private bool m_bMenuSeparators;

        private eExpandIconState m_eExpandState;
        private eMenuLayoutMode m_eMenuLayout;

        /// <summary>
        /// The toolbar bar. Its Tag must hold the hosting GlassPanel for ResizeAcrossMenu,
        /// ResizeMenuBar and Shape to act on it. It has no initializer, so it stays null until a
        /// bar is assigned, as CreateToolBar does.
        /// </summary>
        private Bar m_oAcrossMenu;
        private bool m_bHideToolbarButtons;

        /// <summary>
        /// Holds the negated slack left after the first toolbar item, as written by
        /// ResizeAcrossMenu. ResizeMenuBar negates it again to get pnlMenu's Left in Across mode.
        /// </summary>
        private int m_nBarLeft_layout_down;

        private System.ComponentModel.IContainer components;
        private eldefen.Common.Controls.GlassPanel pnlMain;
        private eldefen.Common.Controls.GlassPanel pnlMenu;
        private Label lblMenu;
        private ContextMenuBar contextMenuBar1;
        private PictureBox picArrow;
        /// <summary>
        /// Root of the drop-down menu, held in contextMenuBar1. Its text and sub-item count drive
        /// lblMenu and picArrow in ShowMenu.
        /// </summary>
        private ButtonItem moMenu;
        private Label lblSecondary;
        private Label lblMain;
        private PictureBox picHelp;
        private PictureBox picExpand;
        private eldefen.Common.Controls.ShadowLine shadowLine1;
        private DotNetBarManager dotNetBarManager1;
        private DockSite dockSite4;
        private DockSite dockSite1;
        private DockSite dockSite2;
        private DockSite dockSite3;
        private DockSite dockSite5;
        private DockSite dockSite6;
        private DockSite dockSite7;
        private DockSite dockSite8;
        #endregion //Member Variables

        #region Constructor

        public MenuControl()
        {
            // Must run first, because ShowHelpIcon and ShowMenu below use picHelp, lblMenu and
            // picArrow, which it creates.
            InitializeComponent();

            ShowHelpIcon = true;

            // Returns at once here because no toolbar bar exists yet, leaving mnBtnWidth at 0.
            CalcMenuBarWidth();

            ShowMenu();
        }
        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Gets a reference to the DotNetBarManager used to marshall tool events.
        /// </summary>
        public DotNetBarManager DotNetBarMgr
        {
            // AddMenu registers menu items here, and CreateToolBar copies onto the toolbar bar
            // only the items held at the moment it runs.
            get { return dotNetBarManager1; }
        }

        /// <summary>
        /// Gets a reference to the item container for the across menu
        /// </summary>
        public Bar AcrossMenu
        {
            get { return m_oAcrossMenu; }
        }

        /// <summary>
        /// Gets or sets the layout mode for the menu items
        /// </summary>
        public eMenuLayoutMode MenuLayoutMode
        {
            get
            {
                return m_eMenuLayout;
            }
            set
            {
                m_eMenuLayout = value;
                // ShowMenu only refreshes the label and arrow. The new mode changes pnlMenu's
                // position the next time ResizeMenuBar runs, for example through MenuBarVisible.
                this.ShowMenu();
            }
        }

        /// <summary>
        /// Gets or sets whether to show the save, save as and print icons
        /// </summary>
        public bool HideToolbarButtons
        {
            set
            {
                m_bHideToolbarButtons = value;
                ShowMenu();
            }
            get
            {
                return m_bHideToolbarButtons;
            }
        }

        /// <summary>
        /// Sets whether the hover buttons are enabled on the menu
        /// </summary>
        /// <param name="bEnabled"></param>
        public void SetHoverButtonsEnabled(bool bEnabled)
        {
            // A disabled PictureBox raises no Click, so picExpand_Click and picHelp_Click stop
            // firing while this is false.
            picExpand.Enabled = bEnabled;
            picHelp.Enabled = bEnabled;
        }

        /// <summary>
        /// Gets or sets the expanded state for the menu
        /// </summary>
        public eExpandIconState ExpandIconState
        {
            get
            {
                return m_eExpandState;
            }
            set
            {
                m_eExpandState = value;

                // Values outside the three cases change neither visibility nor image, but the
                // value is still stored and ShowMenu still runs.
                switch (m_eExpandState)
                {
                    case eExpandIconState.Hidden:
                        {
                            picExpand.Visible = false;
                            break;
                        }
                    case eExpandIconState.Expanded:
                        {
                            picExpand.Visible = true;
                            picExpand.BackgroundImage = Properties.Resources.menu_collapse;
                            break;
                        }
                    case eExpandIconState.Collapsed:
                        {
                            picExpand.Visible = true;
                            picExpand.BackgroundImage = Properties.Resources.menu_expand;
                            break;
                        }
                }
                ShowMenu();
            }
        }

        /// <summary>
        /// Gets or sets whether the help icon is visible.  (It only applies to the expand mode)
        /// </summary>
        public bool ShowHelpIcon
        {
            // Windows Forms reports Visible as false while the control or any parent is not shown,
            // so this getter can return false right after true was set.
            get { return picHelp.Visible; }
            set 
            { 
                picHelp.Visible = value;
                ShowMenu();
            }
        }

        public bool MenuBarVisible
        {
            get
            {
                return mbMenuBarVisible;
            }
            set
            {
                mbMenuBarVisible = value;
                // Only moves pnlMenu. The toolbar items are not rescaled.
                ResizeMenuBar();
            }
        }

        /// <summary>
        /// Gets and sets whether the menu bar items will be evenly spaced to fit the available width
        /// </summary>
        public bool MenuBarScaledToWidth
        {
            get
            {
                return m_bMenuBarExpanded;
            }
            set
            {
                m_bMenuBarExpanded = value;
                // When true every item is made 40 high. When false, items on bar1 are 50 high and
                // those on any other bar are 40. Either way the bounds set are 10 less.
                ResizeAcrossMenu();
            }
        }

        /// <summary>
        /// Gets and sets whether separators are visible for the menu bar
        /// </summary>
        public bool MenuBarSeparatorsVisible
        {
            get
            {
                return m_bMenuSeparators;
            }
            set
            {
                m_bMenuSeparators = value;
                // Separators take 6 pixels from the usable width and add a 3-pixel gap after each
                // item when ResizeAcrossMenu lays them out.
                ResizeAcrossMenu();
            }
        }

        /// <summary>
        /// Gets or sets the Shape for the toolbar buttons
        /// </summary>
        public GlassDraw.ButtonShape Shape
        {
            get
            {
                // Falls back to Rectangle when the bar's Tag is not a GlassPanel.
                if (m_oAcrossMenu.Tag is eldefen.Common.Controls.GlassPanel)
                {
                    return ((GlassPanel)m_oAcrossMenu.Tag).Shape;
                }
                return GlassDraw.ButtonShape.Rectangle;
            }
            set
            {
                if (m_oAcrossMenu.Tag is eldefen.Common.Controls.GlassPanel)
                {
                   ((GlassPanel)m_oAcrossMenu.Tag).Shape = value;
                }

                // Every HoverButton hosted in the bar gets the same shape as the panel.
                // Invalidate(true) then repaints the child controls too.
                foreach (BaseItem item in m_oAcrossMenu.Items)
                {
                    if (AsHoverButton(item) != null)
                    {
                        AsHoverButton(item).Shape = value;
                    }
                }

                Invalidate(true);
            }
        }

        public string MenuText
        {
            get
            {
                return lblMenu.Text;
            }
            set
            {
                // ShowMenu overwrites lblMenu.Text with moMenu's text, so a value set here lasts
                // only until the next ShowMenu call, which most menu and property changes make.
                lblMenu.Text = value;
            }
        }

        public string MenuSecondaryText
        {
            get
            {
                return lblSecondary.Text;
            }
            set
            {
                lblSecondary.Text = value;
            }
        }
        #endregion //Properties

        #region Methods

        public bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            // Always returns false, so a caller treats the key as not handled here. Being public
            // and not an override, it is a separate member from Control.ProcessCmdKey, which
            // Windows Forms key routing calls.
            return false;
        }

        public void AddMenu(BaseItem oItem)
        {
            // The item is only kept in lblMenu.Tag, which ClearMenus resets to null. It is not
            // added to moMenu or to the manager.
            lblMenu.Tag = oItem;

            ShowMenu();
        }

        /// <summary>
        /// Adds the item to the drop-down menu (moMenu) along the slash-separated path, in the same
        /// way as MenuControl2.AddMenu does on its menu bar. The item and its direct sub-items are
        /// listed in the manager, where RemoveMenu takes them out again.
        /// </summary>
        public void AddMenu(BaseItem oItem, string strPath, bool bBoldRootMenu, bool resizeMenuIfNeeded)
        {
            // Each segment extends strPath, and the result is looked up among the parent's
            // sub-items. For "File/Open" the keys are "File" then "File/Open". With bBoldRootMenu,
            // strPath starts as the first segment, giving "File/File" then "File/File/Open".
            string[] aPaths = strPath.Split('/');
            BaseItem oParentItem = moMenu;
            strPath = "";
            if (bBoldRootMenu == true)
                strPath = aPaths[0].Trim();

            foreach (string strParent in aPaths)
            {
                if (strPath.Length > 0)
                    strPath += "/";

                strPath += strParent.Trim();
                BaseItem oPathItem = oParentItem.SubItems[strPath] as BaseItem;
                if (oPathItem == null)
                {
                    // In resize mode oParentItem is never reassigned, so every missing segment
                    // adds oItem to moMenu. Otherwise CreateMenu returns the parent it was given,
                    // so a missing segment only copies oItem's group and hover settings onto it.
                    if (resizeMenuIfNeeded)
                        oParentItem.SubItems.Add(oItem);
                    else
                        oParentItem = CreateMenu(oParentItem, oItem);
                }
                else
                {
                    if (resizeMenuIfNeeded)
                    {
                        // An existing item with the same key is merged with oItem only when oItem
                        // has sub-items. A childless duplicate is left out of the menu but is
                        // still registered below.
                        if (oItem.HasChildren)
                            CreateLayeredMenu(oPathItem, oItem);
                    }
                    else
                    {
                        oParentItem = oPathItem;
                    }
                }
            }

            // Only oItem and its direct sub-items are registered, not deeper levels. RemoveMenu
            // removes the same two levels by name.
            this.DotNetBarMgr.Items.Add(oItem);
            foreach (BaseItem oSubItem in oItem.SubItems)
                this.DotNetBarMgr.Items.Add(oSubItem);

            ShowMenu();
        }

        /// <summary>
        /// Adds a plug-in's menu at the top of the drop-down menu, merged with an item of the same
        /// name that is there already.
        /// </summary>
        public void AddMenuHome(ButtonItem oItem)
        {
            // The whole path is one segment, the trimmed text, so the loop runs once. If moMenu
            // has no sub-item keyed by that text, oItem is appended; otherwise CreateLayeredMenu
            // merges it.
            AddMenu(oItem, oItem.Text.Trim(), false, true);
        }

        /// <summary>
        /// Takes the item out of the drop-down menu (top level or one level down) without disposing
        /// it, so it can be added again.
        /// </summary>
        public void RemoveMenuSubItems(ButtonItem oItem)
        {
            // Looks at the top level first, then at the second level by text. Only oItem itself is
            // unregistered from the manager, not its sub-items.
            if (moMenu.SubItems.Contains(oItem))
                moMenu.SubItems.Remove(oItem);
            else
                RemoveLayeredMenu(oItem);
            this.DotNetBarMgr.Items.Remove(oItem);

            ShowMenu();
        }

        /// <summary>Shows the toolbar buttons whose text is szName.</summary>
        public void ShowTab(string szName)
        {
            SetToolBarButtonVisible(szName, true);
        }

        /// <summary>Hides the toolbar buttons whose text is szName.</summary>
        public void HideTab(string szName)
        {
            SetToolBarButtonVisible(szName, false);
        }

        /// <summary>
        /// Every item whose text matches is changed, not just the first, together with the
        /// HoverButton it hosts. The bar is then rescaled.
        /// </summary>
        private void SetToolBarButtonVisible(string szName, bool bVisible)
        {
            if (m_oAcrossMenu == null)
                return;

            foreach (BaseItem item in m_oAcrossMenu.Items)
            {
                if (item.Text == szName)
                {
                    item.Visible = bVisible;
                    if (AsHoverButton(item) != null)
                        AsHoverButton(item).Visible = bVisible;
                }
            }
            ResizeAcrossMenu();
        }

        /// <summary>
        /// The toolbar's HoverButtons are Windows Forms controls; the bar holds each one in a
        /// ControlContainerItem. Null for any other item.
        /// </summary>
        private static HoverButton AsHoverButton(BaseItem item)
        {
            ControlContainerItem oHost = item as ControlContainerItem;
            return (oHost == null) ? null : oHost.Control as HoverButton;
        }

        /// <summary>
        /// Merges into a path that already exists, as in MenuControl2: a sub-item with the same
        /// text ends the merge; a child marked BeginGroup gives its own sub-items instead of itself.
        /// </summary>
        private void CreateLayeredMenu(BaseItem oBaseMenu, BaseItem oNewItem)
        {
            // oBaseMenu must be a ButtonItem, because the as-cast gives null otherwise and the
            // loop throws. Example: moMenu has "Tools" with a sub-item "Options", and a new
            // "Tools" carrying "Macros" arrives. No sub-item of the old Tools has the text
            // "Tools". With BeginGroup false the new Tools button is nested under the old one;
            // with BeginGroup true, "Macros" is added there directly.
            ButtonItem oRootButton = oBaseMenu as ButtonItem;
            ButtonItem oChildButton = oNewItem as ButtonItem;
            foreach (BaseItem item in oRootButton.SubItems)
            {
                ButtonItem oExisting = item as ButtonItem;

                if (oExisting != null && oChildButton != null && oExisting.Text == oChildButton.Text)
                {
                    oExisting.Enabled = oChildButton.Enabled;
                    return;
                }
            }

            if (oChildButton == null || oChildButton.BeginGroup == false)
                oRootButton.SubItems.Add(oNewItem);
            else
                foreach (BaseItem item in oChildButton.SubItems)
                    oRootButton.SubItems.Add(item);
        }

        /// <summary>
        /// Copies grouping and hover settings from the new item onto the parent and returns the
        /// parent itself, as in MenuControl2.
        /// </summary>
        private BaseItem CreateMenu(BaseItem oBaseMenu, BaseItem oNewItem)
        {
            // BeginGroup is copied for any item type. Hover and alignment are copied only when
            // oNewItem is a ButtonItem.
            oBaseMenu.BeginGroup = oNewItem.BeginGroup;

            ButtonItem oBtnItem = oNewItem as ButtonItem;
            if (oBtnItem != null)
            {
                oBaseMenu.MouseOver = oBtnItem.MouseOver;
                oBaseMenu.ItemAligned = true;
            }
            return oBaseMenu;
        }

        public void ClearMenus()
        {
            ClearMenus(false);
        }

        public void ClearMenus(bool bSubMenusOnly)
        {
            ClearMenus(bSubMenusOnly, false);
        }

        public void ClearMenus(bool bSubMenusOnly, bool bIncludeMenuBarTools)
        {
            // Every overload ends here with lblMenu.Tag set to null and ShowMenu refreshing the
            // label and arrow. The flags do not change that outcome.
            if (bSubMenusOnly)
            {
                lblMenu.Tag = null;
            }
            else
            {
                lblMenu.Tag = null;
            }

            ShowMenu();
        }

        public void RemoveMenu(BaseItem oItem)
        {
            ButtonItem oButton;
            // Items that are not ButtonItems are left untouched. Unlike RemoveMenuSubItems, this
            // disposes the item, so it cannot be added again.
            if (oItem is ButtonItem)
            {
                oButton = oItem as ButtonItem;
                for (int i = 0; i < oButton.SubItems.Count; i++)
                {
                    // Sub-items are removed from the manager by name. Only the first level below
                    // oItem is covered, matching what AddMenu registered.
                    this.DotNetBarMgr.Items.Remove(oButton.SubItems[i].Name);
                }
                this.DotNetBarMgr.Items.Remove(oItem.Name);
                oItem.Dispose();
                ClearMenus(true, false);
            }
        }


        /// <summary>
        /// Removes the first second-level button (a sub-item of a top-level item of the drop-down
        /// menu) whose text matches, as MenuControl2 does on its bar.
        /// </summary>
        private void RemoveLayeredMenu(BaseItem oItem)
        {
            // Returning after the first removal stops the loops from enumerating a collection that
            // has just been changed, and leaves any further matches in place.
            foreach (BaseItem item in moMenu.SubItems)
            {
                foreach (BaseItem item2 in item.SubItems)
                {
                    ButtonItem oChildItem = item2 as ButtonItem;
                    if (oChildItem != null && oChildItem.Text == oItem.Text)
                    {
                        item.SubItems.Remove(oChildItem);
                        return;
                    }
                }
            }
        }

        #region Events

        private void lblMenu_Click(object sender, EventArgs e)
        {
        }

        private void picArrow_Click(object sender, EventArgs e)
        {
            // ShowMenu only refreshes the label and arrow; no popup is opened here.
            if (moMenu != null)
            {
                ShowMenu();
            }
        }

        private void ShowMenu()
        {
            // The label is cleared first, so it ends up empty when there is no moMenu. The arrow
            // shows only when moMenu has sub-items to drop down.
            lblMenu.Text = string.Empty;
            picArrow.Visible = false;

            if (moMenu != null)
            {
                lblMenu.Text = moMenu.Text;

                if (moMenu.SubItems.Count > 0)
                {
                    picArrow.Visible = true;
                }
            }
        }

        private void Menu_Click(object sender, EventArgs e)
        {
        }

        void contextMenuBar1_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // Handles popups from contextMenuBar1 and from the toolbar bar, which CreateToolBar
            // wires to this method. The timer then polls until the popup closes.
            tmrPopup.Enabled = true;

            mbMenuShown = true;
        }

        private void contextMenuBar1_PopupClose(object sender, EventArgs e)
        {
        }

        private void tmrPopup_Tick(object sender, EventArgs e)
        {
            // Feeds a synthetic mouse move with no buttons to this control's MouseMove handling,
            // using Control.MousePosition, which is in screen coordinates.
            this.OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, MousePosition.X, MousePosition.Y, 0));

            // Only contextMenuBar1's popup state is read. Once the flag is false it stays false
            // and the timer stops.
            mbMenuShown &= contextMenuBar1.IsPopupOpen;

            if (mbMenuShown == false)
            {
                tmrPopup.Enabled = false;
            }
        }

        private void pnlMenu_Paint(object sender, PaintEventArgs e)
        {
            // Example: a 200 by 30 pnlMenu puts picExpand at (152, 3) and picHelp at (176, 3),
            // each 23 by 25. This runs on every paint, so the icons follow the panel's size.
            picExpand.Location = new Point(pnlMenu.Width - 48, BOTTOM_SPACE);
            picExpand.Size = new System.Drawing.Size(23, pnlMenu.Height - TOP_SPACE - BOTTOM_SPACE);

            picHelp.Location = new Point(pnlMenu.Width - 24, BOTTOM_SPACE);
            picHelp.Size = new System.Drawing.Size(23, pnlMenu.Height - TOP_SPACE - BOTTOM_SPACE);
        }

        public void ResizeAcrossMenu()
        {
            // Does nothing unless the bar exists and its Tag holds a GlassPanel.
            if ((m_oAcrossMenu == null) || (m_oAcrossMenu.Tag == null) || (m_oAcrossMenu.Tag is eldefen.Common.Controls.GlassPanel == false)) return;

            GlassPanel oGP = (GlassPanel)m_oAcrossMenu.Tag;

            oGP.SuspendLayout();
            // The widths measured are those set by the previous pass, so repeated calls keep each
            // item's share and lose only the fractions truncated by the int casts.
            CalcMenuBarWidth();
            // The usable width is the panel width minus a 2-pixel start and BOTTOM_SPACE, and
            // minus 6 more when separators are drawn.
            float nSpace = oGP.Width - 2 - BOTTOM_SPACE - ((m_bMenuSeparators == true) ? 6 : 0);

            int nCurrButton = 0;
            float nCurrent = 2;

            float nExtra = 0;

            foreach (BaseItem item in m_oAcrossMenu.Items)
            {
                if (m_bMenuBarExpanded == true)
                {
                    // Each item's new width is its share of mnBtnWidth times nSpace. Example:
                    // panel 400 wide, no separators, items 100 and 50 wide. Then nSpace = 395 and
                    // mnBtnWidth = 103 + 53 + 5 = 161, so the widths become 245 and 122, placed at
                    // x = 2 and x = 247.
                    item.Size = new Size((int)(((float)item.Width / (float)mnBtnWidth) * nSpace), 40);
                }
                else
                {
                    item.Size = new Size((int)(((float)item.Width / (float)mnBtnWidth) * nSpace), (m_oAcrossMenu != bar1 ? 40 : 50));
                }

                item.Bounds = new System.Drawing.Rectangle((int)nCurrent, BOTTOM_SPACE, item.Width, (m_oAcrossMenu != bar1 ? item.Height - 10 : item.Height - 10));
                nCurrent = item.Bounds.Right;

                if (m_bMenuSeparators == true)
                {
                    nCurrent += 3;
                }

                // Slack is measured only after the first item. In the example it is 400 - 3 - 247
                // = 150, stored below as -150, so ResizeMenuBar sets pnlMenu.Left to 150 in Across
                // mode.
                if (nCurrButton == 0)
                {
                    nExtra = oGP.Width - BOTTOM_SPACE - nCurrent;
                }

                nCurrButton++;
            }

            m_oAcrossMenu.RecalcLayout();
            m_nBarLeft_layout_down = (int)-nExtra;

            // Passing false skips an immediate layout pass for the panel. Invalidate then repaints
            // this control.
            oGP.ResumeLayout(false);
            Invalidate();
        }

        private void DrawSep(Graphics g, float X)
        {
        }

        private void CreateToolBar()
        {
            // Used only to give each HoverButton a bevel of 3 or 1 on each side, each chosen
            // independently with even odds.
            Random oRand = new Random();

            this.SuspendLayout();
            bar1 = new Bar();
            m_oAcrossMenu = bar1;
            GlassPanel oGP = new GlassPanel();
            // The panel is as wide as the control and 3 + 37 + 2 = 42 high, at y = 3. The bar is
            // 47 + 3 + 2 = 52 high and docks Bottom.
            oGP.Size = new Size(this.Width, BOTTOM_SPACE + 37 + TOP_SPACE);
            oGP.Location = new Point(0, BOTTOM_SPACE);
            m_oAcrossMenu.Tag = oGP;

            picHelp.BackColor = Color.White;
            picExpand.BackColor = Color.White;
            picHelp.ForeColor = Color.FromArgb(149,155,161);
            picExpand.ForeColor = Color.FromArgb(149, 155, 161);
            // Both icons are hidden here; ShowHelpIcon and ExpandIconState can show them again.
            picExpand.Visible = false;
            picHelp.Visible = false;

            m_oAcrossMenu.Dock = DockStyle.Bottom;
            m_oAcrossMenu.Height = 47 + BOTTOM_SPACE + TOP_SPACE;
            m_oAcrossMenu.Style = eDotNetBarStyle.Office2007;
            m_oAcrossMenu.PopupAnimation = PopupAnimation.None;
            m_oAcrossMenu.Tag = oGP;
            m_oAcrossMenu.DockedBorderStyle = eBorderType.None;

            oGP.AddOtherPanel(m_oAcrossMenu);
            m_oAcrossMenu.Paint += new PaintEventHandler(bar1_Paint);
            // The bar's popups share the context menu's handlers, so they also start the
            // popup-polling timer.
            m_oAcrossMenu.PopupOpen += new DevComponents.DotNetBar.PopupOpenEventHandler(contextMenuBar1_PopupOpen);
            m_oAcrossMenu.PopupClose += new System.EventHandler(contextMenuBar1_PopupClose);

            this.Controls.Add(oGP);
            this.ResumeLayout();

            // Copies the manager's items as they are at this moment. Later additions to the
            // manager are not added by this loop.
            foreach (BaseItem item in this.DotNetBarMgr.Items)
            {
                m_oAcrossMenu.Items.Add(item);

                if (AsHoverButton(item) != null)
                {
                    AsHoverButton(item).Position = eConnectionPointType.Left;
                    AsHoverButton(item).BevelLeft = (oRand.NextDouble() > 0.5f) ? 3 : 1;
                    AsHoverButton(item).BevelRight = (oRand.NextDouble() > 0.5f) ? 3 : 1;
                }
            }

        }

        private void bar1_Paint(object sender, PaintEventArgs e)
        {
            // Antialiasing is set on the bar's Graphics before separators are drawn.
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            if (m_bMenuSeparators == true)
            {
                foreach (BaseItem item in m_oAcrossMenu.Items)
                {
                    float nX = item.Bounds.X + item.Width - 2;
                    if ((item is ButtonItem) && (item != m_oAcrossMenu.Items[m_oAcrossMenu.Items.Count - 1]))
                    {
                        DrawSep(e.Graphics, nX);
                        DrawSep(e.Graphics, nX + 3);
                    }
                }
            }
        }

        public ButtonItem AddMenuBarButton(string szName, Bitmap oImage)
        {
            // The image is copied into a new 24 by 24 bitmap, so the caller keeps ownership of
            // oImage. The button goes first in the bar, and the bar is rescaled.
            ButtonItem oBtn = new ButtonItem(szName);
            oBtn.Image = new Bitmap(oImage, 24, 24);
            oBtn.Text = szName;
            m_oAcrossMenu.Items.Insert(0, oBtn);
            ResizeAcrossMenu();
            return oBtn;
        }

        public void RemoveMenuBarButton(string szName)
        {
            // Only the first item with this text is removed, and the bar is not rescaled, so the
            // other items keep their widths until the next ResizeAcrossMenu.
            for (int i = 0; i < m_oAcrossMenu.Items.Count; i++)
            {
                if (m_oAcrossMenu.Items[i].Text == szName)
                {
                    Bar oBar = m_oAcrossMenu;
                    oBar.Items.Remove(m_oAcrossMenu.Items[i]);
                    break;
                }
            }
        }

        private void CalcMenuBarWidth()
        {
            if (m_oAcrossMenu == null)
            {
                return;
            }

            int nCalcWidth = 0;
            foreach (BaseItem item in m_oAcrossMenu.Items)
            {
                // The 3 per item matches the gap ResizeAcrossMenu leaves after each item when
                // separators are on; the 5 is added once.
                nCalcWidth += item.Width + 3;
            }
            mnBtnWidth = nCalcWidth + 5;
        }

        private void ResizeMenuBar()
        {
            if (m_oAcrossMenu != null)
            {
                // When the menu bar is hidden or has no GlassPanel, pnlMenu is moved right by its
                // own width. When visible, Across uses the stored offset and Down puts it at 0.
                // With no bar nothing moves.
                if (((m_oAcrossMenu.Tag is GlassPanel) == false) || (mbMenuBarVisible == false))
                {
                    pnlMenu.Left = pnlMenu.Width;
                }
                else
                {
                    if (m_eMenuLayout == eMenuLayoutMode.Across)
                    {
                        pnlMenu.Left = -m_nBarLeft_layout_down;
                    }
                    else
                    {
                        pnlMenu.Left = 0;
                    }
                }
            }
        }

        public void RemoveToolBarButton(string szName)
        {
            if (m_oAcrossMenu != null)
            {
                // The break after the first match limits removal to one item and stops the foreach
                // before it enumerates the changed collection. The bar is not rescaled.
                foreach (BaseItem item in m_oAcrossMenu.Items)
                {
                    if (item.Text == szName)
                    {
                        m_oAcrossMenu.Items.Remove(item);
                        break;
                    }
                }
            }
        }

        public HoverButton AddToolBarButton(string szText, int nWidth)
        {
            // The button is 36 high and as wide as asked. It is hosted in a ControlContainerItem
            // carrying the same text, so text-based lookups such as SetToolBarButtonVisible and
            // RemoveToolBarButton find it. The bar's Tag must be a GlassPanel, or the cast or
            // AddControl call throws.
            HoverButton oBtn = new HoverButton();
            oBtn.Text = szText;
            oBtn.BackColor = Color.Transparent;
            oBtn.ButtonColorMouseOver = Color.FromArgb(49, 106, 197);
            oBtn.ButtonColorMouseDown = Color.FromArgb(57, 132, 19);

            oBtn.Size = new System.Drawing.Size(nWidth, 36);
            m_oAcrossMenu.Items.Add(new ControlContainerItem { Control = oBtn, Text = szText });

            ((GlassPanel)m_oAcrossMenu.Tag).AddControl(oBtn);
            Invalidate();

            return oBtn;
        }

        public void SelectToolBarButton(int nIndex)
        {
            // nIndex counts every item in the bar, not only HoverButtons. If it names another kind
            // of item, every HoverButton ends up deselected.
            foreach (BaseItem item in m_oAcrossMenu.Items)
            {
                if (AsHoverButton(item) != null)
                {
                    AsHoverButton(item).Selected = (item == m_oAcrossMenu.Items[nIndex]);
                }
            }
        }

        protected void OnHelpClick(object sender, ClickEventArgs ev)
        {
            // sender is passed as BaseItem, so a sender of any other type reaches handlers as
            // null.
            if (HelpClick != null)
                HelpClick(sender as BaseItem, ev);
        }

        public event ClickEventHandler HelpClick;

        protected void OnExpandClick(object sender, ClickEventArgs ev)
        {
            if (ExpandClick != null)
                ExpandClick(sender as BaseItem, ev);
        }

        public event ClickEventHandler ExpandClick;

        private void picHelp_Click(object sender, EventArgs e)
        {
            // With ExpandIconState set to Hidden, the help click is ignored even when picHelp is
            // shown. Handlers receive the PictureBox as sender.
            if (ExpandIconState != eExpandIconState.Hidden)
            {
                if (HelpClick != null)
                {
                    HelpClick(sender, new ClickEventArgs(null));
                }
            }
        }

        private void picExpand_Click(object sender, EventArgs e)
        {
            // Toggling goes through the property setter, which swaps the image and runs ShowMenu
            // before ExpandClick is raised, so handlers see the new state.
            if (ExpandIconState != eExpandIconState.Hidden)
            {
                if (ExpandIconState == eExpandIconState.Expanded)
                {
                    ExpandIconState = eExpandIconState.Collapsed;
                }
                else
                {
                    ExpandIconState = eExpandIconState.Expanded;
                }

                if (ExpandClick != null)
                {
                    ExpandClick(sender, new ClickEventArgs(null));
                }
            }
        }

        protected override void OnResize(EventArgs e)
        {
            // base.OnResize runs first, so Resize subscribers and layout see the new size before
            // the toolbar is rescaled.
            base.OnResize(e);
            ResizeAcrossMenu();
        }

        private int GetMenuPanelWidth()
        {
            // Returns 0 when Expanded, 48 when Collapsed and 24 otherwise, matching the 48 and 24
            // offsets from the right edge that pnlMenu_Paint uses.
            switch (m_eExpandState)
            {
                case eExpandIconState.Expanded: return 0;
                case eExpandIconState.Collapsed: return 48;
                default:
                    {
                        return 24;
                    }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds dotNetBarManager1 and tmrPopup, which were both constructed with
            // it, so disposing it disposes them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion //Events

        #region Designer generated code

        /// <summary>
        /// pnlMain, docked Fill, is added to Controls first. Windows Forms docks controls in
        /// reverse collection order, so pnlMain takes the space left by the shadow line and dock
        /// sites. moMenu lives in contextMenuBar1, and the manager's eight dock sites cover each
        /// edge twice, once for bars and once for toolbars.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new eldefen.Common.Controls.GlassPanel();
            this.pnlMenu = new eldefen.Common.Controls.GlassPanel();
            this.lblMenu = new System.Windows.Forms.Label();
            this.lblSecondary = new System.Windows.Forms.Label();
            this.lblMain = new System.Windows.Forms.Label();
            this.picArrow = new System.Windows.Forms.PictureBox();
            this.picHelp = new System.Windows.Forms.PictureBox();
            this.picExpand = new System.Windows.Forms.PictureBox();
            this.shadowLine1 = new eldefen.Common.Controls.ShadowLine();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.moMenu = new DevComponents.DotNetBar.ButtonItem();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.tmrPopup = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            this.pnlMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlMenu);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Name = "pnlMain";
            // 
            // pnlMenu
            // 
            this.pnlMenu.Controls.Add(this.lblMain);
            this.pnlMenu.Controls.Add(this.lblMenu);
            this.pnlMenu.Controls.Add(this.lblSecondary);
            this.pnlMenu.Controls.Add(this.picArrow);
            this.pnlMenu.Controls.Add(this.picExpand);
            this.pnlMenu.Controls.Add(this.picHelp);
            this.pnlMenu.Location = new System.Drawing.Point(0, 0);
            this.pnlMenu.Name = "pnlMenu";
            this.pnlMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMenu_Paint);
            // 
            // lblMain
            // 
            this.lblMain.AutoSize = true;
            this.lblMain.BackColor = System.Drawing.Color.Transparent;
            this.lblMain.Name = "lblMain";
            // 
            // lblMenu
            // 
            this.lblMenu.AutoSize = true;
            this.lblMenu.BackColor = System.Drawing.Color.Transparent;
            this.lblMenu.Name = "lblMenu";
            this.lblMenu.Click += new System.EventHandler(this.lblMenu_Click);
            // 
            // lblSecondary
            // 
            this.lblSecondary.AutoSize = true;
            this.lblSecondary.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondary.Name = "lblSecondary";
            // 
            // picArrow
            // 
            this.picArrow.BackColor = System.Drawing.Color.Transparent;
            this.picArrow.Name = "picArrow";
            this.picArrow.TabStop = false;
            this.picArrow.Click += new System.EventHandler(this.picArrow_Click);
            // 
            // picExpand
            // 
            this.picExpand.BackColor = System.Drawing.Color.Transparent;
            this.picExpand.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picExpand.Name = "picExpand";
            this.picExpand.TabStop = false;
            this.picExpand.Click += new System.EventHandler(this.picExpand_Click);
            // 
            // picHelp
            // 
            this.picHelp.BackColor = System.Drawing.Color.Transparent;
            this.picHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picHelp.Name = "picHelp";
            this.picHelp.TabStop = false;
            this.picHelp.Click += new System.EventHandler(this.picHelp_Click);
            // 
            // shadowLine1
            // 
            this.shadowLine1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.shadowLine1.Name = "shadowLine1";
            // 
            // moMenu
            // 
            this.moMenu.Name = "moMenu";
            this.moMenu.Click += new System.EventHandler(this.Menu_Click);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.Items.Add(this.moMenu);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.PopupOpen += new DevComponents.DotNetBar.PopupOpenEventHandler(this.contextMenuBar1_PopupOpen);
            this.contextMenuBar1.PopupClose += new System.EventHandler(this.contextMenuBar1_PopupClose);
            // 
            // dock sites
            // 
            this.dockSite1.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite1.Name = "dockSite1";
            this.dockSite2.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite2.Name = "dockSite2";
            this.dockSite3.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite3.Name = "dockSite3";
            this.dockSite4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite4.Name = "dockSite4";
            this.dockSite5.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockSite5.Name = "dockSite5";
            this.dockSite6.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockSite6.Name = "dockSite6";
            this.dockSite7.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockSite7.Name = "dockSite7";
            this.dockSite8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockSite8.Name = "dockSite8";
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ParentUserControl = this;
            // 
            // tmrPopup
            // 
            this.tmrPopup.Tick += new System.EventHandler(this.tmrPopup_Tick);
            // 
            // MenuControl
            // 
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.shadowLine1);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.Name = "MenuControl";
            this.pnlMenu.ResumeLayout(false);
            this.pnlMenu.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion //Designer generated code
        #endregion //Methods
    }
}
