/*
 * Records text edits as EditInnerUndo entries in one list with a cursor, m_nUndoIndex, which
 * ExtractUndoItem moves back and ExtracRedoItem moves forward; RedoStack is only appended to, by
 * PushRedoItem. Only ResetStack creates the lists, so it must be called before Length, pushing,
 * extracting or AddChange. AddChange either records a plain entry or folds the length and text of
 * the entry at the cursor into a new one. It records nothing while InUndoProcess is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public class EditInnerUndoStack
    {
        #region Member Variables

        private List<EditInnerUndo> m_UndoStack;
        private List<EditInnerUndo> m_RedoStack;
        private bool m_bInUndoProcess;
        private ReportEngine m_Engine;
        /// <summary>
        /// Index of the entry the next undo returns; -1 means there is nothing to undo.
        /// </summary>
        private int m_nUndoIndex;
       
        private string m_FieldName;
      
        #endregion
        #region Constructors

        public EditInnerUndoStack() {}

        public string FieldName 
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }

        /// <summary>
        /// Copies only FieldName; the lists stay null until ResetStack.
        /// </summary>
        public EditInnerUndoStack( EditInnerUndoStack a_EditInnerUndoStack)
        {
             m_FieldName = a_EditInnerUndoStack.FieldName;
        }
        #endregion

        #region Properties
        
        public List<EditInnerUndo> UndoStack
        {
            get { return m_UndoStack; }
            set { m_UndoStack = value; }
        }

        public List<EditInnerUndo> RedoStack
        {
            get { return m_RedoStack; }
            set { m_RedoStack = value; }
        }

        public bool InUndoProcess
        {
            get { return m_bInUndoProcess; }
            set { m_bInUndoProcess = value; }
        }

        public ReportEngine Engine
        {
            get { return m_Engine; }
            set { m_Engine = value; }
        }

        public int Length 
        { 
            get 
            { 
                return m_UndoStack.Count;
            } 
        }
        #endregion

        /// <summary>
        /// Returns the entry at the cursor, then moves the cursor back one. Example: with three
        /// entries and the cursor at 2, it returns entry 2 and leaves the cursor at 1. Entries are
        /// not removed, so redo can walk forward over them again.
        /// </summary>
        public EditInnerUndo ExtractUndoItem()
        {
            if (m_nUndoIndex < 0) return null;

            return m_UndoStack[m_nUndoIndex--];
        }

        /// <summary>
        /// Moves the cursor forward, then returns that entry; returns null once the cursor is on
        /// the last entry.
        /// </summary>
        public EditInnerUndo ExtracRedoItem()
        {
            if (m_nUndoIndex + 1 >= m_UndoStack.Count) return null;

            return m_UndoStack[++m_nUndoIndex];
        }

        public void ResetStack(ReportEngine a_Engine)
        {
            m_UndoStack = new List<EditInnerUndo>();
            m_RedoStack = new List<EditInnerUndo>();
            m_bInUndoProcess = false;
            Engine = a_Engine;
            m_nUndoIndex = -1;
        }

        /// <summary>
        /// Appends at the end and moves the cursor there. Entries beyond a cursor moved back by
        /// undo stay in the list, ahead of the new one.
        /// </summary>
        public void PushUndoItem(EditInnerUndo a_Item)
        {
            m_UndoStack.Add(a_Item);
            m_nUndoIndex = m_UndoStack.Count - 1 ;
        }

        /// <summary>
        /// The cursor is reset to the last entry of the undo list, not the redo list.
        /// </summary>
        public void PushRedoItem(EditInnerUndo a_Item)
        {
            m_RedoStack.Add(a_Item);
            m_nUndoIndex = m_UndoStack.Count - 1;
        }

        public bool AddChange(EditInnerUndo.ActionTypes a_ActionType, int a_iSelectionStart, int a_iSelectionLength, int a_iCaretIndex, int a_iNewContentLength, EditContent a_ReplacedContent, bool a_bForceAsNewItem)
        {
            if (InUndoProcess) return false;

            // The first change after a reset, or a forced one, always gets its own entry.
            if (m_nUndoIndex < 0 || a_bForceAsNewItem == true)
            {
                EditInnerUndo l_EditInnerUndo = new EditInnerUndo();
                l_EditInnerUndo.ActionType = a_ActionType;
                l_EditInnerUndo.ReplacedContent = a_ReplacedContent;
                l_EditInnerUndo.SelectionStart = a_iSelectionStart;
                l_EditInnerUndo.SelectionLength = a_iSelectionLength;
                l_EditInnerUndo.CaretIndex = a_iCaretIndex;
                l_EditInnerUndo.NewContentLength = a_iNewContentLength;
                PushUndoItem(l_EditInnerUndo);
            }
            else
            {
                // From here on, a_ReplacedContent must not be null.
                if (!String.IsNullOrWhiteSpace(a_ReplacedContent.ReplaceText))
                {
                    // When replaced text is present, a new entry is pushed if the entry at the
                    // cursor inserted exactly one character and its caret is one past the new
                    // caret. Example: the cursor entry has CaretIndex 6 and NewContentLength 1,
                    // and the new caret is 5.
                    if (m_UndoStack.Count == 0 || (m_UndoStack[m_nUndoIndex].NewContentLength == 1 &&
                            m_UndoStack[m_nUndoIndex].CaretIndex == a_iCaretIndex + 1))
                    {

                        // make an undo element... though...
                        EditInnerUndo l_EditInnerUndo = new EditInnerUndo();
                        l_EditInnerUndo.ActionType = a_ActionType;
                        l_EditInnerUndo.ReplacedContent = a_ReplacedContent;
                        l_EditInnerUndo.SelectionStart = a_iSelectionStart;
                        l_EditInnerUndo.SelectionLength = a_iSelectionLength;
                        l_EditInnerUndo.CaretIndex = a_iCaretIndex;
                        l_EditInnerUndo.NewContentLength = a_iNewContentLength;
                        PushUndoItem(l_EditInnerUndo);
                        return true;
                    }
                }
                // For the same action type with blank replaced text, the new entry joins the
                // earlier replaced text to this one (trimmed), keeps the earlier content and adds
                // the lengths, for example 3 + 1 = 4. The earlier entry stays in the list, and the
                // merged one is pushed after it.
                if (m_UndoStack.Count != 0 && m_UndoStack[m_nUndoIndex].ActionType == a_ActionType && String.IsNullOrWhiteSpace(a_ReplacedContent.ReplaceText))
                {
                    // Okay, the same actions, let's get serious.. we can apply it...
                    a_ReplacedContent = new EditContent((m_UndoStack[m_nUndoIndex].ReplacedContent.ReplaceText + a_ReplacedContent.ReplaceText).Trim(),
                                                            m_UndoStack[m_nUndoIndex].ReplacedContent.Content);
                    int iNewLength = m_UndoStack[m_nUndoIndex].NewContentLength + a_iNewContentLength;
                    EditInnerUndo l_EditInnerUndo = new EditInnerUndo();
                    l_EditInnerUndo.ActionType = a_ActionType;
                    l_EditInnerUndo.ReplacedContent = a_ReplacedContent;
                    l_EditInnerUndo.SelectionStart = a_iSelectionStart;
                    l_EditInnerUndo.SelectionLength = a_iSelectionLength;
                    l_EditInnerUndo.CaretIndex = a_iCaretIndex;
                    l_EditInnerUndo.NewContentLength = iNewLength;
                    PushUndoItem(l_EditInnerUndo);
                }
                else
                {
                    // if the type is entirely different, add to the undo stack
                    EditInnerUndo l_EditInnerUndo = new EditInnerUndo();
                    l_EditInnerUndo.ActionType = a_ActionType;
                    l_EditInnerUndo.ReplacedContent = a_ReplacedContent;
                    l_EditInnerUndo.SelectionStart = a_iSelectionStart;
                    l_EditInnerUndo.SelectionLength = a_iSelectionLength;
                    l_EditInnerUndo.CaretIndex = a_iCaretIndex;
                    l_EditInnerUndo.NewContentLength = a_iNewContentLength;

                    PushUndoItem(l_EditInnerUndo);
                }
            }
            // True means the change was recorded; only the InUndoProcess check returns false.
            return true;
        }
    }
}
