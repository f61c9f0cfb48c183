/*
 * Gives the report engine text access to field commands by ID or by name, keeps track of the
 * current field, stores variables by form, records edits as undo and redo steps, and loads a
 * report's XML data. Field reads and writes go through FindFieldByID, GetFields and SetFieldValue,
 * and the GetFieldDataValueAsString(false) form is used for every text read. The current field is
 * held only as the ID in m_gCurrentFieldID. The step-to-next and step-to-previous methods find a
 * neighbour with FindFieldBeside and then make it current through SetCurrentFieldCommand. The undo
 * methods share m_UndoGroups, m_RedoGroups, m_CurrentUndoGroup and m_bInUndo, so BeginUndoGroup,
 * AddUndoItem, EndUndoGroup and Undo/Redo must be seen as one state machine.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines.Reporting.DataValues;
using ReportLibrary.Engines.Rendering;

namespace ReportLibrary.Engines.Reporting
{
    public partial class ReportEngine : IDisposable
    {
        #region Methods - Field Text -

			/// <summary>
			/// The text methods come in pairs: an ID reaches at most one field, while a name may
			/// reach several. That is why the name-based writers loop over every match, while the
			/// name-based readers take only the first match or return one entry per match.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public string GetFieldText(Guid a_gFieldID)
            {
                // Null when no field has this ID.
                BaseFieldCommand field = FindFieldByID(a_gFieldID);
                // Every text read in this file uses GetFieldDataValueAsString with false,
                // including the reads that AppendFieldText and InsertFieldText edit. Reads and
                // edits therefore work on the same string form of the value.
                return field == null ? null : field.GetFieldDataValueAsString(false);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public string GetFieldText(string a_strFormFieldName)
            {
                // Only the first field GetFields returns for the name is read. If the name matches
                // several fields, the rest are ignored, and GetFields' order decides which one
                // wins. With no match, the result is null.
                BaseFieldCommand field = GetFields(new string[] { a_strFormFieldName }, false).FirstOrDefault();
                return field == null ? null : field.GetFieldDataValueAsString(false);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetFieldText(Guid a_gFieldID, string a_strText)
            {
                // The lookup result is passed straight on, so an unknown ID reaches SetFieldValue
                // as null. Unlike AppendFieldText and InsertFieldText, this method has no null
                // test of its own.
                SetFieldValue(FindFieldByID(a_gFieldID), a_strText);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetFieldText(string a_strFormFieldName, string a_strText)
            {
                // Goes through the array form of SetFieldTexts, so every field matching the name
                // gets the text. GetFieldText(string) reads only the first match.
                SetFieldTexts(new string[] { a_strFormFieldName }, a_strText);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AppendFieldText(Guid a_gFieldID, string a_strText)
            {
                // The append reads the field's current string form, adds the text and writes the
                // whole result back. For example, "AB" plus "C" is written as "ABC".
                BaseFieldCommand field = FindFieldByID(a_gFieldID);
                // An unknown ID leaves everything unchanged and raises no error.
                if (field != null)
                    SetFieldValue(field, field.GetFieldDataValueAsString(false) + a_strText);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void AppendFieldText(string a_strFieldName, string a_strText)
            {
                // Each matching field gets the text added to its own value. For example, two
                // fields holding "1" and "2", appended with "x", become "1x" and "2x".
                foreach (BaseFieldCommand field in GetFields(new string[] { a_strFieldName }, false))
                    SetFieldValue(field, field.GetFieldDataValueAsString(false) + a_strText);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void InsertFieldText(Guid a_gFieldID, string a_strText, int a_nIndex)
            {
                // The text goes in at a character position in the current value through
                // String.Insert. For example, "ABCD" with "xy" at index 2 becomes "ABxyCD", and
                // index 4 (the length) appends.
                BaseFieldCommand field = FindFieldByID(a_gFieldID);
                // With a known field, a negative index or one beyond the value's length makes
                // String.Insert throw ArgumentOutOfRangeException before anything is written. For
                // example, index 5 on "ABCD" throws.
                if (field != null)
                    SetFieldValue(field, field.GetFieldDataValueAsString(false).Insert(a_nIndex, a_strText));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void InsertFieldText(string a_strFieldName, string a_strText, int a_nIndex)
            {
                // The same index is applied to each matched field's own value. If a later field's
                // value is too short for the index, String.Insert throws there, and fields handled
                // before it in the loop have already been written.
                foreach (BaseFieldCommand field in GetFields(new string[] { a_strFieldName }, false))
                    SetFieldValue(field, field.GetFieldDataValueAsString(false).Insert(a_nIndex, a_strText));
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public string[] GetFieldTexts(string a_strCommaSeparatedOrWildCardFieldNames)
            {
                // The single-string overload of GetFields decides which fields match. The array
                // has one entry per matched field in the order GetFields returns them, so its
                // length is the match count, not the number of names given.
                return GetFields(a_strCommaSeparatedOrWildCardFieldNames).Select(f => f.GetFieldDataValueAsString(false)).ToArray();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public string[] GetFieldTexts(string[] a_strFieldNames)
            {
                // A name that matches no field adds nothing, and a name matching several fields
                // adds several entries. Positions in the result therefore do not line up with
                // positions in a_strFieldNames.
                return GetFields(a_strFieldNames, false).Select(f => f.GetFieldDataValueAsString(false)).ToArray();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public string[] GetFieldTexts(Guid[] a_gFieldIDs)
            {
                // Unlike the name overloads, this gives exactly one entry per ID, in the order
                // given, with null for an ID that has no field. result[i] always belongs to
                // a_gFieldIDs[i], and a null array makes Select throw ArgumentNullException.
                return a_gFieldIDs.Select(g => GetFieldText(g)).ToArray();
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Hashtable GetFieldsTextByLegacyNumberRange(FormCommand a_Form, int a_iBeginLegacyFieldNumber, int a_iEndLegacyFieldNumber)
            {
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetFieldTexts(string a_strCommaSeparatedOrWildCardFieldNames, string a_strText)
            {
                // Every field chosen by the single-string GetFields overload receives the same
                // text through SetFieldValue.
                foreach (BaseFieldCommand field in GetFields(a_strCommaSeparatedOrWildCardFieldNames))
                    SetFieldValue(field, a_strText);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetFieldTexts(string[] a_strFieldNames, string a_strText)
            {
                // Each field matching any of the names is set to the same text. A field matched by
                // two names is set once for each time GetFields returns it.
                foreach (BaseFieldCommand field in GetFields(a_strFieldNames, false))
                    SetFieldValue(field, a_strText);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetFieldTexts(Guid[] a_gFieldIDs, string a_strText)
            {
                // One SetFieldValue call is made per ID, in order. An unknown ID passes null, and
                // an ID listed twice is written twice.
                foreach (Guid g in a_gFieldIDs)
                    SetFieldValue(FindFieldByID(g), a_strText);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetFieldsTextByLegacyNumberRange(FormCommand a_Form, int a_iBeginLegacyFieldNumber, int a_iEndLegacyFieldNumber, string a_strText)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public int GetFieldPageNumberByCommandID(Guid a_gCommandID)
            {
                return 0;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Hashtable GetFieldPageNumberByFieldNames(string[] a_strFieldNames)
            {
                return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Hashtable GetFieldPageNumberByCommandIds(Guid[] a_gCommandIDs)
            {
                return null;
            }
        #endregion
        #region Methods - Selection Point & Current Field/Calc/Command -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PageCommand GetCurrentPage()
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public double GetCurrentPageHeight()
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public double GetCurrentPageWidth()
            {
                return 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FormCommand GetCurrentForm()
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public string GetCurrentFormName()
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public Guid GetCurrentFormID()
            {
                return (Guid.Empty);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void ShowFieldAttributeDialog(BaseFieldCommand a_Field, ReportEngineControl a_ReportControl)
            {
                return;
            }
            

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseCommand GetCommand(Guid a_gCommandID)
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCurrentCommand(EngineNavigation a_Navigation, BaseCommand a_Command)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void ResetAllChangedCommandFlags(bool a_bResetCommands, System.Collections.Generic.List<BaseCommand> a_OptionalFieldParentFilterList)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseCommand GetStartCommand(EngineNavigation a_Navigation,
                                               bool a_bResetBaseEngineValues)
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseCommand GetNextCommand(EngineNavigation a_Navigation)
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseCommand GetNextCommand(ReportEngineState a_EngineState,
                                              EngineNavigation a_Navigation)
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindPreviousFieldCommandFromCommand(EngineNavigation a_Navigation)
            {
                return (null);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindPreviousFieldCommand()
            {
                // Step -1 asks FindFieldBeside for the field before the current one. The answer at
                // the first field, and how order is defined, rest on FindFieldBeside.
                return FindFieldBeside(-1);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindPreviousFieldCommand(EngineNavigation a_Navigation)
            {
                // Gives the same field as the parameterless overload, because both end in
                // FindFieldBeside(-1).
                return FindFieldBeside(-1);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindNextFieldCommandFromCommand(EngineNavigation a_Navigation)
            {
                return (null);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindNextFieldCommandFromCommand(EngineNavigation a_Navigation, bool a_IncludeHidden)
            {
                return (null);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindNextFieldCommand()
            {
                // Step +1 asks FindFieldBeside for the field after the current one.
                // SetNextFieldCommand uses the same call before moving the current field.
                return FindFieldBeside(1);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindNextFieldCommand(EngineNavigation a_Navigation)
            {
                // Gives the same field as the parameterless overload, because both end in
                // FindFieldBeside(1).
                return FindFieldBeside(1);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindStartingFieldCommand(EngineNavigation a_Navigation)
            {
                return (null);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindEndingFieldCommand( EngineNavigation a_Navigation )
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void ResetCurrentCommands()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private bool SetCurrentCommands(EngineNavigation a_Navigation, BaseCommand a_Command)
            {
                return (false);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool FieldExists(Guid a_gFieldID)
            {
                // True exactly when the ID lookup finds a field. This matches the null test
                // GetFieldText(Guid) relies on.
                return FindFieldByID(a_gFieldID) != null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool FieldExists(string a_strFormFieldName)
            {
                // True when GetFields finds at least one field for the name, even if several
                // fields share it.
                return GetFields(new string[] { a_strFormFieldName }, false).Count > 0;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCurrentFieldCommand(EngineNavigation a_Navigation, Guid a_gFieldID)
            {
                // An unknown ID gives null here, and null clears the current field in the full
                // overload.
                SetCurrentFieldCommand(a_Navigation, FindFieldByID(a_gFieldID));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCurrentFieldCommand(EngineNavigation a_Navigation, string a_strFormFieldName)
            {
                // Only the first field matching the name becomes current. If no field matches,
                // null is passed and the current field is cleared.
                SetCurrentFieldCommand(a_Navigation, GetFields(new string[] { a_strFormFieldName }, false).FirstOrDefault());
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCurrentFieldCommand(EngineNavigation a_Navigation, BaseFieldCommand a_FieldCommand)
            {
                // The focus-change result goes into this local and is dropped. Callers that need
                // to know whether the page changed use the overloads with the ref flag.
                bool bPageOrPopupFocusChanged = false;
                // Passes the defaults used by the shorter overloads: send the notice, do not set
                // for all state stacks, and scroll to the field.
                SetCurrentFieldCommand(a_Navigation, a_FieldCommand, true, false, ref bPageOrPopupFocusChanged, true);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCurrentFieldCommand(EngineNavigation a_Navigation, BaseFieldCommand a_FieldCommand, ref bool ar_bPageOrPopupFocusChanged)
            {
                // Same defaults as the overload above, but the caller receives the page-focus
                // result through its own flag.
                SetCurrentFieldCommand(a_Navigation, a_FieldCommand, true, false, ref ar_bPageOrPopupFocusChanged, true);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCurrentFieldCommand(EngineNavigation a_Navigation, BaseFieldCommand a_FieldCommand, bool a_bSendSetAsCurrentFieldCommandNotice, ref bool ar_bPageOrPopupFocusChanged)
            {
                // The caller chooses whether the notice is sent; all state stacks stays false and
                // scrolling stays true.
                SetCurrentFieldCommand(a_Navigation, a_FieldCommand, a_bSendSetAsCurrentFieldCommandNotice, false, ref ar_bPageOrPopupFocusChanged, true);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCurrentFieldCommand(EngineNavigation a_Navigation, BaseFieldCommand a_FieldCommand, bool a_bSendSetAsCurrentFieldCommandNotice, bool a_bSetForAllStateStacks, ref bool ar_bPageOrPopupFocusChanged)
            {
                // Only the scroll choice is filled in here, as true. All overloads end in the
                // six-argument version below.
                SetCurrentFieldCommand(a_Navigation, a_FieldCommand, a_bSendSetAsCurrentFieldCommandNotice, a_bSetForAllStateStacks, ref ar_bPageOrPopupFocusChanged, true);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetCurrentFieldCommand(EngineNavigation a_Navigation, BaseFieldCommand a_FieldCommand, bool a_bSendSetAsCurrentFieldCommandNotice, bool a_bSetForAllStateStacks, ref bool ar_bPageOrPopupFocusChanged,bool a_bScrollToField)
            {
                // A null field clears the current field. The flag reports whether the field is on
                // another page than the one that had the focus.
                BaseFieldCommand previous = m_gCurrentFieldID == Guid.Empty ? null : FindFieldByID(m_gCurrentFieldID);
                // The previous field is looked up again by the stored ID, so one no longer found
                // counts as no previous field. For example, previous on page P1 and new on P1
                // gives false; new on P2 gives true; no previous field gives true; a null new
                // field gives false.
                ar_bPageOrPopupFocusChanged = a_FieldCommand != null && (previous == null || previous.ParentPage != a_FieldCommand.ParentPage);
                // Only the ID is stored, so later code must find the field again through
                // FindFieldByID, as the lookup above does. Guid.Empty marks that no field is
                // current.
                m_gCurrentFieldID = a_FieldCommand == null ? Guid.Empty : a_FieldCommand.CommandID;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand SetPreviousFieldCommand(EngineNavigation a_Navigation)
            {
                // Looks up the field before the current one first and moves only if one is found.
                BaseFieldCommand field = FindFieldBeside(-1);
                if (field != null)
                    SetCurrentFieldCommand(a_Navigation, field);
                // When FindFieldBeside returns null, the current field is left where it was and
                // null is returned. A caller at the start therefore sees null and no change.
                return field;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand FindNearestFieldCommand(BaseGraphicCommand a_GraphicCommand)
            {
                return (null);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseCommand Find(string a_strContentToFind, bool a_bIgnoreCase, bool a_bFieldContentOnly)
            {
                return (null);
            }
            // Next field command...
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand SetNextFieldCommand(EngineNavigation a_Navigation)
            {
                // Same pattern as SetPreviousFieldCommand with step +1. Null leaves the current
                // field unchanged, and a found field becomes current before it is returned.
                BaseFieldCommand field = FindFieldBeside(1);
                if (field != null)
                    SetCurrentFieldCommand(a_Navigation, field);
                return field;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand SetNextFieldCommand(EngineNavigation a_Navigation, bool a_IncludeHidden)
            {
                return (null);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public BaseFieldCommand SetNextFieldCommandPasteHelper(EngineNavigation a_Navigation, bool a_IncludeHidden)
            {
                return (null);
            }
        #endregion

        #region Methods - Functions & Calcs -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ExecuteSeperateCommandTree(EngineNavigation a_Navigation, BaseCommand a_RootCommand, bool a_bIgnoreSubForceStop)
            {
                return (false);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ExecuteCalc(EngineNavigation a_Navigation, string a_strCalcLabel, bool a_bIgnoreSubForceStop)
            {
                return (false);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetSelectionPoint(SelectionPoint a_SelectionPoint)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ExecuteFunction(EngineNavigation a_Navigation, string a_strFunctionName, ArrayList a_Parameters)
            {
                return (false);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public object ExecuteFunctionWithReturn(EngineNavigation a_Navigation, string a_strFunctionName, ArrayList a_Parameters)
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FunctionCommand GetFunction(string a_strFunction)
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool SetFunction(FunctionCommand a_Function)
            {
                return (false);
            }
        #endregion

        #region Methods - Variables (Also Includes TrackSum[s]) -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasSketchPage()
            {
                return (false);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public InitVariableCommand GetVariable(BaseCommand a_CallingCommand, string a_strVariable)
            {
                // A plain lookup with both options off. The scope search is the same as in the
                // full overload.
                return GetVariable(a_CallingCommand, a_strVariable, false, false);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public InitVariableCommand GetVariable(BaseCommand a_CallingCommand, string a_strVariable, bool a_bIfFieldEmptyOrFalseIsNull, bool a_bGetFormattedText)
            {
                // A variable of the calling command's form is found first, then one of the whole report.
                Dictionary<string, InitVariableCommand> scope;
                InitVariableCommand variable;
                // VariableScopeOf gives the key of the scope the calling command belongs to. The
                // report-wide scope is kept under the empty key, the same key SetVariable uses for
                // a variable without a form.
                string strForm = VariableScopeOf(a_CallingCommand);
                // A form-scoped variable is tried before the report-wide one, so it hides a report
                // variable of the same name. For example, a command on form "F1" asking for "X"
                // gets m_dcVariables["F1"]["X"] if present, and only otherwise
                // m_dcVariables[""]["X"].
                if (m_dcVariables.TryGetValue(strForm, out scope) && scope.TryGetValue(a_strVariable, out variable))
                    return variable;
                // The second lookup is skipped when the scope key is already the empty one,
                // because it would repeat the first lookup.
                if (strForm.Length > 0 && m_dcVariables.TryGetValue("", out scope) && scope.TryGetValue(a_strVariable, out variable))
                    return variable;
                return null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool SetVariable(EngineNavigation a_Navigation, InitVariableCommand a_Variable)
            {
                // The variable is kept under its form (the report when it has none); one of the same name
                // there is replaced.
                if (a_Variable == null || string.IsNullOrEmpty(a_Variable.VariableName))
                    return false;
                // Uses the same VariableScopeOf as GetVariable, applied to the variable itself. A
                // variable stored here is found by commands whose scope key is the same, and by
                // any command if its key is the report-wide one.
                string strForm = VariableScopeOf(a_Variable);
                Dictionary<string, InitVariableCommand> scope;
                // A scope dictionary is created the first time a key is used. Scopes made here use
                // the default string comparer, so variable names in them match case-sensitively.
                if (!m_dcVariables.TryGetValue(strForm, out scope))
                    m_dcVariables[strForm] = scope = new Dictionary<string, InitVariableCommand>();
                // The indexer overwrites any entry of the same name, so storing a variable twice
                // keeps only the latest. The method returns true for both a new and a replaced
                // entry.
                scope[a_Variable.VariableName] = a_Variable;
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RefreshAllTrackSums()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RefreshAllTrackSums(bool a_bTriggerCalcs)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public TrackSumCommand GetTrackSum(string a_strTrackSumID)
            {
                return (null);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool AddTrackSum(TrackSumCommand a_TrackSum)
            {
                return (false);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RemoveTrackSum(TrackSumCommand a_TrackSum)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool AddIncludeFullFilename(string a_strFullFilename, ref bool ar_bExists)
            {
                return (false);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool RemoveIncludeFullFilename(string a_strFullFilename)
            {
                return (false);
            }
        #endregion

        #region Methods - Font[s] -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool SetFont( FontCommand a_Font, bool a_bMakeCurrentFont)
            {
                return (false);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetDefaultDataFont(FontCacheKey a_FontKey)
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FontCacheKey GetDefaultDataFontKey()
            {
                return (null);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public FontCommand GetFont(string a_strFontName, bool a_bUseDefaultDataIfNotFound)
            {
                return (null);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool RemoveFont(FontCommand a_Font)
            {
                return (false);
            }
        #endregion

        #region Methods - Standard Color Set [getter/setter][s] -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Drawing.Color GetStandardColor(string a_strColor)
            {
                return (new System.Drawing.Color());
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Drawing.Color GetStandardColor(string a_strColor, System.Drawing.Color a_Default)
            {
                return (new System.Drawing.Color());
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetStandardColor(string a_strColorName, System.Drawing.Color a_Color)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Drawing.Color GetPrinterColor(string a_strColor)
            {
                return (new System.Drawing.Color());
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Drawing.Color GetPrinterColor(string a_strColor, System.Drawing.Color a_Default)
            {
                return (new System.Drawing.Color());
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetPrinterColor(string a_strColorName, System.Drawing.Color a_Color)
            {
            }
        #endregion
        #region Methods - Undo, RedoO -
            /// <summary>
            /// Exposes the redo list itself to derived classes, not a copy. Each inner list is one
            /// redo step, and the newest step is last, because Undo(bool) takes from and adds to
            /// the end.
            /// </summary>
            protected System.Collections.Generic.List<System.Collections.Generic.List<UndoItem>> RedoGroups
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return m_RedoGroups;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    m_RedoGroups = value;
                }
            }

            /// <summary>
            /// Holds the undo steps as groups of items, with the newest last. Assigning a new list
            /// here replaces the one that ClearUndoStack, AddUndoItem and Undo(bool) read through
            /// the field.
            /// </summary>
            protected System.Collections.Generic.List<System.Collections.Generic.List<UndoItem>> UndoGroups
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return m_UndoGroups;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    m_UndoGroups = value;
                }
            }

            /// <summary>
            /// The group currently being filled, or null when none is open. Items added while it is
            /// non-null join it instead of forming their own step.
            /// </summary>
            protected System.Collections.Generic.List<UndoItem> CurrentUndoGroup
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return m_CurrentUndoGroup;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    m_CurrentUndoGroup = value;
                }
            }

            /// <summary>
            /// True only while Undo(bool) is applying a group. AddUndoItem reads it to refuse
            /// recording during that time, and only this class can set it.
            /// </summary>
            public bool InUndo
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return m_bInUndo;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                private set
                {
                    m_bInUndo = value;
                }
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void ClearUndoStack()
            {
                // Both step lists are emptied, so CanUndo and CanRedo become false.
                m_UndoGroups.Clear();
                m_RedoGroups.Clear();
                // An open group is dropped without being recorded. A later EndUndoGroup then
                // returns false, and the items gathered in that group are lost.
                m_CurrentUndoGroup = null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void ClearVersionHistory()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void TouchAllFields(bool a_bTouched)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void SetLocked(bool a_bLocked)
            {
            }

            public bool InUndoGroup
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // True from a successful BeginUndoGroup until EndUndoGroup or ClearUndoStack
                    // sets the group back to null.
                    return m_CurrentUndoGroup != null;
                }
            }

            public bool CanUndo
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Counts groups, not items. A group of three items is one step and counts as
                    // 1.
                    return m_UndoGroups.Count > 0;
                }
            }

            public bool CanRedo
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    // Becomes true only after an Undo, because only Undo moves groups onto the
                    // redo list, and the next recorded item empties that list again.
                    return m_RedoGroups.Count > 0;
                }
            }

            /// <summary>
            /// The number of undone steps that can be redone; CanRedo is true when it is above zero.
            /// The same pairing holds for UndoStackCount and CanUndo.
            /// </summary>
            public int RedoStackCount
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return m_RedoGroups.Count;
                }
            }

            public int UndoStackCount
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return m_UndoGroups.Count;
                }
            }

            /// <summary>
            /// Groups do not nest. An inner BeginUndoGroup returns false, and the first
            /// EndUndoGroup closes the outer group. For example, Begin (true), Begin (false), End
            /// (closes the group), End (false).
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool BeginUndoGroup()
            {
                // False when a group is already open; items then go on into that group.
                if (m_CurrentUndoGroup != null)
                    return false;
                // Every AddUndoItem from now until EndUndoGroup goes into this list, so all of
                // them undo and redo together as one step.
                m_CurrentUndoGroup = new List<UndoItem>();
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool EndUndoGroup()
            {
                // An empty group is dropped rather than kept as a step that undoes nothing.
                if (m_CurrentUndoGroup == null)
                    return false;
                // A group that received items was already matched by a redo clear inside
                // AddUndoItem. An empty group is not stored, and the redo list stays as it was.
                if (m_CurrentUndoGroup.Count > 0)
                    m_UndoGroups.Add(m_CurrentUndoGroup);
                // Closing resets the open group, so the next item outside a group forms its own
                // single-item step.
                m_CurrentUndoGroup = null;
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool AddUndoItem(UndoItem a_UndoItem)
            {
                // Items are not recorded while an undo or redo is being applied, and a new edit drops
                // the redo steps.
                if (m_bInUndo || a_UndoItem == null)
                    return false;
                // Inside an open group the item waits there and is not yet undoable. The group
                // only joins m_UndoGroups when EndUndoGroup runs.
                if (m_CurrentUndoGroup != null)
                    m_CurrentUndoGroup.Add(a_UndoItem);
                else
                    m_UndoGroups.Add(new List<UndoItem> { a_UndoItem });
                // This runs for every recorded item, whether inside a group or not. For example,
                // after two undos (redo count 2), one new edit makes the redo count 0 and raises
                // the undo count by one if no group is open.
                m_RedoGroups.Clear();
                return true;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool Redo()
            {
                // Redo and Undo share one routine. The flag only swaps the source and target lists
                // and the direction passed to each field.
                return Undo(false);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool Undo()
            {
                return Undo(true);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private bool Undo(bool a_bUndo)
            {
                // Undo takes from the undo list and puts the group on the redo list, and redo does
                // the reverse. The same group therefore moves back and forth as undo and redo
                // alternate.
                List<List<UndoItem>> from = a_bUndo ? m_UndoGroups : m_RedoGroups;
                List<List<UndoItem>> to = a_bUndo ? m_RedoGroups : m_UndoGroups;
                // With nothing to take, the method returns false, no list changes and OnChangeMade
                // is not called.
                if (from.Count == 0)
                    return false;
                // The newest group, at the end of the list, is taken and removed before any item
                // is applied.
                List<UndoItem> group = from[from.Count - 1];
                from.RemoveAt(from.Count - 1);
                // While the flag is set, any AddUndoItem call made during the group's replay
                // returns false. The replay then records no new steps and does not empty the redo
                // list.
                m_bInUndo = true;
                try
                {
                    // Undo walks the group backwards, redo forwards, so several edits of one field come
                    // back in order.
                    IEnumerable<UndoItem> items = a_bUndo ? Enumerable.Reverse(group) : group;
                    foreach (UndoItem item in items)
                    {
                        // Fields are found again by ID when the step is replayed. An item whose
                        // field no longer exists is skipped, yet the group still moves to the
                        // other list.
                        BaseFieldCommand field = FindFieldByID(item.CommandID);
                        if (field != null)
                            field.PerformInnerUndo(a_bUndo);
                    }
                }
                finally
                {
                    // The flag is cleared even if PerformInnerUndo throws. In that case the group
                    // has already left its source list and, since the exception skips the lines
                    // below, is not added to the other list.
                    m_bInUndo = false;
                }
                // Added at the end, so this group is the next one the opposite operation takes.
                to.Add(group);
                // OnChangeMade runs once per successful undo or redo, after the lists are updated
                // and the flag is cleared.
                OnChangeMade();
                return true;
            }
        #endregion

        #region Methods - Other -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public System.Drawing.Bitmap GetBitmap( string a_strFilename)
            {
                return null;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void ResetInSetStack()
            {
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool HasInSetStackMembers()
            {
                return false;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool ExistsInInSetStackMember(BaseCommand a_Command)
            {
                return false;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool AddToInSetStackMember(BaseCommand a_Command)
            {
                return false;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void RemoveFromInSetStackMember(BaseCommand a_Command)
            {
            }
            
        #endregion

        #region Methods - Form[s] -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private void m_fcForms_CollectionChanged(object sender, EventArgs e)
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool AddForm(FormCommand a_FormCommand, string a_strOptionalFormNameOverride)
            {
                return (false);
            }
        #endregion
        #region Methods - ReportLoading(load real 'report') -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool LoadReport(string a_strFilename, XmlDocument a_xmlReportData)
            {
                // Each call builds a fresh EngineNavigation for this engine. The given XML
                // document is used in place of reading the file.
                return LoadReport(a_strFilename, a_xmlReportData, new EngineNavigation(this));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool LoadReport(string a_strFilename)
            {
                // No document is given, so the internal overload reads the XML from the file.
                return LoadReport(a_strFilename, new EngineNavigation(this));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public bool LoadReport(string a_strFilename, bool a_bIgnoreFormLoad)
            {
                // A fresh navigation is made so that IgnoreFormLoad can be set on it before
                // loading. The other public overloads leave that property as EngineNavigation sets
                // it.
                EngineNavigation navigation = new EngineNavigation(this);
                navigation.IgnoreFormLoad = a_bIgnoreFormLoad;
                return LoadReport(a_strFilename, navigation);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void ClearAllQuickNotes()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void ClearQuickNotes(FormCommand a_Form)
            {
            }
        #endregion
        #region Methods - INTERNAL METHODS -
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool LoadReport(string a_strFilename, EngineNavigation a_Navigation)
            {
                // Passing null as the document makes the full overload read the file itself.
                return LoadReport(a_strFilename, null, a_Navigation);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool LoadReport(string a_strFilename, XmlDocument a_xmlReportData, EngineNavigation a_Navigation)
            {
                // The data document is read from the file unless the caller gives it.
                XmlDocument document = a_xmlReportData;
                // When a document is given, the file is neither checked nor read, and
                // a_strFilename is used only for the stored name and folder.
                if (document == null)
                {
                    // A missing file gives false without an exception. A file that exists but
                    // holds malformed XML makes XmlDocument.Load throw, and that is not caught
                    // here.
                    if (!System.IO.File.Exists(a_strFilename))
                        return false;
                    document = new XmlDocument();
                    document.Load(a_strFilename);
                }
                // If LoadFromXml reports failure, false is returned and the stored data file name
                // and path keep their earlier values.
                if (!LoadFromXml(document, a_Navigation))
                    return false;
                // Name and folder are stored only after a successful load. For example,
                // "data\r.xml" with a working folder "C:\work" gives the name "r.xml".
                m_strDataFileName = System.IO.Path.GetFileName(a_strFilename);
                // GetFullPath resolves a relative name against the current working folder before
                // the folder is taken. In the example above, that gives "C:\work\data".
                m_strDataFilePath = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(a_strFilename));
                return true;
            }
        #endregion
    }
}
