#region	Namespaces.
using eldefen.Common.Controls;
using ReportLibrary.Engines.Reporting.Commands;
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
#endregion

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// Tracks the state of the Dragging of a PageCommand through the CompHeaderContol
    /// </summary>
    internal sealed class PageDragState
    {
		/// <summary>
		/// Stays zero until DraggingTolerance is set. At zero, any StartDrag call begins dragging,
		/// even with no movement.
		/// </summary>
		private Int32 draggingTollerance;

        /// <summary>
        /// Gets the page being dragged.
        /// </summary>
        /// <value>The page being dragged.</value>
        public PageCommand Page
        {
            get;
            private set;
    }

        /// <summary>
        /// Gets the header mouse position when the page was first dragging.
        /// </summary>
        /// <value>The header mouse position.</value>
        public Point HeaderMousePosition
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the pages that are being displayed currently.
        /// </summary>
        /// <value>The display pages.</value>
        public List<PageCommand> DisplayPages
        {
            get;
            private set;
        }

		/// <summary>
		/// Gets a value indicating whether this instance is dragging.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is dragging; otherwise, <c>false</c>.
		/// </value>
		public Boolean IsDragging
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the original mouse point.
        /// </summary>
        /// <value>The original mouse point.</value>
        public Point OriginalMousePoint
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the dragging tolerance.
        /// </summary>
        /// <value>The dragging tolerance.</value>
        public Int32 DraggingTolerance
        {
            get { return this.draggingTollerance; }
            set { this.draggingTollerance = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageDragState"/> class.
        /// </summary>
        /// <param name="page">The page.</param>
        /// <param name="headerMousePosition">The header mouse position.</param>
        /// <param name="displayPages">The display pages.</param>
        public PageDragState(PageCommand page, Point headerMousePosition, List<PageCommand> displayPages, Point originalMousePoint)
        {
            this.Page                     = page;
            this.HeaderMousePosition      = headerMousePosition;
            // The list is kept by reference, so the Move methods reorder the caller's own list.
            this.DisplayPages             = displayPages;
            this.OriginalMousePoint       = originalMousePoint;
        }

        /// <summary>
        /// Starts the drag.
        /// </summary>
        /// <param name="newMousePoint">The new mouse point.</param>
        public void StartDrag(Point newMousePoint)
        {
            // Once dragging starts, it stays set for the life of this instance.
            if (!this.IsDragging)
            {
                Int32 xDiff = Math.Abs(newMousePoint.X - this.OriginalMousePoint.X);
                Int32 yDiff = Math.Abs(newMousePoint.Y - this.OriginalMousePoint.Y);

                // Reaching the tolerance on either axis is enough. For example, with tolerance 4,
                // moving from (10,10) to (13,14) gives yDiff 4 and starts the drag.
                if (xDiff >= this.draggingTollerance || yDiff >= this.draggingTollerance)
                    this.IsDragging = true;
            }
        }

        /// <summary>
        /// Moves the page up.
        /// </summary>
        public void MovePageUp()
        {
            // Page must be in DisplayPages, because an index of -1 cannot be used below.
            Int32 pageIndex = this.DisplayPages.IndexOf(this.Page);

            //	we can't move up if the page is already the first one.
            if (pageIndex == 0)
                return;

            // Swaps the page with its previous neighbour; all other pages keep their positions.
            this.DisplayPages[pageIndex] = this.DisplayPages[pageIndex-1];
            this.DisplayPages[pageIndex-1] = this.Page;
        }

        /// <summary>
        /// Moves the page down.
        /// </summary>
        public void MovePageDown()
        {
            // Swaps the page with its next neighbour; the last page stays where it is.
            Int32 pageIndex = this.DisplayPages.IndexOf(this.Page);

            //	we can't move down if the page is already the last one.
            if (pageIndex == this.DisplayPages.Count - 1)
                return;

            this.DisplayPages[pageIndex] = this.DisplayPages[pageIndex+1];
            this.DisplayPages[pageIndex+1] = this.Page;
        }
	}
}
