/*
 * Declares a class whose only member is an empty public parameterless constructor, so it holds no
 * state.
 */
namespace eldefen.Appraisal.Legacy.Converters
{
    public class LegacyDatabases
    {

        // -------------------------------------------------------------------------
        //  Constructor
        // -------------------------------------------------------------------------
        public LegacyDatabases()
        {
        }

    }
}
