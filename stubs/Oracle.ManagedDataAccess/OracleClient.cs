// Stand-in for Oracle.ManagedDataAccess.Client (not served for net48): OracleConnection, OracleCommand
// and its parameters, run on PostgreSQL through Npgsql. The SQL the suite gives is Oracle's and stays
// as written; before it runs here, positional binds (:1, :2) become Npgsql parameters (@p1, @p2) and
// Oracle's systimestamp becomes PostgreSQL's localtimestamp.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

namespace Oracle.ManagedDataAccess.Client
{
    public enum OracleDbType
    {
        Varchar2,
        NVarchar2,
        Char,
        Int32,
        Int64,
        Decimal,
        Date,
        TimeStamp
    }

    public class OracleParameter
    {
        public string ParameterName { get; set; }
        public OracleDbType OracleDbType { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public class OracleParameterCollection : List<OracleParameter>
    {
        public OracleParameter Add(string strName, OracleDbType type, int nSize)
        {
            OracleParameter parameter = new OracleParameter { ParameterName = strName, OracleDbType = type, Size = nSize };
            Add(parameter);
            return parameter;
        }

        public OracleParameter Add(string strName, object value)
        {
            OracleParameter parameter = new OracleParameter { ParameterName = strName, Value = value };
            Add(parameter);
            return parameter;
        }
    }

    public class OracleConnection : IDisposable
    {
        internal NpgsqlConnection Inner { get; private set; }

        /// <summary>An Npgsql connection string (Host=127.0.0.1;Port=…;Database=…;Username=…).</summary>
        public OracleConnection(string strConnectionString)
        {
            Inner = new NpgsqlConnection(strConnectionString);
        }

        public string ConnectionString { get { return Inner.ConnectionString; } }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    public class OracleCommand : IDisposable
    {
        public OracleCommand()
            : this(null)
        {
        }

        public OracleCommand(string strCommandText)
        {
            CommandText = strCommandText;
            CommandType = CommandType.Text;
            Parameters = new OracleParameterCollection();
        }

        public OracleCommand(string strCommandText, OracleConnection connection)
            : this(strCommandText)
        {
            Connection = connection;
        }

        public string CommandText { get; set; }
        /// <summary>
        /// The command type is stored but never read when the command runs, so StoredProcedure is
        /// run as plain text, unlike Oracle, which calls the named procedure.
        /// </summary>
        public CommandType CommandType { get; set; }
        public bool BindByName { get; set; }
        public OracleConnection Connection { get; set; }
        public OracleParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (NpgsqlCommand command = ToNpgsql())
                return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (NpgsqlCommand command = ToNpgsql())
            {
                object value = command.ExecuteScalar();
                // A database null comes back as null here, where Oracle's ExecuteScalar returns
                // DBNull.Value.
                return value == DBNull.Value ? null : value;
            }
        }

        private NpgsqlCommand ToNpgsql()
        {
            if (Connection == null)
                throw new InvalidOperationException("The command has no connection.");

            string strSql = Regex.Replace(CommandText, @":(\w+)", "@p$1");
            strSql = Regex.Replace(strSql, @"\bsystimestamp\b", "localtimestamp", RegexOptions.IgnoreCase);

            NpgsqlCommand command = new NpgsqlCommand(strSql, Connection.Inner);
            // Bound by name (:1 is parameter "1") or, as Oracle does by default, by position.
            for (int i = 0; i < Parameters.Count; i++)
            {
                string strName = BindByName ? Parameters[i].ParameterName : (i + 1).ToString();
                // OracleDbType and Size are not passed on, so Npgsql infers each parameter's type
                // from its value, where Oracle binds with the declared type.
                command.Parameters.AddWithValue("p" + strName, Parameters[i].Value ?? DBNull.Value);
            }
            return command;
        }

        /// <summary>
        /// Does nothing in this stub, while Oracle's OracleCommand releases its resources on
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
