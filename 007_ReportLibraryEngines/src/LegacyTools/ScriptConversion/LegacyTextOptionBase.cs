/*
 * Gives text-type legacy options a parse helper that returns false and leaves the passed content
 * unchanged.
 */
using System;

namespace ReportLibrary.Engines.LegacyTools.ScriptConversion
{
    // *** Declarations ***

    public partial class LegacyTextOptionBase : LegacyOption
    {
    }

    // *** Properties ***

    // *** Methods ***

    public partial class LegacyTextOptionBase : LegacyOption
    {
        public override bool ParseHelper(ref String ar_strPostOptionNameContent)
        {
            return false;
        }
    }
}
