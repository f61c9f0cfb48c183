/*
 * Holds the state of one selection event on a report as a plain mutable record. It records the
 * kind of input that raised the event and the page, popup, field and sub-field it resolved to. It
 * also records the pointer position, both in inches on the page and in several pixel coordinate
 * spaces, along with the caret index, mouse buttons and modifier keys. Every property is a bare
 * get/set over its backing field with no checks, so the values are only as consistent as the code
 * that fills them in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    [Serializable]
    public class SelectionPoint
    {
        /// <summary>
        /// Values are fixed explicitly. Null is 0, so it is also what a new instance holds before
        /// anything sets ActionType.
        /// </summary>
        public enum SelectionActionTypes
        {
            Null = 0,
            MouseDown = 1,
            MouseUp = 2,
            MouseMove = 3,
            Key = 4
        }

        #region "Variables and Properties"

        private SelectionActionTypes m_ActionType;
        public SelectionActionTypes ActionType
        {
            get { return m_ActionType; }
            set { m_ActionType = value; }
        }

        private PageCommand m_Page;
        public PageCommand Page
        {
            get { return m_Page; }
            set { m_Page = value; }
        }

        private PopupCommand m_Popup;
        public PopupCommand Popup
        {
            get { return m_Popup; }
            set { m_Popup = value; }
        }

        private BaseFieldCommand m_Field;
        public BaseFieldCommand Field
        {
            get { return m_Field; }
            set { m_Field = value; }
        }

        private BaseFieldCommand m_SubField;
        public BaseFieldCommand SubField
        {
            get { return m_SubField; }
            set { m_SubField = value; }
        }

        /// <summary>
        /// Page position in inches as doubles, separate from the pixel points below. Both are 0
        /// until assigned, which looks the same as a real click at the page origin.
        /// </summary>
        private double m_dPageInchX;
        public double PageInchX
        {
            get { return m_dPageInchX; }
            set { m_dPageInchX = value; }
        }

        private double m_dPageInchY;
        public double PageInchY
        {
            get { return m_dPageInchY; }
            set { m_dPageInchY = value; }
        }

        /// <summary>
        /// Point is a struct, so this getter returns a copy and a statement such as
        /// ControlPixelPoint.X = 5 does not compile. To change one coordinate, assign a whole new
        /// Point.
        /// </summary>
        private Point m_ptControlPixelPoint;
        public Point ControlPixelPoint
        {
            get { return m_ptControlPixelPoint; }
            set { m_ptControlPixelPoint = value; }
        }

        private Point m_ptDevicePixelPoint;
        public Point DevicePixelPoint
        {
            get { return m_ptDevicePixelPoint; }
            set { m_ptDevicePixelPoint = value; }
        }

        private Point m_ptPopupDevicePixelPoint;
        public Point PopupDevicePixelPoint
        {
            get { return m_ptPopupDevicePixelPoint; }
            set { m_ptPopupDevicePixelPoint = value; }
        }

        private Point m_ptReportControlPixelPoint;
        public Point ReportControlPixelPoint
        {
            get { return m_ptReportControlPixelPoint; }
            set { m_ptReportControlPixelPoint = value; }
        }

        private Point m_ptScreenPixelPoint;
        public Point ScreenPixelPoint
        {
            get { return m_ptScreenPixelPoint; }
            set { m_ptScreenPixelPoint = value; }
        }

        /// <summary>
        /// Stored as given with no range check; it is 0 on a new instance.
        /// </summary>
        private int m_iCaretIndex;
        public int CaretIndex
        {
            get { return m_iCaretIndex; }
            set { m_iCaretIndex = value; }
        }

        /// <summary>
        /// MouseButtons is a flags enum, so one value can combine several buttons; it is None until
        /// set.
        /// </summary>
        private MouseButtons m_MouseButtons;
        public MouseButtons MouseButtons
        {
            get { return m_MouseButtons; }
            set { m_MouseButtons = value; }
        }

        private bool m_bControlKeyDown;
        public bool ControlKeyDown
        {
            get { return m_bControlKeyDown; }
            set { m_bControlKeyDown = value; }
        }

        private bool m_bShiftKeyDown;
        public bool ShiftKeyDown
        {
            get { return m_bShiftKeyDown; }
            set { m_bShiftKeyDown = value; }
        }

        /// <summary>
        /// Excluded from serialization, so a deserialized copy has a null SendingControl and the
        /// control must be reattached if needed.
        /// </summary>
        [field: NonSerialized]
        private Control m_SendingControl;
        public Control SendingControl
        {
            get { return m_SendingControl; }
            set { m_SendingControl = value; }
        }

        /// <summary>
        /// These flags are all false on a new instance until a caller sets them.
        /// </summary>
        private bool m_bAutoLocateSubLevels;
        public bool AutoLocateSubLevels
        {
            get { return m_bAutoLocateSubLevels; }
            set { m_bAutoLocateSubLevels = value; }
        }

        private bool m_bOriginatedFromField;
        public bool OriginatedFromField
        {
            get { return m_bOriginatedFromField; }
            set { m_bOriginatedFromField = value; }
        }

        private bool m_bOriginatedFromReportControl;
        public bool OriginatedFromReportControl
        {
            get { return m_bOriginatedFromReportControl; }
            set { m_bOriginatedFromReportControl = value; }
        }

        private ISelectionMouseEventRouter m_MouseEventRouter;
        public ISelectionMouseEventRouter MouseEventRouter
        {
            get { return m_MouseEventRouter; }
            set { m_MouseEventRouter = value; }
        }

        #endregion
    }
}
