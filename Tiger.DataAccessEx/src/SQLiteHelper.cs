/*
 * Wraps one SQLite connection so callers can run SQL text or procedure calls and get back readers,
 * tables, data sets, scalars or affected-row counts, or write a changed DataTable back to its
 * table. Every execute method builds a new SQLiteCommand on the same connection and attaches the
 * current transaction, if there is one. Most of them log the command text and parameters at debug
 * level, open the connection if it is not open, and then run the command. The connection stays
 * open after a call and is closed only by Dispose. A transaction lasts from BeginTransaction until
 * CommitTransaction or RollbackTransaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using Tiger.DataAccessEx.Tools;

namespace Tiger.DataAccessEx
{
    /// <summary>
    /// SQLite数据库操作。
    /// </summary>
    internal class SQLiteHelper : DbHelper, IDisposable
    {
        /// <summary>
        /// Holds the SQLiteConnection created in the constructor. It is typed dynamic, so the
        /// member calls on it are bound at run time. Every command shares it, and so does the
        /// caller of GetConnection.
        /// </summary>
        private dynamic m_Conn;	    //数据库连接
        /// <summary>
        /// The active transaction, or null when none is running. Each execute method checks it and
        /// attaches it to its command, so statements run between begin and commit take part in it.
        /// </summary>
        private dynamic m_Trans=null;	//事务

        /// <summary>
        /// 以连接字符串创建（连接在首次使用时打开）
        /// </summary>
        /// <param name="connString">连接字符串</param>
        public SQLiteHelper(string connString)
        {
            m_Conn = new SQLiteConnection(connString);
            DatabaseType = Common.DatabaseType.SQLITE;
        }

        /// <summary>
        /// 启动事务。
        /// </summary>
        public override void BeginTransaction()
        {
            // While a transaction is active, a second call is ignored. Nested begin calls
            // therefore share one transaction, and the first commit or rollback ends it for all of
            // them.
            if (null == m_Trans)
                m_Trans = m_Conn.BeginTransaction();
        }
        /// <summary>
        /// 提交事务。
        /// </summary>
        public override void CommitTransaction()
        {
            if (null != m_Trans)
            {
                m_Trans.Commit();
                // Resetting to null lets the next BeginTransaction start a new transaction. It
                // also stops later commands from attaching the finished one.
                m_Trans = null;
            }
        }
        /// <summary>
        /// 回滚事务。
        /// </summary>
        public override void RollbackTransaction()
        {
            if (null != m_Trans)
            {
                m_Trans.Rollback();
                // Cleared for the same reason as after a commit, so later commands run outside any
                // transaction.
                m_Trans = null;
            }
        }

        /// <summary>
        /// 返回一个DbConnection对象。
        /// </summary>
        /// <returns>DbConnection对象</returns>
        public override DbConnection GetConnection()
        {
            // Returns the same connection object this helper uses, so closing it from outside
            // affects later calls here.
            return m_Conn;
        }
        /// <summary>
        /// 关闭连接并释放资源。
        /// </summary>
        public override void Dispose()
        {
            // The state check makes a repeated Dispose a no-op once the connection is closed.
            if(m_Conn.State != ConnectionState.Closed)
                m_Conn.Close();
        }

        /// <summary>
        /// 执行SQL脚本，返回一个DataTable。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <returns>DataTable</returns>
        public override DataTable ExecuteDataTable(string sqlText)
        {
            // A null literal goes to the params overload as a null array, not an empty one. This
            // is the same for the other single-argument overloads.
            return ExecuteDataTable(sqlText, null);
        }
        /// <summary>
        /// 执行SQL脚本，返回一个DataTable。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <param name="sqlParams">命令参数</param>
        /// <returns>DataTable</returns>
        public override DataTable ExecuteDataTable(string sqlText, params IDbDataParameter[] sqlParams)
        {
            //取数据
            return DbTools.ReaderToTable(ExecuteReader(sqlText, sqlParams), "");
        }

        /// <summary>
        /// 执行SQL脚本，返回一个DataSet。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <param name="sqlParams">命令参数</param>
        /// <returns>DataSet</returns>
        public override DataSet ExecuteDataSet(string sqlText, params IDbDataParameter[] sqlParams)
        {
            //初始化命令
            dynamic cmd = new SQLiteCommand(sqlText, m_Conn);
            // This method does no logging and does not open the connection itself. The adapter's
            // Fill opens a closed connection and closes it again afterwards.
            if (m_Trans != null)
                cmd.Transaction = m_Trans;

            //处理参数
            AttachParameters(cmd, sqlParams);

            //执行结果
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataSet dataSet = new DataSet();
            // Fill adds one DataTable per result set. For example, a script with two SELECT
            // statements yields tables named Table and Table1.
            da.Fill(dataSet);
            return dataSet;
        }

        /// <summary>
        /// 执行SQL脚本，返回受影响的记录数。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <returns>记录数</returns>
        public override int ExecuteNonQuery(string sqlText)
        {
            return ExecuteNonQuery(sqlText, null);
        }

        /// <summary>
        /// 执行SQL脚本，返回受影响的记录数。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <param name="sqlParams">命令参数</param>
        /// <returns>记录数</returns>
        public override int ExecuteNonQuery(string sqlText, params IDbDataParameter[] sqlParams)
        {
            dynamic cmd;

            //记录日志
            var strParams = string.Join(",", DbTools.SqlParamsToListstr(sqlParams).ToArray());
            // The logged text is the SQL followed by "(" and the comma-joined parameters. For
            // example, "UPDATE t SET a=@a" with one parameter logs "sqlText:UPDATE t SET a=@a("
            // followed by that parameter's text.
            LogUtils.Debug(this.GetType(), "sqlText:" + sqlText + "(" + strParams);

            //连接状态
            if (m_Conn.State != ConnectionState.Open)
            {
                // Once opened, the connection is left open for later calls. Only Dispose closes
                // it.
                m_Conn.Open();
            }

            //写入命令
            cmd = new SQLiteCommand(sqlText, m_Conn);
            
            //事务
            if (m_Trans != null)
                cmd.Transaction = m_Trans;

            //写入参数
            AttachParameters(cmd, sqlParams);

            //执行
            return cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 执行存储过程，返回受影响的记录数。
        /// </summary>
        /// <param name="storedProcedureName">存储过程名称</param>
        /// <param name="parameterValues">存储过程参数值,注意顺序</param>
        /// <returns>记录数</returns>
        public override int ExecuteProcedureNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            //临时参数
            int i;
            string temp;
            string[] allparmas;

            //连接状态
            if (m_Conn.State != ConnectionState.Open)
            {
                m_Conn.Open();
            }

            //初始化命令，并告之为存储过程
            dynamic cmd = new SQLiteCommand(storedProcedureName, m_Conn);
            // The values are bound as unnamed parameters in array order, so callers must pass them
            // in the order the procedure expects.
            cmd.CommandType = CommandType.StoredProcedure;

            //写入事务
            if (m_Trans != null)
                cmd.Transaction = m_Trans;

            //参数赋值
            temp = "";
            if (parameterValues != null)
            {
                if (parameterValues.Length != 0)
                {
                    allparmas = new string[parameterValues.Length];
                    for (i = 0; i < parameterValues.Length; i++)
                    {
                        // ToString is called on each element for the log, so every element must be
                        // non-null. For example, the values 5 and "x" are logged as "5,x".
                        allparmas[i] = parameterValues[i].ToString();
                        // Only Value is set. The parameter type is inferred from the value, and
                        // position alone links it to the procedure's parameter list.
                        cmd.Parameters.Add(new SQLiteParameter { Value = parameterValues[i] });

                    }
                    temp = string.Join(",", allparmas);
                }
            };

            //记录日志
            LogUtils.Debug(this.GetType(), "storedProcedureName:" + storedProcedureName + "(" + temp);

            //执行
            return cmd.ExecuteNonQuery();
        }


        /// <summary>
        /// 执行SQL脚本，返回一个DataReader。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <returns>DataReader对象</returns>
        public override DbDataReader ExecuteReader(string sqlText)
        {
            return ExecuteReader(sqlText, null);
        }

        /// <summary>
        /// 执行SQL脚本，返回一个DataReader。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <param name="sqlParams">命令参数</param>
        /// <returns>DataReader对象</returns>
        public override DbDataReader ExecuteReader(string sqlText, params IDbDataParameter[] sqlParams)
        {
            //记录日志
            var strParams = string.Join(",", DbTools.SqlParamsToListstr(sqlParams).ToArray());
            LogUtils.Debug(this.GetType(), "sqlText:" + sqlText + "(" + strParams);

            //初始化命令
            dynamic cmd = new SQLiteCommand(sqlText, m_Conn);

            //写入事务
            if (m_Trans != null)
                cmd.Transaction = m_Trans;

            //写入参数
            AttachParameters(cmd, sqlParams);
            //连接状态
            if (m_Conn.State != ConnectionState.Open)
            {
                // Parameters are attached before the connection is opened. Nothing runs until
                // ExecuteReader, so this order does not matter.
                m_Conn.Open();
            }
            // The reader keeps using the connection until the caller closes the reader.
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// 执行存储过程内容并返回DataReader。
        /// </summary>
        /// <param name="storedProcedureName">存储过程名称</param>
        /// <param name="sqlParams">存储过程参数</param>
        /// <returns>DataReader</returns>
        public override DbDataReader ExecuteReader(string storedProcedureName, ref IDbDataParameter[] sqlParams)
        {
            //记录日志
            var strParams = string.Join(",", DbTools.SqlParamsToListstr(sqlParams).ToArray());
            LogUtils.Debug(this.GetType(), "storedProcedureName:" + storedProcedureName + "(" + strParams);

            //连接状态
            if (m_Conn.State != ConnectionState.Open)
            {
                m_Conn.Open();
            }

            //初始化命令
            dynamic cmd = new SQLiteCommand(storedProcedureName, m_Conn);
            //写入事务
            if (m_Trans != null)
                cmd.Transaction = m_Trans;
            //写入参数
            AttachParameters(cmd, sqlParams);
            //标记存储过程
            cmd.CommandType = CommandType.StoredProcedure;
            // CommandType is set just before execution, after the parameters are attached, so the
            // name is run as a procedure call.
            return cmd.ExecuteReader();

        }

        /// <summary>
        /// 执行SQL脚本，返回查询结果的第一行第一列的值。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <returns>object</returns>
        public override object ExecuteScalar(string sqlText)
        {
            return ExecuteScalar(sqlText, null);
        }

        /// <summary>
        /// 执行SQL脚本，返回查询结果的第一行第一列的值。
        /// </summary>
        /// <param name="sqlText">SQL脚本</param>
        /// <param name="sqlParams">命令参数</param>
        /// <returns>第一行第一列的值</returns>
        public override object ExecuteScalar(string sqlText, params IDbDataParameter[] sqlParams)
        {
            dynamic cmd;

            //记录日志
            var strParams = string.Join(",", DbTools.SqlParamsToListstr(sqlParams).ToArray());
            LogUtils.Debug(this.GetType(), "sqlText:" + sqlText + "(" + strParams);

            //连接状态
            if (m_Conn.State != ConnectionState.Open)
            {
                m_Conn.Open();
            }

            //初始化命令
            cmd = new SQLiteCommand(sqlText, m_Conn);
            
            //写入事务
            if (m_Trans != null)
                cmd.Transaction = m_Trans;

            //写入参数
            AttachParameters(cmd, sqlParams);

            // Returns the first column of the first row, or null when the query returns no rows.
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// 执行存储过程，返回一个DataSet。
        /// </summary>
        /// <param name="storedProcedureName">存储过程名称</param>
        /// <param name="parameterValues">存储过程参数值</param>
        /// <returns>DataSet</returns>
        public override DataSet ExecuteStoredProcedure(string storedProcedureName, params object[] parameterValues)
        {
            //临时参数
            int i;
            string temp;
            string[] allparmas;

            //记录日志
            temp = "";
            if (parameterValues != null)
            {
                if (parameterValues.Length != 0)
                {
                    allparmas = new string[parameterValues.Length];
                    for (i = 0; i < parameterValues.Length; i++)
                    {
                        // This loop only builds the log text. The parameters are added in a later
                        // loop, after the connection is opened and the command is created.
                        allparmas[i] = parameterValues[i].ToString();

                    }
                    temp = string.Join(",", allparmas);
                }
            };

            //记录日志
            LogUtils.Debug(this.GetType(), "storedProcedureName:" + storedProcedureName + "(" + temp);


            //连接状态
            if (m_Conn.State != ConnectionState.Open)
            {
                m_Conn.Open();
            }

            //初始化命令，并告之为存储过程
            dynamic cmd = new SQLiteCommand(storedProcedureName, m_Conn);
            cmd.CommandType = CommandType.StoredProcedure;

            //处理事务
            if (m_Trans != null)
            {
                cmd.Transaction = m_Trans;
            }

            //参数赋值
            if (parameterValues != null)
            {
                // A null array adds no parameters. Otherwise the values are bound in order, as in
                // ExecuteProcedureNonQuery.
                foreach (object value in parameterValues)
                    cmd.Parameters.Add(new SQLiteParameter { Value = value });
            }

            //执行结果
            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataSet dataSet = new DataSet();
            // Fill opens the connection if needed. The data set holds one table per result set the
            // procedure returns.
            da.Fill(dataSet);
            return dataSet;

        }

        /// <summary>
        /// 更新单张数据表。
        /// 注意：要求必须有主键。
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <param name="tableName">数据表名</param>
        public override void UpdateTable(DataTable dt, string tableName)
        {
            //查询字段
            List<string> primaryKeys = new List<string>();
            // The list collects every column name of dt, not only the key columns. For example,
            // columns Id and Name give "SELECT Id,Name FROM [Users]".
            foreach (DataColumn dc in dt.Columns)
            {
                primaryKeys.Add(dc.ColumnName);
            }

            //初始化命令
            string sql = "SELECT " + string.Join(",", primaryKeys.ToArray()) + " FROM [" + tableName?.Replace("]", "]]") + "]";
            dynamic cmd = new SQLiteCommand(sql, m_Conn);
            if (m_Trans != null)
                cmd.Transaction = m_Trans;

            //连接状态
            if (m_Conn.State != ConnectionState.Open)
            {
                m_Conn.Open();
            }

            //记录日志
            LogUtils.Debug(this.GetType(), "SQL:" + sql + "(");

            //初始化Adapter
            SQLiteDataAdapter adp = new SQLiteDataAdapter(cmd);
            // The builder derives UPDATE, INSERT and DELETE statements from the SELECT's schema.
            // This is why the table must have a primary key, as the summary notes.
            dynamic builder = new SQLiteCommandBuilder(adp);

            //写入命令
            adp.UpdateCommand = builder.GetUpdateCommand();
            adp.InsertCommand = builder.GetInsertCommand();
            // adp.Update then goes through dt's rows by RowState. Added rows run the insert
            // command, Modified rows run the update command, and Deleted rows run the delete
            // command.
            adp.DeleteCommand = builder.GetDeleteCommand();

            //更新记录
            adp.Update(dt);
        }

    }//end class
}//end namespace
