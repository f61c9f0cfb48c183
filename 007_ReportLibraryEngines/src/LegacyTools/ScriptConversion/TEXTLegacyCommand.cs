/*
 * Declares the TEXT legacy command as a field command whose field text mode is NotAllowed.
 */
namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    // *** Declarations ***

    public partial class TEXTLegacyCommand : LegacyFieldCommandBase
    {
    }

    // *** Properties ***

    public partial class TEXTLegacyCommand : LegacyFieldCommandBase
    {
        /// <summary>
        /// Fixed for the class, so no instance of this command can allow field text.
        /// </summary>
        public override LegacyFieldCommandBase.FieldTextModes FieldTextMode
        {
            get { return LegacyFieldCommandBase.FieldTextModes.NotAllowed; }
        }
    }

    // *** Methods ***

    public partial class TEXTLegacyCommand : LegacyFieldCommandBase
    {
    }
}
