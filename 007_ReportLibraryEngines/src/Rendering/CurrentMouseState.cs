using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using eldefen.Common.Library;
using eldefen.Common.Win32;
using ReportLibrary.Engines.Rendering.UserComponents;
using ReportLibrary.Engines.Reporting.Commands;
using  ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Rendering
{
    /// <summary>
    /// Mouse state kept between events: the press, drags of a page or quick note, tooltip target,
    /// and the last double-click used to detect a triple click.
    /// </summary>
    class CurrentMouseState : IDisposable
    {
        /// <summary>
        /// Using MouseDown/Up for this is risky:
        /// 
        /// http://social.msdn.microsoft.com/Forums/en/winforms/thread/ae6e972e-ab87-4bc8-9d26-b584a2678e14
        /// </summary>
        private DateTime lastDoubleClickTime;
        private Point lastDoubleClickLocationOnScreen;

        private List<UserComponent> mouseOverComponents;
        private Point mouseDownPoint;
        private BaseFieldCommand mouseDownFieldCommand;
        private UserComponent mouseDownUserComponent;
        private UserComponent toolTipUserComponent;
        private QuickNoteData qndBeingDragged;
        private bool movedAfterQuickNoteDragged;

        /// <summary>
        /// Null when no page is being dragged; IsDraggingPage depends on that.
        /// </summary>
        private PageDragState pageBeingDragged;
        private bool pageWasMoved;
       
        public Point MouseDownPoint
        {
            get { return mouseDownPoint; }
            private set { mouseDownPoint = value; }
        }
        public BaseFieldCommand MouseDownFieldCommand
        {
            get { return mouseDownFieldCommand; }
            private set { mouseDownFieldCommand = value; }
        }
        public UserComponent MouseDownUserComponent
        {
            get { return mouseDownUserComponent; }
            private set { mouseDownUserComponent = value; }
        }
        public UserComponent ToolTipUserComponent
        {
            get { return toolTipUserComponent; }
            set { toolTipUserComponent = value; }
        }
        public QuickNoteData QuickNoteBeingDragged
        {
            get { return qndBeingDragged; }
            private set { qndBeingDragged = value; }
        }
        public bool IsDraggingQuickNote
        {
            get { return qndBeingDragged != null; }
        }
        public bool QuickNoteMoved
        {
            get { return movedAfterQuickNoteDragged;  }
            set { movedAfterQuickNoteDragged = value; }
        }

        // MouseOvers/Downs/Ups are handled differently.
        // MouseOver needs to see if pointer is within a component,
        // MouseDown/Up check exact component (target)

        public List<UserComponent> MouseOverUserComponents
        {
            get { return mouseOverComponents; }
        }

        public PageDragState PageBeingDragged
        {
            get { return pageBeingDragged; }
            private set { pageBeingDragged = value; }
        }
        public bool IsDraggingPage
        {
            get { return pageBeingDragged != null; }
        }

        /// <summary>
        /// Uses Dispose Pattern to be triggered in 
        /// disposing both managed and unmanaged resources
        /// </summary>
        bool IsDisposed { get; set; }

        /// <summary>
        /// Set on MouseDown to help handle MouseMove event.
        /// Acts as state variable for quick sanity checks.
        /// </summary>
        /// <param name="mouseDownPoint"></param>
        public void SetMouseDownPoint(Point mouseDownPoint)
        {
            this.mouseDownPoint = mouseDownPoint;
        }

        /// <summary>
        /// Set on MouseDown to help handle MouseMove event.
        /// Acts as state variable for quick sanity checks.
        /// </summary>
        /// <param name="command"></param>
        public void SetMouseDownFieldCommand(BaseFieldCommand command)
        {
            this.MouseDownFieldCommand = command;
        }

        /// <summary>
        /// Set on MouseDown to help handle MouseMove event.
        /// Acts as state variable for quick sanity checks.
        /// </summary>
        /// <param name="component"></param>
        public void SetMouseDownUserComponent(UserComponent component)
        {
            this.MouseDownUserComponent = component;
        }

        /// <summary>
        /// Call this before setting other `MouseDown` state variables on
        /// MouseDown event.
        /// 
        /// NOTE:
        /// This differs from `ReportEngine.UnselectFieldAndResetCursor` and
        /// `UnselectFieldAndResetCursor` in that these clear for completely while
        /// this method resets the state variable.
        /// </summary>
        public void ResetMouseDown()
        {
            // Point.Empty is (0, 0), so a press exactly at the origin looks the same as no press.
            SetMouseDownPoint(Point.Empty);
            SetMouseDownFieldCommand(null);
            SetMouseDownUserComponent(null);
        }

        /// <summary>
        /// Starting a drag clears the moved flag, so each drag begins as not moved.
        /// </summary>
        public void StartDraggingPage(PageDragState pageDragState)
        {
            PageBeingDragged = pageDragState;
            pageWasMoved = false;
        }

        public void StopDraggingPage()
        {
            PageBeingDragged = null;
            pageWasMoved = false;
        }

        public void StartDraggingQuickNote(QuickNoteData qnd)
        {
            QuickNoteBeingDragged = qnd;
            QuickNoteMoved = false;
        }

        public void StopDraggingQuickNote()
        {
            QuickNoteBeingDragged = null;
            QuickNoteMoved = false;
        }

        /// <summary>
        /// Call when MouseDown.
        /// </summary>
        public void SetLastDoubleClick()
        {
            // Screen coordinates, so the later triple-click test does not depend on which control
            // got the click.
            this.lastDoubleClickTime = DateTime.Now;
            this.lastDoubleClickLocationOnScreen = Cursor.Position;
        }

        /// <summary>
        /// Call when MouseDown, and track own state when
        /// may be `true`ish (i.e., relative within two clicks...
        /// otherwise, could misattribute).
        /// </summary>
        public bool IsTripleClick()
        {
            DateTime currTime = DateTime.Now;
            Point currLocationOnScreen = Cursor.Position;
            TimeSpan deltaFromLast = currTime.Subtract(this.lastDoubleClickTime);
            int deltaLocX = Math.Abs(currLocationOnScreen.X - lastDoubleClickLocationOnScreen.X);
            int deltaLocY = Math.Abs(currLocationOnScreen.Y - lastDoubleClickLocationOnScreen.Y);
            // A triple click is a click within the system double-click time of the last double
            // click, and less than the margin away on each axis. For example, with a 500 ms
            // setting, a click 300 ms later and 2 px away counts.
            return deltaFromLast.TotalMilliseconds < NativeMethods.GetDoubleClickTime()
                && deltaLocX < ReportEngineControl.PIXEL_MOUSE_MOVE_MARGIN
                && deltaLocY < ReportEngineControl.PIXEL_MOUSE_MOVE_MARGIN;
        }

        /// <summary>
        /// Set `DoubleClickTime` to min value to stop checking
        /// for an immediate next `DoubleClick` event.
        /// </summary>
        public void ResetDoubleClick()
        {
            // DateTime.MinValue makes the elapsed time enormous, so IsTripleClick returns false
            // until the next double click is recorded.
            this.lastDoubleClickTime = DateTime.MinValue;
            this.lastDoubleClickLocationOnScreen = Point.Empty;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases nothing. It only sets the flag, so calling it again has no effect.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (IsDisposed) return;

            IsDisposed = true;
        }
    }
}
