/*
 * Manages a strip of GlassLabel tabs held as child controls, with left and right arrow buttons. A
 * tab's Tag holds its selection state: null until it is first selected, then true for the selected
 * tab and false for the others. Selecting a tab brings it to the front, marks it and runs
 * RepositionTabs, which lays out tagged tabs left to right after the left arrow and lowers the
 * selected one. A resize starts a 10 ms timer whose tick recomputes the visible width and lays out
 * the arrows and tabs. Tab clicks raise TabClickedEvent before the selection changes.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;


namespace eldefen.Common.Controls
{
    public class GlassTabStrip : System.Windows.Forms.Control
	{
		#region Tab Event

		
		/// <summary>
		/// Raised from tab_MouseDown with the clicked tab's child index, its name and the previous
		/// SelectedIndex.
		/// </summary>
		public delegate void TabClicked(object sender, TabClickEventArgs e);
		public event TabClicked TabClickedEvent {
			add {
				moTabClicked += value;
			}
			remove {
				moTabClicked -= value;
			}
		}
        private TabClicked moTabClicked;  

		#endregion Tab Event
        #region Fields

        private int mnSelectedHeight;
        private int mnUnselectedHeight;
        /// <summary>
        /// First tab shown when scrolling; the arrow buttons step it and a false mbScrolls resets
        /// it.
        /// </summary>
        private int mnStartTabIndex;
        /// <summary>
        /// Width the tabs need, compared in btnRight_Click with the space between the arrows.
        /// </summary>
        private int mnVisibleTabsWidth;
        private System.Windows.Forms.Timer moResize;
        /// <summary>
        /// The tab selected last; its Tag is forced back to true when no tab has a Tag.
        /// </summary>
        private GlassLabel moSelectedTab;

        #endregion Fields
        #region Component Designer generated code

        private System.Windows.Forms.Panel panel1;
        private GlassButton btnLeft;
        private GlassButton btnRight;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
        #region Properties
        // --------
        // PROPERTY
        private bool mbScrolls {
            // Reads true when tabs exist and the selection is at or past the scroll start. Only
            // assigning false has an effect, which returns the scroll start to the first tab.
            get {
                return SelectedIndex >= mnStartTabIndex && TabCount > 0;
            }
            set {
                if (!value) {
                    mnStartTabIndex = 0;
                }
            }
        }
        [Bindable(true), Category("Appearance"), DisplayName("SelectedHeight"), Description("Height of the tab that is selected.")]
        public int SelectedHeight
        {
            get { return mnSelectedHeight; }
            // Each assignment repaints the strip, and OnPaint then keeps this value at least 5 px
            // above UnselectedHeight.
            set { mnSelectedHeight = value; Refresh(); }
        }

        // --------
        // PROPERTY
        [Bindable(true), Category("Appearance"), DisplayName("UnselectedHeight"), Description("Height of the tabs that are not selected.")]
        public int UnselectedHeight
        {
            get { return mnUnselectedHeight; }
            set { mnUnselectedHeight = value; Refresh(); }
        }

        // --------
        // PROPERTY
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;

                // Every child, not only tabs, takes the new font.
                foreach (Control o in this.Controls)
                    o.Font = value;
            }
        }

        // --------
        // PROPERTY
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;

                // Only tabs take the new colour.
                foreach (Control o in this.Controls)
                    if (o is GlassLabel)
                        o.ForeColor = value;
            }
        }

        // --------
        // PROPERTY
        public int SelectedIndex
        {
            // Counts only tagged tabs, up to the selected one, so the result can differ from the
            // child index: tags null, false, true give 1, not 2. Returns -1 when no tab has a Tag,
            // and the last tagged position when none is true.
            get
            {
                int index = -1;

                foreach(GlassLabel gl in Controls)
                {
                    if (gl.Tag != null)
                    {
                        index++;
                        if ((bool)gl.Tag)
                            break;
                    }
                }
                return index;
            }
        }

        // --------
        // PROPERTY
        public int TabCount
        {
            // Counts every GlassLabel child, tagged or not.
            get
            {
                int nCount = 0;

                foreach (Control o in Controls) 
                    if (o is GlassLabel)
                        nCount++;

                return nCount;
            }
        }

        #endregion Properties

        #region Constructors

        public GlassTabStrip()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
            // The strip paints itself with double buffering, and Opaque stops the background from
            // being erased first.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Opaque, true);

            moResize = new System.Windows.Forms.Timer();
            moResize.Interval = 10;

            moResize.Tick += new EventHandler(moResize_Tick);
        }

        #endregion Constructors

        #region Events

        // --------
        // EVENT

        private void moResize_Tick(object sender, EventArgs e)
        {
            // Stopped first so that each timer start gives one layout pass.
            moResize.Stop();
            int actualTabVisibleWidth = 0, selectedTabs = 0;

            foreach (GlassLabel o in this.Controls)
            {
                if (o.Tag != null)
                    selectedTabs++;
            }

            // With no tagged tab, the remembered selection is marked selected again so that layout
            // has one.
            if (selectedTabs == 0 && moSelectedTab != null)
            {
                selectedTabs = 1;
                moSelectedTab.Tag = true;
            }

            // Without a selection the tab widths are summed. With one, the result is Width less
            // half the selected tab's width for every other tagged tab: Width 400, four tagged
            // tabs and an 80 px selected tab give 400 - 3 * 40 = 280. If the selection's Tag is
            // false, the result is just Width.
            foreach (GlassLabel o in this.Controls)
            {
                if (moSelectedTab != null)
                    if ((bool)moSelectedTab.Tag == false)
                        actualTabVisibleWidth = this.Width;
                    else
                    {
                        if (o.Name == moSelectedTab.Name)
                        {
                            actualTabVisibleWidth = this.Width - ((selectedTabs - 1) * (o.Width / 2));
                        }
                    }
                else
                    actualTabVisibleWidth += o.Width;
            }

            mnVisibleTabsWidth = actualTabVisibleWidth;


            PositionArrows();
            RepositionTabs();
            Invalidate();
        }

        // ----------
        // EVENT
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only keeps SelectedHeight above UnselectedHeight: if both are 20, SelectedHeight
            // becomes 25. The tabs are child controls and paint themselves.
            if (mnSelectedHeight <= mnUnselectedHeight)
                mnSelectedHeight = mnUnselectedHeight + 5;
        }

        // ----------
        // EVENT
        protected override void OnResize(System.EventArgs e)
        {
            // Layout is deferred to moResize_Tick.
            moResize.Start();

            base.OnResize(e);
        }

        #endregion Events

        #region Tab Management

        // ------
        // METHOD
        public void AddTab(string szName, string szText, int nWidth)
        {
            // Places the new tab 1 px right of the rightmost child, so after a tab ending at 80 it
            // starts at 81; the first tab goes to (0, 0). The tab stays untagged until it is
            // selected, so RepositionTabs does not move it.
            int max = -1;

            foreach (GlassLabel o in this.Controls)
            {
                if (max <= o.Right)
                    max = o.Right;
            }
            if (this.Controls.Count > 0)
                CreateTab(szName, szText, nWidth).Location = new Point(max + 1, 0);
            else
                CreateTab(szName, szText, nWidth).Location = new Point(0, 0);
        }

        /// <summary>
        /// nIndex counts every GlassLabel in child order, tagged or not; an index past the last tab
        /// does nothing.
        /// </summary>
        public void SelectTab(int nIndex)
        {
            int tabCount = -1;


            foreach (Control o in Controls)
            {
                if (o is GlassLabel)
                {
                    GlassLabel gl = (GlassLabel)o;

                    tabCount++;

                    if (tabCount == nIndex)
                    {
                        SelectTab(gl);
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Selects the first tab whose Name matches; no match does nothing.
        /// </summary>
        public void SelectTab(string szName)
        {
            foreach (Control o in Controls) 
            {
                if (o is GlassLabel)
                {
                    GlassLabel gl = (GlassLabel) o;	

                    if (gl.Name == szName)
                    {
                        SelectTab(gl);
                        break;
                    }
                }
            }
        } 

        /// <summary>
        /// Leaving the loop straight after the removal keeps it from walking on over a collection
        /// that has just changed.
        /// </summary>
        public void RemoveTab(int nIndex)
        {
            int tabCount = -1;

            foreach (Control o in Controls)
            {
                if (o is GlassLabel)
                {
                    tabCount++;

                    if (tabCount == nIndex)
                    {
                        Controls.Remove(o);
                        RepositionTabs();
                        break;
                    }
                }
            }
        }
        public void RemoveTab(string szName)
        {
            foreach (Control o in Controls)
            {
                if (o is GlassLabel)
                {
                    GlassLabel gl = (GlassLabel)o;

                    if (gl.Name == szName)
                    {
                        Controls.Remove(o);
                        RepositionTabs();
                        break;
                    }
                }
            }
        }

        public void SetTabText(int nIndex, string value)
        {
            int tabCount = -1;

            foreach (Control c in Controls)
            {
                if (c is GlassLabel)
                {
                    GlassLabel gl = (GlassLabel)c;

                    tabCount++;

                    if (tabCount == nIndex)
                    {
                        gl.Text = value;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift children still to be visited.
        /// </summary>
        public void ClearTabs()
        {
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                if (Controls[i] is GlassLabel)
                {
                    Controls.RemoveAt(i);
                }
            }
        }

        #endregion Tab Management
        #region Navigation

        /// <summary>
        /// Location is in this control's client coordinates. The result counts tabs in child order,
        /// or is -1 when no tab contains the point.
        /// </summary>
        public int GetTabIndexByPoint(Point Location)
        {
            int position = -1;

            foreach (Control c in Controls)
            {
                if (c is GlassLabel)
                {
                    GlassLabel gl = (GlassLabel)c;

                    position++;

                    if (gl.Bounds.Contains(Location))
                        return position;
                }
            }

            return -1;
        }

        public int GetTabIndexByMousePos()
        {
            // MousePosition is in screen coordinates, hence the conversion.
            return GetTabIndexByPoint(PointToClient(MousePosition));
        }

        /// <summary>
        /// NewIndex -1 leaves the tab last, since Controls.Add appends; any other value moves the
        /// tab to that child index.
        /// </summary>
        public void RepositionTab(int Index, int NewIndex)
        {
            // Controls holds only the tabs, so tab indexes map directly to child indexes.
            GlassLabel gl = this.Controls[Index] as GlassLabel;

            Controls.RemoveAt(Index);

            if (NewIndex == -1)
                Controls.Add(gl);
            else
            {
                Controls.Add(gl);
                Controls.SetChildIndex(gl, NewIndex);
            }
        }

        public void MoveTabLeft(int Index)
        {
            // Re-adding appends the tab, then SetChildIndex moves it one slot earlier, clamped at
            // 0. Child order is the order in which RepositionTabs lays tabs out.
            GlassLabel gl = Controls[Index] as GlassLabel;

            if (gl.Left == btnLeft.Width - 1)
                mbScrolls = true;

            Controls.RemoveAt(Index);

            Controls.Add(gl);
            Controls.SetChildIndex(gl, Math.Max(Index - 1, 0));

            RepositionTabs();
        }

        public void MoveTabRight(int Index)
        {
            // Re-adding appends, so the tab ends up last whatever Index was.
            GlassLabel gl = Controls[Index] as GlassLabel;

            Controls.RemoveAt(Index);

            Controls.Add(gl);

            RepositionTabs();
        }

        #endregion Navigation
        #region Events

        /// <summary>
        /// Left button only. The event is raised before SelectTab, so PreviousIndex is the
        /// SelectedIndex still in force, while Index is the child index from Controls.IndexOf.
        /// </summary>
        private void tab_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            GlassLabel gl = (GlassLabel)sender;
            if (moTabClicked != null)
                moTabClicked(this, new TabClickEventArgs(Controls.IndexOf(gl), gl.Name, SelectedIndex));
            SelectTab(gl);
        }

        #endregion Events
        #region Tab Positioning

        /// <summary>
        /// Resets every tagged tab to the unselected height, then marks gl. BringToFront moves gl
        /// to child index 0, so a newly selected tab comes first in child order, in index lookups
        /// and in layout.
        /// </summary>
        private void SelectTab(GlassLabel gl)
        {
            foreach (GlassLabel o in Controls)
            {
                if (o.Tag != null)
                {
                    o.Tag = false;
                    o.Height = mnUnselectedHeight;
                }
            }

            gl.BringToFront();

            gl.Tag = true;
            Refresh();
            moSelectedTab = gl;

            RepositionTabs();
        }

        #endregion Tab Positioning
        #region Drawing

        /// <summary>
        /// New tabs get the strip's font and colour, the RoundTop shape and UnselectedHeight; Tag
        /// stays null until the tab is selected.
        /// </summary>
        private GlassLabel CreateTab(string szName, string szText, int nWidth)
        {
            GlassLabel gl = new GlassLabel();

            gl.MouseDown += new MouseEventHandler(tab_MouseDown);
            gl.Name = szName;
            gl.Text = szText;
            gl.Size = new Size(nWidth, mnUnselectedHeight);
					  gl.Font = Font;
					  gl.ForeColor = ForeColor;
					  gl.Shape = GlassDraw.ButtonShape.RoundTop;

            Controls.Add(gl);
            Refresh();
            return gl;
        }

        /// <summary>
        /// Draws at a 3 px inset, with no wrapping and no clipping to Rect.
        /// </summary>
        private void DrawText(Graphics g, string strText, Rectangle Rect)
        {
            Brush brush;

            brush = new SolidBrush(ForeColor);

            System.Drawing.Rectangle textRect = new Rectangle(Rect.X + 3, Rect.Y + 3, Rect.Width, Rect.Height - 3);
            
            StringFormat drawFormat = new StringFormat();
            
            drawFormat.FormatFlags = StringFormatFlags.LineLimit | StringFormatFlags.NoClip | StringFormatFlags.DisplayFormatControl | StringFormatFlags.NoWrap;
            
            g.DrawString(strText, Font, brush, textRect, drawFormat);
        }

        /// <summary>
        /// Lays tagged tabs left to right from the left arrow's width, each overlapping the
        /// previous one by 1 px. Unselected tabs sit at y 0 with UnselectedHeight. The selected one
        /// sits lower by the height difference and is SelectedHeight tall, so heights of 20 and 25
        /// put it at y 5, reaching y 30.
        /// </summary>
        private void RepositionTabs()
        {
            int left = btnLeft.Width;
            int actualTabVisibleWidth = 0;
            int selectedTabs = 0;

            foreach (GlassLabel o in Controls)
            {
                if (o.Tag != null)
                    selectedTabs++;
            }

            if (selectedTabs == 0 && moSelectedTab != null)
            {
                selectedTabs = 1;
                moSelectedTab.Tag = true;
            }

            // Each pass overwrites the result, so with a selection the last tab's width decides
            // it: Width 500, three tagged tabs and a 100 px last tab give 500 - 2 * 50 = 400.
            foreach (GlassLabel o in Controls)
            {
                if (moSelectedTab != null)
                    if ((bool)moSelectedTab.Tag == false)
                        actualTabVisibleWidth = Width;
                    else
                        actualTabVisibleWidth = Width - ((selectedTabs - 1) * (o.Width / 2));
                else
                    actualTabVisibleWidth += o.Width;
            }

            mnVisibleTabsWidth = actualTabVisibleWidth;

            foreach (GlassLabel o in Controls)
            {
                if (o.Tag != null)
                {
                    if ((bool)o.Tag == false)
                    {
                        o.Location = new Point(left, 0);
                        o.Height = mnUnselectedHeight;

                        left = left + o.Width - 1;
                    }
                    else
                    {
                        o.Location = new Point(left, (mnSelectedHeight - mnUnselectedHeight));
                        o.Height = mnSelectedHeight;

                        left = left + o.Width - 1;
                    }
                }
            }

            Refresh();
        }

        private void InitArrows()
        {
            panel1.BackColor = Color.FromArgb(100, Color.DarkBlue);
        }

        public void HideArrows()
        {
            // The arrows are moved just outside the client area rather than hidden.
            PositionArrows();

            btnLeft.Left = 0 - btnLeft.Width;

            btnRight.Left = Width;

            Refresh();
        }

        public void ShowArrows()
        {
            PositionArrows();

            btnLeft.Left = 0;

            btnRight.Left = Width - btnLeft.Width;

            Refresh();
        }

        public void PositionArrows()
        {
            // Each arrow is half the strip height plus 2 wide and 1 px taller than the strip, so a
            // Height of 24 gives 14x25. The right arrow sits 1 px in from the right edge, and
            // panel1 backs the left one.
            btnLeft.Size = new Size((Height / 2) + 2, Height + 1);
			btnLeft.Font = Font;
			btnLeft.ForeColor = ForeColor;
            btnRight.Size = btnLeft.Size;
			btnRight.Font = btnLeft.Font;
			btnRight.ForeColor = btnLeft.ForeColor;
            btnLeft.Location = new Point(btnLeft.Location.X, 0);
            btnRight.Location = new Point(Width - btnRight.Width - 1, 0);

            panel1.Width = btnLeft.Width;
            panel1.Height = btnLeft.Height;

            panel1.Location = new Point(0, 0);
            btnLeft.BringToFront();

            panel1.Show();
            btnRight.Show();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            // index ends as the selected tab's position among tagged tabs, and tabCount as the
            // last tagged position. The scroll start advances only when the tabs are wider than
            // the space between the arrows and the selection is not the last tab.
            int tabCount = -1, index = -1;

            foreach (GlassLabel gl in Controls)
            {
                if (gl.Tag != null)
                {
                    tabCount++;
                    if ((bool)gl.Tag)
                        index = tabCount;
                }
            }

            if (mnVisibleTabsWidth > Width - (btnRight.Width + btnLeft.Width)
                && index != tabCount)
                    mnStartTabIndex++;

            // With no tabs, every child except one named panel1 is hidden and the arrows are moved
            // off the strip.
            if (TabCount == 0)
            {
                foreach (Control c in Controls)
                {
                    if (c.Name == "panel1") continue;

                    c.Hide();
                }

                btnLeft.Left = 0 - btnLeft.Width;
                btnRight.Left = Width;

                btnLeft.Hide();
            }
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            // The scroll start never drops below 0, and the arrows are put back at their visible
            // positions.
            if (mnStartTabIndex > 0)
                    --mnStartTabIndex;

            btnLeft.Left = 0;
            btnRight.Left = Width - btnLeft.Width;
        }

        #endregion Drawing

        protected override void Dispose(bool disposing) {
			if(disposing) {
				if (components != null) {
					components.Dispose();
					moResize.Dispose();
				}
			}
			base.Dispose (disposing);
        }

		/// <summary>
		/// Creates the arrow buttons and the panel and wires the arrow clicks.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnLeft = new eldefen.Common.Controls.GlassButton();
			this.btnRight = new eldefen.Common.Controls.GlassButton();
			this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
			this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
		}
	}
}
