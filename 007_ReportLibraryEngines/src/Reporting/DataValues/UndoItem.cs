using System;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.DataValues
{
	/// <summary>
	///    A single item on the undo stack, holding the data of one command.
	/// </summary>
	public class UndoItem
	{
		/// <summary>
		///    Id of the command that this UndoItem is for.
		/// </summary>
		private Guid			m_gCommandID;

		/// <summary>Data held in here for the FieldData Instances we are handling.</summary>
		private FieldData		m_FieldDataInstance;

		/// <summary>Data held in here for the QuickNote Instances we are handling.</summary>
		private QuickNoteData	m_QuickNoteData = null;

		/// <summary>
		///    Stores the information about the 
		///    manual overrides of this FieldData instance.
		///    It will be null if there are no manual overrides.
		/// </summary>
		private FieldOverrides	m_ManualOverrides = null;

		/// <summary>Data held in here for the EditInner Instances we are handling.</summary>
		private EditInnerUndoStack	m_EditInnerUndoStack;

		/// <summary>The text the field showed before the change this item undoes.</summary>
		public string PreviousTextValue { get; set; }

		/// <summary>Empty Constructor (used for de-serialization)</summary>
		public UndoItem()
		{
		}

		/// <summary>
		///    UndoItem Constructor for handling an EditInnerUndoStack.
		/// </summary>
		/// <param name="a_gCommandID">Id of the command that this UndoItem is for.</param>
		/// <param name="a_EditInnerUndoStack">EditInnerUndoStack that this UndoItem is being created for.</param>
		public UndoItem(Guid a_gCommandID, EditInnerUndoStack a_EditInnerUndoStack)
		{
			// Each constructor fills exactly one payload. The other payload fields stay null, so
			// right after construction at most one of FieldDataInstance, QuickNoteData and
			// EditInnerUndoStack is non-null.
			m_gCommandID = a_gCommandID;

			// Save our undo item
			m_EditInnerUndoStack = a_EditInnerUndoStack;
		}

		/// <summary>
		///    UndoItem Constructor for handling a FieldData Instance.
		/// </summary>
		/// <param name="a_gCommandID">Id of the command that this UndoItem is for.</param>
		/// <param name="a_FieldDataInstance">FieldData Instance that this UndoItem is being created for.</param>
		public UndoItem(Guid a_gCommandID, FieldData a_FieldDataInstance)
		{
			m_gCommandID = a_gCommandID;

			// Save our undo item
			m_FieldDataInstance = a_FieldDataInstance;
		}
		/// <summary>
		///    UndoItem Constructor for handling a QuickNote Instance.
		/// </summary>
		/// <param name="a_gPageCommandID">Id of the command that this UndoItem is for.</param>
		/// <param name="a_QuickNoteData">QuickNote Instance that this UndoItem is being created for.</param>
		public UndoItem(Guid a_gPageCommandID, QuickNoteData a_QuickNoteData)
		{
			// The page command id is stored as CommandID, and no separate page id is kept.
			m_gCommandID = a_gPageCommandID;
			
			// Save our undo item
			m_QuickNoteData = a_QuickNoteData;
		}

		/// <summary>
		///    Gets the information about the manual overrides.
		/// </summary>
		public FieldOverrides ManualOverrides
		{
			get{ /* no asserts; no security-sensitive code */ return m_ManualOverrides; }
		}
		/// <summary>
		///    property for grabbing the QuickNoteData out of m_QuickNoteData.
		/// </summary>
		public QuickNoteData QuickNoteData
		{
			get{ /* no asserts; no security-sensitive code */ return m_QuickNoteData; }
			// The setters store values without checks, so a later set can give an item more than
			// one payload or clear one to null.
			set{ /* no asserts; no security-sensitive code */ m_QuickNoteData=value;   }
		}
		/// <summary>
		///    Get/Set the ID of the command that this UndoItem is for.
		/// </summary>
		public Guid CommandID
		{
			// The parameterless constructor leaves this as Guid.Empty until it is set.
			get{ /* no asserts; no security-sensitive code */ return m_gCommandID; }
			set{ /* no asserts; no security-sensitive code */ m_gCommandID=value;  }
		}
		/// <summary>
		///    Get/Set the FieldData instance we are handling.
		/// </summary>
		public FieldData FieldDataInstance
		{
			get{ /* no asserts; no security-sensitive code */ return m_FieldDataInstance; }
			set{ /* no asserts; no security-sensitive code */ m_FieldDataInstance=value;  }
		}
		/// <summary>
		///    Get/Set the EditInnerUndoStack instance we are handling
		/// </summary>
		public EditInnerUndoStack EditInnerUndoStack
		{
			get{ /* no asserts; no security-sensitive code */ return m_EditInnerUndoStack; }
			set{ /* no asserts; no security-sensitive code */ m_EditInnerUndoStack=value;  }
		}
	}
}
