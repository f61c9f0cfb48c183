/*
 * Declares a DataGridView column and cell pair built on the text-box column and cell, plus a click
 * payload type and an image-entry type that are meant to pass image and callback data between
 * them. As the code stands, every property getter returns a default (0, null, Point.Empty or
 * Rectangle.Empty), and setters and constructors store nothing. The Paint, mouse and Dispose
 * overrides have empty bodies, so for those members the base text-box behaviour is replaced by
 * no-ops.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Mercury.Library.Controls
{
    /// <summary>
    /// Payload for a cell-click callback. The constructor ignores both arguments, and Index and Row
    /// always read 0, so every instance reports index 0 and row 0.
    /// </summary>
    public class DataGridViewTextAndImageCellClick
    {
        private int m_index;

        public int Index
        {
            get { return 0; }
            set { }
        }
        private int m_row;

        public int Row
        {
            get { return 0; }
            set { }
        }

        public DataGridViewTextAndImageCellClick(int index, int row)
        {
        }
    }
    /// <summary>
    /// Image entry holding an image, position, bounds and click callback. The constructor and
    /// setters keep nothing, so each getter yields only its default value.
    /// </summary>
    public class ColumnImageInfo
    {
        private Point m_coordinates;
        private int m_index;
        private Image m_image;
        private Rectangle m_bounds;
        private Action<DataGridViewTextAndImageCellClick> m_clickAction;

        public ColumnImageInfo(Image image, Point coordinates, Action<DataGridViewTextAndImageCellClick> clickAction)
        {
        }

        public int Index
        {
            get { return 0; }
            set { }
        }

        public Image Image
        {
            get { return null; }
            set { }
        }

        public Point Coordinates
        {
            get { return Point.Empty; }
            set { }
        }

        public Rectangle Bounds
        {
            get { return Rectangle.Empty; }
            set { }
        }

        public Action<DataGridViewTextAndImageCellClick> ClickAction
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Returns false for any x and y, so no point ever counts as inside this entry.
        /// </summary>
        public bool HitTest(int x, int y)
        {
            return false;
        }

        /// <summary>
        /// Leaves the passed list unchanged; the entry is not appended.
        /// </summary>
        public static void AddImageToList(List<ColumnImageInfo> list, ColumnImageInfo columnImageInfo)
        {
        }
    }

    /// <summary>
    /// Column type for text-and-image cells, inheriting text editing from
    /// DataGridViewTextBoxColumn.
    /// </summary>
    public class DataGridViewTextAndImageColumn : DataGridViewTextBoxColumn
    {
        public DataGridViewTextAndImageColumn()
        {
        }

        private System.ComponentModel.IContainer components;
        public DataGridViewTextAndImageCell TextAndImageCellTemplate
        {
            get { return null; }
        }

        private List<ColumnImageInfo> m_lstColumnImageInfo = new List<ColumnImageInfo>();
        /// <summary>
        /// Reads null whatever is assigned, even though m_lstColumnImageInfo starts as an empty
        /// list, so code that iterates the result must guard against null.
        /// </summary>
        public List<ColumnImageInfo> ColumnImageInfoItems
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Returns null instead of a copy, so any caller that clones this column receives null.
        /// </summary>
        public override object Clone()
        {
            return null;
        }

        public void AddImage(Image image, Action<DataGridViewTextAndImageCellClick> clickAction)
        {
        }

        public void AddImage(ColumnImageInfo columnImageInfo)
        {
        }

        protected override void Dispose(bool disposing)
        {
        }

        private void InitializeComponent()
        {
        }
    }

    /// <summary>
    /// Cell type paired with the column. Its overrides do not call the base class.
    /// </summary>
    public class DataGridViewTextAndImageCell : DataGridViewTextBoxCell
    {
        public DataGridViewTextAndImageCell()
        {
        }

        public DataGridViewTextAndImageCell(object value)
        {
            // Stores the initial value through the inherited Value property. The parameterless
            // constructor leaves Value at the base default.
            Value = value;
        }

        protected override void Dispose(bool disposing)
        {
        }

        private List<ColumnImageInfo> m_lstColumnImageInfo = new List<ColumnImageInfo>();
        private Size m_sizeSmallestImage;

        public DataGridViewTextAndImageColumn OwningTextAndImageColumn
        {
            get { return null; }
        }

        public List<ColumnImageInfo> ColumnImageInfoItems
        {
            get { return null; }
            set { }
        }

        public override object Clone()
        {
            return null;
        }

        /// <summary>
        /// With an empty body and no base.Paint call, this override draws neither the background,
        /// the border nor the text of the cell.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
        }

        public void AddImage(Image image, Action<DataGridViewTextAndImageCellClick> clickAction)
        {
        }

        public void AddImage(ColumnImageInfo columnImageInfo)
        {
        }

        /// <summary>
        /// Mouse moves are not forwarded to the base cell, and no image hit test runs.
        /// </summary>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Mouse presses are not forwarded to the base cell, and no ClickAction callback is
        /// invoked.
        /// </summary>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
        }
    }
}
