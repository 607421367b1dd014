// Stand-in for System.Data.SQLite's SQLiteCommand: hands every call on to Mono's SqliteCommand.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// SQLite command; its parameters are handed on to the Mono command each time it runs.
    /// </summary>
    public class SQLiteCommand : DbCommand
    {
        private readonly SqliteCommand m_Inner = new SqliteCommand();
        private readonly SQLiteParameterCollection m_Parameters = new SQLiteParameterCollection();
        private SQLiteConnection m_Connection;

        public SQLiteCommand()
        {
        }

        public SQLiteCommand(string commandText)
        {
            CommandText = commandText;
        }

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public override string CommandText
        {
            get { return m_Inner.CommandText; }
            set { m_Inner.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return m_Inner.CommandTimeout; }
            set { m_Inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return m_Inner.CommandType; }
            set { m_Inner.CommandType = value; }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return m_Inner.UpdatedRowSource; }
            set { m_Inner.UpdatedRowSource = value; }
        }

        public new SQLiteParameterCollection Parameters
        {
            get { return m_Parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return m_Parameters; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
            set
            {
                m_Connection = (SQLiteConnection)value;
                m_Inner.Connection = m_Connection == null ? null : m_Connection.Inner;
            }
        }

        /// <summary>
        /// Transactions come from Mono's connection (see SQLiteConnection) and go straight to the Mono command.
        /// </summary>
        protected override DbTransaction DbTransaction
        {
            get { return m_Inner.Transaction; }
            set { m_Inner.Transaction = (SqliteTransaction)value; }
        }

        public override void Cancel()
        {
            m_Inner.Cancel();
        }

        public override void Prepare()
        {
            Bind();
            m_Inner.Prepare();
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SQLiteParameter();
        }

        public override int ExecuteNonQuery()
        {
            Bind();
            return m_Inner.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            Bind();
            return m_Inner.ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            Bind();
            return m_Inner.ExecuteReader(behavior);
        }

        /// <summary>
        /// Hands the current parameters and their values on to the Mono command.
        /// </summary>
        private void Bind()
        {
            m_Inner.Parameters.Clear();
            foreach (SQLiteParameter p in m_Parameters)
            {
                m_Inner.Parameters.Add(p.ToInner());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Inner.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
