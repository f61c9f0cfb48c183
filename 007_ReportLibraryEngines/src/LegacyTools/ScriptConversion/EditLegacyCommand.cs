/*
 * Declares the EDIT legacy command as a field command whose FieldTextMode is fixed at NotAllowed;
 * everything else comes from LegacyFieldCommandBase.
 */
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    /// <summary>
    /// represents an EDIT Legacy Command
    /// </summary>
    public class EDITLegacyCommand : LegacyFieldCommandBase
    {
        #region Constructors and Destructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public EDITLegacyCommand()
        {
        }
        #endregion

        #region Public Properties
        public override FieldTextModes FieldTextMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A constant, so no setting or input can change this command's text mode.
                return FieldTextModes.NotAllowed;
            }
        }
        #endregion
    }
}
