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
