using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ReportLibrary;
using System.Runtime.InteropServices;
using eldefen.Common;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics.Eventing.Reader;
using ReportLibrary.Engines;
using ReportLibrary.Engines.Rendering;
using System.Linq;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine : IDisposable
    {
        #region Events

        /// <summary>
        /// Occurs PreDeviceRefresh
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnPreRefreshDevice")]
        public event OnPreRefreshDeviceHandler OnPreRefreshDevice;

        /// <summary>
        /// Occurs PreDeviceRefresh
        /// </summary>
        public void PreRefreshDevice(ref bool a_bFullRefreshCycleNeeded)
        {
            // With no subscriber the flag is forced to true, so a full refresh cycle runs by
            // default. With subscribers, the handlers decide instead, and the caller's incoming
            // value stands unless a handler overwrites it. Every handler in the invocation list
            // shares the same ref variable, so the last one to write it wins.
            if (null != this.OnPreRefreshDevice)
            {
                // A handler that throws stops the remaining handlers in the list and leaves the
                // flag as it was at that point. The exception propagates to the caller of
                // PreRefreshDevice. The same holds for every raiser in this region.
                this.OnPreRefreshDevice(ref a_bFullRefreshCycleNeeded);
            }
            else
            {
                a_bFullRefreshCycleNeeded = true;
            }

        }

        /// <summary>
        /// Occurs on PostRenderEField.
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnPostRenderEnteredField")]
        public event OnPostRenderEnteredFieldHandler OnPostRenderEnteredField;

        /// <summary>
        /// Occurs on PostRenderEField.
        /// <param name="a_Field">Recently rendered field.</param>
        /// </summary>
        public void PostRenderEnteredField(BaseFieldCommand a_Field)
        {
            // The field is passed after it has been rendered, so a handler that changes it does
            // not affect the render already finished.
            if (null != this.OnPostRenderEnteredField)
                this.OnPostRenderEnteredField(a_Field);
        }

        /// <summary>
        /// Occurs when a new field navigation context is entered
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnCurrentFieldChange")]
        public event OnCurrentFieldChangeHandler OnCurrentFieldChange;

        /// <summary>
        /// Occurs when a new field navigation context is entered
        /// </summary>
        public void CurrentFieldChange()
        {
            // Handlers get no arguments and must read the new current field from the engine
            // themselves.
            if (null != this.OnCurrentFieldChange)
            {
                this.OnCurrentFieldChange();
            }
        }

        /// <summary>
        /// Occurs when the page or popup containing a new field receives focus
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnPageOrPopupFocusChange")]
        public event OnPageOrPopupFocusChangeHandler OnPageOrPopupFocusChange;

        /// <summary>
        /// Occurs when the page or popup containing a new field receives focus
        /// </summary>
        public void PageOrPopupFocusChange()
        {
            // Like CurrentFieldChange, this carries no arguments, so the focused page or popup has
            // to be looked up on the engine.
            if (null != this.OnPageOrPopupFocusChange)
            {
                this.OnPageOrPopupFocusChange();
            }
        }

        /// <summary>
        /// Occurs when the caret becomes visible or changes position in a field
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnFieldCaretPositionChange")]
        public event OnFieldCaretPositionChangeHandler OnFieldCaretPositionChange;

        /// <summary>
        /// Occurs when the caret becomes visible or changes position in a field.
        /// Only supports rich text fields
        /// </summary>
        public void FieldCaretPositionChange(
            BaseFieldCommand a_Field,
            System.Drawing.Point a_CaretPixelPositionInScreenCooridinates,
            PagePoint a_CaretPositionOnPageInInches)
        {
            if (null != this.OnFieldCaretPositionChange)
            {
                // Screen coordinates are in pixels and the page position is in inches. Handlers
                // needing one unit from the other must convert, because no conversion is done
                // here.
                this.OnFieldCaretPositionChange(
                    a_Field
                    , a_CaretPixelPositionInScreenCooridinates,
                    a_CaretPositionOnPageInInches);
            }
        }

        /// <summary>
        /// Occurs when post paste
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnPostPaste")]
        public event OnPostPasteHandler OnPostPaste;

        /// <summary>
        /// Occurs when post paste
        /// </summary>
        public void PostPaste(List<PopupCommand> a_lstPopups)
        {
            // The list reference itself is handed on, not a copy. A handler that adds or removes
            // popups changes the caller's list.
            if (null != this.OnPostPaste)
            {
                this.OnPostPaste(a_lstPopups);
            }
        }

        /// <summary>
        /// Occurs when horizontal scrollbar is being scrolled
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnHScroll")]
        public event OnHScrollHandler OnHScroll;

        /// <summary>
        /// Occurs when horizontal scrollbar is being scrolled.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArguemnts</param>
        public void HScroll(object sender, System.EventArgs e)
        {
            // Raises only OnHScroll. Subscribers to OnScroll are not notified from here, so code
            // that wants both must call Scroll as well.
            if (null != this.OnHScroll)
            {
                this.OnHScroll(sender, e);
            }
        }

        /// <summary>
        /// Occurs when vertical scrollbar is being scrolled
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnVScroll")]
        public event OnVScrollHandler OnVScroll;

        /// <summary>
        /// Occurs when vertical scrollbar is being scrolled.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArguemnts</param>
        public void VScroll(object sender, System.EventArgs e)
        {
            // Raises only OnVScroll. OnScroll has its own raiser and is not triggered by this one.
            if (null != this.OnVScroll)
            {
                this.OnVScroll(sender, e);
            }
        }

        /// <summary>
        /// Occurs when scrollbar is being scrolled
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnScroll")]
        public event OnScrollHandler OnScroll;

        /// <summary>
        /// Occurs when vertical or horizontal scrollbar is being scrolled.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArguemnts</param>
        public void Scroll(object sender, System.EventArgs e)
        {
            // Raised independently of HScroll and VScroll, so it fires only when a caller invokes
            // Scroll directly.
            if (null != this.OnScroll)
            {
                this.OnScroll(sender, e);
            }
        }

        /// <summary>
        /// Occurs when an on screen group is entered
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnGroupEnter")]
        public event OnGroupEnterHandler OnGroupEnter;

        /// <summary>
        /// Occurs when an on screen group is entered
        /// </summary>
        /// <param name="a_GroupCommand">Enterd Group Command</param>
        public void GroupEnter(GroupCommand a_GroupCommand)
        {
            // The same GroupCommand instance is passed to every handler in the list.
            if (null != this.OnGroupEnter)
            {
                this.OnGroupEnter(a_GroupCommand);
            }
        }

        /// <summary>
        /// Occurs when an on screen group is left
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnGroupLeave")]
        public event OnGroupLeaveHandler OnGroupLeave;

        /// <summary>
        /// Occurs when an on screen group is left
        /// </summary>
        /// <param name="a_GroupCommand">Left Group Command</param>
        public void GroupLeave(GroupCommand a_GroupCommand)
        {
            // Only the group that was left is reported. Any group being entered arrives through
            // GroupEnter separately.
            if (null != this.OnGroupLeave)
            {
                this.OnGroupLeave(a_GroupCommand);
            }
        }

        /// <summary>
        /// Occurs when an Popup is closed
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnPopupClosed")]
        public event OnPopupClosedHandler OnPopupClosed;

        /// <summary>
        /// Occurs when a popup is closed
        /// </summary>
        /// <param name="a_PopupCommand">Closed Popup Command</param>
        public void PopupClosed(PopupCommand a_PopupCommand)
        {
            // Receives the popup command that was closed.
            if (null != this.OnPopupClosed)
            {
                this.OnPopupClosed(a_PopupCommand);
            }
        }

        /// <summary>
        /// Occurs when the device render scale changes
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnRenderScaleChanged")]
        public event OnRenderScaleChangedHandler OnRenderScaleChanged;

        /// <summary>
        /// Occurs when the device render scale changes
        /// </summary>
        /// <param name="a_dPreviousValue">Previous render scale</param>
        /// <param name="a_dNewValue">New render scale</param>
        public void RenderScaleChanged(double a_dPreviousValue, double a_dNewValue)
        {
            // Both values are forwarded without comparison. Handlers may be called with equal
            // previous and new scales and must tolerate that.
            if (null != this.OnRenderScaleChanged)
            {
                this.OnRenderScaleChanged(a_dPreviousValue, a_dNewValue);
            }
        }

        /// <summary>
        /// Occurs when a key is pressed on a field
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnKeyPress")]
        public event OnKeyPressHandler OnKeyPress;

        /// <summary>
        /// Occurs when a key is pressed on a field
        /// </summary>
        /// <param name="a_Control">Control the key was pressed on</param>
        /// <param name="a_Field">Field command the key was pressed on</param>
        /// <param name="a_KeyChar">Key Character</param>
        public void KeyPress(Control a_Control, BaseFieldCommand a_Field, char a_KeyChar)
        {
            // The character is passed by value. No handler can alter or cancel it through this
            // event.
            if (null != this.OnKeyPress)
            {
                this.OnKeyPress(a_Control, a_Field, a_KeyChar);
            }
        }

        /// <summary>
        /// Occurs when key is pressed down on a field
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnKeyDown")]
        public event OnKeyDownHandler OnKeyDown;

        /// <summary>
        /// Occurs when key is pressed down on a field
        /// </summary>
        /// <param name="a_Control">Control the key was pressed on</param>
        /// <param name="a_Field">Field command the key was pressed on</param>
        /// <param name="a_KeyEventArgs">Key Event Arguments</param>
        public void KeyDown(Control a_Control, BaseFieldCommand a_Field, KeyEventArgs a_KeyEventArgs)
        {
            // Handlers receive the same KeyEventArgs instance the caller holds. Handled or
            // SuppressKeyPress set by one handler is therefore seen by later handlers and by the
            // caller once this returns.
            if (null != this.OnKeyDown)
            {
                this.OnKeyDown(a_Control, a_Field, a_KeyEventArgs);
            }
        }

        /// <summary>
        /// Occurs when key is released on a field
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnKeyUp")]
        public event OnKeyUpHandler OnKeyUp;

        /// <summary>
        /// Occurs when key is released on a field
        /// </summary>
        /// <param name="a_Control">Control the key was released on</param>
        /// <param name="a_Field">Field command the key was released on</param>
        /// <param name="a_KeyEventArgs">Key Event Arguments</param>
        public void KeyUp(Control a_Control, BaseFieldCommand a_Field, KeyEventArgs a_KeyEventArgs)
        {
            // Same shared KeyEventArgs instance as in KeyDown, so flags a handler sets are visible
            // to the caller after the call.
            if (null != this.OnKeyUp)
            {
                this.OnKeyUp(a_Control, a_Field, a_KeyEventArgs);
            }
        }

        /// <summary>
        /// Occurs when ctrl left arrow is click on a field
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnCtrlLeftArrow")]
        public event OnCtrlLeftArrowHandler OnCtrlLeftArrow;

        /// <summary>
        /// Occurs when ctrl left arrow is click on a field
        /// </summary>
        /// <param name="a_Control">Control the key was pressed on</param>
        /// <param name="a_Field">Field command the key was pressed on</param>
        public void CtrlLeftArrow(Control a_Control, BaseFieldCommand a_Field)
        {
            if (null != this.OnCtrlLeftArrow)
            {
                // Fires only the Ctrl+Left handler. Plain Left arrow goes through LeftArrow
                // instead.
                this.OnCtrlLeftArrow(a_Control, a_Field);
            }
        }

        /// <summary>
        /// Occurs when ctrl right arrow is click on a field
        /// </summary>
        [System.ComponentModel.Category("ReportEngine")]
        [System.ComponentModel.Description("OnCtrlRightArrow")]
        public event OnCtrlRightArrowHandler OnCtrlRightArrow;

        /// <summary>
        /// Occurs when ctrl right arrow is click on a field
        /// </summary>
        /// <param name="a_Control">Control the key was pressed on</param>
        /// <param name="a_Field">Field command the key was pressed on</param>
        public void CtrlRightArrow(Control a_Control, BaseFieldCommand a_Field)
        {
            if (null != this.OnCtrlRightArrow)
            {
                // Fires only the Ctrl+Right handler. Plain Right arrow goes through RightArrow
                // instead.
                this.OnCtrlRightArrow(a_Control, a_Field);
            }
        }

        // The plain arrow and Enter keys on a field: each tells its handler (OnUpArrow, ...), if any.
        public void UpArrow(Control a_Control, BaseFieldCommand a_Field)
        {
            if (null != this.OnUpArrow)
                this.OnUpArrow(a_Control, a_Field);
        }

        public void DownArrow(Control a_Control, BaseFieldCommand a_Field)
        {
            if (null != this.OnDownArrow)
                this.OnDownArrow(a_Control, a_Field);
        }

        public void RightArrow(Control a_Control, BaseFieldCommand a_Field)
        {
            if (null != this.OnRightArrow)
                this.OnRightArrow(a_Control, a_Field);
        }

        public void LeftArrow(Control a_Control, BaseFieldCommand a_Field)
        {
            if (null != this.OnLeftArrow)
                this.OnLeftArrow(a_Control, a_Field);
        }

        public void TabKey(Control a_Control, BaseFieldCommand a_Field)
        {
        }

        public void CtrlTabKey(Control a_Control, BaseFieldCommand a_Field)
        {
        }

        public void ShiftTabKey(Control a_Control, BaseFieldCommand a_Field)
        {
        }

        public void EnterKey(Control a_Control, BaseFieldCommand a_Field)
        {
            if (null != this.OnEnterKey)
                this.OnEnterKey(a_Control, a_Field);
        }

        public void CtrlEnterKey(Control a_Control, BaseFieldCommand a_Field)
        { 
            if (null != this.OnCtrlEnterKey)
                this.OnCtrlEnterKey(a_Control, a_Field);
        }

        public void ShiftEnterKey(Control a_Control, BaseFieldCommand a_Field)
        {
            if (null != this.OnShiftEnterKey)
                this.OnShiftEnterKey(a_Control, a_Field);
        }

        public void SbySToolClick(SxSTool a_Event, int a_nCurrentComp)
        {
        }
        public void SbySHelpLinkClicked()
        {
        }
        public void SbySPhotoChange(string a_strFilename, int a_nCurrentComp)
        {
        }
        public void MouseDragSelectSettingPrompt(ref bool a_bEnabledMouseDragSelect)
        {
        }

        #endregion Events

        #region CurrentFieldIdChanging

        /// <summary>
        /// Event that gives Chinese Validation an opportunity to intercept a field id change before it happens
        /// </summary>
        internal event EventHandler<CurrentFieldIdChangingEventArgs> CurrentFieldIdChanging;

        /// <summary>
        /// Raises the <see cref="CurrentFieldIdChanging"/> event
        /// </summary>
        internal virtual void OnCurrentFieldIdChanging(CurrentFieldIdChangingEventArgs e)
        {
           
        }

        /// <summary>
        /// Event that gives Chinese Validation an opportunity to intercept a field id change after it happens
        /// </summary>
        internal event EventHandler<CurrentFieldIdChangedEventArgs> CurrentFieldIdChanged;

        /// <summary>
        /// Raises the <see cref="CurrentFieldIdChanged"/> event
        /// </summary>
        internal virtual void OnCurrentFieldIdChanged(CurrentFieldIdChangedEventArgs e)
        {
            
        }
        #endregion

        #region SelectEditCommand

        /// <summary>
        /// Event that gives Chinese Validation an opportunity to intercept SelectEditCommand calls throughout the engine
        /// </summary>
        internal event EventHandler<EditCommandSelectionEventArgs> SelectEditCommand;

        /// <summary>
        /// Raises the <see cref="SelectEditCommand"/> event
        /// </summary>
        internal virtual void OnSelectEditCommand(EditCommandSelectionEventArgs e)
        {
           
        }

        #endregion

        #region CommitLiveFieldContent

        /// <summary>
        /// Event that occurs when all changes to current field content has 
        /// been updated including field changes
        /// </summary>
        public event EventHandler CommitLiveFieldContent;

        /// <summary>
        /// Raises the <see cref="CommitLiveFieldContent"/> event
        /// </summary>
        public void OnCommitLiveFieldContent()
        {
            // Skips the forwarding call entirely while Globals.IsChineseAppraisal() is true.
            // Otherwise this always forwards false for forceRefresh.
            if (!Globals.IsChineseAppraisal())
            {
                this.OnCommitLiveFieldContent(false);
            }
        }

        /// <summary>
        /// Raises the <see cref="CommitLiveFieldContent"/> event
        /// </summary>
        public virtual void OnCommitLiveFieldContent(bool forceRefresh)
        {
            // Nothing is raised while Globals.IsChineseAppraisal() is true. This check applies on
            // its own, because an override or a direct call with forceRefresh can reach this
            // overload without passing through the parameterless one.
            if (!Globals.IsChineseAppraisal())
            {
                if (null != this.CommitLiveFieldContent)
                {
                    this.CommitLiveFieldContent(this, EventArgs.Empty);
                }
            }
        }

        #endregion

        #region RefreshItems

        /// <summary>
        /// Event that occurs when an item on a form needs its content reapplied
        /// </summary>
        public event EventHandler<ReportRefreshEventArgs> RefreshItems;

        /// <summary>
        /// Raises the <see cref="RefreshItems"/> event
        /// </summary>
        protected virtual void OnRefreshItems(ReportRefreshEventArgs e)
        {
            // RefreshItems subscribers are never notified while Globals.IsChineseAppraisal() is
            // true, however many items the arguments name.
            if (!Globals.IsChineseAppraisal())
            {
                if (null != this.RefreshItems)
                {
                    this.RefreshItems(this, e);
                }
            }
        }

        #endregion RefreshItems

        #region CommandComboBoxModeChanged

        /// <summary>
        /// Event that occurs when a command combobox param change occurs
        /// </summary>
        public event EventHandler<CommandEventArgs<BaseFieldCommand>> CommandComboBoxModeChanged;

        /// <summary>
        /// Raises the <see cref="CommandComboBoxModeChanged"/> event
        /// </summary>
        public virtual void OnCommandComboBoxModeChanged(BaseFieldCommand field)
        {
            // Suppressed under the same Globals.IsChineseAppraisal() rule as the other content
            // events. When it is raised, a new CommandEventArgs wraps the field, with the engine
            // itself as sender.
            if (!Globals.IsChineseAppraisal())
            { 
                if (null != this.CommandComboBoxModeChanged)
                {
                    this.CommandComboBoxModeChanged(this, new CommandEventArgs<BaseFieldCommand>(field));
                }
            }
        }
        #endregion CommandComboBoxModeChanged

        /// <summary>
        /// Gets the FieldNavigationContext to use for navigating between fields. 
        /// </summary>
        static FieldNavigationContext GetNewNavContext()
        {
            // Always builds a context with no forms. Unlike NewFontsListOut below, this does not
            // check Globals.IsChineseAppraisal().
            return new FieldNavigationContext(null, null, null, new List<FormCommand>());
        }
        static List<FontCommand> NewFontsListOut()
        {
            // Returns null when Globals.IsChineseAppraisal() is true, so callers must handle a
            // null list rather than assume one is always built.
            if (!Globals.IsChineseAppraisal())
            {
                return new List<FontCommand>();
            }

            return null;
        }

        /// <summary>
        /// Null comes first, so an unassigned DeviceTypes value is Null (0).
        /// </summary>
        public enum DeviceTypes
        {
            /// <summary>
            /// Undefined
            /// </summary>
            Null,
            /// <summary>
            /// Used with the PageControl class for viewing reports on screen.
            /// </summary>
            PageControl,
            /// <summary>
            /// Used with the PopupControl class for viewing reports on screen.
            /// </summary>
            PopupControl,
            /// <summary>
            /// Used with the PagePrinter class for printing reports.
            /// </summary>
            Printer,
            /// <summary>
            /// Used with the PageRender class for in memory rendering of reports.
            /// </summary>
            PageRender
        }

        /// <summary>
        /// Causes for field navigation events.
        /// </summary>
        public enum EventCauses : int
        {
            /// <summary>
            /// Undefined
            /// </summary>
            Null = 0,
            /// <summary>
            /// Event is cause by user entering field from another via the ENTER key
            /// </summary>
            EnterKey = 1,
            /// <summary>
            /// Event is cause by user entering field from another via the SPACEBAR key
            /// </summary>
            SpaceBarKey = 2,
            /// <summary>
            /// Event is cause by user entering field from another via the TAB key
            /// </summary>
            TabKey = 3,
            /// <summary>
            /// Event is cause by scrolling
            /// </summary>
            Scrolling = 4,
            /// <summary>
            /// Event is cause by user entering field from another via the SHIFT+TAB keys
            /// </summary>
            ShiftTab = 5,
            /// <summary>
            /// Event is cause by user entering field from another via the SHIFT+ENTER keys
            /// </summary>
            ShiftEnter = 6,
            /// <summary>
            /// Event is cause by user entering field from another via the UP Arrow key
            /// </summary>
            UpArrow = 7,
            /// <summary>
            /// Event is cause by user entering field from another via the DOWN Arrow key
            /// </summary>
            DownArrow = 8,
            /// <summary>
            /// Event is cause by user clicking on the field
            /// </summary>
            Mouse = 9,
            /// <summary>
            /// Event cause by clicking ESC key
            /// </summary>
            EscapeKey = 10,
            /// <summary>
            /// Event cause by clicking CTRL+ENTER keys
            /// </summary>
            CtrlEnter = 11,
            /// <summary>
            /// Event raised when a popup is dismissed
            /// </summary>
            PopupDismissed = 12,
        }
        /// <summary>
        /// Action types for LoadImageEventArgs
        /// </summary>
        public enum LoadImage : int
        {
            /// <summary>
            /// Load Image from selected File
            /// </summary>
            FromFile,
            /// <summary>
            /// Load Image from Drag and Drop
            /// </summary>
            DragDrop,
            /// <summary>
            /// Load Image from Clipboard Paste
            /// </summary>
            Paste,
            /// <summary>
            /// No Image Changes
            /// </summary>
            None
        }

        /// <summary>
        /// Event arguments for user actions when attempting to Load an Image 
        /// </summary>
        public class LoadImageEventArgs : System.EventArgs
        {
            /// <summary>
            /// Command Button that defines the image
            /// </summary>
            public BaseFieldCommand sender;

            /// <summary>
            /// Action performed by user when attempting to load an image
            /// </summary>
            public LoadImage EventType = LoadImage.FromFile;

            /// <summary>
            /// Full Path to image
            /// </summary>
            public string Path = null;

            /// <summary>
            /// Flag to signel the Image should not be loaded
            /// </summary>
            public bool Cancel = false;

            /// <summary>
            /// Original image path for undo/redo
            /// </summary>
            public string OriginalPath = null;

            /// <summary>
            /// Optional constructor
            /// </summary>
            public LoadImageEventArgs(BaseFieldCommand a_Sender, LoadImage a_EventType, string a_Path)
            {
                // This constructor leaves OriginalPath null and Cancel false. Use the
                // four-argument form when the previous path must be kept for undo or redo.
                this.sender = a_Sender;
                this.EventType = a_EventType;
                this.Path = a_Path;
            }

            /// <summary>
            /// Same as the three-argument form, except that OriginalPath is also stored. Cancel
            /// still starts false and is for handlers to set.
            /// </summary>
            public LoadImageEventArgs(BaseFieldCommand a_Sender, LoadImage a_EventType, string a_Path, string a_strOriginalPath)
            {
                // The sender field is the field command that defines the image, not the object
                // that raised the event.
                this.sender = a_Sender;
                this.EventType = a_EventType;
                this.Path = a_Path;
                this.OriginalPath = a_strOriginalPath;
            }
        }

        /// <summary>
        /// Directions used in GetNextCommand function
        /// </summary>
        public enum FindDirections : int
        {
            /// <summary>
            /// Return the command Left of pivot command
            /// </summary>
            Left = 0,
            /// <summary>
            /// Return the command Right of pivot command
            /// </summary>
            Right,
            /// <summary>
            /// Return the command Above pivot command
            /// </summary>
            Up,
            /// <summary>
            /// Return the command Below pivot command
            /// </summary>
            Down
        }
        /// <summary>
        /// Determines how to render checkbox types
        /// </summary>
        public enum CheckBoxRenderAppearance : int
        {
            /// <summary>
            /// Render checkbox as Lighter Radio Button
            /// </summary>
            Lighter = 1,
            /// <summary>
            /// Render checkbox as Normal Radio Button
            /// </summary>
            Normal = 4,
            /// <summary>
            /// Render checkbox as Darker Radio Button
            /// </summary>
            Darker = 6,
            /// <summary>
            /// Render checkbox as Round CheckBox
            /// </summary>
            Round = 0
        }

        /// <summary>
        /// Enabled is listed first, so it is the default (0) of any unassigned MouseDragSelectState
        /// value.
        /// </summary>
        public enum MouseDragSelectState
        {
            Enabled,
            Disabled,
            Prompt
        }

        #region Event Delegates
        /// <summary>
        /// OnCommandhideOnScreenChanged
        /// </summary>
        public delegate void OnCommandHideOnScreenChangedHanlder(ReportLibrary.Engines.Reporting.Commands.BaseCommand a_Command);

        /// <summary>
        /// OnFieldValueChangedHandler
        /// </summary>
        public delegate void OnFieldValueChangedHandler(ReportLibrary.Engines.Reporting.Commands.BaseCommand a_FieldCommand);

        /// <summary>
        /// OnDataValueChangedHandler
        /// </summary>
        public delegate void OnDataValueChangedHandler(ReportLibrary.Engines.Reporting.Commands.BaseCommand a_SettingCommand);

        /// <summary>
        /// OnDebugMessageHandler
        /// </summary>
        public delegate void OnDebugMessageHandler(string a_strMessage);

        /// <summary>
        /// OnPopulateComboBoxListValuesHandler
        /// </summary>
        public delegate void OnPopulateComboBoxListValuesHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Command, List<Object> a_ValueList);

        /// <summary>
        /// OnComboBoxMouseClickHandler
        /// </summary>
        public delegate void OnComboBoxMouseClickHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Command, int nIndex, System.Windows.Forms.MouseEventArgs e);

        /// <summary>
        /// OnComboBoxSelectedHandler
        /// </summary>
        public delegate void OnComboBoxSelectedHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Command, object a_Value, int nIndex);

        /// <summary>
        /// OnComboBoxArrowEventHandler
        /// </summary>
        public delegate void OnComboBoxArrowEventHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Command);

        /// <summary>
        /// OnDragDropHandler
        /// </summary>
        public delegate void OnDragDropHandler(Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// Occurs when drag drop of source command to target command ends 
        /// </summary>
        /// <param name="a_TargetPageCommandId">Previous Page command being dragged on top of</param>
        /// <param name="a_SourcePageCommandId">New Page command being dragged</param>
        public delegate void OnDragDropPageHandler(System.Guid a_TargetPageCommandId, System.Guid a_SourcePageCommandId);

        /// <summary>
        /// Occurs when a drag drop starts.
        /// Set a_AllowDragDrop to false for a command that should not allow drag drop
        /// </summary>
        public delegate void OnAllowDragDropHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Command, ref bool a_AllowDragDrop);

        /// <summary>
        /// OnLeaveFieldHandler
        /// </summary>
        public delegate void OnLeaveFieldHandler(EngineNavigation a_Navigation, BaseFieldCommand a_Field, bool bModified);

        /// <summary>
        /// OnFieldFormatChangedHandler
        /// </summary>
        public delegate void OnFieldFormatChangedHandler(System.Guid a_gOwnerID, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, FieldFormat[] a_FormatItems);

        /// <summary>
        /// OnCurrentFieldChangeHandler
        /// </summary>
        public delegate void OnCurrentFieldChangeHandler();

        /// <summary>
        /// OnPageOrPopupFocusChangeHandler
        /// </summary>
        public delegate void OnPageOrPopupFocusChangeHandler();

        /// <summary>
        /// OnLockStateChangedHandler
        /// </summary>
        public delegate void OnLockStateChangedHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Command);

        /// <summary>
        /// OnEditTextOverFlowHandler
        /// </summary>
        public delegate void OnEditTextOverFlowHandler(EditCommand a_EditCommand, EditCommand.OverFlowCauses a_OverFlowCause, ReportLibrary.Engines.Reporting.Commands.EditContent a_StartingOverflowContent, ref bool ar_bAccept, ref bool ar_bBeep);

        /// <summary>
        /// OnFieldCaretPositionChangeHandler
        /// </summary>
        public delegate void OnFieldCaretPositionChangeHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, System.Drawing.Point a_CaretPixelPositionInScreenCooridinates, PagePoint a_CaretPositionOnPageInInches);

        /// <summary>
        /// OnHyperlinkClickHandler
        /// </summary>
        public delegate void OnHyperlinkClickHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseCommand a_TextCommand, string strURL, double a_dX, double a_dY, System.Windows.Forms.MouseButtons a_mbButton);

        /// <summary>
        /// OnKeyPressHandler
        /// </summary>
        public delegate void OnKeyPressHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, char a_KeyChar);

        /// <summary>
        /// OnKeyDownHandler
        /// </summary>
        public delegate void OnKeyDownHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, System.Windows.Forms.KeyEventArgs a_KeyEventArgs);

        /// <summary>
        /// On KeyUpHandler
        /// </summary>
        public delegate void OnKeyUpHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, System.Windows.Forms.KeyEventArgs a_KeyEventArgs);

        /// <summary>
        /// OnCtrlLeftArrowHandler
        /// </summary>
        public delegate void OnCtrlLeftArrowHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// OnCtrlRightArrowHandler
        /// </summary>
        public delegate void OnCtrlRightArrowHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// OnCtrlTabKeyHandler
        /// </summary>
        public delegate void OnCtrlTabKeyHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// OnEnterFieldHandler
        /// </summary>
        public delegate void OnEnterFieldHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// OnEnterKeyHandler
        /// </summary>
        public delegate void OnEnterKeyHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// OnCtrlEnterKeyHandler
        /// </summary>
        public delegate void OnCtrlEnterKeyHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// OnDownArrowHandler
        /// </summary>
        public delegate void OnDownArrowHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// OnLeftArrowHandler
        /// </summary>
        public delegate void OnLeftArrowHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field);

        /// <summary>
        /// OnPopupClosedHandler
        /// </summary>
        public delegate void OnPopupClosedHandler(ReportLibrary.Engines.Reporting.Commands.PopupCommand a_PopupCommand);

        /// <summary>
        /// OnGroupEnterHandler
        /// </summary>
        public delegate void OnGroupEnterHandler(ReportLibrary.Engines.Reporting.Commands.GroupCommand a_GroupCommand);

        /// <summary>
        /// OnGroupLeaveHandler
        /// </summary>
        public delegate void OnGroupLeaveHandler(ReportLibrary.Engines.Reporting.Commands.GroupCommand a_GroupCommand);

        /// <summary>
        /// OnFormRemovedHandler
        /// </summary>
        public delegate void OnFormRemovedHandler(ReportLibrary.Engines.Reporting.Commands.FormCommand a_FormCommand);

        /// <summary>
        /// OnHScrollHandler
        /// </summary>
        public delegate void OnHScrollHandler(object sender, System.EventArgs e);

        /// <summary>
        /// OnMouseClickHandler
        /// </summary>
        public delegate void OnMouseClickHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY, System.Windows.Forms.MouseButtons a_mbButton);

        /// <summary>
        /// OnMouseDoubleClickHandler
        /// </summary>
        public delegate void OnMouseDoubleClickHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY, System.Windows.Forms.MouseButtons a_mbButton);

        /// <summary>
        /// OnMouseDownHandler
        /// </summary>
        public delegate void OnMouseDownHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY, System.Windows.Forms.MouseButtons a_mbButton);

        /// <summary>
        /// OnMouseEnterHandler
        /// </summary>
        public delegate void OnMouseEnterHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY);

        /// <summary>
        /// OnMouseHoverHandler
        /// </summary>
        public delegate void OnMouseHoverHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY);

        /// <summary>
        /// OnMouseLeaveHandler
        /// </summary>
        public delegate void OnMouseLeaveHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY);

        /// <summary>
        /// OnMouseLeftClickHandler
        /// </summary>
        public delegate void OnMouseLeftClickHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY);

        /// <summary>
        /// OnMouseMoveHandler
        /// </summary>
        public delegate void OnMouseMoveHanlder(ReportLibrary.Engines.Reporting.Commands.BaseCommand a_PageOrPopupCommand, double a_dPageInchX, double a_dPageInchY);

        /// <summary>
        /// OnMouseRightClickHandler
        /// </summary>
        public delegate void OnMouseRightClickHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY);

        /// <summary>
        /// OnFieldRightClickHandler
        /// </summary>
        public delegate bool OnFieldRightClickHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY);

        /// <summary>
        /// OnMouseUpHandler
        /// </summary>
        public delegate void OnMouseUpHandler(System.Windows.Forms.Control a_Control, ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Field, double a_dX, double a_dY, System.Windows.Forms.MouseButtons a_mbButton);

        /// <summary>
        /// OnMouseWheelMoveHandler
        /// </summary>
        public delegate void OnMouseWheelMoveHandler(int a_iDelta);

        /// <summary>
        /// OnPasteHandler
        /// </summary>
        public delegate void OnPasteHandler(ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand a_Command);

        /// <summary>
        /// OnPostCalcHandler
        /// </summary>
        public delegate void OnPostCalcHandler(ReportLibrary.Engines.Reporting.Commands.CalcCommand a_Command);

        /// <summary>
        /// OnPostCalcChainHandler
        /// </summary>
        public delegate void OnPostCalcChainHandler(ReportLibrary.Engines.Reporting.Commands.CalcCommand a_Command);

        /// <summary>
        /// The handler answers through the ref flag. Whatever value it leaves there is what the
        /// caller acts on.
        /// </summary>
        public delegate void OnMouseDragSelectSettingPromptHandler(ref bool a_bEnabledMouseDragSelect);

        #endregion Event Delegates
    }
}
