/*
 * Carries one mouse event to MouseHandler: the command under the pointer, the action, the parent
 * control, two positions, the buttons held and the click count. Every field is readonly and set
 * only in the constructor.
 */
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Input
{
    internal class MouseParams
    {
        /// <summary>
        /// May be null; HandleMouseActionForCommand ignores such events.
        /// </summary>
        private readonly BaseCommand command;
        private readonly MouseAction action;
        private readonly Control parent;
        /// <summary>
        /// In screen pixels; handlers convert it with Parent.PointToClient before comparing it with
        /// client points.
        /// </summary>
        private readonly Point mousePositionOnScreen;
        /// <summary>
        /// The position in inches, which handlers pass to caret hit testing in the edit field.
        /// </summary>
        private readonly PointF mousePositionInInches;
        private readonly MouseButtons mouseButtons;
        private readonly MouseClickCount mouseClick;
        /// <summary>
        /// The click count defaults to None when left out, which suits non-click actions such as
        /// moves and enter events.
        /// </summary>
        public MouseParams(BaseCommand command, MouseAction action,  Control parent, Point mousePositionOnScreen, PointF mousePositionInInches, MouseButtons mouseButtons, MouseClickCount mouseClick = MouseClickCount.None)
        {
            this.command = command;
            this.action = action;
            this.parent = parent;
            this.mousePositionOnScreen = mousePositionOnScreen;
            this.mousePositionInInches = mousePositionInInches;
            this.mouseButtons = mouseButtons;
            this.mouseClick = mouseClick;
        }

        public BaseCommand Command
        {
            get { return command; }
        }

        public MouseAction Action
        {
            get { return action; }
        }

        public Control Parent
        {
            get { return parent; }
        }

        public Point MousePositionOnScreen
        {
            get { return mousePositionOnScreen; }
        }

        public PointF MousePositionInInches
        {
            get { return mousePositionInInches; }
        }

        public MouseButtons MouseButtons
        {
            get { return mouseButtons; }
        }

        public MouseClickCount ClickCount
        {
            get { return mouseClick; }
        }
    }
}
