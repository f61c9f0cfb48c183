using System;
using System.Linq;
using Oracle.ManagedDataAccess.Client;

namespace Mercury.Library
{
    /// <summary>A named value handed to a stored procedure of the Mercury database.</summary>
    public class FileActionsParameter
    {
        public FileActionsParameter(string strName, object oValue)
        {
            Name = strName;
            Value = oValue;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    /// <summary>Stored procedures of the Mercury database (DBInterface's connection).</summary>
    public static class FileActions
    {
        /// <summary>
        /// Calls the procedure with the parameters in their order; gives the rows it changed, or -1
        /// when no Mercury database is set (nothing is run then).
        /// </summary>
        public static int ExecuteProcedure(string strProcedure, params FileActionsParameter[] parameters)
        {
            if (String.IsNullOrEmpty(DBInterface.Instance.ConnectionString))
                return -1;
            OracleCommand cmd = new OracleCommand("call " + strProcedure + "(" + string.Join(", ", parameters.Select((p, i) => ":" + (i + 1))) + ")");
            cmd.BindByName = true;
            for (int i = 0; i < parameters.Length; i++)
                cmd.Parameters.Add((i + 1).ToString(), parameters[i].Value);
            return DBInterface.Instance.ExecuteNonQuery(cmd);
        }
    }
}
