// Stand-in for System.Data.SQLite's SQLiteParameter: holds the parameter until its command runs, then
// hands it on as a Mono SqliteParameter.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    /// <summary>
    /// SQLite command parameter.
    /// </summary>
    public class SQLiteParameter : DbParameter
    {
        private DbType? m_DbType;

        public SQLiteParameter()
        {
        }

        public SQLiteParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>
        /// Unset, the type follows the value.
        /// </summary>
        public override DbType DbType
        {
            get { return m_DbType ?? DbType.Object; }
            set { m_DbType = value; }
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            m_DbType = null;
        }

        /// <summary>
        /// The Mono parameter that carries this one's name and value to the engine.
        /// </summary>
        internal SqliteParameter ToInner()
        {
            SqliteParameter p = new SqliteParameter(ParameterName, Value);
            if (m_DbType.HasValue)
            {
                p.DbType = m_DbType.Value;
            }
            p.Direction = Direction;
            return p;
        }
    }
}
