/*
 * Defines the abstract database helper that concrete helpers implement, plus static factories that
 * pick a helper from app settings. GetHelper() returns an AgentSqlHelper when the "DBType" setting
 * equals ProcessOEMcode.SQLLongConType. Otherwise it uses the setting stored under that same
 * constant as a key for the connection name and builds an MsSqlHelper from it. AttachParameters is
 * a shared step for copying caller parameters onto a DbCommand before execution. DatabaseType is a
 * settable property that KeepConnection reads.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using Tiger.DataAccessEx.Common;
using Tiger.DataAccessEx.Tools;

namespace Tiger.DataAccessEx
{
    public abstract class DbHelper :IDisposable
    {

        #region 构造函数

        protected DbHelper()
        {
        }

        #endregion
        #region private method
        /// <summary>
        /// Starts as true and keeps that value until a caller changes CreateModelDynamic.
        /// </summary>
        bool m_CreateModelDynamic = true;
        /// <summary>
        /// 动态创建实体处理
        /// </summary>
        public bool CreateModelDynamic
        {
            get { return m_CreateModelDynamic; }
            set { m_CreateModelDynamic = value; }
        }

        /// <summary>
        /// 将传入参数转换为DbParameters，并进行相关处理
        /// </summary>
        /// <param name="cmd">DbCommand对象</param>
        /// <param name="cmdParams">IDbDataParameter数组</param>
        protected void AttachParameters(DbCommand cmd, IDbDataParameter[] cmdParams)
        {
            if (cmd == null)
                throw new ArgumentNullException("cmd");
            // A null array adds nothing, and null entries inside the array are skipped rather than
            // rejected.
            if (cmdParams != null)
            {
                var ps = cmdParams;
                foreach (IDataParameter p in ps)
                {
                    if (p == null)
                    {
                        continue;
                    }
                    // A null Value on an Input parameter is replaced with DBNull.Value so the
                    // provider sends SQL NULL. ADO.NET providers otherwise treat a null Value as a
                    // missing parameter. Output and ReturnValue parameters are left untouched.
                    if (p.Direction == ParameterDirection.Input && p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }

                    // InputOutput parameters need the same substitution because their value is
                    // also sent to the database.
                    if (p.Direction == ParameterDirection.InputOutput && p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                    // The caller's own parameter objects are added, not copies, so the DBNull
                    // substitution is visible to the caller afterwards.
                    cmd.Parameters.Add(p);
                }
            }
        }

        #endregion
        #region abstract
            public abstract void BeginTransaction();
            public abstract void CommitTransaction() ;
            public abstract void Dispose() ;
            public abstract DataTable ExecuteDataTable(string sqlText) ;
            public abstract DataTable ExecuteDataTable(string sqlText, params IDbDataParameter[] sqlParams) ;
            public abstract int ExecuteNonQuery(string sqlText) ;
            public abstract int ExecuteNonQuery(string sqlText, params IDbDataParameter[] sqlParams) ;
            public abstract int ExecuteProcedureNonQuery(string procedureName, params object[] sqlParams) ;
            public abstract DataSet ExecuteDataSet(string sqlText, params IDbDataParameter[] sqlParams) ;
            public abstract DbDataReader ExecuteReader(string sqlText) ;
            public abstract DbDataReader ExecuteReader(string sqlText, params IDbDataParameter[] sqlParams) ;
            public abstract DbDataReader ExecuteReader(string storedProcedureName, ref IDbDataParameter[] sqlParams) ;
            public abstract object ExecuteScalar(string sqlText) ;
            public abstract object ExecuteScalar(string sqlText, params IDbDataParameter[] sqlParams) ;
            public abstract DataSet ExecuteStoredProcedure(string procedureName, params object[] sqlParams) ;
            public abstract DbConnection GetConnection() ;
            public abstract void RollbackTransaction() ;
            public abstract void UpdateTable(DataTable dt, string tableName) ;
        #endregion
            #region static 
            public static DbHelper GetHelper()
            {
                string dbtype = System.Configuration.ConfigurationManager.AppSettings["DBType"];
                // For example, if "DBType" matches the constant's value, the agent address and
                // user come from "agent_webaddress" and "agent_userid", and the serial number is
                // an empty string.
                if (!string.IsNullOrEmpty(dbtype) && dbtype == Tiger.DataAccessEx.Build.ProcessOEMcode.SQLLongConType)
                {
                    return DbHelper.GetAgentHelper(System.Configuration.ConfigurationManager.AppSettings["agent_webaddress"], System.Configuration.ConfigurationManager.AppSettings["agent_userid"], "");
                }
                // The same constant is reused here as a settings key whose value is the connection
                // name.
                string dbConName = System.Configuration.ConfigurationManager.AppSettings[Tiger.DataAccessEx.Build.ProcessOEMcode.SQLLongConType];
                // If no connection name is configured, the parameterless MsSqlHelper constructor
                // is used.
                if (string.IsNullOrEmpty(dbConName))
                {
                    return new MsSqlHelper();
                }
                return DbHelper.GetHelper(dbConName);
            }

            public static DbHelper GetHelper(string dbConName)
            {
                // A null or empty name falls back to the configured name. If that setting is also
                // missing, the null or empty value is passed on to MsSqlHelper unchanged.
                if (string.IsNullOrEmpty(dbConName))
                    dbConName = System.Configuration.ConfigurationManager.AppSettings[Tiger.DataAccessEx.Build.ProcessOEMcode.SQLLongConType];

                return new MsSqlHelper(dbConName);
            }
            /// <summary>
            /// 代理方式访问数据
            /// </summary>
            public static DbHelper GetAgentHelper(string agent_webaddress, string userId, string serial_no)
            {
                // Only the three given properties are set on the new agent helper before it is
                // returned.
                var agent = new AgentSqlHelper();
                agent.SerialNo = serial_no;
                agent.Domain = agent_webaddress;
                agent.UserId = userId;
                return agent;
            }
            /// <param name="dbName">数据库文件名</param>
            public static DbHelper GetSqliteHelper(string dbName) {
                // The database file name is turned into a connection string by SQLiteBuildAccess
                // before the helper is created.
                return new SQLiteHelper(Tiger.DataAccessEx.Build.SQLiteBuildAccess.GetConnectionString(dbName));
            }



            #endregion
            #region public
            /// <summary>
            /// 是否支持长连接
            /// </summary>
            /// <returns></returns>
            public bool KeepConnection() {
                // Returns true for Agent and for every other database type alike. It returns false
                // only when reading DatabaseType throws, after the error has been logged.
                try
                {
                    if (this.DatabaseType == DatabaseType.Agent)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {

                    // json stays empty, so the logged message carries only the fixed text and the
                    // exception.
                    string json = "";
                    LogUtils.Error(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, "是否支持长连接," + json + ",", ex);
                    return false;
                }
                return true;
            }
            /// <summary>
            /// The factories here do not assign this field, so it holds the enum's default value
            /// until a caller or subclass sets DatabaseType.
            /// </summary>
            private Tiger.DataAccessEx.Common.DatabaseType m_DatabaseType;
            /// <summary>
            /// 當前數據庫類型
            /// </summary>
            public Tiger.DataAccessEx.Common.DatabaseType DatabaseType { get => m_DatabaseType; set => m_DatabaseType = value; }
            #endregion
        }
    }
