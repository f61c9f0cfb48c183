// CompHeaderBase: the header part drawn above a column of the side-by-side comparables grid
// (SubjectHeader for the subject, CompHeader for each comparable): which comparable it heads and
// the market area prefix of its fields. The side-by-side members are in CompHeaderBase.SxS.cs.
using System.ComponentModel;
using System.Drawing;
using ReportLibrary.Engines.Rendering.UserComponents;

namespace ReportLibrary.Engines.Rendering
{
    public abstract partial class CompHeaderBase : UserComponent
    {
        /// <summary>Designer container of the header's own components.</summary>
        protected IContainer components;

        private string marketAreaPrefix;

        protected CompHeaderBase(ReportEngineControl reportEngineControl)
            : base(reportEngineControl)
        {
        }

        /// <summary>The number of the comparable this header heads (the subject is 1).</summary>
        public abstract int CompNumber { get; }

        /// <summary>Prefix of the market area fields of this column.</summary>
        public virtual string MarketAreaPrefix
        {
            get { return this.marketAreaPrefix; }
            set { this.marketAreaPrefix = value; }
        }

        /// <summary>Fills the header with BackColor, draws its border, then its parts.</summary>
        protected override void OnPaint(ComponentPaintEventArgs e)
        {
            Rectangle r = this.GetScreenPositionRounded();
            if (e.Clip.IntersectsWith(r))
            {
                if (this.BackColor != Color.Empty)
                {
                    using (Brush brush = new SolidBrush(this.IsMouseOver && this.HoverBackColor != Color.Empty ? this.HoverBackColor : this.BackColor))
                        e.Graphics.FillRectangle(brush, r);
                }
                if (this.BorderThickness > 0 && this.BorderColor != Color.Empty)
                {
                    using (Pen pen = new Pen(this.BorderColor, this.BorderThickness))
                        e.Graphics.DrawRectangle(pen, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }
            base.OnPaint(e);
        }
    }
}
