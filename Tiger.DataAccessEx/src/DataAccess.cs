/*
 * Builds SQL text at run time from the column metadata on a mapped type's properties, and runs it
 * through a DbHelper for deletes, single and paged reads, inserts, updates and a uniqueness
 * lookup. Each public operation first calls KeepConnection on the helper and returns a failed
 * TigerResult when that is false. Many operations then catch exceptions and put the message in a
 * failed result instead of throwing. Reads return the bytes produced by DataConvert.Table2List,
 * and paged reads attach a Total of row count, page count and current page. The type held in a
 * field drives the table names, key names and column lists, and SQL Server and SQLite get
 * different identifier quoting and insert endings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using Globals;
using Globals.Result;
using Globals.Attributes;
using Tiger.DataAccessEx.Tools;
using Tiger.DataAccessEx.Common;
using Newtonsoft.Json;

namespace Tiger.DataAccessEx
{
    public class DataAccess : IDisposable
    {
        /// <summary>
        /// Runs every statement. It is either created by this instance from the default or a named
        /// connection, or supplied by the caller.
        /// </summary>
        private DbHelper m_DbHelper = null;

        /// <summary>
        /// True when this instance created the helper and so must dispose it. False for a
        /// caller-supplied helper, whose lifetime stays with the caller.
        /// </summary>
        private bool m_DiposeHelper = false;

        /// <summary>
        /// Its properties marked with ColumnAttribute supply the columns, keys and table names. The
        /// core GetObjectList overload replaces it with BytesList&lt;&gt; over the original type
        /// when it is not already generic, and that replacement persists for later calls on this
        /// instance.
        /// </summary>
        private Type m_type = null;

        /// <summary>
        /// Takes the helper from DbHelper.GetHelper() with no connection name and owns it.
        /// </summary>
        public DataAccess(Type _type)
        {
            m_DbHelper = DbHelper.GetHelper();
            m_DiposeHelper = true;
            m_type = _type;
        }

        /// <summary>
        /// Same as the type-only constructor, except that the helper comes from the named
        /// connection.
        /// </summary>
        public DataAccess(string dbConName, Type _type)
        {
            m_DbHelper = DbHelper.GetHelper(dbConName);
            m_DiposeHelper = true;
            m_type = _type;
        }

        /// <summary>
        /// Borrows an existing helper. m_DiposeHelper stays false, so Dispose leaves the helper
        /// untouched.
        /// </summary>
        public DataAccess(DbHelper dbHelper, Type _type)
        {
            m_DbHelper = dbHelper;
            m_DiposeHelper = false;
            m_type = _type;
        }

        public TigerResult<string> DeleteObject(long id, string tableName = null)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<string>(false, "数据库连接错误！");
            try
            {
                // A null or empty tableName falls back to the update table name that DbTools
                // derives from the mapped type.
                if (string.IsNullOrEmpty(tableName)) tableName = DbTools.GetUpdateTableName(m_type);
                string primaryName = DbTools.GetPrimaryColName(m_type);
                string paraName    = "@" + primaryName;
                StringBuilder sql = new StringBuilder();
                sql.Append("DELETE FROM ");
                sql.Append(tableName);
                sql.Append(" WHERE ");
                sql.Append(primaryName);
                sql.Append("=");
                sql.Append(paraName);

                IDbDataParameter[] paras = new IDbDataParameter[1];
                // The System.Int64 type name matches the long id, and DbTools creates the
                // parameter for the helper's database type.
                paras[0] = DbTools.CreateDbParameter(m_DbHelper.DatabaseType, paraName, "System.Int64", id);

                m_DbHelper.ExecuteNonQuery(sql.ToString(), paras);
                return new TigerResult<string>("删除成功");
            }
            catch(Exception ex)
            {
                return new TigerResult<string>(false, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Deletes every row matching the condition collection. A null or empty collection is
        /// refused, so this overload never issues a DELETE without a WHERE clause.
        /// </summary>
        public TigerResult<string> DeleteObject(CondCollection cond, string tableName = null)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<string>(false, "数据库连接错误！");
            if (cond == null || cond.Count < 1) return new TigerResult<string>(false, "必须设置删除的条件！");
            try
            {
                if (string.IsNullOrEmpty(tableName)) tableName = DbTools.GetUpdateTableName(m_type);

                StringBuilder sql = new StringBuilder();
                sql.Append("DELETE FROM ");
                sql.Append(tableName);
                sql.Append(" WHERE ");
                // Set before ToString, so the rendered WHERE text and the parameters returned
                // through dbParas are built for the same provider the helper runs.
                cond.DatabaseType = m_DbHelper.DatabaseType;
                List<DbParameter> dbParas;
                sql.Append(cond.ToString(null, out dbParas));
                m_DbHelper.ExecuteNonQuery(sql.ToString(), dbParas.ToArray());
                return new TigerResult<string>("删除成功");
            }
            catch (Exception ex)
            {
                return new TigerResult<string>(false, ex.Message.ToString());
            }
        }

        /// <summary>
        /// Disposes the helper only when this instance created it. A helper passed to the
        /// constructor is left to its owner.
        /// </summary>
        public void Dispose()
        {
            if(m_DiposeHelper) m_DbHelper.Dispose();
        }

        /// <summary>
        /// Returns the first ColumnAttribute declared on the property, or null when the property is
        /// not mapped. Passing false to GetCustomAttributes skips inherited attributes.
        /// </summary>
        private ColumnAttribute GetColumnAttribute(System.Reflection.PropertyInfo pi)
        {
            object[] attrs   = pi.GetCustomAttributes(false);
            for (int i = 0; i < attrs.Length; i++)
            {
                if(attrs[i] is ColumnAttribute)
                {
                    return attrs[i] as ColumnAttribute;
                }
            }
            return null;
        }

        /// <summary>
        /// Delegates to the condition-and-order overload with no ordering, passing tableName as
        /// that overload's FROM text.
        /// </summary>
        public virtual TigerResult<byte[]> GetObject(CondCollection cond, string tableName = null, bool locked = false)
        {
            return this.GetObject(cond, null, tableName, locked);
        }

        public virtual TigerResult<byte[]> GetObject(string colName, object val, string tableName = null, bool locked = false)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<byte[]>(false, "数据库连接错误！");
            System.Reflection.PropertyInfo[] pis = m_type.GetProperties();
            StringBuilder sql = new StringBuilder();
            sql.Append("SELECT ");
            int count = 0;
            foreach (var pi in pis)
            {
                ColumnAttribute ca = GetColumnAttribute(pi);
                if (ca == null) continue;
                if (ca.ColumnName == null) continue;

                // A comma precedes every column except the first, so the list has no leading or
                // trailing separator.
                if (count > 0) sql.Append(",");
                sql.Append(ca.ColumnName);
                count++;
            }

            sql.Append(" FROM ");
            sql.Append(string.IsNullOrEmpty(tableName) ? DbTools.GetTableName(m_type) : tableName);
            // The table hint is added only when locked is true and the provider is SQL Server.
            // Other providers get no hint.
            if (locked)
            {
                if (m_DbHelper.DatabaseType == Common.DatabaseType.SQLSERVER)
                    sql.Append(" WITH (NOLOCK)");
            }
            sql.Append(" WHERE ");
            sql.Append(colName);
            sql.Append(" = @");
            sql.Append(colName);

            // The parameter name is @ plus colName, matching the placeholder above. It is handed
            // to DbTools with the type name Int32.
            var paras = new IDbDataParameter[] { 
                DbTools.CreateDbParameter(m_DbHelper.DatabaseType,"@" + colName, "Int32", val)
            };
            var buf = DataConvert.Table2List(m_DbHelper.ExecuteDataTable(sql.ToString(), paras), m_type);

            if (buf == null) return new TigerResult<byte[]>(false, "无数据");

            return new TigerResult<byte[]>(buf);
        }

        /// <summary>
        /// Fetches one row: SqlTextSelect gets page size 1 and page 1. Unlike most members, it
        /// throws on an empty condition instead of returning a failed result, and it does not catch
        /// execution errors.
        /// </summary>
        public virtual TigerResult<byte[]> GetObject(CondCollection cond, OrderCollection order, string fromTableSql = null, bool locked = false)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<byte[]>(false, "数据库连接错误！");
            if (cond == null || cond.Count < 1) throw new Exception("CondCollection常见时不能为空！");

            // GetFromSql may clear createTableSql through the ref argument. In that case cols
            // stays null and SqlTextSelect gets no explicit column list. A caller-supplied FROM
            // text leaves the flag true.
            bool createTableSql = true;
            if (string.IsNullOrEmpty(fromTableSql)) fromTableSql = DbTools.GetFromSql(m_type, ref createTableSql);
            string[] cols = null;
            // The column names are requested for the condition's DatabaseType, not the helper's,
            // so cond should already carry the matching provider.
            if (createTableSql) cols = DbTools.GetAllColName(m_type, cond.DatabaseType);
            List<DbParameter> paras;
            var sql = new SqlTextSelect(m_DbHelper.DatabaseType, fromTableSql, cols, cond, order, 1, 1, locked).ToString(out paras);
            var buf = DataConvert.Table2List(m_DbHelper.ExecuteDataTable(sql, paras.ToArray()), m_type);

            if (buf == null) return new TigerResult<byte[]>(false, "无数据");

            return new TigerResult<byte[]>(buf);
        }

        /// <summary>
        /// Runs caller-written SQL as given. Total is 1,1,1 whenever Table2List returns a buffer
        /// and 0,0,0 when it returns null, whatever the real row count.
        /// </summary>
        public virtual TigerResult<byte[]> GetObjectFromSql(string sqlText)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<byte[]>(false, "数据库连接错误！");
            try
            {
                var buf = DataConvert.Table2List(m_DbHelper.ExecuteDataTable(sqlText), m_type);

                var tr  = new TigerResult<byte[]>(buf);
                if (buf != null)
                    tr.Total = new Total(1, 1, 1);
                else
                    tr.Total = new Total(0, 0, 0);
                return tr;
            }
            catch (Exception ex)
            {
                return new TigerResult<byte[]>(false, ex.Message);
            }
        }

        /// <summary>
        /// Every row of the table, with no filter and no paging.
        /// </summary>
        public virtual TigerResult<byte[]> GetObjectList(string tableName = null)
        {
            return this.GetObjectList(null, tableName, false);
        }

        public virtual TigerResult<byte[]> GetObjectList(CondCollection cond, string tableName = null, bool locked = false)
        {
            return this.GetObjectList(cond, null, tableName, locked);
        }

        /// <summary>
        /// Paged list of all rows. page is updated in place to the clamped value, and the count and
        /// page totals are reported through the result's Total.
        /// </summary>
        public virtual TigerResult<byte[]> GetObjectList(int pageSize, ref int page, string tableName = null, bool locked = false)
        {
            int totalPage = 0;
            int totalCount = 0;
            return this.GetObjectList(null, null, pageSize, ref page, ref totalPage, ref totalCount, tableName, locked);
        }

        /// <summary>
        /// A page size of 0 skips counting and paging, so all matching rows come back in the
        /// requested order.
        /// </summary>
        public virtual TigerResult<byte[]> GetObjectList(CondCollection cond, OrderCollection order, string tableName = null, bool locked = false)
        {
            int totalPage = 0;
            int totalCount = 0;
            int page = 0;
            return this.GetObjectList(cond, order, 0, ref page, ref totalPage, ref totalCount, tableName, locked);
        }

        public virtual TigerResult<byte[]> GetObjectList(int pageSize, ref int page, ref int totalPage, ref int totalCount, string tableName = null, bool locked = false)
        {
            return this.GetObjectList(null, null, pageSize, ref page, ref totalPage, ref totalCount, tableName, locked);
        }

        /// <summary>
        /// Every other GetObjectList overload ends here. With pageSize above zero, it first runs
        /// SELECT COUNT(*) over the same FROM and WHERE, derives the page count and clamps page. It
        /// then has SqlTextSelect build that page, keyed on the primary column. Errors from the
        /// count query are not caught. Errors from the page query become a failed result.
        /// </summary>
        public virtual TigerResult<byte[]> GetObjectList(CondCollection cond, OrderCollection order, int pageSize, ref int page, ref int totalPage, ref int totalCount, string fromTableSql = null, bool locked = false)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<byte[]>(false, "数据库连接错误！");

            Type type = m_type;
            // A non-generic type is wrapped as BytesList<T> so that Table2List produces a list,
            // while type keeps the element type for the FROM text and key lookup. On the next call
            // the field is already generic, so the else branch reads the element type back from
            // the generic argument.
            if (!m_type.IsGenericType) m_type = typeof(BytesList<>).MakeGenericType(m_type);
            else type = m_type.GetGenericArguments()[0];

            List<DbParameter> paras;
            bool createTableSql = true;
            if (string.IsNullOrEmpty(fromTableSql)) fromTableSql = DbTools.GetFromSql(type, ref createTableSql);

            string primaryName = DbTools.GetPrimaryColName(type);
            totalPage = 0;
            totalCount = 0;
            if (pageSize > 0)
            {
                List<DbParameter> paras1;
                StringBuilder sql = new StringBuilder("SELECT COUNT(*) FROM ");
                sql.Append(fromTableSql);
                // Without conditions, the count covers the whole source and an empty parameter
                // list is passed.
                if (cond != null && cond.Count > 0)
                {
                    sql.Append(" WHERE ");
                    sql.Append(cond.ToString("", out paras1));
                }
                else
                    paras1 = new List<DbParameter>();

                var val = m_DbHelper.ExecuteScalar(sql.ToString(), paras1.ToArray());
                totalCount = Convert.ToInt32(val);
                // The page count rounds up: 45 rows at 20 per page gives 2 with remainder 5, so 3
                // pages. A request for page 7 becomes 3. A count of 0 gives totalPage 0, and the
                // lower clamp, applied last, still sets page to 1.
                totalPage = totalCount / pageSize;
                if (totalCount % pageSize > 0) totalPage = totalPage + 1;
                if (page > totalPage) page = totalPage;
                if (page < 1) page = 1;
            }

            string[] cols = null;
            if(createTableSql) cols = DbTools.GetAllColName(m_type, cond != null ? cond.DatabaseType : m_DbHelper.DatabaseType);
            // This SqlTextSelect overload pages by the primary column. When pageSize is 0 the
            // count step was skipped, so totalPage remains 0 in the reported Total.
            var sql1 = new SqlTextSelect(m_DbHelper.DatabaseType, fromTableSql, primaryName, cols, pageSize, page, cond, order, locked).ToString(out paras);
            try
            {
                DataTable dt = m_DbHelper.ExecuteDataTable(sql1, paras.ToArray());
                // When counting was skipped or found nothing, the total falls back to the number
                // of rows actually returned.
                if (totalCount == 0) totalCount = dt.Rows.Count;
                byte[] rs = DataConvert.Table2List(dt, m_type);

                if (rs == null)
                    return new TigerResult<byte[]>(false, "无数据");
                else
                    return new TigerResult<byte[]>(rs) { Total = new Total(totalCount, totalPage, page) };
            }
            catch(Exception ex)
            {
                return new TigerResult<byte[]>(false, ex.Message);
            }
        }

        /// <summary>
        /// Pages through hand-written SQL fragments. A count query is added only when pageSize is
        /// positive and whereSql is not empty. It is sent in the same batch as the main query, so
        /// ExecuteDataSet returns the rows in table 0 and the count in table 1.
        /// </summary>
        public virtual TigerResult<byte[]> GetObjectListFromSql(string fromTableSql, string whereSql, string groupSql, string orderSql, string primaryColName, string[] cols, int pageSize, int page)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<byte[]>(false, "数据库连接错误！");

            int totalPage = 1;
            int totalCount = 0;

            StringBuilder sqlCount = null;
            if (pageSize > 0 && !string.IsNullOrEmpty(whereSql))
            {
                // fromTableSql is appended straight after ALLCOUNT, and GROUP BY groupSql is
                // always added. fromTableSql therefore has to carry its own leading space and FROM
                // keyword.
                sqlCount = new StringBuilder("SELECT COUNT(*) AS ALLCOUNT");
                sqlCount.Append(fromTableSql);
                sqlCount.Append(" WHERE ");
                sqlCount.Append(whereSql);
                sqlCount.Append(" GROUP BY ");
                sqlCount.Append(groupSql);
            }
            List<DbParameter> paras = new List<DbParameter>();
            string sql = "";
            // With neither a where clause nor a primary column, no SqlTextSelect is built. The
            // statement is then fromTableSql plus GROUP BY groupSql, with no paging and no
            // parameters.
            if(!string.IsNullOrEmpty(whereSql) || !string.IsNullOrEmpty(primaryColName))
                sql = new SqlTextSelect(m_DbHelper.DatabaseType, fromTableSql, whereSql, groupSql, orderSql, primaryColName, cols, pageSize, page).ToString(out paras);
            else
                sql = fromTableSql + " GROUP BY " + groupSql;

            if (sqlCount != null)
            {
                sql += ";";
                // The main statement is terminated with a semicolon, followed by a drop of
                // #TempTable if it exists and then the count query, all in one batch.
                sql = sql + " DROP TABLE IF EXISTS #TempTable ; " + sqlCount.ToString() + ";";
            }

            try
            {
                var ds = m_DbHelper.ExecuteDataSet(sql, paras.ToArray());

                var dt = ds.Tables[0];
                var buf = DataConvert.Table2List(dt, m_type);

                // The count is read only when a second result set with at least one row came back.
                // The cast requires ALLCOUNT to arrive as a 32-bit integer. For example, 45 at
                // pageSize 20 gives 3 pages.
                if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                {
                    totalCount = (int)ds.Tables[1].Rows[0]["ALLCOUNT"];
                    totalPage = totalCount / pageSize;
                    if (totalCount % pageSize > 0) totalPage++;
                    if (page > totalPage) page = totalPage;
                    if (page < 1) page = 1;
                }

                // totalPage starts at 1 here, so an uncounted result reports a single page holding
                // all returned rows.
                if (totalCount == 0) totalCount = dt.Rows.Count;
                return new TigerResult<byte[]>(buf) { Total = new Total(totalCount, totalPage, page) };
            }
            catch(Exception ex)
            {
                return new TigerResult<byte[]>(false, ex.Message);
            }
        }

        /// <summary>
        /// Runs caller-supplied non-query SQL. It returns the affected-row count from
        /// ExecuteNonQuery, or a failed result carrying the exception message.
        /// </summary>
        public virtual TigerResult<int> ExectureSql(string sqlText)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<int>(false, "数据库连接错误！");
            try
            {
                return new TigerResult<int>(m_DbHelper.ExecuteNonQuery(sqlText));
            }
            catch (Exception ex)
            {
                return new TigerResult<int>(false, ex.Message);
            }
        }

        /// <summary>
        /// Deserializes json into the mapped type and inserts every property whose attribute allows
        /// insertion. It returns the scalar the statement yields, as text. Only execution is inside
        /// the try block, so errors from deserialization or SQL building propagate to the caller.
        /// </summary>
        public TigerResult<string> InsertObject(string json, string tableName = null)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<string>(false, "数据库连接错误！");
            if (string.IsNullOrEmpty(tableName)) tableName = DbTools.GetUpdateTableName(m_type);
            object obj = DataConvert.Json2Object(json, m_type);
            string primaryName = DbTools.GetPrimaryColName(m_type);

            StringBuilder sql = new StringBuilder();
            sql.Append("INSERT INTO ");
            sql.Append(tableName);
            sql.Append(" (");
            List<DbParameter> dbParas   = new List<DbParameter>();
            StringBuilder     insertCol = new StringBuilder();
            var pis = m_type.GetProperties();

            int count = 0;
            // Set only when an Int32 primary key that is not auto-increment arrives as 0. The key
            // value is then produced here by GetNewId.
            string autoIncrimentColName = "";
            int newSutoIncrimentColValue = 0;
            foreach (var pi in pis)
            {
                ColumnAttribute ca = GetColumnAttribute(pi);
                // Example: a key Id holding 0, on a table whose MAX(Id) is 41, is set to 42 on the
                // object. This happens before the same iteration reads the value for its
                // parameter, so 42 is what gets inserted.
                if (ca != null && ca.IsPrimary && !ca.IsAutoIncrement && ca.DataType == "Int32" && Convert.ToInt32(pi.GetValue(obj, null)) == 0)
                {
                    autoIncrimentColName = ca.ColumnName;
                    newSutoIncrimentColValue = GetNewId(autoIncrimentColName, tableName);
                    pi.SetValue(obj, newSutoIncrimentColValue, null);
                }
                if (ca != null && ca.AllowInserted)
                {
                    // OnlyLocal columns are written only when the provider is SQLite. On other
                    // providers they are omitted from the column list entirely.
                    if (!ca.OnlyLocal || m_DbHelper.DatabaseType == Common.DatabaseType.SQLITE)
                    {
                        string dbParaName = "@" + ca.ColumnName;
                        // EditionNumber gets no parameter. The value text becomes Id on SQL
                        // Server, or lower(hex(randomblob(16))) on SQLite, which yields a
                        // 32-character lowercase hex string.
                        if (ca.ColumnName == "EditionNumber") dbParaName = ca.ColumnName;

                        if (count > 0)
                        {
                            sql.Append(",");
                            insertCol.Append(",");
                        }
                        // SQL Server column names are bracketed, so reserved words can serve as
                        // column names. SQLite receives the bare name.
                        if (m_DbHelper.DatabaseType == Common.DatabaseType.SQLSERVER)
                            sql.Append("[" + ca.ColumnName + "]");
                        else
                            sql.Append(ca.ColumnName);

                        // Every name built with the @ prefix takes this branch with a value read
                        // from the object. Only EditionNumber falls through to the literal
                        // expressions.
                        if (dbParaName.Substring(0, 1) == "@")
                        {
                            insertCol.Append(dbParaName);
                            dbParas.Add(DbTools.CreateDbParameter(m_DbHelper.DatabaseType, dbParaName, pi.PropertyType.ToString(), pi.GetValue(obj, null)));
                        }
                        else if (dbParaName == "EditionNumber")
                        {
                            if (m_DbHelper.DatabaseType == Common.DatabaseType.SQLSERVER)
                                insertCol.Append("Id");
                            else if(m_DbHelper.DatabaseType == Common.DatabaseType.SQLITE)
                                insertCol.Append("lower(hex(randomblob(16)))");
                        }
                        count++;
                    }
                }
            }

            // SQLite yields INSERT INTO t (A,B) VALUES (@A,@B) RETURNING Pk;. The SQL Server
            // branch places the collected text after OUTPUT Inserted. and ends with INTO @object;,
            // or with VALUES(n) when GetNewId supplied n.
            sql.Append(m_DbHelper.DatabaseType == Common.DatabaseType.SQLITE ? ") VALUES (" : ") OUTPUT Inserted.");
            sql.Append(insertCol.ToString());
            if (m_DbHelper.DatabaseType == Common.DatabaseType.SQLSERVER)
                if(autoIncrimentColName == "")
                    sql.Append(" INTO @object;");
                else
                    sql.Append(string.Format(" VALUES({0})", newSutoIncrimentColValue));
            else
                sql.Append(") RETURNING " + primaryName + ";");

            string insertSql = sql.ToString();
            try
            {
                // The scalar returned by the helper is converted to the result string.
                return new TigerResult<string>(m_DbHelper.ExecuteScalar(insertSql, dbParas.ToArray()).ToString());
            }
            catch (Exception ex)
            {
                return new TigerResult<string>(false, ex.Message);
            }
        }

        /// <summary>
        /// Deserializes json and updates the row matched by all primary columns, writing the
        /// columns that allow updates. When the proxy reports modified property names, only those
        /// are written. An empty list means every updatable column. Keys are collected before that
        /// filter, so they reach the WHERE clause even when unchanged.
        /// </summary>
        public TigerResult<string> UpdateObject(string json, string tableName = null)
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<string>(false, "数据库连接错误！");
            try 
            {
                object obj = DataConvert.Json2Object(json, m_type);
                if (string.IsNullOrEmpty(tableName)) tableName = DbTools.GetUpdateTableName(m_type);

                List<string> primaryNamies = new List<string>();
                List<DbParameter> dbParasWhere = new List<DbParameter>();
                StringBuilder sql = new StringBuilder();
                sql.Append("UPDATE ");
                sql.Append(tableName);
                sql.Append(" SET ");
                List<DbParameter> dbParas = new List<DbParameter>();

                var ModifiedProperties = DynamicClassProxy.GetModifiedProperties(obj);
                var pis = m_type.GetProperties();
                int count = 0;
                foreach (var pi in pis)
                {
                    ColumnAttribute ca = GetColumnAttribute(pi);
                    if (ca != null && ca.IsPrimary)
                    {
                        primaryNamies.Add(ca.ColumnName);
                        // WHERE parameters carry a _WHERE suffix so they cannot collide with a SET
                        // parameter for the same column, e.g. SET [Id]=@Id ... WHERE Id =
                        // @Id_WHERE.
                        dbParasWhere.Add(DbTools.CreateDbParameter(m_DbHelper.DatabaseType, "@" + ca.ColumnName + "_WHERE", pi.PropertyType.ToString(), pi.GetValue(obj, null)));
                    }

                    if (ModifiedProperties.Count > 0 && !ModifiedProperties.Contains(pi.Name)) continue;

                    if (ca != null && ca.AllowUpdated)
                    {
                        if (!ca.OnlyLocal || m_DbHelper.DatabaseType == Common.DatabaseType.SQLITE)
                        {
                            string dbParaName = "@" + ca.ColumnName;
                            // EditionNumber is assigned an expression instead of a parameter.
                            // Neither expression contains @, so the check below adds no parameter
                            // for it.
                            if (ca.ColumnName == "EditionNumber")
                                if (m_DbHelper.DatabaseType == Common.DatabaseType.SQLSERVER)
                                    dbParaName = "Id";
                                else if (m_DbHelper.DatabaseType == Common.DatabaseType.SQLITE)
                                    dbParaName = "lower(hex(randomblob(16)))";

                            if (count > 0) sql.Append(",");

                            if (m_DbHelper.DatabaseType == Common.DatabaseType.SQLSERVER)
                                sql.Append("[" + ca.ColumnName + "]");
                            else
                                sql.Append(ca.ColumnName);

                            sql.Append("=");
                            sql.Append(dbParaName);

                            if (dbParaName.Contains("@")) dbParas.Add(DbTools.CreateDbParameter(m_DbHelper.DatabaseType,dbParaName, pi.PropertyType.ToString(), pi.GetValue(obj, null)));

                            count++;
                        }
                    }
                }

                // The key parameters follow the SET parameters, so one array serves the whole
                // statement.
                dbParas.AddRange(dbParasWhere);

                // A type without a primary key is rejected before execution, so no UPDATE without
                // WHERE is sent. This exception reaches the outer catch.
                if (primaryNamies.Count == 0) throw new Exception("对象中未标识主键字段");
                sql.Append(" WHERE ");
                // Composite keys are joined with AND, e.g. A = @A_WHERE AND B = @B_WHERE.
                for (int i = 0; i < primaryNamies.Count; i++)
                {
                    if (i > 0) sql.Append(" AND ");
                    sql.Append(primaryNamies[i] + " = @" + primaryNamies[i] + "_WHERE");
                }
                string updateSql = sql.ToString();
                try
                {
                    // This inner catch reports the database message. The outer catch covers
                    // deserialization and building errors and reports ex.Data instead.
                    m_DbHelper.ExecuteNonQuery(updateSql, dbParas.ToArray());
                    return new TigerResult<string>("修改成功");
                }
                catch (Exception ex)
                {
                    return new TigerResult<string>(false, ex.Message);
                }
            }
            catch(Exception ex)
            {
                return new TigerResult<string>(false, ex.Data.ToString());
            }
        }

        /// <summary>
        /// Searches for rows holding any of the object's values in columns marked Uniquene and
        /// returns the matches converted to the mapped type. The equality tests are joined with OR
        /// inside a NOT group, followed by the primary columns. Errors are returned as ex.Data
        /// text.
        /// </summary>
        public TigerResult<byte[]> ValidataUniquene(string json, string tableName = "")
        {
            if (!m_DbHelper.KeepConnection()) return new TigerResult<byte[]>(false, "数据库连接错误！");
            try
            {
                object obj = DataConvert.Json2Object(json, m_type);
                if (string.IsNullOrEmpty(tableName)) tableName = DbTools.GetUpdateTableName(m_type);

                List<string> primaryNamies = new List<string>();
                List<DbParameter> dbParasWhere = new List<DbParameter>();
                StringBuilder sqlWhere = new StringBuilder();
                StringBuilder selectCols = new StringBuilder();
                selectCols.Append("SELECT ");
                List<DbParameter> dbParas = new List<DbParameter>();

                var ModifiedProperties = DynamicClassProxy.GetModifiedProperties(obj);
                var pis = m_type.GetProperties();
                int count = 0;
                foreach (var pi in pis)
                {
                    ColumnAttribute ca = GetColumnAttribute(pi);
                    if (ca != null && ca.IsPrimary)
                    {
                        primaryNamies.Add(ca.ColumnName);
                        dbParasWhere.Add(DbTools.CreateDbParameter(m_DbHelper.DatabaseType, "@" + ca.ColumnName + "_WHERE", pi.PropertyType.ToString(), pi.GetValue(obj, null)));
                    }

                    // The same modified-property filter as in UpdateObject applies, so only
                    // changed unique columns are tested when change tracking reports any.
                    if (ModifiedProperties.Count > 0 && !ModifiedProperties.Contains(pi.Name)) continue;

                    if (ca != null && ca.Uniquene)
                    {
                        string dbParaName = "@" + ca.ColumnName;

                        if (count > 0)
                        {
                            sqlWhere.Append(" OR ");
                            selectCols.Append(",");
                        }
                        if (m_DbHelper.DatabaseType == Common.DatabaseType.SQLSERVER)
                            sqlWhere.Append("[" + ca.ColumnName + "]");
                        else
                            sqlWhere.Append(ca.ColumnName);
                        selectCols.Append(ca.ColumnName);
                        sqlWhere.Append("=");
                        sqlWhere.Append(dbParaName);
                        if (dbParaName.Contains("@")) dbParas.Add(DbTools.CreateDbParameter(m_DbHelper.DatabaseType, dbParaName, pi.PropertyType.ToString(), pi.GetValue(obj, null)));
                        count++;
                    }
                }

                // When there is nothing to compare, because no Uniquene columns exist or none were
                // modified, the method returns before the key check.
                if (dbParas.Count == 0) return new TigerResult<byte[]>(false, "无数据");
                dbParas.AddRange(dbParasWhere);

                // A primary key is still required, and it is taken from the object regardless of
                // the modified-property filter.
                if (primaryNamies.Count == 0) throw new Exception("对象中未标识主键字段");
                selectCols.Append(" FROM " + tableName);
                selectCols.Append(" WHERE NOT (");
                sqlWhere.Append(" OR ");
                for (int i = 0; i < primaryNamies.Count; i++)
                {
                    if (i > 0) sqlWhere.Append(" AND ");
                    sqlWhere.Append(primaryNamies[i] + " = " + primaryNamies[i] + "_WHERE");
                }

                selectCols.Append(sqlWhere.ToString());
                var buf = DataConvert.Table2List(m_DbHelper.ExecuteDataTable(selectCols.ToString(), dbParas.ToArray()), m_type);
                return new TigerResult<byte[]>(buf);
            }
            catch (Exception ex)
            {
                return new TigerResult<byte[]>(false, ex.Data.ToString());
            }
        }

        /// <summary>
        /// Exposes the helper in use, including one this instance owns and will release in Dispose.
        /// </summary>
        public DbHelper DbHelper
        {
            get { return m_DbHelper; }
        }

        /// <summary>
        /// Returns one more than the column's current MAX, e.g. 41 gives 42, or 1 for an empty
        /// table, where MAX yields DBNull. The column and table names are formatted directly into
        /// the SQL text.
        /// </summary>
        private int GetNewId(string primaryString, string tablename)
        {
            object n = m_DbHelper.ExecuteScalar(string.Format("SELECT MAX({0}) FROM {1}", primaryString, tablename));
            if (n == DBNull.Value) return 1;

            return Convert.ToInt32(n) + 1;
        }
    }
}
