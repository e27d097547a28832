using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Text;
using Mono.Data.Sqlite;
using oblavia;

namespace DBManager
{
    /// <summary>
    /// One database connection and the queries run on it. Provider types: "Sqlite"
    /// (Mono.Data.Sqlite), "Odbc" (System.Data.Odbc), "OleDb", "MsAccess" (OLE DB with the Jet
    /// provider when the string names none) and "SqlCe" (SQL Server Compact through its installed
    /// ADO.NET provider, Windows only). Without a type the string is an OLE DB one; where OLE DB
    /// does not exist (Mono) it is opened through ODBC instead, see ToOdbcConnectionString.
    /// </summary>
    public class cDBManager : iDBManager
    {
        #region Class Variables

        protected string m_Type;
        protected string m_ConnectionString;
        protected DbConnection m_Connection;
        protected DbTransaction m_Transaction;

        #endregion
        #region Constructors

        public cDBManager()
        {
        }

        /// <summary>
        /// Opens the connection at once. When that fails the manager stays unconnected
        /// (IsConnected is false) and the next query tries again, throwing the provider's error.
        /// </summary>
        public cDBManager(string type, string conStr)
        {
            m_Type = type;
            m_ConnectionString = conStr;
            try
            {
                Connect();
            }
            catch (Exception)
            {
                Disconnect();
            }
        }

        #endregion
        #region Calculated Properties

        public string ConnectionString
        {
            get { return m_ConnectionString; }
            set { m_ConnectionString = value; }
        }

        public bool IsConnected
        {
            get { return m_Connection != null && m_Connection.State == ConnectionState.Open; }
        }

        /// <summary>
        /// The provider type in use: the one given, or for an untyped manager "OleDb" or, on Mono,
        /// "Odbc".
        /// </summary>
        protected string ProviderType
        {
            get
            {
                if (!string.IsNullOrEmpty(m_Type))
                    return m_Type;
                return MonoSupport.IsRunningOnMono ? "Odbc" : "OleDb";
            }
        }

        #endregion
        #region Connection

        public void Connect()
        {
            if (IsConnected)
                return;
            Disconnect();
            DbConnection connection = CreateConnection();
            try
            {
                connection.Open();
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            m_Connection = connection;
        }

        public void Disconnect()
        {
            if (m_Transaction != null)
            {
                m_Transaction.Dispose();
                m_Transaction = null;
            }
            if (m_Connection != null)
            {
                m_Connection.Dispose();
                m_Connection = null;
            }
        }

        private DbConnection CreateConnection()
        {
            switch (ProviderType.ToLowerInvariant())
            {
                case "sqlite":
                    return new SqliteConnection(m_ConnectionString);
                case "odbc":
                    return new OdbcConnection(ToOdbcConnectionString(m_ConnectionString));
                case "oledb":
                    return new OleDbConnection(m_ConnectionString);
                case "msaccess":
                    DbConnectionStringBuilder access = new DbConnectionStringBuilder();
                    access.ConnectionString = m_ConnectionString;
                    if (!access.ContainsKey("Provider"))
                        access["Provider"] = "Microsoft.Jet.OLEDB.4.0";
                    return new OleDbConnection(access.ConnectionString);
                case "sqlce":
                    DbConnection sqlce = DbProviderFactories.GetFactory("System.Data.SqlServerCe.4.0").CreateConnection();
                    sqlce.ConnectionString = m_ConnectionString;
                    return sqlce;
                default:
                    throw new ArgumentException("Unknown database provider type: " + m_Type);
            }
        }

        /// <summary>
        /// An OLE DB string (a Provider key and no Driver or DSN) in ODBC terms: provider MSDASQL
        /// (OLE DB's own bridge to ODBC) names a DSN in Data Source; any other provider is taken as
        /// the ODBC driver's name, Data Source as the database (or the server when Initial Catalog
        /// names the database), User ID and Password as UID and PWD. Other strings are kept.
        /// </summary>
        public static string ToOdbcConnectionString(string conStr)
        {
            DbConnectionStringBuilder ole = new DbConnectionStringBuilder();
            ole.ConnectionString = conStr;
            if (!ole.ContainsKey("Provider") || ole.ContainsKey("Driver") || ole.ContainsKey("DSN"))
                return conStr;

            string provider = Convert.ToString(ole["Provider"]);
            string source = ole.ContainsKey("Data Source") ? Convert.ToString(ole["Data Source"]) : string.Empty;
            StringBuilder odbc = new StringBuilder();
            if (provider.StartsWith("MSDASQL", StringComparison.OrdinalIgnoreCase))
            {
                odbc.Append("DSN=").Append(source).Append(";");
                if (ole.ContainsKey("Initial Catalog"))
                    odbc.Append("Database=").Append(ole["Initial Catalog"]).Append(";");
            }
            else
            {
                odbc.Append("Driver={").Append(provider).Append("};");
                if (ole.ContainsKey("Initial Catalog"))
                    odbc.Append("Server=").Append(source).Append(";Database=").Append(ole["Initial Catalog"]).Append(";");
                else
                    odbc.Append("Database=").Append(source).Append(";");
            }
            if (ole.ContainsKey("User ID"))
                odbc.Append("UID=").Append(ole["User ID"]).Append(";");
            if (ole.ContainsKey("Password"))
                odbc.Append("PWD=").Append(ole["Password"]).Append(";");
            return odbc.ToString();
        }

        // Mono's ODBC provider lacks the metadata its GetSchema reads, so there the tables are
        // asked of the database itself.
        private const string SQLITE_TABLES = "SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%'";
        private const string ANSI_TABLES = "SELECT table_name AS TABLE_NAME FROM information_schema.tables WHERE table_type = 'BASE TABLE' AND table_schema NOT IN ('information_schema', 'pg_catalog')";

        /// <summary>
        /// The user tables of the database (the provider's "Tables" schema, rows of type TABLE);
        /// each row names one in its TABLE_NAME column.
        /// </summary>
        public DataTable GetSchema()
        {
            Connect();
            if (m_Connection is OdbcConnection && MonoSupport.IsRunningOnMono)
                return MultiRowQueryDT(IsSqlite ? SQLITE_TABLES : ANSI_TABLES);
            DataTable tables = m_Connection.GetSchema("Tables");
            if (tables.Columns.Contains("TABLE_TYPE"))
            {
                foreach (DataRow row in tables.Select())
                {
                    if (!string.Equals(Convert.ToString(row["TABLE_TYPE"]), "TABLE", StringComparison.OrdinalIgnoreCase))
                        row.Delete();
                }
                tables.AcceptChanges();
            }
            return tables;
        }

        #endregion
        #region Transactions

        /// <summary>
        /// Statements run on this manager belong to the transaction until CommitTransaction.
        /// </summary>
        public void BeginTransaction()
        {
            Connect();
            m_Transaction = m_Connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            if (m_Transaction != null)
            {
                m_Transaction.Commit();
                m_Transaction.Dispose();
                m_Transaction = null;
            }
        }

        #endregion
        #region Queries

        public Hashtable SingleRowQueryHT(string query)
        {
            using (DbDataReader reader = QueryReader(query))
            {
                return reader.Read() ? ReadRow(reader) : null;
            }
        }

        public List<Hashtable> MultiRowQueryHT(string query)
        {
            List<Hashtable> rows = new List<Hashtable>();
            using (DbDataReader reader = QueryReader(query))
            {
                while (reader.Read())
                    rows.Add(ReadRow(reader));
            }
            return rows;
        }

        /// <summary>
        /// All rows; text columns take their MaxLength from the provider's column size.
        /// </summary>
        public DataTable MultiRowQueryDT(string query)
        {
            DataTable table = new DataTable();
            using (DbDataReader reader = QueryReader(query))
            {
                DataTable schema = reader.GetSchemaTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    DataColumn column = table.Columns.Add(UniqueName(table, reader.GetName(i)), reader.GetFieldType(i) ?? typeof(object));
                    if (column.DataType == typeof(string) && schema != null && schema.Columns.Contains("ColumnSize"))
                    {
                        int size = Convert.ToInt32(schema.Rows[i]["ColumnSize"] is DBNull ? 0 : schema.Rows[i]["ColumnSize"]);
                        if (size > 0 && size < int.MaxValue)
                            column.MaxLength = size;
                    }
                }
                object[] values = new object[reader.FieldCount];
                table.BeginLoadData();
                while (reader.Read())
                {
                    reader.GetValues(values);
                    table.LoadDataRow(values, true);
                }
                table.EndLoadData();
            }
            return table;
        }

        public object ScalarQuery(string query)
        {
            using (DbCommand command = CreateCommand(query, null))
            {
                object value = command.ExecuteScalar();
                return value is DBNull ? null : value;
            }
        }

        public int NonQuery(string query)
        {
            using (DbCommand command = CreateCommand(query, null))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs a statement whose parameter markers take the values given, in the order of the
        /// columns (as cQueryBuilder.AddParameterizedInsert writes them).
        /// </summary>
        public int ParameterizedQuery(string query, string[] columns, object[] values)
        {
            using (DbCommand command = CreateCommand(query, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        public DbDataReader QueryReader(string query)
        {
            DbCommand command = CreateCommand(query, null);
            return command.ExecuteReader();
        }

        public int GetLastIdentity()
        {
            Connect();
            return Convert.ToInt32(ScalarQuery(IsSqlite ? "SELECT last_insert_rowid()" : "SELECT @@IDENTITY"));
        }

        /// <summary>
        /// Whether the open connection reaches SQLite (directly or through its ODBC driver).
        /// </summary>
        private bool IsSqlite
        {
            get
            {
                OdbcConnection odbc = m_Connection as OdbcConnection;
                return m_Connection is SqliteConnection || (odbc != null && odbc.Driver.IndexOf("sqlite", StringComparison.OrdinalIgnoreCase) >= 0);
            }
        }

        /// <summary>
        /// A command on the open connection and transaction, with the values the statement string
        /// carries from cQueryBuilder followed by any values given.
        /// </summary>
        private DbCommand CreateCommand(string query, object[] values)
        {
            Connect();
            List<object> parameters = new List<object>();
            object[] carried = cQueryBuilder.GetParameters(query);
            if (carried != null)
                parameters.AddRange(carried);
            if (values != null)
                parameters.AddRange(values);

            DbCommand command = m_Connection.CreateCommand();
            command.Transaction = m_Transaction;
            // "?" markers are bound by position; SQLite binds them only to unnamed parameters.
            bool named = ProviderType.Equals("SqlCe", StringComparison.OrdinalIgnoreCase);
            command.CommandText = named && parameters.Count > 0 ? NameMarkers(query) : query;
            for (int i = 0; i < parameters.Count; i++)
            {
                DbParameter parameter = command.CreateParameter();
                if (named)
                    parameter.ParameterName = "@p" + i;
                parameter.Value = parameters[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        /// <summary>
        /// SQL Server Compact takes named parameters only: each "?" marker outside quotes becomes
        /// @p0, @p1, ...
        /// </summary>
        private static string NameMarkers(string query)
        {
            StringBuilder named = new StringBuilder();
            char quote = '\0';
            int n = 0;
            foreach (char c in query)
            {
                if (quote != '\0')
                {
                    if (c == quote || (quote == '[' && c == ']'))
                        quote = '\0';
                }
                else if (c == '\'' || c == '"' || c == '[')
                    quote = c;
                else if (c == '?')
                {
                    named.Append("@p").Append(n++);
                    continue;
                }
                named.Append(c);
            }
            return named.ToString();
        }

        private static Hashtable ReadRow(DbDataReader reader)
        {
            Hashtable row = new Hashtable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                object value = reader.GetValue(i);
                row[reader.GetName(i)] = value is DBNull ? null : value;
            }
            return row;
        }

        private static string UniqueName(DataTable table, string name)
        {
            string unique = name;
            for (int n = 2; table.Columns.Contains(unique); n++)
                unique = name + n;
            return unique;
        }

        #endregion
    }
}
