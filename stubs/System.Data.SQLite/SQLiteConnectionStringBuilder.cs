// Stand-in for System.Data.SQLite's SQLiteConnectionStringBuilder: builds the connection string that
// Mono's SqliteConnection reads.
using System.Data.Common;

namespace System.Data.SQLite
{
    /// <summary>
    /// SQLite connection string builder.
    /// </summary>
    public class SQLiteConnectionStringBuilder : DbConnectionStringBuilder
    {
        /// <summary>
        /// The database file ("Data Source").
        /// </summary>
        public string DataSource
        {
            get { return ContainsKey("Data Source") ? (string)this["Data Source"] : null; }
            set { this["Data Source"] = value; }
        }
    }
}
