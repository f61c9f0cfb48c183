using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime;
using eldefen.Common;
using ReportLibrary.Engines.Rendering;
using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands {
	/// <summary>
	/// This class defines a field command which can be changed by an end-user
	/// during a report session.  API functions are here for getting and
	/// setting values and font attributes and colors.
	/// 
	/// An instance of this class is converted to an HTML text box when the
	/// OutputType is set to HTML.
	/// </summary>
	///	<vers>1.0.0.0</vers>
	public class EditCommand : BaseFieldCommand {
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditCommand() { } // End of Constructor EditCommand()
		#endregion Public Constructors
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Fields
		public FontCommand DefaultFont { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }
		#endregion

		#region Overrides of BaseCommand Properties
		#region Public Properties
		/// <summary>
		/// Always returns false, so this field is never reported as selectable on its own.
		/// </summary>
		public override bool Selectable {
			[MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
		} // End of Property Selectable

		/// <summary>
		/// The field's text; setting it sets the field's value (with change notices).
		/// </summary>
		public override string Text {
			[MethodImpl(MethodImplOptions.NoInlining)] get { return base.Text; }
			[MethodImpl(MethodImplOptions.NoInlining)] set { base.Text = value; }
		} // End of Property Text

		public override string Rtf {
			[MethodImpl(MethodImplOptions.NoInlining)] get { return base.Rtf; }
			[MethodImpl(MethodImplOptions.NoInlining)] set { base.Rtf = value; }
		} // End of Property Rtf

		/// <summary>
		/// There should never just be one of this command...it is *always* used
		/// as a member of TextCommand.EditLineCommands list...
		/// </summary>
		public override bool PopulatesCaretRectangle {
			// Always returns false. The summary above says this command only exists as a member of
			// TextCommand.EditLineCommands.
			[MethodImpl(MethodImplOptions.NoInlining)] get { return false; }
		}
		#endregion Public Properties

		#region Protected Properties
		/// <summary>
		/// Returns null rather than an empty list, so callers must check for null before
		/// enumerating.
		/// </summary>
		internal override ThreadSafeList<Type> AllowedSubCommandTypes {
			[MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
		} // End of Property AllowedSubCommandTypes
		#endregion Protected Properties

		#region Public Methods
		/// <summary>
		/// Always returns null for any delimiters or limit, so callers must check the result for
		/// null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String[] Split(String[] a_astrDelimiters, Int32 a_nLimit) { return base.Split(a_astrDelimiters, a_nLimit); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string Mid(int a_nStart) { return base.Mid(a_nStart); }

		/// <summary>
		/// The part of the text from a_nStart, at most a_nLen characters long.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string Mid(int a_nStart, int a_nLen) { return base.Mid(a_nStart, a_nLen); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void AddContentToUndoStack() { base.AddContentToUndoStack(); } // End of Method AddContentToUndoStack()
		#endregion Public Methods

		#region Protected Methods
		/// <summary>
		/// Returns false and leaves the ref dictionary unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool GetFieldFormatItemsHelper(ref Dictionary<FieldFormat.FormatTypes, FieldFormat> ar_dcItemList) { return false; }

		/// <summary>
		/// Returns null, which means no caret position is given; callers must handle null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override PagePoint GetCaretPositionHelper(ReportGraphics reportGraphics) { return null; }
		#endregion Protected Methods

		#region Public Methods from System.Object
		/// <summary>
		/// The field's name and value, for debugging.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String ToString() { return string.Format("EditCommand {0} = '{1}'", FieldName, GetFieldDataValueAsString(false)); }
		#endregion Public Methods from System.Object

		#region Protected Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void SetGraphicCommandTypeHelper() { } // End of Method SetGraphicCommandTypeHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void UnloadCommandHelper() { }
		#endregion Protected Methods
		#endregion Overrides of BaseCommand Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region EditCommand Methods
		#region Public Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal BaseFieldCommand GetLine(double a_dX, double a_dY, ref int ar_iLineNumber) { return null; } // End of Method GetLine(3x)

		///////////////////////////////////////////////////
		// UNDO STUFF
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool PerformInnerUndo() { return base.PerformInnerUndo(); }

		/// <summary>
		/// Perform an inner undo or redo, based on the a_bUndo param
		/// </summary>
		/// <param name="a_bUndo"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool PerformInnerUndo(bool a_bUndo) { return base.PerformInnerUndo(a_bUndo); }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ProcessSingleFieldSelectionPoint(ReportGraphics reportGraphics, SelectionPoint a_StartSelectionPoint, SelectionPoint a_EndSelectionPoint) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetLeftMostX() { return 0; } // End of Method GetLeftMostX()

		// this returns a list referencing the actual commands in this Edit's EditLineCommands
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<BaseFieldCommand> GetLineCommands() { return null; }

		/// <summary>
		/// Get the indicated line.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseFieldCommand GetLineCommand(int a_iLine) { return null; }

		/// <summary>
		/// Always returns false, so no event is bypassed for this field.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override bool BypassEventCall(EngineNavigation a_Navigation, String a_strEventName) { return false; }// End of Method BypassEventCall()


		#region Content Option methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetEditCase(EditContent.EditContentCase flags) { } // End of Method SetEditCase(1x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear() { } // End of Method Clear(0x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearPopupAndAlerts() { } // End of Method ClearPopupAndAlerts(0x)

		/// <summary>
		/// There are two CreateEditContent overloads: one takes only the command, and the other
		/// also takes existing content. Both are static and both return null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static EditContent CreateEditContent(
			EditCommand editCommand
		) { return null; }// End of Method CreateEditContent(1x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void MakeEditContentSimple() { } // End of Method MakeEditContentSimple(0x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static EditContent CreateEditContent(
			EditContent editContent,
			EditCommand editCommand
		) { return null; }// End of Method CreateEditContent(2x)
		#endregion Content Option methods
		#endregion Public Methods

		#region Protected Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool SetFromSharedValueHelper(
			EngineNavigation a_Navigation,
			SharedValue a_SharedValue
		) { return base.SetFromSharedValueHelper(a_Navigation, a_SharedValue); }// End of Method SetFromSharedValueHelper(2x)
		#endregion Protected Methods

		#region Public Methods
		/// <summary>
		/// This overload adds a flag for firing the field-value-changed event when the field is
		/// left, in addition to the change-notice flag.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ProcessChangedContent(
			EngineNavigation a_Navigation,
			bool a_bDataEntryChange,
			bool a_bSendChangeNotices,
			bool bFireFieldValueChangedOnLeaveField
		) { return false; } // End of Method ProcessChangedContent(4x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ProcessChangedContent(
			EngineNavigation a_Navigation,
			bool a_bDataEntryChange,
			bool a_bSendChangeNotices
		) { return false; } // End of Method ProcessChangedContent(3x)

		/// <summary>
		/// This overload reports through ar_bWasChanged; its value after the call is whatever the
		/// caller passed in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ProcessChangedContent(
			EngineNavigation a_Navigation,
			bool a_bDataEntryChange,
			bool a_bSendChangeNotices,
			ref bool ar_bWasChanged
		) { return false; } // End of Method ProcessChangedContent(4x)

		/// <summary>
		/// This overload has no notices flag; a three-argument overload takes it explicitly. It
		/// sends change notices. Both return true when the value changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool SetFieldDataValueFromString(
			EngineNavigation a_Navigation,
			string a_strValue
		) { return base.SetFieldDataValueFromString(a_Navigation, a_strValue); } // End of Method SetFieldDataValueFromString(2x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool SetFieldDataValueFromString(
			EngineNavigation a_Navigation,
			string a_strValue,
			bool a_bSendChangeNotices
		) { return base.SetFieldDataValueFromString(a_Navigation, a_strValue, a_bSendChangeNotices); } // End of Method SetFieldDataValueFromString(3x)
		#endregion Public Methods
		#endregion EditCommand Methods
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Fields
		public const int ERROR = 0;
		/// <summary>
		/// Region kinds as reported by GDI region calls: ERROR is 0, then NULLREGION, SIMPLEREGION
		/// and COMPLEXREGION at 1, 2 and 3. Keep these values fixed, because they have to match
		/// what GDI returns.
		/// </summary>
		public const int NULLREGION = 1;
		public const int SIMPLEREGION = 2;
		public const int COMPLEXREGION = 3;

		// Text State Change Mode
		public const int TA_LEFT = 0;
		/// <summary>
		/// GDI text-alignment flags. They are bit values meant to be OR'd together. A horizontal
		/// choice (left 0, right 2, center 6) combines with a vertical one; for example, TA_CENTER
		/// | TA_BOTTOM gives 6 + 8 = 14.
		/// </summary>
		public const int TA_RIGHT = 2;
		public const int TA_CENTER = 6;

		/// <summary>
		/// TA_TOP and TA_LEFT are both 0, so when neither a vertical nor a horizontal flag is set,
		/// the GDI default of top-left applies.
		/// </summary>
		public const int TA_TOP = 0;
		public const int TA_BOTTOM = 8;
		/// <summary>
		/// TA_BASELINE is 24, which includes the bit of TA_BOTTOM (8). A test such as (flags &amp;
		/// TA_BOTTOM) is therefore also true for baseline alignment; compare against the full value
		/// instead.
		/// </summary>
		public const int TA_BASELINE = 24;

		public const int TA_RTLREADING = 256;
		/// <summary>
		/// These are background-mix modes for GDI SetBkMode. BKMODE_LAST equals OPAQUE, which is
		/// the highest valid mode.
		/// </summary>
		public const int TRANSPARENT = 1; // Background mode

		public const int OPAQUE = 2;
		public const int BKMODE_LAST = 2;

		/// <summary>
		/// ExtTextOut option flags. Each one is a separate bit, so they can be OR'd freely; for
		/// example, ETO_OPAQUE | ETO_CLIPPED is 2 + 4 = 6.
		/// </summary>
		public const int ETO_OPAQUE = 2;
		public const int ETO_CLIPPED = 4;
		public const int ETO_GLYPH_INDEX = 16;
		public const int ETO_RTLREADING = 128;
		public const int ETO_NUMERICSLOCAL = 1024;
		public const int ETO_NUMERICSLATIN = 2048;
		public const int ETO_IGNORELANGUAGE = 4096;
		public const int ETO_PDY = 8192;
		/// <summary>
		/// This is static, so the flags are shared by every EditCommand instance; a change made
		/// through one field affects all of them.
		/// </summary>
		public static TextFormatFlags sm_TextFormatFlags;

		/// <summary>
		/// These "last content" values are static. They are shared across all instances and
		/// threads, not kept per field.
		/// </summary>
		private static string sm_strLastContentKey;
		private static Color sm_LastContentTextColor;
		private static Color sm_LastContentBackgroundColor;
		private static FontStyle sm_LastContentFontStyle;
		private static StringFormat sm_EditStringFormat;

		/// <summary>
		/// This backing field is static even though the EnsureCaretIsVisible property is an
		/// instance property, so every edit field shares the same flag.
		/// </summary>
		private static bool m_EnsureCaretIsVisible;
		#endregion Public Fields
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Enums
		public enum ActionTypes {
			Null,
			Typing,
			Paste,
			System,
			DoNotAllow,
			Formatting,
			IgnoreOverflowNotice
		} // End of Enum ActionTypes
		public enum OverFlowCauses {
			Null,
			Keystroke,
			SetText,
			Pasted,
			Reformat
		} // End of Enum OverFlowCauses
		#endregion Public Enums
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Protected Fields
		public static Label Data2Label;
		/// <summary>
		/// This undo stack is static: one inner undo stack serves all EditCommand instances, and it
		/// is exposed through InnerStack.
		/// </summary>
		private static EditInnerUndoStack sm_InnerStack;

		#region Private Fields
		/// <summary>
		/// This is a lookup of edit lines by Guid that sits beside m_lsEditLineCommands. Any add or
		/// remove has to update both collections so they stay the same set.
		/// </summary>
		private Dictionary<Guid, EditLineCommand> mDcEditLineCommandsById;
		private EditContent m_Content;
		private FontCommand m_DefaultFont;
		private FontCommand m_SimpleFontCommand;
		private UndoItem m_UndoItem;
		private bool m_bFireFieldValueChangedOnLeaveField;
		/// <summary>
		/// This is nullable on purpose. Null means "not yet determined", which is different from an
		/// explicit false.
		/// </summary>
		internal bool? m_bHasLegacyData;
		private bool m_bSendOnPostRenderEnterField;
		/// <summary>
		/// The caret index and the selection start and length are character offsets into the
		/// field's text.
		/// </summary>
		private int m_iCaretIndex;
		private int m_iSelectionLength;
		private int m_iSelectionStart;
		private ThreadSafeList<EditLineCommand> m_lsEditLineCommands;
		private string m_strFontName;
		private string m_strSimpleText;
		private string m_strTextColorKey;
		private bool m_bTextWrapped;
		private int m_iMaxChars;
		private bool m_bShowZeros;
		private bool m_bModified;
		private FontAttributes m_AdoptFontAttributes;
		private bool m_bOverflow;

		internal bool TextWrapped {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return false;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
			}
		} // End of Property TextWrapped

		/// <summary>
		/// MaxChars always reads as 0 and the setter discards its value, so any limit check against
		/// it sees zero.
		/// </summary>
		public int MaxChars { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

		public bool ShowZeros { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

		/// <summary>
		/// This property is marked obsolete and hidden from the editor. Use EnterSkip, which holds
		/// the opposite meaning.
		/// </summary>
		[ObsoleteAttribute("Enter Skip is the desired internal value (as opposed to No Cr/Lf)")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool NoCrLf { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)]
		set { } }

		/// <summary>
		/// This static property reads as null, so callers must not use the result as a StringFormat
		/// without checking it.
		/// </summary>
		public static StringFormat EditStringFormat {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		} // End of Property EditStringFormat

		/// <summary>
		/// The lock object is created once per instance and is readonly, so code that locks on it
		/// always locks on the same object. Guard changes to the edit-line collections with it.
		/// </summary>
		private readonly Object m_editLineCommandLock = new object();
		#endregion Private Fields
		#endregion Protected Fields
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Protected Properties
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool EditContentHasRtf { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } }

		public bool IsComplexContent { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } }

		public bool IsSimpleContent { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } } // End of Property IsSimpleContent

		public bool HasLegacyData { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property HasLegacyData


		/// <summary>
		/// True once the field's value was set.
		/// </summary>
		public override bool Touched { [MethodImpl(MethodImplOptions.NoInlining)] get { return base.Touched; } [MethodImpl(MethodImplOptions.NoInlining)] set { base.Touched = value; } } // End of Property Touched 



		#region Overrides of BaseCommand Properties
		/// <summary>
		/// The render layer is always 0.
		/// </summary>
		internal override byte RenderLayer { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } }

		internal override bool UsesGraphicHandles { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } }

		public override bool ReadOnly { [MethodImpl(MethodImplOptions.NoInlining)] get { return base.ReadOnly; } [MethodImpl(MethodImplOptions.NoInlining)] set { base.ReadOnly = value; } } // End of Property ReadOnly

		public override double HeightAll { [MethodImpl(MethodImplOptions.NoInlining)] get { return base.HeightAll; } }

		public override double WidthAll { [MethodImpl(MethodImplOptions.NoInlining)] get { return base.WidthAll; } }
		#endregion Overrides of BaseCommand Properties

		/////////////////////////////////////////////////////////////
		// Content Properties for UNLOCK mode 
		// Added July 20th, 2005
		// 
		public bool IsFieldUnlocked { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } } // End of Property IsFieldUnlocked
		#endregion Protected Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Properties
		public bool TextMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property TextMode

		public int TextLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } } // End of Property TextLength

		/// <summary>
		/// SelectedText returns null and ignores assignment.
		/// </summary>
		public string SelectedText {
			[MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)] set { }
		} // End of Property SelectedText

		/// <summary>
		/// Retrieve and set ONLY the Rtf values for the content, ignoring any
		/// tokens in place - as opposed to the Text field, which retrieves the
		/// text after Token values were processed.
		/// </summary>
		public string SelectedRtf {
			[MethodImpl(MethodImplOptions.NoInlining)] get { return null; }
			[MethodImpl(MethodImplOptions.NoInlining)] set { }
		} // End of Property SelectedRtf 
		#endregion Public Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Overrides of BaseFieldCommand Properties
		public override bool ControlOwnedByDevice { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } } // End of Property ControlOwnedByDevice 
		#endregion Overrides of BaseFieldCommand Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Properties
		public int TotalLines { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } } // End of Property TotalLines

		/// <summary>
		/// The trailing comment says to test 1 == TotalLines rather than read this property.
		/// </summary>
		public bool SingleLine { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } } // Don't use... instead, use if ( 1 == TotalLines ).

		public bool Modified { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property Modified

		public override PageRectangle ExtremeBounds { [MethodImpl(MethodImplOptions.NoInlining)] get { return base.ExtremeBounds; } [MethodImpl(MethodImplOptions.NoInlining)] set { base.ExtremeBounds = value; } } // End of Property ExtremeBounds
		#endregion Public Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Protected Properties
		public bool Overflow { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property Overflow
		#endregion Protected Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Properties
		public bool EnsureCaretIsVisible { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property EnsureCaretIsVisible


		/// <summary>
		/// The setter is protected, so only this class and its subclasses can replace the line
		/// list; outside callers can only read it.
		/// </summary>
		public ThreadSafeList<EditLineCommand> EditLineCommands { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] protected set { } } // End of Properties Lines

		protected Dictionary<Guid, EditLineCommand> EditLineCommandsByID { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

		public string FontName { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } }

		/// <summary>
		///		Simple text returned from command.  Called "Simple" to contrast with Rtf or RichContent.  
		/// </summary>
		public string SimpleText { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] private set { } } // End of Property SimpleText

		public FontCommand SimpleFontCommand { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } }

		/// <summary>
		/// This is static and internal, and it goes with the shared static stack field.
		/// </summary>
		internal static EditInnerUndoStack InnerStack {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { }
		} // End of Property InnerStack

		/// <summary>
		/// The setters of CaretIndex, SelectionStart and SelectionLength are private. Outside code
		/// must change them through SetCaretIndex and SetSelection.
		/// </summary>
		internal int CaretIndex { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; }
			[MethodImpl(MethodImplOptions.NoInlining)] private set { } } // End of Property CaretIndex
		public int SelectionStart { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; }
			[MethodImpl(MethodImplOptions.NoInlining)] private set { } } // End of Property SelectionStart
		public int SelectionLength { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; }
			[MethodImpl(MethodImplOptions.NoInlining)] private set { } } // End of Property SelectionLength

		public EditContent RichContent { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property RichContent

		internal EditContent Content { [MethodImpl(MethodImplOptions.NoInlining)] get { return null; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property Content

		private bool SendOnPostRenderEnterField { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property SendOnPostRenderEnterField
		#endregion Public Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool AddEditLineCommand(EditLineCommand a_Command) { return false; } // End of Method AddEditLineCommand()

		/// <summary>
		/// Returns false, so callers cannot treat a removal as having succeeded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool RemoveEditLineCommand(EditLineCommand a_Command) { return false; } // End of Method RemoveEditLineCommand()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetTextColor(EngineNavigation a_Navigation, bool a_bAsPrinter) { return Color.Empty; } // End of Method GetTextColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetTextColor(EngineNavigation a_Navigation, Color a_Color) { } // End of Method SetTextColor()

		// ALWAYS CALLED JUST BEFORE EVERY MoveFocus(3x)
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetCaretIndex(int a_iIndex) { } // End of Method SetCaretIndex()

		/// <summary>
		/// Setting the caret index from the current field is a separate entry point from
		/// SetCaretIndex, which its comment says is called before every MoveFocus.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetCaretIndexFromCurrentField(int caretIndex) { } // End of Method SetCaretIndexFromCurrentField()

		/// <summary>
		/// The start and length follow the usual edit-box meaning: offset, then count. A length of
		/// 0 places a caret with no selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelection(int a_iSelectionStart, int a_iSelectionLength) { } // End of Method SetSelection()

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetSelectionFromCurrentField(int selectionStart, int selectionLength) { } // End of Method SetSelectionFromCurrentField()
		#endregion Public Methods

		#region Overrides of BaseCommand Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLeaveFieldHelper(
			EngineNavigation a_Navigation
		) { } // End of Method OnLeaveFieldHelper()

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnEnterFieldHelper(
			EngineNavigation a_Navigation
		) { } // End of Method OnEnterFieldHelper()
		#endregion Overrides of BaseCommand Methods
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Properties
		public bool Number { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property Number

		/// <summary>
		/// RoundWhole, RoundNumber and RoundNumberFiveMode all read as false or 0, so no rounding
		/// option appears to be set when they are read.
		/// </summary>
		public bool RoundWhole { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property RoundWhole

		public int RoundNumber { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property RoundNumber

		/// <summary>
		/// This always reads false.
		/// </summary>
		public bool RoundNumberFiveMode { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property RoundNumberFiveMode

		/// <summary>
		/// This value is used to determine the amount of decimals ("2" being 2
		/// decimal places, "3", 3 decimal places, etc) o be displayed to an end-
		/// user.  It is used primarily in the formatting rules, but not exclusively.
		/// </summary>
		public int DisplayDecimalDigits { [MethodImpl(MethodImplOptions.NoInlining)] get { return 0; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property DisplayDecimalDigits

		/// <summary>
		/// ForceNumberSign and Commas both read false.
		/// </summary>
		public bool ForceNumberSign { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property ForceNumberSign

		public bool Commas { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property Commas

		/// <summary>
		/// Note:  this property is semantically opposite of NoCrLf... The Data table actually
		/// stores the inverse.
		/// </summary>
		public bool EnterSkip { [MethodImpl(MethodImplOptions.NoInlining)] get{
		// This returns false regardless of the stored m_bEnterSkip override.
		return false;
		}
			[MethodImpl(MethodImplOptions.NoInlining)] set { }
		} // End of Property EnterSkip

		/// <summary>
		/// The horizontal alignment always reads as Left, whatever is assigned.
		/// </summary>
		public HorzAligns HorzAlign { [MethodImpl(MethodImplOptions.NoInlining)] get { return HorzAligns.Left; } [MethodImpl(MethodImplOptions.NoInlining)] set { } } // End of Property HorzAlign
		#endregion Public Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Protected Fields
		internal bool m_bUsesDefaultDataFont;

		#region Private Fields
		/// <summary>
		/// This returns null, and the setter does not store into m_AdoptFontAttributes.
		/// </summary>
		internal FontAttributes AdoptFontAttributes {
			[MethodImpl(MethodImplOptions.NoInlining)] get {
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)] set {
			}
		}

		/// <summary>
		/// These nullable fields hold per-field overrides. Null means no value has been set for
		/// this field, which is different from an explicit false or 0.
		/// </summary>
		internal bool? m_bCommas, m_bEnterSkip, m_bForceNumberSign;
		internal HorzAligns? m_HorzAlign;
		internal bool? m_bNumber, m_bRoundWhole, m_bRoundNumberFiveMode, m_bTextMode;
		/// <summary>
		/// Decimal digits and the rounding count are nullable ints. Null means "unset"; it does not
		/// mean zero decimals.
		/// </summary>
		internal int? m_iDisplayDecimalDigits, m_iRoundNumber;
		#endregion Private Fields
		#endregion Protected Fields
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Properties
		public bool IsCurrentField { [MethodImpl(MethodImplOptions.NoInlining)] get { return false; } } // End of Property IsCurrentField
		#endregion Public Properties
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditContent GetCopyOfSelectedContent() { return null; } // End of Method GetCopyOfSelectedContent(0x)

		/// <summary>
		/// The method name is spelled GetCopyOfConent. Callers bind to that exact spelling, so
		/// renaming it breaks them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditContent GetCopyOfConent(
			int a_iStartIndex,
			int a_iLength
		) { return null; } // End of Method GetCopyOfConent(2x)
		#endregion Public Methods

		#region Protected Methods
		/// <summary>
		/// Returns false, and no parameters are written to the new XML node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool CommandToXmlNodeSaveParametersHelper(
			XmlDocument a_ParentDocument,
			XmlNode a_FutureParentXmlNode,
			XmlNode a_NewXmlNode,
			Hashtable a_htSkipValueNameList
		) { return false; } // End of CommandToXmlNodeSaveParametersHelper()

		/// <summary>
		/// The field attributes (name, share, tab, value) and position are read by the base classes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override bool ProcessXmlAttribute(
			ReportEngine a_ReportEngine,
			BaseCommand a_FutureParentCommand,
			XmlAttribute a_XmlAttribute
		) { return base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute); } // End of Method ProcessXmlAttribute()
		#endregion Protected Methods
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Overrides of BaseFieldCommand Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override FieldDataValue CreateFieldDataValue() { return new EditFieldDataValue(); } // End of Method CreateFieldDataValue()
		#endregion Overrides of BaseFieldCommand Methods
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseFieldCommand GetFocusedLine() { return null; } // End of Method GetFocusedLine()

		/// <summary>
		/// The font getters return null keys, and the colour getters return Color.Empty, whose
		/// alpha is 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FontCacheKey GetCurrentFont() { return null; } // End of Method GetCurrentFont()

		// multiple methods ripped from TextCommand that were in the Font Area
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FontCacheKey GetCurrentSelectionFont() { return null; } // End of Method GetCurrentSelectionFont()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FontStyle GetCurrentSelectionFontStyle() { return FontStyle.Regular; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectionFont(String a_strFace, Double a_dPointSize, FontStyle a_FontStyle) { }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FontCacheKey GetSelectionEngineFontKey() { return null; } // End of Method GetSelectionEngineFontKey()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCurrentFont(Font a_Font) { } // End of Method SetCurrentFont()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetCurrentSelectionFont(Font a_Font) { } // End of Method SetCurrentSelectionFont()

		/// <summary>
		/// Color.Empty is not the same as Color.Black or Color.Transparent when compared with ==,
		/// so test with IsEmpty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetCurrentForeColor() { return Color.Empty; } // End of Method GetCurrentForeColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetCurrentSelectionForeColor() { return Color.Empty; } // End of Method GetCurrentSelectionForeColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetCurrentBackColor() { return Color.Empty; } // End of Method GetCurrentBackColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetCurrentSelectionBackColor() { return Color.Empty; } // End of Method GetCurrentSelectionBackColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetForeColor(Color a_Color) { } // End of Method SetForeColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectionColor(Color a_Color) { } // End of Method SetSelectionColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBackColor(Color a_Color) { } // End of Method SetBackColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectionBackColor(Color a_Color) { } // End of Method SetSelectionBackColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddSelectedFontStyle(FontStyle a_FontStyle) { } // End of Method AddSelectedFontStyle()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveSelectedFontStyle(FontStyle a_FontStyle) { } // End of Method RemoveSelectedFontStyle()
		#endregion Public Methods

		#region Overrides of BaseFieldCommand Methods
		/// <summary>
		/// Returns 0.0, which cannot be told apart from a real zero value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override double GetFieldValue() { return base.GetFieldValue(); } // End of Method GetFieldValue()

		/// <summary>
		/// The field's number; a_dDefaultIfNull when the field holds no value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetFieldValueAsDouble(Double a_dDefaultIfNull) { return string.IsNullOrEmpty(GetFieldDataValueAsString(false)) ? a_dDefaultIfNull : GetFieldValue(); } // End of Method GetFieldValueAsDouble(1x)

		/// <summary>
		/// Sets the field to the number (written with the invariant culture); true when it changed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool SetFieldValueFromDouble(
			EngineNavigation a_Navigation,
			double a_dValue
		) { return SetFieldDataValueFromString(a_Navigation, a_dValue.ToString(System.Globalization.CultureInfo.InvariantCulture)); } // End of Method SetFieldValueFromDouble(2x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Undo(UndoItem a_UndoItem) { base.Undo(a_UndoItem); } // End of Method Undo()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void SetComboText(string a_strText) { base.SetComboText(a_strText); } // End of Method SetComboText()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDefaultDataField() { return false; } // End of Method IsDefaultDataField()
		#endregion Overrides of BaseFieldCommand Methods
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Protected Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ExpandOuterBoundsAsNeeded(
			ref PageRectangle ar_PageCoordinate,
			PageCommand a_Page
		) { } // End of Method ExpandOuterBoundsAsNeeded()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsPageCoordinateInCommand(double a_dPageX, double a_dPageY, bool a_bSelectionBeginEndMode) { return false; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditFieldDataValue GetEditFieldDataValue(bool a_bForDataEntryChange) { return null; } // End of Method GetEditFieldDataValue()
		#endregion Protected Methods
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Public Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFromContentClipboardXml(XmlElement a_ContentsXml) { } // End of Method SetFromContentClipboardXml(1x)

		/// <summary>
		/// The flag chooses whether the pasted content replaces the current selection where that
		/// applies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetFromContentClipboardXml(
			XmlElement a_ContentsXml,
			bool a_bReplaceSelectionAsAppropriate
		) { } // End of Method SetFromContentClipboardXml(2x)


		[MethodImpl(MethodImplOptions.NoInlining)]
		public XmlElement GetContentClipboardXml(XmlDocument a_ParentDocument) { return null; } // End of Method GetContentClipboardXml(1x)

		/// <summary>
		/// This overload takes explicit content instead of the current selection. It returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public XmlElement GetContentClipboardXml(XmlDocument a_ParentDocument, EditContent a_Content) { return null; } // End of Method GetContentClipboardXml(2x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EditContent ClipboardXmlToEditContent(XmlElement a_ContentsXml) { return null; } // End of Method ClipboardXmlToEditContent()


		/// <summary>
		/// The ActionTypes value tags where the change came from, such as Typing, Paste, System or
		/// Formatting; IgnoreOverflowNotice suppresses the overflow notice.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetRtf(String a_strRtf, ActionTypes a_ActionType) { } // End of Method SetRtf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void CommitLiveContent() { base.CommitLiveContent(); } // End of Method CommitLiveContent(0x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void CommitLiveContent(bool a_bForceRefresh) { base.CommitLiveContent(a_bForceRefresh); } // End of Method CommitLiveContent(1x)

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetLiveText() { return base.GetLiveText(); } // End of Method GetLiveText()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string GetLiveRtf() { return base.GetLiveRtf(); } // End of Method GetLiveRtf()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String GetFieldDataValueAsString(Boolean a_bEmptyOrFalseIsNull) { return base.GetFieldDataValueAsString(a_bEmptyOrFalseIsNull); } // End of Method GetFieldDataValueAsString()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override String GetFieldDataValueAsRtf(Boolean a_bEmptyOrFalseIsNull) { return base.GetFieldDataValueAsRtf(a_bEmptyOrFalseIsNull); } // End of Method GetFieldDataValueAsRtf()
		
		/// <summary>
		/// GetInchPosFromCaretIndex and GetCaretIndexFromInchPos convert between a character index
		/// and an inch position on a line. Both return 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal double GetInchPosFromCaretIndex(ReportGraphics reportGraphics, int a_nIndex) { return 0; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int GetCaretIndexFromInchPos(ReportGraphics reportGraphics, int a_nLine, float a_fPos) { return 0; }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool IsCommandInRectangle(PageRectangle a_Rectangle) { return false; }// End of Method IsCommandInRectangle()

		/// <summary>
		/// This sets the content of THIS command to the content of the command
		/// From which we are supposed to copy from. this method overwrites our
		/// current content...
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyContentFrom(
			EngineNavigation a_Navigation,
			EditContent a_EditContentToCopyFrom
		) { } // End of Method CopyContentFrom(2x)

		/// <summary>
		/// This overload copies from another EditCommand instead of from a bare EditContent. Either
		/// way, the existing content is meant to be overwritten.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyContentFrom(
			EngineNavigation a_Navigation,
			EditCommand a_EditToCopyFrom
		) { } // End of Method CopyContentFrom(2x)

		#region Clipboard , Paste and Cut methods
		/// <summary>
		/// This is called internally via Ctrl+C and Ctrl+X, and therefore
		/// we will simply set the ClipBoard object to our selected content...
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopyCut() { } // End of Method CopyCut()
		/// <summary>
		/// Copy and Cut are overrides; Paste is not, and has overloads with and without a clipboard
		/// format.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Copy() { base.Copy(); } // End of Method Copy()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Cut() { base.Cut(); } // End of Method Cut()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Paste() { } // End of Method Paste(0x)

		/// <summary>
		/// The clipboard format names which DataFormats entry to read from.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Paste(DataFormats.Format a_ClipboardFormat) { } // End of Method Paste(1x)
		#endregion Clipboard , Paste and Cut methods

		/// <summary>
		/// Given the current Selection/Position of the cursor, gets the font face
		/// from the RichEdit Box
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSelectedFontFace() { return null; } // End of Method GetSelectedFontFace()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFontFace(String a_strFontFace) { } // End of Method SetSelectedFontFace()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetSelectedFontPointSize() { return 0.0; } // End of Method GetSelectedFontPointSize()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFontPointSize(double a_dFontPointSize) { } // End of Method SetSelectedFontPointSize()

		#region Font Style Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FontStyle GetSelectedFontStyle() { return FontStyle.Regular; } // End of Method GetSelectedFontStyle()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetSelectedFontStyleBold() { return false; } // End of Method GetSelectedFontStyleBold()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFontStyleBold(bool a_bOn) { } // End of Method SetSelectedFontStyleBold()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetSelectedFontStyleItalic() { return false; } // End of Method GetSelectedFontStyleItalic()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFontStyleItalic(bool a_bOn) { } // End of Method SetSelectedFontStyleItalic()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetSelectedFontStyleUnderline() { return false; } // End of Method GetSelectedFontStyleUnderline()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFontStyleUnderline(bool a_bOn) { } // End of Method SetSelectedFontStyleUnderline()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetSelectedFontStyleStrikeout() { return false; } // End of Method GetSelectedFontStyleStrikeout()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFontStyleStrikeout(bool a_bOn) { } // End of Method SetSelectedFontStyleStrikeout()

		/// <summary>
		/// The a_bFieldSelected flag marks whether the whole field is selected, not just a range of
		/// text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFontStyle(
			FontStyle a_FontStyle,
			bool a_bFieldSelected
		) { } // End of Method SetSelectedFontStyle()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFontStyle(FontStyle a_FontStyle) { } // End of Method SetSelectedFontStyle()
		#endregion Font Style Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FontCacheKey GetSelectedFontKey() { return null; } // End of Method GetSelectedFontKey()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedFont(Font a_Font) { } // End of Method SetSelectedFont()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetSelectedTextColor() { return Color.Empty; } // End of Method GetSelectedTextColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedTextColor(Color a_Color) { } // End of Method SetSelectedTextColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Color GetSelectedBackgroundColor() { return Color.Empty; } // End of Method GetSelectedBackgroundColor()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetSelectedBackgroundColor(Color a_Color) { } // End of Method SetSelectedBackgroundColor()
		#endregion Public Methods
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Keyboard Navigation Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnCtrlLeftArrow(Control a_Control) { if (ParentReportEngine != null) ParentReportEngine.CtrlLeftArrow(a_Control, this); } // End of Method OnCtrlLeftArrow()

		/// <summary>
		/// Each arrow handler receives the hosting Control and hands the key, with this field, to
		/// the engine's handler of that key.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnCtrlRightArrow(Control a_Control) { if (ParentReportEngine != null) ParentReportEngine.CtrlRightArrow(a_Control, this); } // End of Method OnCtrlRightArrow()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnRightArrow(Control a_Control) { if (ParentReportEngine != null) ParentReportEngine.RightArrow(a_Control, this); } // End of Method OnRightArrow()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnLeftArrow(Control a_Control) { if (ParentReportEngine != null) ParentReportEngine.LeftArrow(a_Control, this); } // End of Method OnLeftArrow()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnUpArrow(Control a_Control) { if (ParentReportEngine != null) ParentReportEngine.UpArrow(a_Control, this); } // End of Method OnUpArrow()

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnDownArrow(Control a_Control) { if (ParentReportEngine != null) ParentReportEngine.DownArrow(a_Control, this); } // End of Method OnDownArrow()
		#endregion Keyboard Navigation Methods
		////////////////////////////////////////////////////////////////////////////////////////////
		#region Nested Types
		internal class FontAttributes {
			/// <summary>
			/// Every member is nullable or a reference, so null means "do not adopt this
			/// attribute", which keeps it apart from a real value such as a size of 0.
			/// </summary>
			public Color? FontColor;
			public string FontFace;
			public double? FontSize;
			public FontStyle? FontStyle;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public FontAttributes() { }
		} // End of Class FontAttributes
		#endregion Nested Types
		////////////////////////////////////////////////////////////////////////////////////////////
	}
}
