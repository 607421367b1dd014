using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Text;

namespace Tiger.DataAccessEx.Build
{
    /// <summary>
    /// Sqlite数据库访问
    /// </summary>
    public class SQLiteBuildAccess : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SQLiteBuildAccess"/> class.
        /// </summary>
        /// <param name="_connection"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SQLiteBuildAccess(SQLiteConnection _connection)
        {
            // The connection is only stored here and is not opened; each operation opens it on
            // demand, and Dispose closes and disposes it, so the instance takes ownership of it.
            Connection = _connection;
        }

        /// <summary>
        /// 数据库连接
        /// </summary>
        public SQLiteConnection Connection;

        /// <summary>
        /// 获取连接字符串
        /// </summary>
        /// <param name="dbName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetConnectionString(string dbName)
        {
            // The file is created first, so the returned string points at an existing database
            // even if the caller never opens it.
            CreateDatabase(dbName);
            SQLiteConnectionStringBuilder connectionStringBuilder = new SQLiteConnectionStringBuilder();
            // Only the data source is set, so every other connection option keeps the provider
            // default.
            connectionStringBuilder.DataSource = dbName;

            return connectionStringBuilder.ToString();
        }

        /// <summary>
        /// 创建数据库文件
        /// </summary>
        /// <param name="dbName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateDatabase(string dbName)
        {
            // An existing file is left untouched; only a missing path gets a new empty database
            // file.
            if (!System.IO.File.Exists(dbName))
            {
                SQLiteConnection.CreateFile(dbName);
            }
        }

        /// <summary>
        /// 创建数据表集合
        /// </summary>
        /// <param name="tableInfos"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateTables(IList<TableSchema> tableInfos)
        {
            // Tables are created in list order, one statement each. A failure stops the loop and
            // leaves the tables created before it in place.
            foreach (var tableSchema in tableInfos)
            {
                CreateTable(tableSchema);
            }
        }

        /// <summary>
        /// 创建数据表
        /// </summary>
        /// <param name="tableInfo"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateTable(TableSchema tableInfo)
        {
            // Builds one CREATE TABLE statement from the schema. Fields are joined with commas in
            // FieldInfos order.
            StringBuilder sb = new StringBuilder();
            sb.Append("Create Table ");
            sb.Append(tableInfo.TableName);
            sb.Append("(");
            bool isFirstField = true;
            foreach (UFieldInfo field in tableInfo.FieldInfos)
            {
                if (isFirstField)
                {
                    isFirstField = false;
                }
                else
                {
                    sb.Append(",");
                }

                sb.Append(field.FieldName);
                sb.Append(" ");

                // An auto-increment field is always declared INTEGER, whatever DataType says.
                // SQLite accepts AUTOINCREMENT only on an INTEGER PRIMARY KEY, so such a field
                // must also be marked IsPrimaryKey.
                if (field.IsAutoIncrement)
                {
                    sb.Append("INTEGER");
                }
                else
                {
                    sb.Append(field.DataType);
                }

                if (field.IsPrimaryKey)
                {
                    sb.Append(" primary key ");
                }

                // NOT NULL is applied only when the field is not auto-increment. For example, Id
                // (auto-increment, key) and Name (TEXT, not nullable) give "Create Table T(Id
                // INTEGER primary key  AUTOINCREMENT ,Name TEXT NOT NULL )".
                if (field.IsAutoIncrement)
                {
                    sb.Append(" AUTOINCREMENT ");
                }
                else if (!field.Nullable)
                {
                    sb.Append(" NOT NULL ");
                }

                if (field.DefaultValue != null)
                {
                    sb.Append(" Default ");
                    // The default value is appended as raw SQL text, so a string default must
                    // already carry its own quotes.
                    sb.Append(field.DefaultValue);
                }
            }

            sb.Append(")");
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            using (SQLiteCommand command = new SQLiteCommand(sb.ToString(), this.Connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 判断指定连接或命令中是否存在特定表
        /// </summary>
        /// <param name="tableName">表名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExistsTable(string tableName)
        {
            // Table type and name are passed as parameters, so the table name is never spliced
            // into the query text.
            SQLiteParameter[] parameter = new[]
            {
                new SQLiteParameter("tbl_name", "table"), new SQLiteParameter("name", tableName)
            };
            string sql = "select count(*) from sqlite_master where type=@tbl_name and name=@name";
            bool exists = false;
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            using (SQLiteCommand cmd = new SQLiteCommand(sql, this.Connection))
            {
                cmd.Parameters.AddRange(parameter);
                // The count is 0 or 1 because sqlite_master names are unique per type, so any
                // positive count means the table exists.
                exists = Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }

            return exists;
        }

        /// <summary>
        /// 判断指定连接或命令中是否存在指定表的的指定字段
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="field">字段名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExistsField(string tableName, string field)
        {
            bool hasField = false;
            IDataReader dr = null;
            SQLiteCommand command = new SQLiteCommand("pragma table_info(" + tableName + ")", Connection);
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            // CloseConnection makes disposing the reader also close the connection, so after this
            // call the connection is closed and the next operation reopens it.
            dr = command.ExecuteReader(CommandBehavior.CloseConnection);

            using (dr)
            {
                while (dr.Read())
                {
                    string name = dr["name"].ToString();
                    // The match ignores case, as SQLite column names do. The loop stops at the
                    // first hit, so "NAME" finds a column named "name".
                    if (string.Equals(field, name, StringComparison.InvariantCultureIgnoreCase))
                    {
                        hasField = true;
                        break;
                    }
                }
            }

            return hasField;
        }

        /// <summary>
        /// 获取列名集合
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<string> GetFieldNames(string tableName)
        {
            IList<string> columnNames = new List<string>();
            var command = new SQLiteCommand("pragma table_info(" + tableName + ")", this.Connection);
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            // Disposing this reader closes the connection because of CloseConnection. DeleteFields
            // therefore has to reopen it after calling this method.
            using (IDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
            {
                while (dr.Read())
                {
                    columnNames.Add(dr["name"].ToString());
                }
            }

            return columnNames;
        }

        /// <summary>
        /// 获取列说明集合
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IList<UFieldInfo> GetFieldInfos(string tableName)
        {
            IList<UFieldInfo> columnInfos = new List<UFieldInfo>();
            var command = new SQLiteCommand("pragma table_info(" + tableName + ")", this.Connection);
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            using (IDataReader dr = command.ExecuteReader(CommandBehavior.CloseConnection))
            {
                while (dr.Read())
                {
                    // The notnull and pk columns are integers; Convert.ToBoolean maps any non-zero
                    // value to true, so each column of a composite key reads as a key. A missing
                    // default comes back as DBNull, and its ToString gives an empty string.
                    var colInfo = new UFieldInfo(dr["name"].ToString(),
                        dr["type"].ToString(),
                        Convert.ToBoolean(dr["notnull"]),
                        dr["dflt_value"].ToString(),
                        Convert.ToBoolean(dr["pk"])
                    );
                    columnInfos.Add(colInfo);
                }
            }

            return columnInfos;
        }

        /// <summary>
        /// 往表中添加字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <param name="fieldType"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddField(string tableName, string fieldName, string fieldType)
        {
            // Table, column and type are formatted into the statement text verbatim, so they must
            // already be valid SQL identifiers and a valid type.
            string sql = string.Format("ALTER TABLE {0} ADD COLUMN {1} {2}", tableName, fieldName, fieldType);
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            using (SQLiteCommand command = new SQLiteCommand(sql, this.Connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 从表中重命名字段名
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="oldField"></param>
        /// <param name="newField"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RenameField(string tableName, string oldField, string newField)
        {
            // The rename is done in place by SQLite, so the column keeps its data and definition.
            string sql = string.Format("alter table {0} rename column {1} to {2}", tableName, oldField, newField);
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            using (SQLiteCommand command = new SQLiteCommand(sql, this.Connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 从表中删除字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteField(string tableName, string fieldName) =>
            this.DeleteFields(tableName, new List<string> { fieldName });

        /// <summary>
        /// 从表中连续删除多个字段
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="fieldNames"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteFields(string tableName, IList<string> fieldNames)
        {
            // A fixed work-table name is used, so a leftover table with this name makes the CREATE
            // step fail.
            const string tempTableName = "_temp_hfzfg_";
            // This call leaves the connection closed, because its reader uses CloseConnection. The
            // open check below reopens it before the work table is built.
            var columnNames = this.GetFieldNames(tableName);

            var sqlBuild = new StringBuilder();
            sqlBuild.Append("insert into ");
            sqlBuild.Append(tempTableName);
            sqlBuild.Append(" select ");

            bool isFirstName = true;
            foreach (string columnName in columnNames)
            {
                // The skip test uses List.Contains, which compares case-sensitively, unlike
                // ExistsField. Names in fieldNames that match no column are ignored.
                if (fieldNames.Contains(columnName))
                {
                    continue;
                }

                if (isFirstName)
                {
                    isFirstName = false;
                }
                else
                {
                    sqlBuild.Append(",");
                }

                // The selected columns keep the table's column order, as the work table's do. The
                // positional INSERT ... SELECT therefore puts each value into the matching column.
                sqlBuild.Append(columnName);
            }

            sqlBuild.Append(" from ");
            sqlBuild.Append(tableName);
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            // The work table is created with the definitions of the remaining columns, and
            // INSERT ... SELECT copies the row data into it. If every column is listed for removal,
            // the column list is empty and creating the work table throws.
            this.CreateWorkTable(tableName, tempTableName, fieldNames);
            using (SQLiteCommand command = new SQLiteCommand(sqlBuild.ToString(), this.Connection))
            {
                command.ExecuteNonQuery();
            }

            // The original table is dropped only after the copy succeeds. The work table then
            // takes its name, so callers keep using the same table name.
            this.DeleteTable(tableName);
            this.RenameTable(tempTableName, tableName);
        }

        /// <summary>
        /// 按原表的列定义创建不含指定字段的新表
        /// </summary>
        private void CreateWorkTable(string tableName, string newTableName, IList<string> skipNames)
        {
            // The original CREATE statement is fetched only to check whether it used
            // AUTOINCREMENT. A missing table gives an empty string, because Convert.ToString turns
            // null into one.
            string createSql;
            using (var command = new SQLiteCommand("select sql from sqlite_master where type='table' and name=@name", this.Connection))
            {
                command.Parameters.Add(new SQLiteParameter("name", tableName));
                createSql = Convert.ToString(command.ExecuteScalar());
            }

            var definitions = new List<string>();
            // Key columns are keyed by their pk ordinal (1, 2, ...), so the sorted values give the
            // composite key in its declared order.
            var keyNames = new SortedDictionary<int, string>();
            int keyIndex = -1;
            // This reader has no CloseConnection, so the connection stays open for the CREATE
            // below; DeleteFields opens it before calling here.
            using (var command = new SQLiteCommand("pragma table_info(" + tableName + ")", this.Connection))
            using (var dr = command.ExecuteReader())
            {
                while (dr.Read())
                {
                    string name = dr["name"].ToString();
                    if (skipNames.Contains(name))
                    {
                        continue;
                    }

                    string definition = name + " " + dr["type"];
                    if (Convert.ToInt32(dr["notnull"]) != 0)
                    {
                        definition += " NOT NULL";
                    }

                    if (dr["dflt_value"] != DBNull.Value)
                    {
                        definition += " Default (" + dr["dflt_value"] + ")";
                    }

                    if (Convert.ToInt32(dr["pk"]) > 0)
                    {
                        keyNames.Add(Convert.ToInt32(dr["pk"]), name);
                        // Records where the key column sits in the definitions list. It is used
                        // only when exactly one key column remains, so the last one seen is the
                        // right one.
                        keyIndex = definitions.Count;
                    }

                    definitions.Add(definition);
                }
            }

            string keyClause = string.Empty;
            if (keyNames.Count == 1)
            {
                // A single key is declared inline so SQLite keeps it as the rowid alias. For
                // example, Id INTEGER key with AUTOINCREMENT and Name TEXT, minus Age, give
                // "Create table _temp_hfzfg_(Id INTEGER primary key AUTOINCREMENT,Name TEXT)".
                definitions[keyIndex] += createSql.IndexOf("AUTOINCREMENT", StringComparison.OrdinalIgnoreCase) >= 0
                    ? " primary key AUTOINCREMENT"
                    : " primary key";
            }
            else if (keyNames.Count > 1)
            {
                // Two or more remaining key columns become a table constraint. For example, pk
                // ordinals A=1 and B=2 give ",primary key(A,B)".
                keyClause = ",primary key(" + string.Join(",", keyNames.Values) + ")";
            }

            string sql = "Create table " + newTableName + "(" + string.Join(",", definitions) + keyClause + ")";
            using (var command = new SQLiteCommand(sql, this.Connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 删除指定名称的数据表
        /// </summary>
        /// <param name="tableName"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteTable(string tableName)
        {
            // Dropping a table that does not exist makes ExecuteNonQuery throw, since the
            // statement has no IF EXISTS.
            string sql = string.Format("drop table {0}", tableName);
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            using (SQLiteCommand command = new SQLiteCommand(sql, this.Connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 将一张表重命名为另一张表
        /// </summary>
        /// <param name="oldName">原表名</param>
        /// <param name="newName">新表名</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RenameTable(string oldName, string newName)
        {
            // Both names go into the statement verbatim. DeleteFields uses this to give the work
            // table the dropped table's name.
            string sql = string.Format("alter table {0} rename to {1}", oldName, newName);
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();
            }

            using (SQLiteCommand command = new SQLiteCommand(sql, this.Connection))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 释放连接资源
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Closing before disposing releases the database file. The connection came from the
            // constructor, so the caller must not use it after this.
            Connection.Close();
            Connection.Dispose();
        }
    }
}
