// Stand-in for the game's SQL Server database: one SQLite file per catalog in the data folder, made from Data/schema.sql when missing.
using System;
using System.IO;
using Microsoft.Data.Sqlite;

namespace StandIn
{
    public static class Database
    {
        static readonly object creating = new object();

        /// <summary>An open connection on {DataFolder}/{catalog}.db; the schema is applied when the file is new.</summary>
        public static SqliteConnection Open(string catalog = "GameTeenPatti")
        {
            string file = Path.Combine(Settings.DataFolder, catalog + ".db");
            lock (creating)
            {
                bool missing = !File.Exists(file);
                var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file, Pooling = false, DefaultTimeout = 30 }.ToString());
                connection.Open();
                if (missing)
                {
                    using var command = connection.CreateCommand();
                    command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "schema.sql"));
                    command.ExecuteNonQuery();
                }
                return connection;
            }
        }
    }
}
