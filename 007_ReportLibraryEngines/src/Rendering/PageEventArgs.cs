using System;
using System.Drawing;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// Page events
    /// </summary>
    public class PageEventArgs : EventArgs
    {
        #region MEMBER VARIABLES
        #endregion MEMBER VARIABLES

        #region PROPERTIES
        /// <summary>
        /// Gets the PageCommand that this paint event is being fired for.
        /// (Some of the properties in this event args are for convenience. They can all be obtained by going through the PageCommand reference).
        /// </summary>
        public PageCommand Page { get; private set; }

        /// <summary>What happened to the page (Selected, Added, Inserted, Removed; Moved: the pages were reordered) and its 0-based place.</summary>
        public const int Selected = 0, Added = 1, Inserted = 2, Removed = 3, Moved = 4;
        public int Action { get; private set; }
        public int Index { get; private set; }
        #endregion PROPERTIES

        #region LOCAL DEFINED METHODS
        /// <summary>
        /// Carries the page that a page event is raised for.
        /// </summary>
        public PageEventArgs(PageCommand page)
        {
            Page = page;
        }

        public PageEventArgs(PageCommand page, int action, int index) : this(page)
        {
            Action = action;
            Index = index;
        }
        #endregion LOCAL DEFINED METHODS
    }

    /// <summary>
    /// Page paint events pass some information along about the page before and after painting
    /// </summary>
    public class PagePaintEventArgs : PageEventArgs
    {
        #region PROPERTIES
        /// <summary>
        /// Graphics to paint onto<para/>
        /// (to facilitate this, all Graphics passed to ReportEngine must be high quality<para/>
        /// with antialiasing enabled. ReportEngine will *assume* that this is the case and<para/>
        /// will not do any checking to verify that this is true)
        /// </summary>
        public Graphics Graphics { get; private set; }

        #endregion PROPERTIES

        #region LOCAL DEFINED METHODS

        /// <summary>
        /// Raised for a page together with the Graphics it is drawn onto.
        /// </summary>
        public PagePaintEventArgs(PageCommand page, Graphics graphics) : base(page)
        {
            Graphics = graphics;
        }

        #endregion LOCAL DEFINED METHODS
    }
}
