// Stand-in for System.Data.SQLite's SQLiteCommandBuilder: derives the INSERT, UPDATE and DELETE
// commands of a SQLiteDataAdapter from its select command, as Mono's SqliteCommandBuilder does.
using System.Data.Common;

namespace System.Data.SQLite
{
    /// <summary>
    /// Builds a SQLiteDataAdapter's write commands from its select command.
    /// </summary>
    public class SQLiteCommandBuilder : DbCommandBuilder
    {
        public SQLiteCommandBuilder(SQLiteDataAdapter adp)
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
            DataAdapter = adp;
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            parameter.DbType = (DbType)row[SchemaTableColumn.ProviderType];
        }

        protected override string GetParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "@param" + parameterOrdinal;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return GetParameterName(parameterOrdinal);
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            SQLiteDataAdapter sqliteAdapter = (SQLiteDataAdapter)adapter;
            if (adapter == DataAdapter)
            {
                sqliteAdapter.RowUpdating -= OnRowUpdating;
            }
            else
            {
                sqliteAdapter.RowUpdating += OnRowUpdating;
            }
        }

        private void OnRowUpdating(object sender, RowUpdatingEventArgs e)
        {
            RowUpdatingHandler(e);
        }
    }
}
