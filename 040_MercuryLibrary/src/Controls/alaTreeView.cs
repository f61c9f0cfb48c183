/*
 * Declares a TreeView subclass with designer-visible colour properties for selected nodes in
 * focused and unfocused states, along with brush and pen fields, a drag-expand timer, and Win32
 * scroll constants with a SendMessage import. As the code stands, the colour getters and the
 * BackColor and ForeColor overrides return Color.Empty, and their setters store nothing. The event
 * overrides have empty bodies and do not call the base class. Only Dispose has working logic,
 * releasing the components container before base disposal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Mercury.Library.Controls
{
    public class alaTreeView : TreeView
    {
        public alaTreeView()
        {
        }

        /// <summary>
        /// Accepts a container but does not add the control to it, so that container will not
        /// dispose this tree view.
        /// </summary>
        public alaTreeView(System.ComponentModel.IContainer container)
        {
        }

        /// <summary>
        /// Has an empty body; calling it changes no colours, brushes or drawing mode.
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// 276 and 277 are the Win32 WM_HSCROLL and WM_VSCROLL message ids (0x114 and 0x115), the
        /// values SendMessage takes to scroll a window.
        /// </summary>
        const int WM_HSCROLL = 276;
        const int WM_VSCROLL = 277;

        /// <summary>
        /// P/Invoke of user32 SendMessage, taking a window handle, a message id and two int
        /// parameters, and returning the window procedure's result as an int.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

        private Color m_SelectedItemBackColor;
        private Color m_SelectedItemForeColor;
        private Color m_SelectedItemBorderColor;
        private Color m_SelectedItemBackColorNonFocused;
        private Color m_SelectedItemForeColorNonFocused;
        private Color m_SelectedItemBorderColorNonFocused;
        private Brush m_brushSelectedItemBackColor;
        private Brush m_brushSelectedItemForeColor;
        private Pen m_penSelectedItemBorder;
        private Brush m_brushSelectedItemBackColorNonFocused;
        private Brush m_brushSelectedItemForeColorNonFocused;
        private Pen m_penSelectedItemBorderNonFocused;
        private Brush m_brushBackColor;
        private Brush m_brushForeColor;

        /// <summary>
        /// DisplayName, Category and Description set how the property appears in the designer's
        /// Properties window, and Bindable(true) marks it as a data-binding target.
        /// </summary>
        [
        System.ComponentModel.DisplayName("SelectedItemBackColor"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Specifies the back color for selected nodes."),
        System.ComponentModel.Bindable(true)
        ]
        public Color SelectedItemBackColor
        {
            // Always returns Color.Empty, whatever was assigned.
            get
            {
                return Color.Empty;
            }
            set
            {
            }

        }

        [
        System.ComponentModel.DisplayName("SelectedItemForeColor"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Specifies the fore color for selected nodes."),
        System.ComponentModel.Bindable(true)
        ]
        public Color SelectedItemForeColor
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }

        }

        [
        System.ComponentModel.DisplayName("SelectedItemBorderColor"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Specifies the border color for selected nodes.  Use color.Transparent if you do not want a border."),
        System.ComponentModel.Bindable(true)
        ]
        public Color SelectedItemBorderColor
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }

        }


        /// <summary>
        /// Follows the same metadata pattern as the focused variants; these properties cover the
        /// state where the tree view lacks focus.
        /// </summary>
        [
        System.ComponentModel.DisplayName("SelectedItemBackColorNonFocused"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Specifies the back color for selected nodes when the control does not have focus."),
        System.ComponentModel.Bindable(true)
        ]
        public Color SelectedItemBackColorNonFocused
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }

        }

        [
        System.ComponentModel.DisplayName("SelectedItemForeColorNonFocused"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Specifies the fore color for selected nodes when the control does not have focus."),
        System.ComponentModel.Bindable(true)
        ]
        public Color SelectedItemForeColorNonFocused
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }

        }

        [
        System.ComponentModel.DisplayName("SelectedItemBorderColorNonFocused"),
        System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Description("Specifies the border color for selected nodes when the control does not have focus.  Use color.Transparent if you do not want a border."),
        System.ComponentModel.Bindable(true)
        ]
        public Color SelectedItemBorderColorNonFocused
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }

        }

        /// <summary>
        /// Reads give Color.Empty and writes are discarded, so assigning BackColor or ForeColor
        /// never reaches the base TreeView.
        /// </summary>
        public override Color BackColor
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }
        }

        public override Color ForeColor
        {
            get
            {
                return Color.Empty;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns null for any node, so callers get no neighbouring node.
        /// </summary>
        private TreeNode GetNextNode(TreeNode oNode)
        {
            return null;
        }

        private TreeNode GetPrevNode(TreeNode oNode)
        {
            return null;
        }

        private TreeNode m_LastDragNode = default(TreeNode);

        /// <summary>
        /// Declared for expanding nodes during a drag; nothing shown creates it, so it stays null.
        /// </summary>
        private System.Windows.Forms.Timer tmrDragExpand;

        private void tmrDragExpand_Tick(System.Object sender, System.EventArgs e)
        {
        }

        private Boolean m_bInLabelEdit;
        /// <summary>
        /// Neither label-edit override calls base, so BeforeLabelEdit and AfterLabelEdit
        /// subscribers are not raised.
        /// </summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
        }

        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
        }

        /// <summary>
        /// Without a base call, NodeMouseClick subscribers are not notified.
        /// </summary>
        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
        }

        /// <summary>
        /// Does not call base.OnDrawNode, so DrawNode subscribers are not raised.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
        }

        /// <summary>
        /// Leaves e.Cancel untouched and does not raise BeforeSelect, so selection changes proceed.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// Does not call base.OnKeyDown, so KeyDown subscribers are not notified.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Leaves drgevent.Effect as the caller set it and does not raise DragOver.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
        }

        /// <summary>
        /// Disposes the components container only when disposing is true, meaning the call came
        /// from Dispose() rather than a finalizer, where managed objects must not be touched.
        /// base.Dispose then runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nothing shown assigns this field, so it stays null and the null check in Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Has an empty body; it creates neither components nor tmrDragExpand.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }
}
