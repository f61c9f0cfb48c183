/*
 * Defines a legacy calculation-label command that holds a single label string and accepts neither
 * options nor nested sub-commands. The partial declarations only group its field, its properties
 * and its methods.
 */
using System;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    // *** Declarations ***

    public partial class CALCLABELLegacyCommand : LegacyCommand
    {
        #region Declarations
        /// <summary>
        /// Kept exactly as assigned through Label, so it may be null or empty.
        /// </summary>
        String m_strLabel;
        #endregion

        #region Properties
        public String Label
        {
            get { return m_strLabel; }
            set { m_strLabel = value; }
        }
        #endregion
    }

    // *** Properties ***

    public partial class CALCLABELLegacyCommand : LegacyCommand
    {
        public override bool CanHaveOptions
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false for every command type, so nothing can be nested under this command.
        /// </summary>
        public override bool AllowSubLegacyCommand(LegacyCommand.CommandTypes a_CommandType)
        {
            return (false);
        }
    }

    // *** Methods ***

    public partial class CALCLABELLegacyCommand : LegacyCommand
    {
    }
}
