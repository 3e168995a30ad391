// Stand-in for System.Data.SqlClient (the SQL Server client): hands each call on to Microsoft.Data.Sqlite.
// The connection string's Initial Catalog names the SQLite file; its Data Source address is never contacted.
using System.Collections.Generic;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        readonly string catalog = "GameTeenPatti";
        internal SqliteConnection Inner;

        public SqlConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0 && part.Substring(0, eq).Trim().Equals("Initial Catalog", StringComparison.OrdinalIgnoreCase))
                    catalog = part.Substring(eq + 1).Trim();
            }
        }

        public void Open()
        {
            if (Inner != null) throw new InvalidOperationException("The connection was not closed.");
            Inner = StandIn.Database.Open(catalog);
        }

        public void Close()
        {
            Inner?.Dispose();
            Inner = null;
        }

        public void Dispose() => Close();
    }

    public sealed class SqlParameterCollection
    {
        internal readonly List<KeyValuePair<string, object>> Items = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// A null value is bound as DBNull here. The real client treats a parameter whose Value is
        /// null as not supplied, and its AddWithValue returns the new SqlParameter.
        /// </summary>
        public void AddWithValue(string parameterName, object value) => Items.Add(new KeyValuePair<string, object>(parameterName, value ?? DBNull.Value));
    }

    public sealed class SqlCommand
    {
        readonly string text;
        readonly SqlConnection connection;

        public SqlCommand() { }

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            text = cmdText;
            this.connection = connection;
        }

        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        SqliteCommand Prepare()
        {
            if (connection?.Inner == null) throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            var command = connection.Inner.CreateCommand();
            // The text goes to SQLite unchanged, so T-SQL that SQLite does not accept fails here.
            command.CommandText = text;
            foreach (var p in Parameters.Items) command.Parameters.AddWithValue(p.Key, p.Value);
            return command;
        }

        public int ExecuteNonQuery()
        {
            using var command = Prepare();
            return command.ExecuteNonQuery();
        }

        public SqlDataReader ExecuteReader() => new SqlDataReader(Prepare().ExecuteReader());
    }

    public sealed class SqlDataReader
    {
        readonly SqliteDataReader inner;

        internal SqlDataReader(SqliteDataReader inner) { this.inner = inner; }

        public bool Read() => inner.Read();

        public object this[string name] => inner[name];
    }
}
