// PageThumbnailView: the small picture of one report page that ReportPreviewSlider shows above
// its track bar; its provider draws each page once into a cached bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>One page in a thumbnail list: its place in the report's pages and its name.</summary>
    public class ToolboxItem
    {
        public ToolboxItem(int a_nNavigationIndex, string a_strName)
        {
            NavigationIndex = a_nNavigationIndex;
            Name = a_strName;
        }

        public int NavigationIndex { get; private set; }

        public string Name { get; private set; }
    }

    /// <summary>Draws the pages of a report as thumbnails, each once, keyed by navigation index.</summary>
    public class PageThumbnailProvider
    {
        private readonly Dictionary<int, Bitmap> m_Cache = new Dictionary<int, Bitmap>();

        /// <summary>The report whose pages are drawn.</summary>
        public ReportEngine Engine { get; set; }

        public Dictionary<int, Bitmap> Cache
        {
            get { return m_Cache; }
        }

        /// <summary>The page's picture, fitted into a_MaxSize; null when the report has no such page.</summary>
        public Bitmap GetThumbnail(ToolboxItem a_Item, Size a_MaxSize)
        {
            Bitmap bitmap;
            if (m_Cache.TryGetValue(a_Item.NavigationIndex, out bitmap))
                return bitmap;
            if (Engine == null || a_Item.NavigationIndex < 0 || a_Item.NavigationIndex >= Engine.PageCount)
                return null;
            PageCommand page = Engine.Pages[a_Item.NavigationIndex];
            if (page.Width <= 0 || page.Height <= 0)
                return null;
            float ppi = (float)Math.Min(a_MaxSize.Width / page.Width, a_MaxSize.Height / page.Height);
            bitmap = new Bitmap(Math.Max(1, (int)(page.Width * ppi)), Math.Max(1, (int)(page.Height * ppi)));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                PageRenderer.DrawPage(g, page, PointF.Empty, ppi, true, null);
            }
            m_Cache[a_Item.NavigationIndex] = bitmap;
            return bitmap;
        }
    }

    /// <summary>The pages of a thumbnail view keyed by page number, in the order added, one selected.</summary>
    public class ThumbnailPageList
    {
        private readonly PageThumbnailView m_View;
        private readonly List<ToolboxItem> m_Items = new List<ToolboxItem>();
        private readonly Dictionary<string, ToolboxItem> m_ItemsByPageNumber = new Dictionary<string, ToolboxItem>();
        private int m_nSelectedIndex = -1;

        internal ThumbnailPageList(PageThumbnailView a_View)
        {
            m_View = a_View;
        }

        public int Count
        {
            get { return m_Items.Count; }
        }

        public ToolboxItem this[int a_nIndex]
        {
            get { return m_Items[a_nIndex]; }
        }

        /// <summary>A page number already in the list throws.</summary>
        public void Add(string a_strPageNumber, ToolboxItem a_Item)
        {
            m_ItemsByPageNumber.Add(a_strPageNumber, a_Item);
            m_Items.Add(a_Item);
            if (m_nSelectedIndex < 0)
                m_nSelectedIndex = 0;
        }

        public void Clear()
        {
            m_Items.Clear();
            m_ItemsByPageNumber.Clear();
            m_nSelectedIndex = -1;
        }

        /// <summary>The page shown; setting it redraws the view.</summary>
        public int SelectedIndex
        {
            get { return m_nSelectedIndex; }
            set
            {
                if (value < -1 || value >= m_Items.Count)
                    throw new ArgumentOutOfRangeException("value");
                m_nSelectedIndex = value;
                m_View.Refresh();
            }
        }

        public ToolboxItem SelectedItem
        {
            get { return m_nSelectedIndex >= 0 ? m_Items[m_nSelectedIndex] : null; }
        }
    }

    /// <summary>
    /// Shows the thumbnail of the selected page of its list, with the page's name, in a small
    /// borderless window that floats at a screen position (above the slider) without taking focus.
    /// </summary>
    public class PageThumbnailView : Form
    {
        private readonly PageThumbnailProvider m_Provider = new PageThumbnailProvider();
        private readonly ThumbnailPageList m_Pages;

        public PageThumbnailView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            m_Pages = new ThumbnailPageList(this);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public PageThumbnailProvider Provider
        {
            get { return m_Provider; }
        }

        public ThumbnailPageList Pages
        {
            get { return m_Pages; }
        }

        /// <summary>The selected page's picture, fitted into the view inside a one pixel border.</summary>
        public Bitmap CurrentThumbnail
        {
            get
            {
                ToolboxItem item = m_Pages.SelectedItem;
                return item == null ? null : m_Provider.GetThumbnail(item, new Size(Width - 2, Height - 2));
            }
        }

        /// <summary>Sizes the view to the selected page's picture, then redraws it.</summary>
        public override void Refresh()
        {
            Bitmap bitmap = CurrentThumbnail;
            if (bitmap != null)
                Size = new Size(bitmap.Width + 2, bitmap.Height + 2);
            base.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Bitmap bitmap = CurrentThumbnail;
            if (bitmap == null)
                return;
            e.Graphics.DrawImage(bitmap, 1, 1, bitmap.Width, bitmap.Height);
            e.Graphics.DrawRectangle(Pens.DimGray, 0, 0, Width - 1, Height - 1);
            TextRenderer.DrawText(e.Graphics, m_Pages.SelectedItem.Name, Font, new Point(3, Height - Font.Height - 3), Color.DimGray);
        }
    }
}
