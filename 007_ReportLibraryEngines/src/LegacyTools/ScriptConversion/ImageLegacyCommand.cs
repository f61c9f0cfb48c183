/*
 * Declares the IMAGE legacy command as a field command whose FieldTextMode is fixed at NotAllowed;
 * all other behaviour comes from LegacyFieldCommandBase.
 */
using System.Runtime.CompilerServices;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    /// <summary>
    /// represents an IMAGE Legacy Command
    /// </summary>
    public class IMAGELegacyCommand : LegacyFieldCommandBase
    {
        #region Constructors and Destructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IMAGELegacyCommand()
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
