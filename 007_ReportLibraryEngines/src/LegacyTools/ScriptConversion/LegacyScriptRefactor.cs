using System;
using System.Collections.Generic;
#region ".NET Port Crap"
using ReportLibrary.Engines.Reporting;
using ReportLibrary.Engines.Reporting.Commands;
using ReportLibrary.Engines;
#endregion

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    public partial class LegacyScriptRefactor
    {
        #region FIELDS 

        /// <summary>
        /// Marker stored with the form by FormFactored, so IsFactored can tell that refactoring has
        /// already run.
        /// </summary>
        private static Guid sm_gRefactorFieldsID = new Guid("2FD64FA3-9C69-4a9c-9C08-1AB6D5487690");

        #endregion

        #region PROPERTIES

        private FormCommand m_Form;
        private FormCommand Form
        {
            get { return m_Form; }
            set { m_Form = value; }
        }

        #endregion

        #region METHODS

        private void RefactorSimpleSkips()
        {
            Form.ProcessAllFormFields(new Form_FieldEventHandler(PerformRefactorSimpleSkips));
        }

        /// <summary>
        /// For each calc that references an IF_TRACKER_PREFIX edit, builds an AutoCopyCommand keyed
        /// by its AutoCopyName; the list is created on first use.
        /// </summary>
        private void CheckForAutoCopy(ref Dictionary<string, AutoCopyCommand> ar_dcAutoCopyList, CalcCommand a_CalcCommand)
        {
            EditCommand x_EditCommand;
            AutoCopyCommand x_AutoCopyCommand;

            bool ar_bFoundSubjectOnly,
                ar_bFoundLists,
                ar_bFoundBoth;

            if (ar_dcAutoCopyList == null)
            {
                ar_dcAutoCopyList = new Dictionary<string, AutoCopyCommand>();
            }

            foreach (int x_iOperandIndex in a_CalcCommand.ReferenceList)
            {
                ar_bFoundSubjectOnly = false;
                ar_bFoundLists = false;
                ar_bFoundBoth = false;

                x_EditCommand = Form.FindEdit(FieldToken.GetVarNameFieldToken(x_iOperandIndex));

                // Skips any reference that is not found as an edit and goes on with the next one.
                if (x_EditCommand == null)
                    continue;

                if (x_EditCommand.VarName.StartsWith(SubjectPlaceholder.IF_TRACKER_PREFIX))
                {// x_EditCommandInfoList is a list of edits to determine to if carry results
                    x_AutoCopyCommand = new AutoCopyCommand(x_EditCommand.PageNumber);

                    string x_strPrefix = x_EditCommand.VarName.Substring(SubjectPlaceholder.IF_TRACKER_PREFIX.Length);

                    string x_strLengthCalledFor = null;

                    foreach (int x_SubOperandIndex in a_CalcCommand.ReferenceList)
                    {
                        string r_strSVarName;

                        FieldToken.SplitFieldToken(x_SubOperandIndex, out r_strSVarName);

                        if (r_strSVarName == x_EditCommand.VarName)
                            continue;

                        if (r_strSVarName == PropertyPlaceholder.STRINGNOTFOUND)
                            continue;

                        if (r_strSVarName == "s.%")
                            continue;

                        // Operands outside the tracker's prefix only mark whether a combined or
                        // market list is used; ar_bFoundBoth reflects the last such operand only.
                        if (!r_strSVarName.StartsWith(x_strPrefix))
						{
							ar_bFoundBoth = r_strSVarName == UppercaseConstants.COMBINEDLIST
								|| r_strSVarName == UppercaseConstants.MARKETLIST;
							
							ar_bFoundLists = ar_bFoundLists || ar_bFoundBoth;
	                        ar_bFoundSubjectOnly = ar_bFoundSubjectOnly || !ar_bFoundLists;
						}
                        else
                        {// It start with the IF_TRACKER_PREFIX call the CB_L_? and CB_L_? as being tracked.
                            // Use to be "GROSS_PERCENT2" for CB_L_? and "STAT_BOTHLIST" for CB_L_?
                            
                            // Find the locations
                            if (r_strSVarName.Length != 7 || r_strSVarName[5] != SubjectPlaceholder.QUESTIONCHAR)
                                throw new LegacyScriptConversionException("Invalid IF_TRACKER field name.");

                            x_strLengthCalledFor = r_strSVarName.Substring(4, 1);
                            int ar_iRegionNumber, ar_iDistanceNumber;

                            EditCommand.GetMarketAndDistanceRegionsBasedOnFieldNameEnding(x_strLengthCalledFor, out ar_iRegionNumber, out ar_iDistanceNumber);
                            x_AutoCopyCommand.DescriptionRegionsNeeded.Add(ar_iRegionNumber);
                            x_AutoCopyCommand.DescriptionRegionsNeeded.Add(ar_iDistanceNumber);
                        }
                    }

                    if (ar_bFoundLists)
                    {// You must FIND a reference to the list to track it specifically.
                        // In this program version an A must be used to be appended CB_L_? or B must be used for CB_L_? ONLY
                        if (x_strLengthCalledFor == null)
                        {// assume CB_L_? for some odd reason
                            x_strLengthCalledFor = "5";
                            x_AutoCopyCommand.DescriptionRegionsNeeded.Add(1); x_AutoCopyCommand.DescriptionRegionsNeeded.Add(1);
                            x_AutoCopyCommand.DescriptionRegionsUsed.Add(1); x_AutoCopyCommand.DescriptionRegionsUsed.Add(1);
                        }

                        if (ar_bFoundBoth && x_EditCommand.VarName.EndsWith(x_strLengthCalledFor))
                        {
                            x_AutoCopyCommand.AutoCopyName = x_strPrefix + x_strLengthCalledFor;
                            ar_bFoundSubjectOnly = true;
                        }
                        else
                        {// CB_L_5 or CB_L_4 or other currently requires the "specific" list be called out
                            ar_bFoundSubjectOnly = false;
                        }
                    }

                    if (ar_bFoundSubjectOnly)
                    {// this is a CB_L_? but wasn't used on the list being tracked.  
                        // Use to be "GROSS_PERCENT" for CB_L_?
                        x_AutoCopyCommand.DescriptionRegionsUsed.Add(0);
                        x_AutoCopyCommand.DescriptionRegionsNeeded.Add(0);
                        x_AutoCopyCommand.AutoCopyName = x_strPrefix + "?";
                        x_AutoCopyCommand.UseSourceCallInName = true;
                    }
        
                    // Only the first tracker on a page with a given AutoCopyName is kept; trackers
                    // left without an AutoCopyName are skipped.
                    if (x_AutoCopyCommand.AutoCopyName != null && !ar_dcAutoCopyList.ContainsKey(x_AutoCopyCommand.AutoCopyName))
                        ar_dcAutoCopyList.Add(x_AutoCopyCommand.AutoCopyName, x_AutoCopyCommand);
                }
            }
        }

        /// <summary>
        /// Page by page, gathers auto-copy candidates from every calc and converts the matching
        /// edits; pages with no candidates are left as they are.
        /// </summary>
        private void RefactorToAutoCopy()
        {
            ReportPage x_ReportPage;
            Dictionary<string, AutoCopyCommand> c_dcAutoCopyList;

            // Look for 'auto_copy' edits based upon 'if_tracker_'
            //
            for (int x_intCount = 0; x_intCount < Form.PageCommands.Count; x_intCount++)
            {
                x_ReportPage = Form.PageCommands[x_intCount];

                c_dcAutoCopyList = null;
                foreach (DrawCommand x_DrawCommand in x_ReportPage.PageCommands)
                {
                    if (x_DrawCommand is CalcCommand)
                    {
                        CheckForAutoCopy(ref c_dcAutoCopyList, (CalcCommand)x_DrawCommand);
                    }
                }

                if (c_dcAutoCopyList != null)
                {
                     x_ReportPage.ChangeEditCommandsToAutoCopy(c_dcAutoCopyList);
                }
            }
        }

        private void RefactorCustom1004()
        {
            // A new description on near market and far market
            Form.RefactorFlaggedEdits(255);
        }

        private void RefactorCustom()
        {
            try
            {
                //-----------------------------------------------------------------------
                // Field Refactoring
                //
                // If this form has been refactored before, skip it.
                if (Form.IsFactored(sm_gRefactorFieldsID))
                    return;

                // Simple skip Refactoring
                //
                RefactorSimpleSkips();

            }
            catch (Exception ex2)
            {
                // Rethrowing with throw ex2 resets the stack trace to this point.
                throw ex2;
            }
        }

        /// <summary>
        /// Runs on every call; the IsFactored check exists only in RefactorCustom, so for any form
        /// other than "70" simple skips and auto copy run again.
        /// </summary>
        public bool RefactorScript(ReportEngine a_Engine)
        {
            Form = a_Engine.ActiveFormData;

            // For form "70", RefactorCustom runs the simple skips a second time unless the form is
            // already marked.
            RefactorSimpleSkips();

            if (Form.FormName == "1004")
                RefactorCustom1004();

            if (Form.FormName == "70")
                RefactorCustom();

            RefactorToAutoCopy();

            // Marks the form only after every step has succeeded, so a throw leaves it unmarked.
            Form.FormFactored(sm_gRefactorFieldsID);

            return true;
        }

        #endregion
    }
}
