/*
 * Holds one report engine's state and gives access to its forms, fields, shared values and system
 * paths. Both constructors run Init, which creates the collections and sets the defaults that
 * later calls depend on. Dispose clears the forms and sets the report status to Closed. Field
 * lookups go through the command-by-ID map or the form list, and unknown names or IDs often come
 * back as placeholder fields rather than null. Shared values live in one dictionary keyed by share
 * name, and a share is only kept there while its Value is non-empty. The events keep their
 * handlers in private delegate fields joined with Delegate.Combine and Delegate.Remove.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using eldefen.Common.Library;
using eldefen.Common.PDFLib;
using eldefen.Common.Win32;

using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;

using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;

using System.Linq;
using System.IO;
            
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;


using Color = System.Drawing.Color;
using Point = System.Drawing.Point;
using Image = System.Drawing.Image;
using System.Threading;
using System.Windows.Forms;




namespace ReportLibrary.Engines.Reporting
{
	#region Reporting Engine

    /// <summary>
    /// The Reporting Engine.
    /// </summary>
    public partial class ReportEngine : IDisposable
    {
        #region Constants
		/// <summary>
		/// These follow the GDI font output-precision codes, running from 0 to 10 in steps of one.
		/// </summary>
		public const int OUT_DEFAULT_PRECIS = 0;
		public const int OUT_STRING_PRECIS = 1;
		public const int OUT_CHARACTER_PRECIS = 2;
		public const int OUT_STROKE_PRECIS = 3;
		public const int OUT_TT_PRECIS = 4;
		public const int OUT_DEVICE_PRECIS = 5;
		public const int OUT_RASTER_PRECIS = 6;
		public const int OUT_TT_ONLY_PRECIS = 7;
		public const int OUT_OUTLINE_PRECIS = 8;
		public const int OUT_SCREEN_OUTLINE_PRECIS = 9;
		public const int OUT_PS_ONLY_PRECIS = 10;
		/// <summary>
		/// The clip precision sits in the low four bits, which CLIP_MASK (0xf) selects, and the
		/// flags above it are shifted left by 4. For example, CLIP_EMBEDDED is 8 &lt;&lt; 4 = 128,
		/// so it can be ORed with a precision such as CLIP_STROKE_PRECIS (2) without the two
		/// overlapping.
		/// </summary>
		public const int CLIP_DEFAULT_PRECIS = 0;
		public const int CLIP_CHARACTER_PRECIS = 1;
		public const int CLIP_STROKE_PRECIS = 2;
		public const int CLIP_MASK = 0xf;
		public const int CLIP_LH_ANGLES = (1 << 4);
		public const int CLIP_TT_ALWAYS = (2 << 4);
		public const int CLIP_DFA_DISABLE = (4 << 4);
		public const int CLIP_EMBEDDED = (8 << 4);

		/// <summary>
		/// Font quality codes 0 to 2, next to the precision codes above.
		/// </summary>
		public const int DEFAULT_QUALITY = 0;
		public const int DRAFT_QUALITY = 1;
		public const int PROOF_QUALITY = 2;
		#endregion


		/// <summary>
        /// Identifies the format version of the report file data.  This is a high
        /// level version value that changes with major changes to how data or commands
        /// are interpreted or stored.
        /// </summary>
        public const int REPORTFILEVERSION = 4;

        /// <summary>
        /// Created empty in Init. It maps strings to strings.
        /// </summary>
        Dictionary<string, string> m_dctAltKeyNav;

        /// <summary>
        /// A static counter shared by every engine instance. Init raises it by one, and Dispose
        /// lowers it once per instance, guarded by m_bDisposed.
        /// </summary>
        private static int m_nRef;
        /// <summary>
        /// Set false in Init and true after the first Dispose, so later Dispose calls skip the
        /// release block.
        /// </summary>
        private bool m_bDisposed;

        private bool m_bThreadFormLoad;
        private string m_szRestoreFieldName;
		/// <summary>
		/// Comes from the constructor. It is null when the parameterless constructor is used.
		/// </summary>
		private SynchronizationContext m_SynchronizationContext;

		private Exception m_LoadFormException;
		private ImageCache m_ImageCache;

		#region Engine FormLoad Improvements

		/// <summary>
		/// Created in Init with a reference back to this engine.
		/// </summary>
		private RefreshCycleState refreshCycleState;
		private bool m_bFormLoadError;

		/// <summary>
		/// Init fills this with two slots: the first is null and the second is an unsignalled
		/// ManualResetEvent.
		/// </summary>
		private System.Threading.WaitHandle[]
			resetEvents;

        #endregion //....Engine FormLoad Improvements


		#region MemberList

		public bool SkipOnSendChangeNoticeMember;

        #region Data and System Related Vars

		private string m_strDLLBuildVersion;
		private string m_strDataFileName;
		private string m_strDataFilePath;
		private FormCollection m_fcForms;
		/// <summary>
		/// Both page lists start empty in Init.
		/// </summary>
		private List<PageCommand> m_DisplayPages;
		private List<PageCommand> m_PagePrintSettings;
		/// <summary>
		/// Both reference counts change only through Interlocked increment and decrement, so they
		/// can be updated from more than one thread.
		/// </summary>
		private long formLoadingReferenceCount;
		private long reportControlReferenceCount;
		private bool m_bDataLoading;
		private bool m_bSuspendUndo;
		private static InitVariableCommand sm_PIVariableCommand;

		/// <summary>
		/// These three stack identifiers are set from fixed literals in Init, so every engine
		/// instance gets the same values.
		/// </summary>
		private Guid	
			DEFAULTEXECUTESTACKID;
		private Guid
			DEFAULTSETDATAVALUESTACKID;
		private Guid
			DEFAULTINSETSTACKID;
		/// <summary>
		/// A new Guid for each engine, made in Init.
		/// </summary>
		private Guid m_guidEngineID;
		private string m_strUserName;
		private string m_strSystemDefaultDataFontName;
		/// <summary>
		/// The keys are EMVariable names. Init adds four of them with empty values, and
		/// AddSystemPathByID only replaces existing keys, so PathCombineAsNeeded throws
		/// KeyNotFoundException for any other key.
		/// </summary>
		private Dictionary<string,string> m_dcSystemPathsByID;

        

        /// <summary>
        /// The default state is created in Init and tied to this engine. The current state starts
        /// out null.
        /// </summary>
        private ReportEngineState
            m_DefaultEngineState,
            m_CurrentEngineState;

		/// <summary>
		/// A two-level map of function commands keyed by strings. Every call to Dispose clears it,
		/// whether or not the engine was already disposed.
		/// </summary>
		private Dictionary
			<
			string,
			Dictionary<string, FunctionCommand>
			>
			m_dcFunctions;
	
		private Dictionary
			<
			string,
			Dictionary<string, InitVariableCommand>
			>
			m_dcVariables;
			// dictionary key is the command ID
			// each sub dictionary key is the variable name


		private int m_iReportFileVersion;
        private bool m_bSerializeSharedValues;
        /// <summary>
        /// AddSharedValue only stores a share whose Value is non-empty. Removals through
        /// RemoveSharedValue and RemoveAllShares raise OnChangeMade.
        /// </summary>
        Dictionary<string, SharedValue> m_dcSharedValuesByShareName;
        private bool m_bSharedDataIn;
        private bool m_bSharedDataOut;
        #endregion // Data and System Related Vars


		#region ChangeTracking Vars

		/// <summary>
		/// The change-tracking maps below are all created empty in Init. The track-sum and font
		/// maps use ThreadSafeDictionary, while the pre-page and include maps are plain Dictionary
		/// instances.
		/// </summary>
		private Dictionary
			<Guid, PrePageCommand>
			m_dcPrePageCommandsKeyedByFormCommandID;
		private ThreadSafeDictionary
			<string,TrackSumCommand>
			m_dcTrackSumsByID;
		/// <summary>
		/// Used to resolve command IDs for GetField(Guid) and GetCurrentEditCommand.
		/// </summary>
		private CommandIdDictionary m_dcCommandsKeyedByID;
		private ThreadSafeDictionary
			<string, List<FontCommand>>
			m_dcFontsKeyedByFontName;
		
		private Dictionary
			<string, IncludeCommand>
			m_dcIncludeFullFilenames;
		
		private bool m_bReportHasChanges;
		private bool m_bForceStopCommandProcessing;
		private bool m_bStopCalcCommandProcessing;
		private int m_nDisableChangeTrackingCount;
		private object m_disableChangeTrackingLock;
		private int m_iInDataValueChangeCount;
		private int m_iPageShowOrderCount;
		private int m_iCurrentShowPageOrderNumber;
		private int m_iSetFieldCount;
		/// <summary>
		/// Init starts this at -1, not 0.
		/// </summary>
		private long m_lLastVariableChangeCounter;

		/// <summary>
		/// Cleared to null in Init.
		/// </summary>
		private BaseCommand m_LastChangeTrackingCommand;
		bool m_bCalcsEnabled;

        #endregion // ChangeTracking Vars


		#region Rendering Vars

		private bool m_bShowTouchState;
		private bool m_bTouchModeEnabled;
		private bool m_bCalculationCausedChangedSinceLastRender;
		private bool m_bInCalcChangeWatchMode;
		private int m_iInCalcCount;
		
		private System.Windows.Forms.Control m_ForceFocusControl;
		/// <summary>
		/// Built on first access by the factory given in Init. Until then, no navigation context
		/// exists.
		/// </summary>
		private eldefen.Common.Library.Lazy<FieldNavigationContext>
			fieldNavigationContext;
		/// <summary>
		/// Created empty in Init.
		/// </summary>
		Dictionary<Guid,IDevice>
			m_dcDevicesLastRenderedToByDeviceID;

        #endregion // Rendering Vars


		#region UserInterface Vars

		private bool m_bVersioningEnabled;

		private bool m_bActivelyPrinting;
		/// <summary>
		/// Init starts this at SelectModes.NoSelection.
		/// </summary>
		ReportEngine.SelectModes m_SelectionMode;
		private bool m_bAutoHighlightFields;
		private bool m_bCanDragReorderPage;
		private bool m_bCanDragRemovePage;
		private bool m_bInsertMode;
		private bool m_bFocusSuspended;
		private System.Windows.Forms.Control m_ctFieldnameHover;

		private SelectionPoint m_LatestSelectionPoint;


		#region Undo/Redo Vars

		/// <summary>
		/// Each inner list is one undo or redo group. Both outer lists start empty, and Init does
		/// not create the current group.
		/// </summary>
		private List<List<UndoItem>> m_UndoGroups;
		private List<List<UndoItem>> m_RedoGroups;
		private List<UndoItem> m_CurrentUndoGroup;
		private bool m_bInUndo;


		#endregion // Undo/Redo Vars

		#region Report Properties
		
        /// <summary>
        /// Replaced in Init by a new ReportInformation whose status is Empty and whose user fields
        /// are set to placeholder values.
        /// </summary>
        private ReportLibrary.Engines.Reporting.ReportInformation m_ReportInfo;
		private bool m_bReadOnly;
		private HorzAligns m_LastEditAlign;
		private Font m_LastFont;
		private Color m_LastBackgroundColor;
		private Color m_LastForegroundColor;
		private FontStyle m_LastFontStyle;
		private string m_strFormsPath;
		private string m_strDataImagePath;
		private string m_strFormsLogosPath;
		private string m_strIncludePath;
		private bool m_bHideCaret;
		private bool m_bShowPageNumbers;
		private bool m_bShowPageNumbersAsXofX;
		private bool m_bShowFileNumberOnForms;
		private bool m_bShowBoxAroundPhotos;
		private bool m_bShowNetGross;
		private bool m_bShowSummaryPhrase;
		private string m_strFileNumberIndex;
		private double m_dPageInfoOffsetX;
		private double m_dPageInfoOffsetY;
		private Color m_clrPageInfoColor;
		private Font m_PageInfoFont;
		private bool m_IgnoreOverflowNotice;

		#region Signature Properties
		
        /// <summary>
        /// Both signature images start null and both signer names start empty.
        /// </summary>
        private Image m_imgSmallSignatureA;
		
        private Image m_imgSmallSignatureB;
		
        private string m_strSignerA;
		private string m_strSignerB;
		
        private string m_strSerialA;
		private string m_strSerialB;
		
        /// <summary>
        /// For each signature, the high colour starts White and the low colour starts Black.
        /// </summary>
        private Color m_clrSmallSignatureTransparentHighColorA;
		
        private Color m_clrSmallSignatureTransparentLowColorA;
		
        private Color m_clrSmallSignatureTransparentHighColorB;
		
        private Color m_clrSmallSignatureTransparentLowColorB;
		
        #endregion  // Signature Properties

		#region CheckBox Properties
		/// <summary>
		/// Init does not assign this, so it keeps the enum's default value.
		/// </summary>
		private CheckBoxRenderAppearance m_CheckBoxAppearance;
        #endregion  // CheckBox Properties
		#region Navigation Properties

		private bool m_bShowImageHelpText;
		private bool m_TabKeyNavigatesAsEnter;
		private bool m_LegacyArrowKeys;
        #endregion //Navigation Properties


		#endregion // ReportProperties
		private bool m_bInternalPdfPrinting;

		/// <summary>
		/// The list of unlocked fields.
		/// An unlocked field means the field is editable, but the unlocked field
		/// remains read only until the user presses a mouse button on (or a tab key to) the
		/// field.
		/// </summary>
        private List<string> m_UnlockedFields;

        /// <summary>
        /// The font to use when displaying a combo box list.
        /// </summary>
        private Font
            m_ComboBoxListFont;

        /// <summary>
        /// Defines the border color of the UAD Popup.
        /// </summary>
        private Color?
            m_UmdpPopupBorderColor;


        #region Misc Properties

		private bool m_bUseExtendedNavigation;
		private string m_strExtendedFocusField;
            
		/// <summary>
		///		<para>
		/// Used to color the SxS and Initial comb data when in SxS mode.
		/// 		</para>
		/// </summary>
		private Color
			m_clrSxSBackground;

		/// <summary>
		/// Init sets this to the single character "X".
		/// </summary>
		private string m_strCheckBoxValidChars;
		private bool
			m_bComboBoxAutoShowList;


            /// <summary>
            /// Starts at EventCauses.Null.
            /// </summary>
            private EventCauses m_EventCause;
        #endregion

		#region NavigateScript Properties

		private string m_strNavigateScriptEvent;
        #endregion // NavigateScript Properties



        #endregion // UserInterface Vars

		#region UAD Vars

		private bool m_bUadPopupVisible;
		/// <summary>
		/// Starts at UADReviewModes.All.
		/// </summary>
		private UADReviewModes m_eUADReviewMode;
		private bool m_bPopupDismissed;
		private string m_strPrevUADField;
		private bool m_bSignalFieldValueChanged;
		/// <summary>
		/// Init fills this with four fixed field-name strings.
		/// </summary>
		private string[] m_aszCleapPopupExceptions;
		/// <summary>
		/// Starts at MouseDragSelectState.Enabled.
		/// </summary>
		private MouseDragSelectState m_eMouseDragSelectionState;
		#endregion // UAD Vars

		#region Override Vars
        private bool m_bClearingCommand;
        private string m_strDefaultFontFamilyName;
		private string m_strDefaultFontStyle;
		private double m_dDefaultFontSize;
		private bool m_bArrowsMoveToNextField;
		/// <summary>
		/// Init sets this and m_bArrowsMoveToNextField to true.
		/// </summary>
		private bool m_bTransferFieldOverrides;
		#endregion // Override Vars
        private bool m_bInRecalc;

		#endregion // MemberList
		#region Events
		#region EventList

		#region Declarations
		#region OnComboBoxArrowEvents

		#region OnUpArrow

		/// <summary>
		/// This and the handlers below are public delegate fields, not events. Outside code can
		/// therefore replace every handler with = or invoke the delegate directly.
		/// </summary>
		public OnUpArrowHandler
			OnUpArrow;

		#endregion // OnUpArrow

		#region OnDownArrow

		public OnDownArrowHandler
			OnDownArrow;

		#endregion // OnDownArrow
		#endregion // OnComboBoxArrowEvents
		#region OnNavigate Declarations

		#region OnRightArrow

		public OnRightArrowHandler
			OnRightArrow;

		#endregion // OnRightArrow

		#region OnLeftArrow

		public OnLeftArrowHandler
			OnLeftArrow;

		#endregion // OnLeftArrow

		#region OnTabKey

		public OnTabKeyHandler
			OnTabKey;

		#endregion // OnTabKey
		#region OnCtrlTabKey

		public OnCtrlTabKeyHandler
			OnCtrlTabKey;

		#endregion // OnCtrlTabKey
		#region OnShiftTabKey

		public OnShiftTabKeyHandler
			OnShiftTabKey;

		#endregion // OnShiftTabKey

		#region OnEnterKey

		public OnEnterKeyHandler
			OnEnterKey;

		#endregion // OnEnterKey
		#region OnCtrlEnterKey

		public OnCtrlEnterKeyHandler
			OnCtrlEnterKey;

		#endregion // OnCtrlEnterKey
		#region OnShiftEnterKey

		public OnShiftEnterKeyHandler
			OnShiftEnterKey;

		#endregion // OnShiftEnterKey
		#endregion // OnNavigate Declarations
		#region Smart By Sales'Tude Declarations

		#region OnSbySToolClick

		public OnSbySToolClickHandler
			OnSbySToolClick;

		#endregion // OnSbySToolClick
		#region OnSbySHelpLinkClicked

		public OnSbySHelpLinkClickedHandler
			OnSbySHelpLinkClicked;

		#endregion // OnSbySHelpLinkClicked
		#region OnSbySPhotoChange

		public OnSbySPhotoChangeHandler
			OnSbySPhotoChange;

		#endregion // OnSbySPhotoChange

		#endregion // Smart By Sales'Tude Declarations
		#region Touch Device and Setting Dialog Events

		#region OnMouseDragSelectSettingPrompt

		public OnMouseDragSelectSettingPromptHandler
			OnMouseDragSelectSettingPrompt;

		#endregion // OnMouseDragSelectSettingPrompt
		#endregion // Touch Device and Setting Dialog Events
		#endregion // Declarations


		#region ReportEngine Events
		#region CurrentFieldIDChanging

		/// <summary>
		/// The backing delegate for the CurrentFieldIDChanging event below. It stays null until the
		/// first handler is added.
		/// </summary>
		private EventHandler<CurrentFieldIdChangingEventArgs>
			m_CurrentFieldIDChangingEvent
			;

		/// <summary>
		/// The add and remove accessors rebuild the backing delegate with Delegate.Combine and
		/// Delegate.Remove. Removing the last handler leaves it null, so code that raises the event
		/// has to check for null.
		/// </summary>
		public event
			EventHandler<CurrentFieldIdChangingEventArgs>
			CurrentFieldIDChanging
		{
			add
			{
				m_CurrentFieldIDChangingEvent =
					(EventHandler<CurrentFieldIdChangingEventArgs>)
					Delegate.Combine(
						m_CurrentFieldIDChangingEvent,
						value
						);
			}

			remove
			{
				m_CurrentFieldIDChangingEvent =
					(EventHandler<CurrentFieldIdChangingEventArgs>)
					Delegate.Remove(
						m_CurrentFieldIDChangingEvent,
						value
						);
			}
		}

		#endregion // CurrentFieldIDChanging

		#region CurrentFieldIDChanged

		/// <summary>
		/// The backing delegate for CurrentFieldIDChanged, which uses the same Combine/Remove
		/// pattern.
		/// </summary>
		private EventHandler<CurrentFieldIdChangedEventArgs>
			m_CurrentFieldIDChangedEvent
			;

		public event
			EventHandler<CurrentFieldIdChangedEventArgs>
			CurrentFieldIDChanged
		{
			add
			{
				m_CurrentFieldIDChangedEvent =
					(EventHandler<CurrentFieldIdChangedEventArgs>)
					Delegate.Combine(
						m_CurrentFieldIDChangedEvent,
						value
						);
			}

			remove
			{
				m_CurrentFieldIDChangedEvent =
					(EventHandler<CurrentFieldIdChangedEventArgs>)
					Delegate.Remove(
						m_CurrentFieldIDChangedEvent,
						value
						);
			}
		}

		#endregion // CurrentFieldIDChanged

		#region EditStateChanged

		/// <summary>
		/// The backing delegate for EditStateChanged, typed to the rendering layer's selection
		/// arguments.
		/// </summary>
		private EventHandler<ReportLibrary.Engines.Rendering.EditCommandSelectionEventArgs>
			m_EditStateChangedEvent
			;

		public event
			EventHandler<ReportLibrary.Engines.Rendering.EditCommandSelectionEventArgs>
			EditStateChanged
		{
			add
			{
				m_EditStateChangedEvent =
					(EventHandler<ReportLibrary.Engines.Rendering.EditCommandSelectionEventArgs>)Delegate.Combine(
						m_EditStateChangedEvent, 
						value
						);
			}

			remove
			{
				m_EditStateChangedEvent =
					(EventHandler<ReportLibrary.Engines.Rendering.EditCommandSelectionEventArgs>)Delegate.Remove(
						m_EditStateChangedEvent, 
						value
						);
			}
		}

		#endregion // EditStateChanged

		#region RebuildNeeded

		/// <summary>
		/// The backing delegate for RebuildNeeded. It uses the plain EventHandler signature.
		/// </summary>
		private EventHandler
			m_RebuildNeededEvent
			;

		public event
			EventHandler
			RebuildNeeded
		{
			add
			{
				m_RebuildNeededEvent =
					(EventHandler)Delegate.Combine(
						m_RebuildNeededEvent,
						value
						);
			}

			remove
			{
				m_RebuildNeededEvent =
					(EventHandler)Delegate.Remove(
						m_RebuildNeededEvent,
						value
						);
			}
		}

		#endregion // RebuildNeeded

		#region RefreshNeeded

		/// <summary>
		/// The backing delegate for RefreshNeeded.
		/// </summary>
		private EventHandler<ReportLibrary.Engines.Rendering.ReportRefreshEventArgs>
			m_RefreshNeededEvent
			;

		public event
			EventHandler<ReportLibrary.Engines.Rendering.ReportRefreshEventArgs>
			RefreshNeeded
		{
			add
			{
				m_RefreshNeededEvent =
					(EventHandler<ReportLibrary.Engines.Rendering.ReportRefreshEventArgs>)Delegate.Combine(
						m_RefreshNeededEvent, 
						value
						);
			}

			remove
			{
				m_RefreshNeededEvent =
					(EventHandler<ReportLibrary.Engines.Rendering.ReportRefreshEventArgs>)
						Delegate.Remove(
						m_RefreshNeededEvent, 
						value
						);
			}
		}

		#endregion // RefreshNeeded

		#region SelectionMade

		/// <summary>
		/// The backing delegate for SelectionMade, whose arguments carry the field command
		/// involved.
		/// </summary>
		private EventHandler<CommandEventArgs
			<ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand>>
			m_SelectionMadeEvent
			;

		public event
			EventHandler<CommandEventArgs
			<ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand>>
			SelectionMade
		{
			add
			{
				m_SelectionMadeEvent =
					(
					EventHandler<CommandEventArgs
					<ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand>>
					)Delegate.Combine(
						m_SelectionMadeEvent, 
						value
						);
			}

			remove
			{
				m_SelectionMadeEvent =
					(
					EventHandler<CommandEventArgs
					<ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand>>
					)Delegate.Remove(
						m_SelectionMadeEvent, 
						value
						);
			}
		}

		#endregion // SelectionMade
		#endregion // ReportEngine Events
		#region Command Events

		#region OnPreCalcChain


		#endregion // OnPreCalcChain
		#region OnPostCalcChain


		#endregion //OnPostCalcChain
		#region OnPreCalc


		#endregion // OnPreCalc
		#region OnPostCalc


		#endregion // OnPostCalc
		#region OnPreLoadImage


		#endregion // OnPreLoadImage
		#region OnDragDrop


		#endregion // OnDragDrop
		#region OnComboBoxSelected


		#endregion // OnComboBoxSelected

		#region OnPopulateComboBoxListValues


		#endregion // OnPopulateComboBoxListValues

		#region OnComboBoxArrowEvent


		#endregion // OnComboBoxArrowEvent

		#endregion // Command Events
		#region Display Events

		#region OnMouseLeftClick


		#endregion // OnMouseLeftClick
		#region OnMouseRightClick


		#endregion // OnMouseRightClick
		#region OnMouseHover


		#endregion // OnMouseHover
		#region OnMouseEnter


		#endregion // OnMouseEnter
		#region OnMouseLeave


		#endregion // OnMouseLeave
		#region OnMouseMove

		/// <summary>
		/// A field-like event, so the compiler generates its add and remove accessors, unlike the
		/// explicit accessor events above.
		/// </summary>
		public event OnMouseMoveHanlder
			OnMouseMove;

		#endregion // OnMouseMove
		#region OnMouseWheelMove

		public event OnMouseWheelMoveHandler
			OnMouseWheelMove;

		#endregion // OnMouseWheelMove
		#region OnMouseDown


		#endregion // OnMouseDown
		#region OnMouseUp


        #endregion // OnMouseUp
        #region OnMouseDoubleClick


		#endregion // OnMouseDoubleClick
		#region OnMouseClick


		#endregion // OnMouseClick
		#region OnHyperlinkClick


        #endregion // OnHyperlinkClick
		#region OnFieldRightClick


		#endregion // OnFieldRightClick

		#region OnComboBoxMouseClick


		#endregion // OnComboBoxMouseClick

        #endregion // Display Events
		#region External Provider ConnectionEvents

		#region OnAllowDragDrop


		#endregion // OnAllowDragDrop
		#region OnPaste


		#endregion // OnPaste

		#endregion // External Provider ConnectionEvents
		#region DataValue and FieldValue Change Events

		#region FieldValueChanged

		private OnFieldValueChangedHandler
			m_FieldValueChangedEvent
			;


		#endregion // FieldValueChanged
		#region DataValueChanged

		/// <summary>
		/// The backing delegate for the DataValueChanged event below.
		/// </summary>
		private OnDataValueChangedHandler
			m_DataValueChangedEvent
			;

		public event
			OnDataValueChangedHandler
			DataValueChanged
		{
			add
			{
				m_DataValueChangedEvent = 
					(OnDataValueChangedHandler)Delegate.Combine(
						m_DataValueChangedEvent, 
						value
						);
			}

			remove
			{
				m_DataValueChangedEvent = 
					(OnDataValueChangedHandler)Delegate.Remove(
						m_DataValueChangedEvent, 
						value
						);
			}
		}

		#endregion // DataValueChanged
		#endregion // DataValueChanged Event Subscribers
		#region ContentChange and Change Notice Events
		/// <summary>
		/// No methods should subscribed to this event directly, this event is used solely
		/// from the SendContentChangeNotice() method.
		/// </summary>
		#endregion // ContentChange and Change Notice Events
		#region EditState Events

        #region OnLockStateChanged


		#endregion // OnLockStateChanged
		#region OnShowCopyCompPopupMenu


        #endregion // OnShowCopyCompPopupMenu
        #region OnTextChanged


        #endregion // OnTextChanged

		#region OnEditTextOverFlow


		#endregion // OnEditTextOverFlow
		#region OnSendFieldFormatChange


		#endregion // OnSendFieldFormatChange
		#endregion // EditState Events
		#region CommandHideOnScreenChanged


		#endregion // CommandHideOnScreenChanged
		#region Zipped Resource Report Events

		#region OnUndoChange

		public event OnUndoChangeHandler
			OnUndoChange;

		#endregion // OnUndoChange
		#region OnRefreshPageLayout

		/// <summary>
		/// A field-like event, so only code inside this class can raise it.
		/// </summary>
		public event OnRefreshPageLayoutHandler
			OnRefreshPageLayout;

		#endregion // OnRefreshPageLayout
		#region OnReportChanged


		#endregion // OnReportChanged
		#region OnPreLoadReportDataFiled

		public event OnPreLoadReportDataFiledHandler
			OnPreLoadReportDataFiled;

		#endregion // OnPreLoadReportDataFiled
		#endregion // OnZippedResourceReport
		#region ReportEngine Subscribers
		#region OnFieldChangeMade

		public event EventHandler
			OnFieldChangeMade;

		#endregion // OnFieldChangeMade

		#region OnDebugMessage


		#endregion // OnDebugMessage

		#endregion // ReportEngine Subscribers
		#region Form Load Events

		#region OnDragDropPage


		#endregion // OnDragDropPage
		#region OnPreFormLoad


		#endregion // OnPreFormLoad

		private Dictionary<string, object>
			zipSyncRootObjects;

		#region OnPostFormLoad


		#endregion // OnPostFormLoad
		#region OnPostFormLoadResult


		#endregion // OnPostFormLoadResult

		#region OnFormRemoved


		#endregion // OnFormRemoved
		#region OnPostFormRemoved


		#endregion // OnPostFormRemoved
		#region OnRenderChildCommandToDevice


		#endregion // OnRenderChildCommandToDevice
		#endregion // Form Load Events
		#region Field Navigation Events

		#region OnPreLeaveField


		#endregion // OnPreLeaveField
		#region OnLeaveField


		#endregion // OnLeaveField
		#region OnEnterField


		#endregion // OnEnterField
		#endregion // Field Navigation Events
		#region Misc Events

		#region OnRenderComboBoxButton


		#endregion // OnRenderComboBoxButton
		#region OnPreRefreshDevice


		#endregion // OnPreRefreshDevice

		#region OnPostRenderEnteredField


		#endregion // OnPostRenderEnteredField
		#region OnCurrentFieldChange


		#endregion // OnCurrentFieldChange

		#region OnPageOrPopupFocusChange


		#endregion // OnPageOrPopupFocusChange

		#region OnFieldCaretPositionChange


		#endregion // OnFieldCaretPositionChange

		#region OnPostPaste


		#endregion // OnPostPaste

		#region OnHScroll


		#endregion // OnHScroll

		#region OnVScroll


		#endregion // OnVScroll

		#region OnScroll


		#endregion // OnScroll
		#region OnGroupEnter


		#endregion // OnGroupEnter

        #region OnGroupLeave


		#endregion // OnGroupLeave

		#region OnPopupClosed


		#endregion // OnPopupClosed

		#region OnRenderScaleChanged


		#endregion // OnRenderScaleChanged
		#endregion // Misc Events
		#region Keyboard Events

		#region OnKeyPress


		#endregion // OnKeyPress

		#region OnKeyDown


		#endregion // OnKeyDown

		#region OnKeyUp


		#endregion // OnKeyUp

		#region OnCtrlLeftArrow


		#endregion // OnCtrlLeftArrow

		#region OnCtrlRightArrow


		#endregion // OnCtrlRightArrow
		#endregion // Keyboard Events
		#endregion // Events
		#endregion // EventList
		#region Native Methods

		/// <summary>
		/// P/Invoke entries into gdi32. A device context from CreateDC has to be released with
		/// DeleteDC.
		/// </summary>
		[DllImport("gdi32.dll", EntryPoint = "GetPixel")]
		private static extern int GetPixel(IntPtr hDC, int x, int y);

		[DllImport("gdi32.dll", EntryPoint = "CreateDC")]
		private static extern IntPtr CreateDC(string lpszDriver, string lpszDevice, string lpszOutput, IntPtr lpInitData);

		[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
		private static extern bool DeleteDC(IntPtr hdc);

		#endregion // Native Methods
		#region Engine Properties

		/// <summary>
		/// NoInlining, used on every member here, stops the JIT from inlining the member into its
		/// callers.
		/// </summary>
		internal SynchronizationContext SynchronizationContext
		{
			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			get
			{
				return m_SynchronizationContext;
			}
		}

		/// <summary>
		/// Only stores and returns the flag.
		/// </summary>
		public bool ThreadFormLoad
		{
			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			get
			{
				return m_bThreadFormLoad;
			}

			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			set
			{
				m_bThreadFormLoad = value;
			}
		}

		/// <summary>
		/// Starts null after Init. Both accessors pass the value straight through.
		/// </summary>
		public string RestoreFieldName
		{
			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			get
			{
				return m_szRestoreFieldName;
			}

			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			set
			{
				m_szRestoreFieldName = value;
			}
		}

		/// <summary>
		/// Created once in Init. No member in this class replaces it.
		/// </summary>
		internal ImageCache ImageCache
		{
			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			get
			{
				return m_ImageCache;
			}
		}

		#endregion // Engine Properties
        #region Constructors

        /// <summary>
        /// The default Reporting Engine constructor.
        /// </summary>
        [
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
        public ReportEngine()
        {
			// Runs Init with no synchronization context, so m_SynchronizationContext stays null.
			Init(null);
        }

		/// <summary>
		/// The default Reporting Engine constructor.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public ReportEngine(
			SynchronizationContext a_synchronizationContext
			)
		{
			// Runs Init with the given context, which is stored unchanged.
			Init(a_synchronizationContext);
		}


        #endregion // Constructors
		#region Helpers

		/// <summary>
		/// Keeps only FormCommand instances, drops hidden forms unless bIncludeHiddenForms is true,
		/// and sorts by PageOrderNumber. OrderBy is a stable sort, so two forms with
		/// PageOrderNumber 3 keep the order in which GetAllCFormCommands returned them.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		private List<FormCommand>
			GetFormsInDisplayOrder(
			bool bIncludeHiddenForms
			)
		{
			return GetAllCFormCommands()
				.OfType<FormCommand>()
				.Where(fc => bIncludeHiddenForms || fc.Visability)
				.OrderBy
					(fc => fc.PageOrderNumber)
				.ToList()
			;
		}




		#endregion // Helpers
		#region Initialization
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		private void Init(SynchronizationContext a_synchronizationContext)
		{
			// A new engine ID is made on every Init. The static counter counts live engines across
			// all instances.
			m_guidEngineID = Guid.NewGuid();
			m_nRef++;
			m_bDisposed = false;

			// Set the sycnchronization context
			m_SynchronizationContext = a_synchronizationContext;

			// The image cache and refresh-cycle state are created before anything else that might
			// use them.
			m_ImageCache = new ImageCache();

			refreshCycleState =
				new RefreshCycleState(this);

			// Application.ProductVersion reports the running application's product version.
			m_strDLLBuildVersion = Application.ProductVersion;
	

			m_strDataFileName = "";
			m_strDataFilePath = "";
			m_fcForms = new FormCollection();
			m_DisplayPages = new List<PageCommand>();
			m_PagePrintSettings = new List<PageCommand>();
			m_UndoGroups = new List<List<UndoItem>>();
			m_RedoGroups = new List<List<UndoItem>>();
			m_SelectionMode = SelectModes.NoSelection;
			m_bInUndo = false;
			// A new engine takes the current file-format version, 4.
			m_iReportFileVersion = ReportEngine.REPORTFILEVERSION;

            // The navigation context is built lazily on first use, so it sees the forms loaded by
            // then.
            fieldNavigationContext =
                new eldefen.Common.Library.Lazy
                    <FieldNavigationContext>
                    (	() =>
                        new FieldNavigationContext(
                                m_ReportInfo,
                                null,
                                null,
                                m_fcForms
                            )
                    );




            // The lazy factory above reads m_ReportInfo only when it first runs, so the object
            // assigned here is the one the navigation context receives.
            m_ReportInfo = new ReportLibrary.Engines.Reporting.ReportInformation();

            m_LastChangeTrackingCommand = null;
			m_strUserName = "";
			m_strSystemDefaultDataFontName = "Arial";
			m_dctAltKeyNav = new Dictionary<string, string>();
			// The default state is created with this engine. The current state is cleared to null
			// on the next line.
			m_DefaultEngineState = new ReportEngineState(this);
			m_CurrentEngineState = null;
			m_strExtendedFocusField = "";
			m_bUseExtendedNavigation = false;
			m_bSerializeSharedValues = false;
			m_bForceStopCommandProcessing = false;
			m_szRestoreFieldName = null;

			// These identifiers are fixed values, identical in every instance.
			DEFAULTEXECUTESTACKID = new Guid(
					"{99C90726-8540-4ee2-8328-71705C8F77C5}"
				);
			DEFAULTSETDATAVALUESTACKID = new Guid(
				"{BEDDB890-0ECE-4f16-8DBB-1B662B8F41BE}"
				);

			DEFAULTINSETSTACKID
				= new Guid(
					"{5DFF1859-9F03-4cb4-9B02-A541DA8C9ED2}"
					);
		
			// These lists start empty.
			m_ChangedFieldValues = new List<BaseFieldCommand>();
			m_PrintForms = new List<FormCommand>();

			m_dcFunctions = 
				new
				Dictionary
					<
					string,
					Dictionary<string,FunctionCommand>
					>();

			m_dcVariables =
				new Dictionary
				<
				string,
				Dictionary<string,InitVariableCommand>
				>();

            m_iPageShowOrderCount = 0;
            m_iCurrentShowPageOrderNumber = 0;
            m_iSetFieldCount = 0;
            m_iInDataValueChangeCount = 0;
            m_lLastVariableChangeCounter = -1;
            m_szLastPage = null;
            m_szLastForm = null;
            m_szLastID = null;
            m_DefaultFont = null;
            m_DefaultImageFilePath = null;

			// The default font is Arial at 4.5 points.
			m_DefaultFont = new Font(@"Arial", (float)4.5, FontStyle.Regular, GraphicsUnit.Point);
            m_DefaultImageFilePath = "";
            // With no current field, GetCurrentField returns a placeholder field.
            m_gCurrentFieldID = Guid.Empty;

            // The status starts at Empty, and Dispose later sets it to Closed.
            m_ReportInfo.ReportStatus = ReportLibrary.Engines.Reporting.ReportStatuses.Empty;

			// Placeholder user values until real ones are assigned.
			m_ReportInfo.AppUser.FName = "none";
            m_ReportInfo.AppUser.LName = "none";
            m_ReportInfo.AppUser.UID = "0";

			m_bHideCaret = false;
			m_bShowPageNumbers = true;
			m_bShowPageNumbersAsXofX = false;
			m_bShowFileNumberOnForms = false;
			m_bShowBoxAroundPhotos = false;
			m_bShowNetGross = false;
			m_bShowSummaryPhrase = false;
			m_strFileNumberIndex = "";
			m_imgSmallSignatureA = null;
			m_imgSmallSignatureB = null;
			m_strSignerA = "";
			m_strSignerB = "";
			m_strSerialA = "";
			m_strSerialB = "";
            m_clrSmallSignatureTransparentHighColorA = Color.White;
            m_clrSmallSignatureTransparentLowColorA = Color.Black;
            m_clrSmallSignatureTransparentHighColorB = Color.White;
            m_clrSmallSignatureTransparentLowColorB = Color.Black;
			m_bInRecalc = false;

			// The above orders start at 1 and the below orders at 100.
			m_AboveCommandPageOrder = 1;
			m_BelowCommandPageOrder = 100;
			m_AboveCommandRepeatingFormNumberOrder = 1;
			m_BelowCommandRepeatingFormNumberOrder = 100;

 			// The seeds are the extreme doubles, so any finite value is at least the highest seed
 			// and at most the lowest seed.
 			m_ReportInfo.PropCalcs.Calculations = null;
			m_ReportInfo.PropCalcs.HighestCalculation = double.MinValue;
			m_ReportInfo.PropCalcs.LowestCalculation = double.MaxValue;

			// No printer settings exist until SetupDefaultSystemPrinter stores a DEVMODE buffer
			// here.
			m_DevMode = IntPtr.Zero;
			m_bShowPageNumbers = true;
			m_bShowPageNumbersAsXofX = false;
			// Filling starts in the ByField mode.
			m_FillMethod = Commands.BaseCommand.FillingMethod.ByField;
			m_UnlockedFields = new List<string>();
			m_ComboBoxListFont = new Font("Ariel", (float)8.3);
			m_clrSxSBackground = Color.GreenYellow;
			// Starts with "X" as the only valid check-box character.
			m_strCheckBoxValidChars = "X";
			m_bComboBoxAutoShowList = false;
			m_TabKeyNavigatesAsEnter = false;
			m_fFieldAliasesByPage = null;
			m_bReadOnly = false;
			m_bTouchModeEnabled = false;
			m_bShowImageHelpText = false;
			m_bActivelyPrinting = false;
			m_bAutoHighlightFields = false;
			m_bDataLoading = false;
			m_bUadPopupVisible = false;
			m_eUADReviewMode = UADReviewModes.All;
			m_bPopupDismissed = false;
			m_strPrevUADField = null;
			// Stores the four field names in the popup exception array.
			m_aszCleapPopupExceptions = new string[] { "eldefen_2008UADFannieMaeForm1004signatureblockpromptextPrompt",
							  "eldefen_2008UADFannieMaeForm1004pledgepromptextPrompt",
							  "eldefen_2008UADFannieMaeForm1004nonmemberformsblockNopromptextPrompt",
							  "eldefen_2008UADFannieMaeForm1004nonmemberformsblockYespromptextPrompt"};
			m_bCanDragReorderPage = true;
			m_bInsertMode = false;
			m_bArrowsMoveToNextField = true;
			m_bTransferFieldOverrides = true;
			m_LegacyArrowKeys = true;
			m_bInternalPdfPrinting = false;
			m_bVersioningEnabled = false;
			m_bFocusSuspended = false;
			m_eMouseDragSelectionState = MouseDragSelectState.Enabled;
			m_bCanDragRemovePage = true;
			m_EventCause = EventCauses.Null;
			m_strNavigateScriptEvent = "";

			// Every change-tracking and lookup map is created empty here, so the lookups never
			// meet a null map.
			m_dcPrePageCommandsKeyedByFormCommandID = new Dictionary
				<Guid,Commands.PrePageCommand>
				();
			m_dcTrackSumsByID = new
				ThreadSafeDictionary<string,Commands.TrackSumCommand>
				();
			m_dcCommandsKeyedByID = new CommandIdDictionary();
			m_CachedCommands = new Dictionary<Guid, BaseCommand>();
	
			m_dcFontsKeyedByFontName = new
				ThreadSafeDictionary<string,List<FontCommand>>
				();
			m_dcIncludeFullFilenames = new
				Dictionary<string, IncludeCommand>
				();
			// These four keys fix which names PathCombineAsNeeded and AddSystemPathByID accept.
			// All four start empty, so path combining returns file names unchanged until
			// AddSystemPathByID sets a path.
			m_dcSystemPathsByID = new Dictionary<string, string>();
			m_dcSystemPathsByID.Add(
					Commands.BaseCommand.EMVariable.DataImagePath.ToString(),
					""
				);
			m_dcSystemPathsByID.Add(
					Commands.BaseCommand.EMVariable.FormPath.ToString(),
					""
				);
			m_dcSystemPathsByID.Add(
					Commands.BaseCommand.EMVariable.FormsLogosPath.ToString(),
					""
				);
			m_dcSystemPathsByID.Add(
					Commands.BaseCommand.EMVariable.IncludePath.ToString(),
					""
				);

			m_bFormLoadError = false;
			m_dcSharedValuesByShareName = new Dictionary
				<string, SharedValue>();
			m_dcDevicesLastRenderedToByDeviceID = new Dictionary
				<Guid, IDevice>();
	
			// The first slot is left null and the second holds an event that starts unsignalled.
			resetEvents
				= new[]
					{
						null,
						new ManualResetEvent(false)
					};

        }

		/// <summary>
		/// Calls Dispose(true), which also releases managed resources.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
        public void Dispose()
        {
			Dispose(true);
		}


		/// <summary>
		/// Clearing m_dcFunctions and GC.SuppressFinalize run on every call. Only the first call
		/// sets the status to Closed, releases the forms and lowers the static counter. Afterwards
		/// m_fcForms is null, so GetForm and ClearAllForms must not be called on a disposed engine.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		protected void Dispose(bool bDisposing)
        {
            m_dcFunctions.Clear();

            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);

            // Check to see if Dispose has already been called.
            if(!m_bDisposed)
            {
                // The status is set to Closed before the forms are released.
                m_ReportInfo.ReportStatus = ReportLibrary.Engines.Reporting.ReportStatuses.Closed;
                // If disposing equals true, dispose all managed
                // and unmanaged resources.
                if(bDisposing)
                {
                    // Dispose managed resources.

					if(m_fcForms != null)
					{
						// The collection is cleared before the reference is dropped.
						m_fcForms.Clear();
						m_fcForms = null;
					}
					RefreshGraphicEnvironment();
                }

                // Release unmanaged resources. If disposing is false,
                // only the following code is executed.
                m_nRef--;
                // Marks the engine disposed so a second call skips this block.
                m_bDisposed = true;
            }
        }
		#endregion // Initialization
		#region Report Paths

		/// <summary>
		/// Combines the name with the DataImagePath entry. See PathCombineAsNeeded for the rules.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public string DataPathCombineAsNeeded(string a_strFileName)
		{
			return PathCombineAsNeeded(
					Commands.BaseCommand.EMVariable.DataImagePath.ToString(),
					a_strFileName
				);
		}

		/// <summary>
		/// The same as above, but uses the FormPath entry.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public string FormsPathCombineAsNeeded(string a_strFileName)
		{
			return PathCombineAsNeeded(
					Commands.BaseCommand.EMVariable.FormPath.ToString(),
					a_strFileName
				);
		}

		/// <summary>
		/// An unknown key throws KeyNotFoundException. If the path for the key is empty, the name
		/// comes back unchanged. Otherwise the name is combined with the path unless the name
		/// starts with the key text itself or IsInsertedAbsolutePath accepts it. For example, with
		/// DataImagePath set to C:\Data, "photo.jpg" becomes C:\Data\photo.jpg, while
		/// "DataImagePath\photo.jpg" is returned as is.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public string PathCombineAsNeeded(
			string a_strSettingPathKey,
			string a_strFileName
			)
		{
			string strValue =
				m_dcSystemPathsByID[a_strSettingPathKey];

			// Checked before the name is touched, so a null file name is returned as null only
			// when the path is empty.
			if(strValue.Length == 0)
				return a_strFileName;

			// IndexOf returns 0 only when the name starts with the key text. Any other position,
			// or -1 when the text is absent, allows combining.
			if(
					a_strFileName.IndexOf
					(
						a_strSettingPathKey
					) != 0
				)
			{
				if(! IsInsertedAbsolutePath(a_strFileName))
				{
					// Path.Combine returns the file name alone if it is rooted.
					return Path.Combine(
						strValue, 
						a_strFileName
						);
				}
			}
			
			return a_strFileName;
		}

		/// <summary>
		/// Replaces the path only for an ID that already exists and returns true. For an unknown ID
		/// it returns false and adds nothing, so this method never adds a key.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public bool AddSystemPathByID(
			string a_strSystemPathID,
			string a_strPath
			)
		{
			string strValue;
			if
			(
				m_dcSystemPathsByID.TryGetValue
				(
					a_strSystemPathID, 
					out strValue
				)
			)
			{
				m_dcSystemPathsByID[a_strSystemPathID]
					= a_strPath;
				return true;
			}

			return false;
		}
		#endregion // Report Paths

		#region Form Access

		#region GetForm

		/// <summary>
		/// Returns whatever the form collection's indexer gives for this name.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public FormCommand GetForm(
			string a_strFormName
			)
		{
			return m_fcForms[a_strFormName];
		}
		#endregion // GetForm

		#region GetForms
		/// <summary>
		/// Splits the input at commas with ParseString, then resolves the parts with
		/// GetFormsByName.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public ArrayList GetForms(
			string a_strCommaSeparatedFormNames
			)
		{
			return GetFormsByName(
				ParseString(a_strCommaSeparatedFormNames, ",")
				);
		}

		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public ArrayList GetForms(
			string[] a_strFormNames
			)
		{
			return GetFormsByName(
				a_strFormNames
				);
		}
		#endregion // GetForms
		#endregion // Form Access
		#region Form Control

		/// <summary>
		/// Clears the forms, refreshes the graphics environment and then reports the change, in
		/// that order.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public void ClearAllForms()
		{
			m_fcForms.Clear();
			RefreshGraphicEnvironment();
			OnChangeMade();
		}
		#endregion // Form Control
		#region Format Handling

		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		internal bool UpdateFunctionalityContent()
		{
			return false;
		}

		/// <summary>
		/// Wraps the single format in a one-element array so that both senders go through
		/// FieldFormatChanged.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		internal void SendFieldFormatChange(Guid a_gOwnerID,Commands.BaseFieldCommand a_Field, FieldFormat a_Format)
		{
			FieldFormatChanged(a_gOwnerID, a_Field, new FieldFormat[] { a_Format });
		}

		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		internal void SendFieldFormatChanges(Guid a_gOwnerID,Commands.BaseFieldCommand a_Field, FieldFormat[] a_Formats)
		{
			FieldFormatChanged(a_gOwnerID, a_Field, a_Formats);
		}

		/// <summary>
		/// Copies every format item of the current field into an array of exactly FormatItems.Count
		/// entries. It then sends them under m_gCurrentFieldFormatTrackID as the owner ID.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		internal void RefreshCurrentFieldFormatItems()
		{
			BaseFieldCommand bfc;
			FieldFormat[] awarrFormatItems;

			if((bfc = GetCurrentField()) != null)
			{
				awarrFormatItems= new FieldFormat[bfc.FormatItems.Count];
				bfc.FormatItems.Values.CopyTo(awarrFormatItems,0);
				this.SendFieldFormatChanges(m_gCurrentFieldFormatTrackID,bfc,awarrFormatItems);
			}
		}

		/// <summary>
		/// A public entry point that only forwards to the internal refresh.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public void RefreshFieldFormatItems()
		{
			this.RefreshCurrentFieldFormatItems();
		}
		#endregion // Format Methods
		/// <summary>
		/// Uses the Win32 DocumentProperties sequence. A call with mode 0 returns the buffer size,
		/// a DM_OUT_BUFFER call fills the buffer, and after editing, a DM_IN_BUFFER | DM_IN_PROMPT
		/// call merges the changes and shows the printer's settings dialog. The CoTaskMem buffer
		/// stays allocated and is kept in m_DevMode.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public void SetupDefaultSystemPrinter(string defaultPrinterName)
		{
			IntPtr devMode = IntPtr.Zero;
			// The size can be larger than the managed DEVMODE because drivers append private data,
			// so the buffer is sized from this call.
			int neededSize = NativeWin32.IntAPIManager.DocumentProperties(IntPtr.Zero, IntPtr.Zero, defaultPrinterName, null, null, 0);
			devMode = Marshal.AllocCoTaskMem(neededSize);
			NativeWin32.IntAPIManager.DocumentProperties(IntPtr.Zero, IntPtr.Zero, defaultPrinterName, devMode, null, NativeWin32.DM_OUT.DM_OUT_BUFFER);
			NativeWin32.DEVMODE tmp = NativeWin32.DEVMODE.FromPtr(devMode);
			// Sets the Letter form, simplex duplex and downloaded TrueType outlines. dmFields is
			// assigned the form flag alone.
			tmp.dmFormName = "Letter";
			tmp.dmFields = (int)NativeWin32.DEVMODE.DM.Form;
			tmp.dmDuplex = (int)NativeWin32.DEVMODE.DMDUP.DMDUP_SIMPLEX;
			tmp.dmTTOption = (int)NativeWin32.DEVMODE.DMTT.DMTT_DOWNLOADOUTLINE;
			// Writes the edited structure back into the same buffer, with fDeleteOld true, before
			// the final call reads it.
			Marshal.StructureToPtr(tmp, devMode, true);
			NativeWin32.IntAPIManager.DocumentProperties(IntPtr.Zero, IntPtr.Zero, defaultPrinterName, devMode, devMode, (int)(NativeWin32.DM_IN.DM_IN_BUFFER | NativeWin32.DM_IN.DM_IN_PROMPT));
			
			this.m_DevMode = devMode;
		}

		#region Locking and Unlocking
		/// <summary>
		/// Each increment should be paired with a DecrementLoadingCount.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		internal void IncrementLoadingCount()
		{
			System.Threading.Interlocked.Increment(
				ref formLoadingReferenceCount
				);		
		}

		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		internal void DecrementLoadingCount()
		{
			System.Threading.Interlocked.Decrement(
				ref formLoadingReferenceCount
				);		
		}

		/// <summary>
		/// Each increment should be paired with a DecrementReportControlReferenceCount.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		internal void IncrementReportControlReferenceCount()
		{
			System.Threading.Interlocked.Increment(
				ref reportControlReferenceCount
				);		
		}

		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		internal void DecrementReportControlReferenceCount()
		{
			System.Threading.Interlocked.Decrement(
				ref reportControlReferenceCount
				);		
		}
		#endregion // Locking and Unlocking


		#region Share Control
		/// <summary>
		/// Forwards with a_bPushIfExists true, so an existing share gets the new value.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public bool CreateShare(
			string a_strSharedName,
			string a_strValue,
			bool a_bSerialize
			)
		{
			return CreateShare
					(
						a_strSharedName,
						a_strValue,
						true,
						a_bSerialize
					);
		}

		/// <summary>
		/// Returns true only when no share with this name existed before the call. For example, for
		/// an existing share "X" with a_bPushIfExists false, the call returns false and leaves the
		/// value alone. If the share's Value is empty after SetShareValues, AddSharedValue removes
		/// it.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public bool CreateShare(
			string a_strSharedName,
			string a_strValue,
			bool a_bPushIfExists,
			bool a_bSerialize
			)
		{
			// Existence is checked before GetSharedValue runs, because that call with create true
			// always yields a share.
			bool bExisted = m_dcSharedValuesByShareName.ContainsKey(a_strSharedName);
			SharedValue sv =
			GetSharedValue
				(
				a_strSharedName,
				true,
				a_bSerialize
				);

			if(sv != null)
			{
				// ...did not exist
				if(!bExisted)
				{
					sv.SetShareValues(null, a_strValue, Guid.Empty);
					AddSharedValue(sv);
				}
				// ...did exist
				else
				{
					if(a_bPushIfExists)
					{
						sv.SetShareValues(null, a_strValue, Guid.Empty);
						AddSharedValue(sv);
					}
				}
				return
					!bExisted;
			}
			return false;
		}


		/// <summary>
		/// Looks up without creating and without touching Serialize. Returns null for an unknown
		/// name.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public SharedValue GetSharedValue(string a_strSharedName)
		{
			return
				GetSharedValue(a_strSharedName,false,false);
		}

		/// <summary>
		/// An existing share is returned as is. With a_bCreateAsNeeded, a missing share is created;
		/// otherwise the method returns null. When the flag is true, Serialize is forced on even
		/// for an existing share.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public SharedValue GetSharedValue(string a_strSharedName,bool a_bCreateAsNeeded,bool a_bIfCreatedSetToSerialize)
		{
			SharedValue sv;
			if(m_dcSharedValuesByShareName.ContainsKey(a_strSharedName))
			{
				sv = m_dcSharedValuesByShareName[a_strSharedName];
			}
			else
			{
				if(a_bCreateAsNeeded)
				{
					sv = new SharedValue(a_strSharedName, a_bIfCreatedSetToSerialize);
				}
				else
				{
					return null;
				}
			}

			if(a_bIfCreatedSetToSerialize)
			{
				sv.Serialize = true;
			}
			// Re-adding here means a lookup removes an existing share whose Value is empty and
			// raises OnChangeMade. A newly created share is returned but not stored while its
			// Value is empty.
			AddSharedValue(sv);
			return sv;
		}


		/// <summary>
		/// A null or empty Value removes any share stored under that name and returns false.
		/// Otherwise the share replaces or adds the entry and the method returns true without
		/// raising OnChangeMade.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public bool AddSharedValue(SharedValue a_SharedValue)
		{
			if(a_SharedValue.Value == null || a_SharedValue.Value.Length == 0)
			{
				RemoveSharedValue(a_SharedValue.ShareName);
				return false;
			}

			m_dcSharedValuesByShareName[a_SharedValue.ShareName] = a_SharedValue;
			return true;
		}

		/// <summary>
		/// OnChangeMade fires only when an entry was actually removed.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public void RemoveSharedValue(string a_strSharedName)
		{
			if(m_dcSharedValuesByShareName.ContainsKey(a_strSharedName))
			{
				m_dcSharedValuesByShareName.Remove(a_strSharedName);
				OnChangeMade();
			}
		}


		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public void RemoveSharedValue(SharedValue a_SharedValue)
		{
			if(m_dcSharedValuesByShareName.ContainsKey(a_SharedValue.ShareName))
			{
				m_dcSharedValuesByShareName.Remove(a_SharedValue.ShareName);
				OnChangeMade();
			}
		}


		/// <summary>
		/// Does nothing, and raises no change, when there are no shares.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public void RemoveAllShares()
		{
			if(m_dcSharedValuesByShareName.Count > 0)
			{
				m_dcSharedValuesByShareName.Clear();
				OnChangeMade();
			}
		}

		/// <summary>
		/// Forwards with a_bPushDataToShared false.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public bool ShareData
		(
			EngineNavigation a_Navigation, 
			string a_strFormFieldNames, 
			string a_strSharedDataName, 
			bool a_bSharedDataIn, 
			bool a_bSharedDataOut, 
			bool a_bSharedDataAutoLock
		)
		{
			return
				ShareData
					(
						a_Navigation,
						a_strFormFieldNames,
						a_strSharedDataName,
						a_bSharedDataIn,
						a_bSharedDataOut,
						a_bSharedDataAutoLock,
						false
					);
		}

		/// <summary>
		/// Forwards with a_bSerialize false.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public bool ShareData
		(
			EngineNavigation a_Navigation, 
			string a_strFormFieldNames, 
			string a_strSharedDataName, 
			bool a_bSharedDataIn,
			bool a_bSharedDataOut,
			bool a_bSharedDataAutoLock,
			bool a_bPushDataToShared			
		)
		{
			return
				ShareData
					(
						a_Navigation,
						a_strFormFieldNames,
						a_strSharedDataName,
						a_bSharedDataIn,
						a_bSharedDataOut,
						a_bSharedDataAutoLock,
									a_bPushDataToShared,
								false
					);
		}

		/// <summary>
		/// Looks up the share, creating it only for an outgoing share, and feeds its value into the
		/// fields when the share is incoming. For an outgoing share it links every ISharingCommand
		/// field and may push the fields' state into the share. Returns true only for a share that
		/// ends up in-only.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public bool ShareData
		(
			EngineNavigation a_Navigation, 
			string a_strFormFieldNames, 
			string a_strSharedDataName, 
			bool a_bSharedDataIn,
			bool a_bSharedDataOut,
			bool a_bSharedDataAutoLock,
			bool a_bPushDataToShared,
			bool a_bSerialize
		)
		{
			// Because the serialize argument is true, this lookup turns Serialize on. The outgoing
			// branch below then resets it to a_bSerialize.
			SharedValue sv = GetSharedValue
					(
						a_strSharedDataName,
						a_bSharedDataOut,
						true
					);

			// Set the IN stuff...
			//
			if(!a_bSharedDataOut && sv != null)
			{
				// When the share is not outgoing but already exists, the caller's in flag is
				// replaced. For example, with in, out and push all false and the share present, in
				// becomes true, the fields receive sv.Value, and the method returns true.
				a_bSharedDataIn = !a_bPushDataToShared;
			}
			
			if(a_bSharedDataIn)
			{
				if(sv != null)
					SetValueNoEvent
						(
							a_Navigation,
							a_strFormFieldNames,
							sv.Value,
							a_bSharedDataAutoLock,
							sv
						);
				
			}

			if(a_bSharedDataOut && sv != null)
			{
				// Only fields that implement ISharingCommand are attached. Other fields that match
				// the names are skipped.
				foreach (BaseFieldCommand field in GetFields(a_strFormFieldNames))
				{
					ISharingCommand sharingField = field as ISharingCommand;
					if (sharingField != null)
						sv.AddSharingCommand(a_Navigation, sharingField, false, a_bSharedDataIn, a_bSharedDataOut, a_bSharedDataAutoLock);
				}

				bool bSerialize = a_bSerialize;
				sv.Serialize = bSerialize;
			}

			// For example, with out true and in false, the share is created if needed, the fields
			// are linked, and the share takes GetFirstRefState of the fields. The method then
			// returns false.
			if
			(
				a_bSharedDataOut
				&& 
				(!a_bSharedDataIn 
				|| 
				a_bPushDataToShared
				)
				&& sv != null
			)
			{
				sv.SetShareValues(a_Navigation, GetFirstRefState(a_strFormFieldNames), Guid.Empty);
				AddSharedValue(sv);
			}

			return 
				a_bSharedDataIn == true && a_bSharedDataOut == false;
		}

		/// <summary>
		/// The setter replaces the whole dictionary, so later share calls work on the new instance.
		/// </summary>
		protected Dictionary<string, SharedValue> SharedValuesByShareName
		{
			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			get
			{
				return m_dcSharedValuesByShareName;
			}

			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			set
			{
				m_dcSharedValuesByShareName = value;
			}
		}

		/// <summary>
		/// Only stores the flag. Nothing in this class reads it.
		/// </summary>
		public bool SerializeSharedValues
		{
			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			get
			{
				return
					this.m_bSerializeSharedValues;
			}

			[
			MethodImplAttribute
			(MethodImplOptions.NoInlining)
			]
			set
			{
				this.m_bSerializeSharedValues =
					value;
			}
		}
		#endregion // Share Control
		#region Field Access

		#region GetCurrentEditCommand

		/// <summary>
		/// Returns null when there is no current edit track ID. Otherwise the command found by ID
		/// is cast to EditCommand, which throws InvalidCastException for any other command type.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public EditCommand GetCurrentEditCommand()
		{
			return m_gCurrentEditTrackID.Equals(Guid.Empty) ? null :
				(EditCommand)m_dcCommandsKeyedByID[m_gCurrentEditTrackID];
		
		}
		#endregion // GetCurrentEditCommand

		#region GetEditField

		/// <summary>
		/// The cast throws InvalidCastException when the resolved field is not an EditCommand.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public EditCommand GetEditField(
			string a_strEditFieldName
			)
		{
			EditCommand ec =
				(EditCommand)GetField(a_strEditFieldName);

			return ec;
		}
		#endregion // GetEditField

		#region GetCheckBoxField

		/// <summary>
		/// The cast throws InvalidCastException when the resolved field is not a CheckBoxCommand.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public CheckBoxCommand GetCheckBoxField(
			string a_strCheckBoxFieldName
			)
		{
			CheckBoxCommand cbc =
				(CheckBoxCommand)GetField(a_strCheckBoxFieldName);

			return cbc;
		}
		#endregion // GetCheckBoxField

		#region GetCurrentField
		/// <summary>
		/// When no current field ID is set, a placeholder with a "not set" value is returned. When
		/// the ID no longer resolves, a placeholder carries a message that names the ID. Callers
		/// therefore cannot detect these cases by checking for null.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public BaseFieldCommand GetCurrentField()
		{
			if(m_gCurrentFieldID == Guid.Empty)
			{
				BaseFieldCommand bfc = NewPlaceholderField();
				bfc.SetFieldDataValueFromString(null, "CurrentField not set.", false);
				bfc.SetFieldDataValueFromString(null, "CurrentField not set.", false);	// This is needed
				
				return bfc;

			}

			// GetField(Guid) returns null only when the ID is absent from the command map.
			BaseFieldCommand b = GetField(m_gCurrentFieldID);

			if(b == null)
			{
				b = NewPlaceholderField();
				
				string strError = String.Concat
						(
							 "CurrentField '"
							,m_gCurrentFieldID
							,"' is stale.  Possible illegal removal."
						);

				b.SetFieldDataValueFromString(null, strError, false);	// This is needed
			}



			return b;
		}
		#endregion // GetCurrentField

		#region GetField
		/// <summary>
		/// An ID that maps to a command that is not a field gives a placeholder. An ID missing from
		/// the map gives null.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public BaseFieldCommand GetField(Guid a_gFieldID)
		{
			// If a field with the given ID exists, return it.
			if(m_dcCommandsKeyedByID.Contains(a_gFieldID))
			{
				BaseCommand c = m_dcCommandsKeyedByID[a_gFieldID];
				BaseFieldCommand b = c as BaseFieldCommand;

				// this happens when said field was on a data frame of a hidden
				// form or some such thing.
				return b ?? NewPlaceholderField();

			}

			// Return null if no field has a matching ID.
			return null;

		}


		/// <summary>
		/// Resolves the name against the current form through the two-argument overload, so an
		/// unknown name yields a placeholder.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public BaseFieldCommand GetField(
			string a_strFormFieldNameOrCurrentFormFieldName
			)
		{
			return
				GetField(
						this.GetCurrentFormName(),a_strFormFieldNameOrCurrentFormFieldName
					);
		}


		/// <summary>
		/// Finds the first form whose name matches, ignoring case. It then takes the first field
		/// with this name whose ParentForm is that form. If the form or the field is missing, the
		/// result is a placeholder.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public BaseFieldCommand GetField(
			string a_strFormName,
			string a_strFieldName
			)
		{
			BaseFieldCommand bfcBlockField = null;

			FormCommand frm = GetAllCFormCommands()
				.OfType<FormCommand>()
				.FirstOrDefault
				(
					c => string.Equals(c.FormName, a_strFormName, StringComparison.OrdinalIgnoreCase)
				);

			if(frm != null)
			{
				bfcBlockField = GetFields(new string[] { a_strFieldName }, false)
					.FirstOrDefault(f => f.ParentForm == frm);
			}

			return bfcBlockField ?? NewPlaceholderField();
		}

		/// <summary>
		/// Forwards with duplicates kept.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public List<BaseFieldCommand> GetFields(
			string a_strCommaSeparatedOrWildCardFieldNames
			)
		{
			return
				GetFields(
					a_strCommaSeparatedOrWildCardFieldNames,
					false
					);
		}


		/// <summary>
		/// Obtains a list from GetFields(null) and empties it, so that list instance holds the
		/// result. The output follows the input order. Absent IDs are skipped, and IDs of non-field
		/// commands add placeholders.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public List<BaseFieldCommand> GetFields(
			Guid[] a_gFieldIDs
			)
		{
			List<BaseFieldCommand> bfc =
				GetFields(
						(string)null
					);

			bfc.Clear();

			foreach(Guid g in a_gFieldIDs)
			{
				BaseFieldCommand b =
					GetField(g);
				if(b != null)
					bfc.Add(b);
			}

			return bfc;
		}


		/// <summary>
		/// Splits the input at commas with ParseString, then resolves the names with the array
		/// overload.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public List<BaseFieldCommand> GetFields(
			string a_strCommaSeparatedOrWildCardFieldNames,
			bool a_bIgnoreDuplicates
			)
		{

			string[] aszFormFieldNames =
				ParseString(
							a_strCommaSeparatedOrWildCardFieldNames,
							","
						);

			List<BaseFieldCommand> bfc =
				GetFields(
						aszFormFieldNames,
						a_bIgnoreDuplicates
					);

			return bfc;
		}


		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public List<BaseFieldCommand> GetFields(
			string[] a_strFormFieldNames
			)
		{
			return
				(List<BaseFieldCommand>)GetFields(
							a_strFormFieldNames,
							false
						);
		}


		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public List<BaseFieldCommand> GetFields(
			PageCommand a_Page,
			PageRectangle a_PageCoordinate,
			SelectModes a_SelectMode
			)
		{
			// The page's fields, each once, narrowed to the selection rectangle: a field stays only
			// when all four of its edges lie inside the rectangle; partly covered fields are removed.
			double dXMin = Math.Min(a_PageCoordinate.X1, a_PageCoordinate.X2);
			// For example, X1 = 5 and X2 = 1 give the range 1 to 5, so a field spanning X 2 to 6
			// is dropped.
			double dXMax = Math.Max(a_PageCoordinate.X1, a_PageCoordinate.X2);
			double dYMin = Math.Min(a_PageCoordinate.Y1, a_PageCoordinate.Y2);
			double dYMax = Math.Max(a_PageCoordinate.Y1, a_PageCoordinate.Y2);
			List<BaseFieldCommand> arrSelection = a_Page.GetFields().OfType<BaseFieldCommand>().Distinct()
				.Where(f => f.CommandPageX1 >= dXMin && f.CommandPageX2 <= dXMax
					&& f.CommandPageY1 >= dYMin && f.CommandPageY2 <= dYMax)
				.ToList();
			return arrSelection;
		}
		#endregion // GetFields
		#region GetFieldsByLegacyNumberRange

		/// <summary>
		/// Returns the fields on the form's pages whose legacy number lies in the inclusive range
		/// from begin to end. For begin 10 and end 20, fields 10 and 20 are included and 21 is not.
		/// If begin is greater than end, nothing is returned.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public List<ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand>
				GetFieldsByLegacyNumberRange(
				ReportLibrary.Engines.Reporting.Commands.FormCommand a_Form,
				int a_iBeginLegacyFieldNumber,
				int a_iEndLegacyFieldNumber
				)
		{
			List<ReportLibrary.Engines.Reporting.Commands.BaseFieldCommand> bfc_flds =
				new List<Commands.BaseFieldCommand>();

			foreach(ReportLibrary.Engines.Reporting.Commands.PageCommand pc in
				a_Form.GetPages())
			{
				PageCommand pgc = pc as PageCommand;
				// Only null page entries reach this check.
				if(pgc == null) continue;

				foreach(object o in pgc.GetFields())
				{
					BaseFieldCommand bfc =
						o as BaseFieldCommand;

					// Fields with a negative legacy number never match, whatever the range.
					if((bfc == null) || (bfc.LegacyCommandNumber < 0))  continue;


					if(bfc.LegacyCommandNumber < a_iBeginLegacyFieldNumber ||
						bfc.LegacyCommandNumber > a_iEndLegacyFieldNumber)
					{
						continue;
					}

					bfc_flds.Add(bfc);
				}
			}

			return bfc_flds;
		}
		#endregion // GetFieldsByLegacyNumberRange

		#region GetCurrentFieldID

		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public Guid GetCurrentFieldID()
		{
			// Returns Guid.Empty after Init until a current field is set.
			return m_gCurrentFieldID;
		}
		#endregion // GetCurrentFieldID
		#region GetFieldID

		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public Guid GetFieldID(string a_strFormFieldName)
		{
			BaseFieldCommand bFieldCmd;

			// The name must contain a dot. "Form1.Field3" passes this check, while "Field3"
			// throws.
			if(a_strFormFieldName.IndexOf(".") < 0)
			{
				throw new Exception(a_strFormFieldName + " is an invalid field name.");
			}
			else
			{
				// GetField(string) resolves the name against the current form name.
				bFieldCmd = GetField(a_strFormFieldName);
				if(bFieldCmd == null)
				{
					return Guid.Empty;
				}
			}

			return bFieldCmd.CommandID;

		}
		#endregion // GetFieldID

		#region GetCurrentFieldName

		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public string GetCurrentFieldName()
		{
			// Any failure during the lookup is reported as "FieldNotFound" instead of being thrown.
			try
			{
				return NameOfField(GetField(m_gCurrentFieldID));
			}
			catch
			{
				return "FieldNotFound";
			}
		}
		#endregion // GetCurrentFieldName

		#region GetFieldNames
		/// <summary>
		/// Converts each resolved field to its name with NameOfField. For IDs [a, unknown, c], only
		/// two names come back.
		/// </summary>
		[
		MethodImplAttribute
		(MethodImplOptions.NoInlining)
		]
		public string[] GetFieldNames(Guid[] a_gFieldIDs)
		{
			List<BaseFieldCommand> lFields = GetFields(a_gFieldIDs);
			List<string> lstrFieldIDs = new List<string>();
			foreach(BaseFieldCommand b in lFields)
			{
				// Unknown IDs are dropped by GetFields, so the names may not line up with the input
				// IDs by position.
				lstrFieldIDs.Add(NameOfField(b));
			}
			return lstrFieldIDs.ToArray();
		}

		#endregion // GetFieldNames

		#endregion // Field Access

    }
	#endregion // Reporting Engine
}
