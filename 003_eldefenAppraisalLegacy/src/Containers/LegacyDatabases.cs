/*
 * Declares five classes with no members; only LegacyDatabase carries the Serializable attribute.
 */
using System;

namespace eldefen.Appraisal.Legacy.Containers
{
    [Serializable]
    public class LegacyDatabase
    {
    }

    public class LegacyDatabaseType
    {
    }


    public class LegacyDatabaseConnection
    {
    }

    public class LegacyDatabaseTable
    {
    }

    public class LegacyDatabaseField
    {
    }
}
