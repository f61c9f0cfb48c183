using System;
using System.Configuration;
using Oracle.ManagedDataAccess.Client;

namespace Mercury.Library
{
    /// <summary>
    /// The Mercury database: its settings table and the commands the delivery code runs on it. The
    /// connection string is the appSettings value "MercuryDatabase", else the environment variable
    /// MERCURY_DATABASE.
    /// </summary>
    public class DBInterface
    {
        private static DBInterface s_instance;

        public static DBInterface Instance
        {
            get { return s_instance ?? (s_instance = new DBInterface(ConfigurationManager.AppSettings["MercuryDatabase"] ?? Environment.GetEnvironmentVariable("MERCURY_DATABASE"))); }
            set { s_instance = value; }
        }

        public string ConnectionString { get; private set; }

        public DBInterface(string strConnectionString)
        {
            ConnectionString = strConnectionString;
        }

        /// <summary>The value of a setting of the settings table; null when it has none.</summary>
        public string GetSetting(string strName)
        {
            OracleCommand cmd = new OracleCommand("select value from settings where name = :1");
            cmd.BindByName = true;
            cmd.Parameters.Add("1", OracleDbType.Varchar2, 64).Value = strName;
            using (OracleConnection connection = Open())
            {
                cmd.Connection = connection;
                return cmd.ExecuteScalar() as string;
            }
        }

        /// <summary>Runs the command on a connection of its own; returns the rows it changed.</summary>
        public int ExecuteNonQuery(OracleCommand cmd)
        {
            using (OracleConnection connection = Open())
            {
                cmd.Connection = connection;
                return cmd.ExecuteNonQuery();
            }
        }

        private OracleConnection Open()
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new InvalidOperationException("No Mercury database is set (MercuryDatabase / MERCURY_DATABASE).");
            OracleConnection connection = new OracleConnection(ConnectionString);
            connection.Open();
            return connection;
        }
    }
}
