// Stand-in for System.Data.SQLite's SQLiteDataAdapter: fills and updates through SQLiteCommand.
using System.Data.Common;

namespace System.Data.SQLite
{
    /// <summary>
    /// SQLite data adapter.
    /// </summary>
    public class SQLiteDataAdapter : DbDataAdapter
    {
        /// <summary>
        /// Raised before each row is written back, so that SQLiteCommandBuilder can fill in its commands.
        /// </summary>
        public event EventHandler<RowUpdatingEventArgs> RowUpdating;

        public SQLiteDataAdapter(SQLiteCommand cmd)
        {
            SelectCommand = cmd;
        }

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            RowUpdating?.Invoke(this, value);
            base.OnRowUpdating(value);
        }
    }
}
