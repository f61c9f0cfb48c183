namespace ReportLibrary.Engines.Reporting
{
    using System;

    /// <summary>
    /// Holds the top, body and bottom rectangles of one selected report area plus the IDs of the
    /// commands bordering it. Nothing here keeps these parts consistent with each other.
    /// </summary>
    public class SelectionArea
    {
        // Hold the rectangle that encloses the first part of the area.
        PageRectangle m_TopMost;

        // Hold the rectangle that encloses the body area of the selected report area.
        PageRectangle m_Body;

        // Hold the rectangle that encloses the bottommost/signature area of the selected report area.
        PageRectangle m_BottomMost;
        
        // The first command guid bordering the selection.
        Guid m_gFirstCommandID;

        // The last command guid bordering the selection.
        Guid m_gLastCommandID;
        
        /// <summary>The bounds of the whole selection (its top, body and bottom parts).</summary>
        public double X1 { get { return Edge(r => r.Left, Math.Min); } }
        public double Y1 { get { return Edge(r => r.Top, Math.Min); } }
        public double X2 { get { return Edge(r => r.Right, Math.Max); } }
        public double Y2 { get { return Edge(r => r.Bottom, Math.Max); } }

        private double Edge(Func<PageRectangle, double> a_Edge, Func<double, double, double> a_Pick)
        {
            double? d = null;
            foreach (PageRectangle r in new[] { m_TopMost, m_Body, m_BottomMost })
                if (r != null)
                    d = d.HasValue ? a_Pick(d.Value, a_Edge(r)) : a_Edge(r);
            return d ?? 0.0;
        }

        public PageRectangle TopMost
        {
            get { return m_TopMost; }
            set { m_TopMost = value; }
        }

        public PageRectangle Body
        {
            get { return m_Body; }
            set { m_Body = value; }
        }

        public PageRectangle BottomMost
        {
            get { return m_BottomMost; }
            set { m_BottomMost = value; }
        }

        /// <summary>
        /// Guid.Empty until a caller assigns it.
        /// </summary>
        public Guid FirstCommandID
        {
            get { return m_gFirstCommandID; }
            set { m_gFirstCommandID = value; }
        }

        public Guid LastCommandID
        {
            get { return m_gLastCommandID; }
            set { m_gLastCommandID = value; }
        }
    }
}
