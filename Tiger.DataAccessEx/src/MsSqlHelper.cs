/*
 * Runs SQL text and stored procedures against SQL Server for the DbHelper base, returning tables,
 * data sets, readers, scalars or row counts. Each execute method gets its connection from
 * GetConnection, opens it if needed, enlists the command in the pending transaction when m_Trans
 * is set, and releases the connection through ConnectionClose unless a reader was handed back.
 * Stored procedures called with a value array get their parameter list from the server through
 * DeriveParameters. That list is cached per connection string and procedure in a static table, and
 * each call fills fresh clones of it by position. A transaction must be started and ended on the
 * same instance, because its state lives in instance fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
namespace Tiger.DataAccessEx
{
    /// <summary>
    /// This is the SQL Server implementation of DbHelper. Every public call opens its own
    /// connection from ConnString and closes it before returning, except that a returned reader
    /// closes its connection when the reader is closed. While a transaction started with
    /// BeginTransaction is pending, every call runs on the transaction's own connection, which
    /// stays open until CommitTransaction or RollbackTransaction.
    /// </summary>
    internal class MsSqlHelper : DbHelper, IDisposable
    {
        /// <summary>
        /// Holds the connection string as a string; the parameterless constructor leaves it null,
        /// and GetConnection casts it back to string for each new SqlConnection.
        /// </summary>
        private object ConnString;
        /// <summary>
        /// The pending SqlTransaction, or null when none; its being non-null is the test the
        /// execute methods and ConnectionClose use to decide whether to join the transaction and
        /// keep the connection open.
        /// </summary>
        private object m_Trans;
        /// <summary>
        /// The open connection that owns m_Trans; set by BeginTransaction and closed only after
        /// m_Trans has been cleared by commit or rollback.
        /// </summary>
        private object t_cn;

        //读取参数缓存
        private static Hashtable paramCache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// 不指定连接字符串（数据库类型为默认的 SQL Server）
        /// </summary>
        public MsSqlHelper()
        {
        }

        /// <summary>
        /// 以连接字符串创建
        /// </summary>
        /// <param name="connString">连接字符串</param>
        public MsSqlHelper(string connString)
        {
            ConnString = connString;
        }

        #region AttachParameters(附加命令参数) 参数已经预设值
        /// <summary>
        // Attach the parameters to the command
        /// </summary>
        private static void AttachParameters(SqlCommand command, SqlParameter[] commandParameters)
        {
            // Each parameter object is added as it is, and a SqlParameter can belong to only one
            // parameter collection at a time, so it must not already sit in another command.
            foreach (SqlParameter p in commandParameters)
            {
                //检查参数类型和值
                if ((p.Direction == ParameterDirection.InputOutput) && (p.Value == null))
                {
                    p.Value = null;
                }
                command.Parameters.Add(p);//添加参数到command
            }
        }
        #endregion

        #region AssignParameterValues(附加存储过程参数) 通过参数数组赋值
        /// <summary>
        // Assign values to the parameters
        /// </summary>
        private static void AssignParameterValues(SqlParameter[] commandParameters, object[] parameterValues)
        {
            // Returns early only when both arrays are null; otherwise both must be present for the
            // length check below.
            if ((commandParameters == null) && (parameterValues == null)) return;

            // Values map to the derived parameters by position, so the counts must match: a
            // procedure with three declared parameters (return value removed) needs exactly three
            // values, or ArgumentException is thrown before anything runs.
            if (commandParameters.Length != parameterValues.Length)
            {
                throw new ArgumentException("参数值个数与参数不匹配.");
            }

            // 遍历参数分配值.
            for (int i = 0, j = commandParameters.Length - 1; i <= j; i++)
            {
                // A value that is itself a SqlParameter replaces the derived parameter in that
                // slot, so the caller's direction, type and size are used instead of the derived
                // ones.
                if (parameterValues[i] != null && parameterValues[i].GetType() == typeof(SqlParameter))
                {
                    commandParameters[i] = (SqlParameter)parameterValues[i];
                }
                else
                {
                    // Null becomes DBNull.Value so the argument is sent as SQL NULL; for values
                    // {5, null} the first two parameters get 5 and DBNull.Value.
                    commandParameters[i].Value = parameterValues[i] ?? DBNull.Value;
                }
            }
        }
        #endregion

        #region AssignParameterValues(附加存储过程参数)  通过参数数组赋值（是否包含返回值参数）
        /// <summary>
        // Assign values to the parameters
        /// Flag on enabling/disabling the inclusion of the RETURN_VALUE parameter
        /// </summary>
        private static void AssignParameterValues(SqlParameter[] commandParameters, object[] parameterValues,
            bool includeReturnValueParameter)
        {
            if ((commandParameters == null) && (parameterValues == null)) return;

            // When the return value parameter is included, no values are assigned and the
            // parameters keep whatever they already held.
            if (includeReturnValueParameter) return;

            if (commandParameters.Length != parameterValues.Length)
            {
                throw new ArgumentException("参数值个数与参数不匹配.");
            }

            // 遍历参数分配值.
            for (int i = 0, j = commandParameters.Length - 1; i <= j; i++)
            {
                // Unlike the other overload, a null value is stored unchanged rather than
                // converted to DBNull.Value.
                commandParameters[i].Value = parameterValues[i];
            }
        }
        #endregion

        #region PrepareCommand(准备执行一个命令)
        /// <summary>
        //  Prepare a command for execution
        /// </summary>
        private static void PrepareCommand(SqlCommand command, SqlConnection connection, SqlTransaction transaction,
         CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // Opens the connection only when it is not already open, so an open transaction
            // connection is reused as it is.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
           
            command.Connection = connection;
            command.CommandText = commandText;//命令文本
            // The transaction is set only when one is given; a command on a connection with a
            // pending transaction must carry it to run.
            if (transaction != null)
            {
                command.Transaction = transaction;//数据库事务对象
            }
            command.CommandType = commandType;//命令类型
            if (commandParameters != null)
            {
                AttachParameters(command, commandParameters);
            }
        }
        #endregion

        #region DiscoverSpParameterSet (查询并添加存储过程参数）
        /// <summary>
        /// Retrieves the set of SqlParameters appropriate for the stored procedure
        /// </summary>
        private static SqlParameter[] DiscoverSpParameterSet(SqlConnection cn, SqlTransaction transaction, string spName, bool includeReturnValueParameter, params object[] parameterValues)
        {
            // The transaction is passed on because SQL Server rejects a command on a connection
            // with a pending local transaction unless the command is enlisted in it, which lets
            // derivation run after BeginTransaction.
            SqlCommand cmd = new SqlCommand(spName, cn, transaction);
            if (cn.State != ConnectionState.Open)
            {
                cn.Open();
            }
            cmd.CommandType = CommandType.StoredProcedure;

            // Queries the server for the procedure's parameter list; this needs the open
            // connection and the StoredProcedure command type set above.
            SqlCommandBuilder.DeriveParameters(cmd);

            if (!includeReturnValueParameter)
            {
                // DeriveParameters puts RETURN_VALUE first, so removing index 0 leaves only the
                // declared parameters, in declaration order.
                cmd.Parameters.RemoveAt(0);
            }

            // The array still holds the objects attached to this command, which is one reason
            // callers receive clones rather than these.
            SqlParameter[] parms = new SqlParameter[cmd.Parameters.Count];
            cmd.Parameters.CopyTo(parms, 0);
            return parms;
        }
        #endregion

        #region CloneParameters(参数克隆）
        /// <summary>
        /// Deep copy of cached SqlParameter array
        /// </summary>
        private static SqlParameter[] CloneParameters(SqlParameter[] originalParameters)
        {
            SqlParameter[] clonedParameters;
            int length;
            length=originalParameters.Length;
            clonedParameters = new SqlParameter[length];
            for (int i = 0; i < length; i++)
            {
                // Values are written per call and a parameter can sit in only one collection, so
                // each caller gets independent copies and the cached array is never attached or
                // changed.
                clonedParameters[i] = ((ICloneable)originalParameters[i]).Clone() as SqlParameter;
            }
           
            return clonedParameters;
        }
        #endregion
        #region GetSpParameterSet 从缓存中获取参数
        private static SqlParameter[] GetSpParameterSet(SqlConnection cn, SqlTransaction transaction, string spName)
        {
            // Leaves out the return value parameter, so the list matches the value arrays passed
            // to the procedure methods.
            return GetSpParameterSet(cn, transaction, spName, false);
        }
        private static SqlParameter[] GetSpParameterSet(SqlConnection cn, SqlTransaction transaction, string spName, bool includeReturnValueParameter)
        {
            SqlParameter[] fromCache;
            string key;
            // Pairs the connection string with the procedure name so each database caches its own
            // list; e.g. connection string C and procedure P give "C:P", or "C:P:include
            // ReturnValue Param" with the return value.
            key = cn.ConnectionString + ":" + spName + (includeReturnValueParameter ? ":include ReturnValue Param" : "");
            fromCache = (SqlParameter[])paramCache[key];
            if (fromCache == null)
            {
                // On a miss the server is queried and the result stored in the static synchronized
                // cache shared by all instances; later calls with the same key skip the round
                // trip.
                paramCache[key] = DiscoverSpParameterSet(cn, transaction, spName, includeReturnValueParameter, new object[0] { });
                fromCache = (SqlParameter[])paramCache[key];
            }


            // Clones are returned on a hit as well as on a miss; see CloneParameters.
            return CloneParameters(fromCache);
        }
        #endregion

        public override void BeginTransaction()
        {
            // Calls do not nest: a second call while a transaction is pending does nothing, and
            // the first commit or rollback ends the whole transaction.
            if (m_Trans == null)
            {
                // m_Trans is still null here, so GetConnection builds a fresh connection instead
                // of returning t_cn.
                t_cn = GetConnection();
                ((SqlConnection)t_cn).Open();
                // From here on GetConnection returns t_cn, so every later call on this instance
                // runs inside this transaction.
                m_Trans = ((SqlConnection)t_cn).BeginTransaction();
            }
        }

        public override void CommitTransaction()
        {
            if (m_Trans != null)
            {
                ((SqlTransaction)m_Trans).Commit();
                // m_Trans must be cleared before ConnectionClose, which keeps t_cn open while a
                // transaction is pending; if Commit throws, neither line runs and the transaction
                // stays pending on its open connection.
                m_Trans = null;
                ConnectionClose((SqlConnection)t_cn);
            }
        }

        public override void Dispose()
        {

        }

        public override DataTable ExecuteDataTable(string sqlText)
        {
            return ExecuteDataTable(sqlText, null);
        }
        public override DataTable ExecuteDataTable(string sqlText, params IDbDataParameter[] sqlParams)
        {
            DataTable workingTable = null;
            SqlConnection cn = (SqlConnection)GetConnection();
            try
            {
                // A new connection arrives closed, while a transaction's connection is already
                // open and is not reopened.
                if (cn.State != ConnectionState.Open)
                    cn.Open();
                using (SqlCommand cmd = new SqlCommand(sqlText, cn))
                {

                    if (m_Trans != null)
                    {
                        // cn is already t_cn here, because GetConnection returns it while m_Trans
                        // is set.
                        t_cn = cn;
                        cmd.Transaction = (SqlTransaction)m_Trans;
                    }
                    base.AttachParameters(cmd, sqlParams);
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    workingTable = new DataTable();
                    // Fill leaves an already open connection open, so closing it is left to the
                    // finally block.
                    adapter.Fill(workingTable);
                }
                return workingTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The connection is closed and disposed whether or not the fill succeeded, so no
                // connection but a pending transaction's outlives the call.
                ConnectionClose(cn);
            }

        }
        public override DataSet ExecuteDataSet(string sqlText, params IDbDataParameter[] sqlParams)
        {
            DataSet workingTable = null;
            SqlConnection cn = (SqlConnection)GetConnection();
            try
            {
                if (cn.State != ConnectionState.Open)
                    cn.Open();

                using (SqlCommand cmd = new SqlCommand(sqlText, cn))
                {
                    if (m_Trans != null)
                    {
                        t_cn = cn;
                        cmd.Transaction = (SqlTransaction)m_Trans;
                    }
                    base.AttachParameters(cmd, sqlParams);
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    workingTable = new DataSet();
                    // Each result set of the batch becomes its own table, named Table, Table1 and
                    // so on.
                    adapter.Fill(workingTable);
                }
                return workingTable;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConnectionClose(cn);
            }

        }
        public override int ExecuteNonQuery(string sqlText)
        {
            return ExecuteNonQuery(sqlText, null);
        }
        public override int ExecuteNonQuery(string sqlText, params IDbDataParameter[] sqlParams)
        {
            SqlConnection cn = (SqlConnection)GetConnection();
            try
            {
                if (cn.State != ConnectionState.Open)
                    cn.Open();

                using (SqlCommand cmd = new SqlCommand(sqlText, cn))
                {
                    if (m_Trans != null)
                    {
                        t_cn = cn;
                        cmd.Transaction = (SqlTransaction)m_Trans;
                    }
                    base.AttachParameters(cmd, sqlParams);
                    // Returns the affected row count reported by SQL Server, or -1 for statements
                    // such as DDL that affect no rows.
                    return cmd.ExecuteNonQuery();
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConnectionClose(cn);
            }
        }




        public override int ExecuteProcedureNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            SqlParameter[] commandParameters = null;//SQL 参数

            SqlConnection cn = (SqlConnection)GetConnection();

            try
            {
                if (cn.State != ConnectionState.Open)
                    cn.Open();
                using (SqlCommand cmd = new SqlCommand(storedProcedureName, cn))
                {
                    if (m_Trans != null)
                    {
                        t_cn = cn;
                        cmd.Transaction = (SqlTransaction)m_Trans;
                    }
                    // With a null or empty value array no parameters are derived or attached, so
                    // the procedure runs with its defaults, and a parameter without a default
                    // makes the server call fail.
                    if (parameterValues != null)
                    {
                        if (parameterValues.Length != 0)
                        {
                            // The pending transaction, if any, is passed so that derivation on the
                            // transaction's connection is enlisted as well.
                            commandParameters = GetSpParameterSet(cn, (SqlTransaction)m_Trans, storedProcedureName);
                            AssignParameterValues(commandParameters, parameterValues);
                            base.AttachParameters(cmd, commandParameters);
                        }
                    }
                    cmd.CommandType = CommandType.StoredProcedure;

                    return cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConnectionClose(cn);
            }

        }
        public override DbDataReader ExecuteReader(string sqlText)
        {
            return ExecuteReader(sqlText, null);
        }
        public override DbDataReader ExecuteReader(string sqlText, params IDbDataParameter[] sqlParams)
        {
            SqlConnection cn = (SqlConnection)GetConnection();
            bool readerReturned = false;
            try
            {
                if (cn.State != ConnectionState.Open)
                    cn.Open();
                Tiger.DataAccessEx.Tools.DbTools.SqlParamsToListstr(sqlParams);
                using (SqlCommand cmd = new SqlCommand(sqlText, cn))
                {
                    if (m_Trans != null)
                    {
                        t_cn = cn;
                        cmd.Transaction = (SqlTransaction)m_Trans;
                    }
                    base.AttachParameters(cmd, sqlParams);
                    // Without a transaction, CloseConnection makes closing the reader close its
                    // connection; inside a transaction, Default keeps the shared connection open
                    // for later calls until commit or rollback.
                    DbDataReader reader = cmd.ExecuteReader(m_Trans != null ? CommandBehavior.Default : CommandBehavior.CloseConnection);
                    // Set only after the reader exists, so the finally block closes the connection
                    // on every path that throws and never under a returned reader.
                    readerReturned = true;
                    return reader;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (!readerReturned)
                    ConnectionClose(cn);
            }



        }
        public override DbDataReader ExecuteReader(string storedProcedureName, ref IDbDataParameter[] sqlParams)
        {
            SqlConnection cn = (SqlConnection)GetConnection();
            bool readerReturned = false;
            try
            {
                if (cn.State != ConnectionState.Open)
                    cn.Open();
                using (SqlCommand cmd = new SqlCommand(storedProcedureName, cn))
                {
                    if (m_Trans != null)
                    {
                        t_cn = cn;
                        cmd.Transaction = (SqlTransaction)m_Trans;
                    }
                    // The caller builds the parameters, so no derivation or cache lookup happens;
                    // output and return values land in these same objects and can be read only
                    // after the reader is closed.
                    base.AttachParameters(cmd, sqlParams);
                    cmd.CommandType = CommandType.StoredProcedure;

                    DbDataReader reader = cmd.ExecuteReader(m_Trans != null ? CommandBehavior.Default : CommandBehavior.CloseConnection);
                    readerReturned = true;
                    return reader;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (!readerReturned)
                    ConnectionClose(cn);
            }

        }
        public override object ExecuteScalar(string sqlText)
        {
            return ExecuteScalar(sqlText, null);
        }
        public override object ExecuteScalar(string sqlText, params IDbDataParameter[] sqlParams)
        {
            SqlConnection cn = (SqlConnection)GetConnection();
            try
            {
                if (cn.State != ConnectionState.Open)
                    cn.Open();
                using (SqlCommand cmd = new SqlCommand(sqlText, cn))
                {

                    if (m_Trans != null)
                    {
                        t_cn = cn;
                        cmd.Transaction = (SqlTransaction)m_Trans;
                    }
                    base.AttachParameters(cmd, sqlParams);
                    // Returns the first column of the first row, null when there are no rows, and
                    // DBNull.Value when that cell is NULL.
                    return cmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConnectionClose(cn);
            }

        }
        public override DataSet ExecuteStoredProcedure(string storedProcedureName, params object[] parameterValues)
        {
            DataSet workingTable = null;
            SqlParameter[] commandParameters = null;//SQL 参数
            SqlConnection cn = (SqlConnection)GetConnection();

            try
            {
                if (cn.State != ConnectionState.Open)
                    cn.Open();
                using (SqlCommand cmd = new SqlCommand(storedProcedureName, cn))
                {
                    if (m_Trans != null)
                    {
                        t_cn = cn;
                        cmd.Transaction = (SqlTransaction)m_Trans;
                    }
                    // Same parameter rules as ExecuteProcedureNonQuery: values match the derived
                    // list by position, and a null or empty array sends none.
                    if (parameterValues != null)
                    {
                        if (parameterValues.Length != 0)
                        {
                            commandParameters = GetSpParameterSet(cn, (SqlTransaction)m_Trans, storedProcedureName);
                            AssignParameterValues(commandParameters, parameterValues);
                            base.AttachParameters(cmd, commandParameters);
                        }
                    }
                    cmd.CommandType = CommandType.StoredProcedure;


                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    workingTable = new DataSet();
                    // Every result set the procedure returns becomes a table in the data set.
                    adapter.Fill(workingTable);
                    return workingTable;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                ConnectionClose(cn);
            }

        }

        public override void RollbackTransaction()
        {
            if (m_Trans != null)
            {
                ((SqlTransaction)m_Trans).Rollback();
                // Cleared first for the same reason as in CommitTransaction, so that
                // ConnectionClose really closes and disposes t_cn.
                m_Trans = null;
                ConnectionClose((SqlConnection)t_cn);
            }
        }

        public override void UpdateTable(DataTable dt, string tableName)
        {

        }

        public override DbConnection GetConnection()
        {
            // While a transaction is pending its connection is returned, so each call runs inside
            // it. Otherwise each call creates a new connection. ConnString must hold a string, or
            // this cast throws.
            if (m_Trans != null) return (DbConnection)t_cn;
            // Only constructs the connection; each caller opens it before use.
            DbConnection cn = new SqlConnection((string)ConnString);
            return cn;
        }
        private void ConnectionClose(SqlConnection cn)
        {
            // The transaction's connection stays open until the transaction ends.
            if (m_Trans != null && cn == t_cn) return;
            // Close returns a pooled connection to the pool, and Dispose releases the object
            // afterwards.
            cn.Close();
            cn.Dispose();
        }
    }
}
