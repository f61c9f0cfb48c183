/*
 * Declares the report engine's render, selection and selection-filter modes. It also declares the
 * callback signatures the engine exposes for rendering, form loading and removal, calculation,
 * field navigation keys, paste, undo, scrolling and side-by-side tool events. Several handlers
 * take ref arguments, so a subscriber can write a value back to the code that raised the callback.
 * Some phases come as pairs of handlers: one runs before or after the step and may change its
 * inputs or outcome, while a result handler only receives the outcome.
 */
using System;
using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Rendering;
using System.Windows.Forms;

namespace ReportLibrary.Engines.Reporting
{
    // *** Declarations ***

    public partial class ReportEngine : IDisposable
    {
        public enum RenderModes
        {
            Input,
            Output,
            Selection
        }
        public enum SelectModes
        {
            NoSelection,
            SequentialCommandToCommand,
            InsideSelectionArea,
            Normal,
            AddSelection,
            RemoveSelection,
            InvertSelection
        }
        public enum SelectionFilterModes
        {
            FieldsOnly,
            AllCommands,
            All,
            LocalChildOnly,
            NonProviderLinkedOnly
        }

        public delegate void OnPostRenderEnteredFieldHandler(BaseFieldCommand a_Field);
        public delegate void OnRenderScaleChangedHandler(double a_dPreviousValue, double a_dNewValue);
        /// <summary>
        /// Returns bool, so the subscriber reports a result for each child command it draws onto
        /// the given panel.
        /// </summary>
        public delegate bool OnRenderChildCommandToDeviceHandler(IDevice a_Device, ChildCommand a_ChildCommand, Panel a_ParentPanel);
        public delegate void OnReportChangedHandler(bool a_bReportHasChanges);
        /// <summary>
        /// Receives the list object itself, so a subscriber can add or remove form files in place.
        /// </summary>
        public delegate void OnPreLoadReportDataFiledHandler(List<String> a_FormFiles);
        public delegate void OnRenderComboBoxButtonHandler(EngineNavigation a_Navigation, BaseFieldCommand a_Field);
        public delegate void OnRefreshPageLayoutHandler();
        public delegate void OnSendContentChangeNoticeHandler(BaseCommand a_ChangingContentCommand);
        public delegate void OnSbySToolClickHandler(SxSTool a_Event, int a_nCurrentComp);
        public delegate void OnSbySPhotoChangeHandler(String a_strFilename, int a_nCurrentComp);
        public delegate void OnSbySHelpLinkClickedHandler();
        /// <summary>
        /// The path is passed by value, while the name, file and title are ref, so a subscriber may
        /// replace any of them before the form loads.
        /// </summary>
        public delegate void OnPreFormLoadHandler(string a_strFormPath, ref string a_strFormName, ref string a_strFormFile, ref string a_strFormTitle);
        /// <summary>
        /// The ref flag lets a subscriber override whether loading succeeded.
        /// </summary>
        public delegate void OnPostFormLoadHandler(ref bool ar_bRanOk, FormCommand a_FormCommand);
        /// <summary>
        /// Gets the same success flag by value, so it can observe the outcome but not change it.
        /// </summary>
        public delegate void OnPostFormLoadResultHandler(bool a_bRanOk, FormCommand a_FormCommand);
        public delegate void OnPostPasteHandler(List<PopupCommand> a_lstPopups);
        /// <summary>
        /// Separate from the chain handler below, so a subscriber can tell a single calculation
        /// from a calculation chain.
        /// </summary>
        public delegate void OnPreCalcHandler(CalcCommand a_Command);
        public delegate void OnPreCalcChainHandler(CalcCommand a_Command);
        public delegate void OnPostFormRemovedHandler(Guid a_FormCommandID, String a_strFormName, String a_strFormTitle);
        public delegate void OnUndoChangeHandler();
        /// <summary>
        /// Both scroll handlers use the standard sender/EventArgs pattern, unlike the other
        /// handlers.
        /// </summary>
        public delegate void OnScrollHandler(object sender, EventArgs e);
        public delegate void OnVScrollHandler(object sender, EventArgs e);
        public delegate void OnPreLeaveFieldHandler(EngineNavigation a_Navigation, BaseFieldCommand a_Field, bool bModified);
        public delegate void OnTextChangedHandler(EngineNavigation a_Navigation, BaseFieldCommand a_Field);
        public delegate void OnPreLoadImageHandler(object sender, LoadImageEventArgs e);
        public delegate void OnRightArrowHandler(Control a_Control, BaseFieldCommand a_Field);
        public delegate void OnUpArrowHandler(Control a_Control, BaseFieldCommand a_Field);
        public delegate void OnTabKeyHandler(Control a_Control, BaseFieldCommand a_Field);
        public delegate void OnShiftTabKeyHandler(Control a_Control, BaseFieldCommand a_Field);
        public delegate void OnShiftEnterKeyHandler(Control a_Control, BaseFieldCommand a_Field);
        /// <summary>
        /// The subscriber sets the flag to tell the caller whether it displayed a menu.
        /// </summary>
        public delegate void OnShowCopyCompPopupMenuHandler(BaseFieldCommand a_Field, ref bool a_bMenuShown);
        /// <summary>
        /// The subscriber may set the flag to ask for, or waive, a full refresh cycle.
        /// </summary>
        public delegate void OnPreRefreshDeviceHandler(ref bool a_bFullRefreshCycleNeeded);
        
    }

    // *** Properties ***

    public partial class ReportEngine : IDisposable
    {

    }

    // *** Methods ***

    public partial class ReportEngine : IDisposable
    {
    }
}
