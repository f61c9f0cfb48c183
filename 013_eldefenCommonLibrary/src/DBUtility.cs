using System.Data;
using System.Windows.Forms;
using eldefen.Common.Library;

namespace eldefen.Common.Library
{
    public static class DBUtility
    {
        /// <summary>
        /// "                           "&nbsp &nbsp ==> "" - Removes trailing spaces.<br />
        /// "Alpha & Beta, LLC"      ==> "Alpha &amp; Beta, LLC" - Escapes ampersand.<br />
        /// "it's"                   ==> "it''s" - Escapes single quote.<br />
        /// "ab[cd]ef"               ==> "ab[cd]ef" - [ and ] are not escaped. Leave the [ and ] for wildcards.<br />
        /// "ab%ef"                  ==> "ab%ef" - Do not escape the % so as to allow wildcards.
        /// </summary>
        public static string CleanString (string strString)
        {
            return null;
        }

        /// <summary>
        /// trimSpaces decides whether surrounding spaces are removed as part of cleaning.
        /// </summary>
        public static string CleanString (string strString, bool trimSpaces)
        {
            return null;
        }

        /// <summary>
        /// Returns a SQL "%" reserved "LIKE" value and escapes if one or more escape-characters is found.<br />
        /// Strings without wildcards are wrapped in wildcards automatically.<br />
        /// @ - The at sign,&nbsp;&nbsp;|||| - The pipe,&nbsp;&nbsp; ' - The single quote,&nbsp;&nbsp; ~ - The tilde
        /// </summary>
        public static string EscapeLikeValue (string strValueWithoutWildcards)
        {
            return null;
        }

        /// <summary>
        /// This is the single-column form of the array overload below. bLeftJoin selects a left
        /// join instead of an inner join.
        /// </summary>
        public static DataTable Join (string strDataTableName, DataTable dtFirstTable, DataTable dtSecondTable, DataColumn dtFirstTableJoinsColumn, DataColumn dtSecondTableJoinsColumn, bool bLeftJoin)
        {
            return null;
        }

        /// <summary>
        /// The two column arrays are paired by position, so both arrays must have the same length
        /// and a matching order.
        /// </summary>
        public static DataTable Join (string strDataTableName, DataTable dtFirstTable, DataTable dtSecondTable, DataColumn[] dtFirstTableJoinsColumns, DataColumn[] dtSecondTableJoinsColumns, bool bLeftJoin)
        {
            return null;
        }
    }
}
