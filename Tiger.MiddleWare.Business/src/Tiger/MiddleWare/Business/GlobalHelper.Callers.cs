using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Tiger.Utility.DbAccess;
using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Business
{
    /// <summary>
    /// Members the management UI and the service call on GlobalHelper._Global. Each
    /// hands on to the neighbouring GlobalHelper member that does the work.
    /// </summary>
    public partial class GlobalHelper
    {
        #region 日志

        /// <summary>
        /// 写日志; returns the text written.
        /// </summary>
        public string WriteLog(string msg)
        {
            return WriterErrorLogToDataBase("", msg);
        }

        public string WriteLog(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string WriteErrorLog(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string WriteExceptionLog(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string WriteMethodRunInfo(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string Error(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string DllErrorLog(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string P_LocalLogError(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string OutputLog(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string DebugLog(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string mmLog(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string log(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        public string Log(string msg)
        {
            return WriterErrorLogToDataBase("", msg);
        }

        public string AddErrorLog(string title, string msg)
        {
            return WriterErrorLogToDataBase(title, msg);
        }

        /// <summary>
        /// 写日志; the log name goes in as the title.
        /// </summary>
        public string WriteLogFile(string logName, string msg)
        {
            return WriterErrorLogToDataBase(logName, msg);
        }

        /// <summary>
        /// 记录带编号的信息; returns the text written.
        /// </summary>
        public string Message(string code, string msg)
        {
            return WriterErrorLogToDataBase(code, msg);
        }

        #endregion

        #region 系统参数

        public string GetValue(string systemID, string defaultValue)
        {
            return GetSysOptionValue(systemID, defaultValue);
        }

        public string GetConfig(string systemID, string defaultValue)
        {
            return GetSysOptionValue(systemID, defaultValue);
        }

        public string GetConfigValue(string systemID, string defaultValue)
        {
            return GetSysOptionValue(systemID, defaultValue);
        }

        public string Get_SysConfig(string systemID, string defaultValue)
        {
            return GetSysOptionValue(systemID, defaultValue);
        }

        public string GetSysParamString(string systemID, string defaultValue)
        {
            return GetSysOptionValue(systemID, defaultValue);
        }

        public string GetDebugString(string systemID, string defaultValue)
        {
            return GetSysOptionValue(systemID, defaultValue);
        }

        public string GetGlobalConfigValue(string systemID, string defaultValue)
        {
            return GetSysOptionValue(systemID, defaultValue);
        }

        /// <summary>
        /// 部署参数: the key's text names the system option.
        /// </summary>
        public string GetDeployValue(object key, string defaultValue)
        {
            return GetSysOptionValue(Convert.ToString(key), defaultValue);
        }

        /// <summary>
        /// 保存系统参数, through the set procedure beside the get/delete ones GetSysOptionValue and
        /// DelSysOptionValue use.
        /// </summary>
        public bool SetSysOptionValue(string systemID, string value)
        {
            try
            {
                string sqlString = GetProductType(GetProduct(_MiddleWareArgs)) == ProductType.RalriTix ? "FR_C_Config_SetValue" : "sp_MiddSystemOptionValueSet";
                GetDBHelper().ExecuteNonQuery(sqlString,
                    GetDBHelper().MakeInParam("@SystemID", SqlDbType.VarChar, 40, systemID),
                    GetDBHelper().MakeInParam("@SystemValue", SqlDbType.NVarChar, 0, value));
                return true;
            }
            catch (Exception e)
            {
                this.WriterErrorLogToDataBase("SetSysOptionValue", "捕获到异常信息:" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 保存中间件系统参数 (the set procedure beside the one GetMiddleSysOptionValue uses)
        /// </summary>
        public bool SetMiddleSysOptionValue(string systemType, string systemID, string systemName, string value)
        {
            try
            {
                GetDBHelper().ExecuteNonQuery("sp_common_SetMiddleSystemOptionValueSet",
                    GetDBHelper().MakeInParam("@SystemType", SqlDbType.VarChar, 40, systemType),
                    GetDBHelper().MakeInParam("@SystemID", SqlDbType.VarChar, 40, systemID),
                    GetDBHelper().MakeInParam("@SystemName", SqlDbType.NVarChar, 100, systemName),
                    GetDBHelper().MakeInParam("@SystemValue", SqlDbType.NVarChar, 0, value));
                return true;
            }
            catch (Exception e)
            {
                this.WriterErrorLogToDataBase("SetMiddleSysOptionValue", "捕获到异常信息:" + e.ToString());
                return false;
            }
        }

        #endregion

        #region 数据库

        public IDbDataParameter CreateParameter(string name, object value)
        {
            return new SqlParameter(name, value ?? DBNull.Value);
        }

        public int ExecuteNonQuery(string sql, params IDbDataParameter[] parameters)
        {
            return GetDBHelper().ExecuteNonQuery(sql, parameters);
        }

        public int ExecuteNonQuery(IDbTransaction transaction, string sql, params IDbDataParameter[] parameters)
        {
            return GetDBHelper().ExecuteNonQuery(transaction, sql, parameters);
        }

        public object ExecuteScalar(string sql, params IDbDataParameter[] parameters)
        {
            return GetDBHelper().ExecuteScalar(sql, parameters);
        }

        public IDataReader ExecuteReader(IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            return GetDBHelper().ExecuteReader(connection, sql, parameters);
        }

        public IDataReader ExecuteDataReader(IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            return GetDBHelper().ExecuteReader(connection, sql, parameters);
        }

        public DataTable ExecuteDataTable(string sql, params IDbDataParameter[] parameters)
        {
            return GetDBHelper().ExecuteDataSet(sql, parameters).Tables[0];
        }

        /// <summary>
        /// 新的数据库连接(未打开)，由调用者释放
        /// </summary>
        public IDbConnection GetConnection()
        {
            return GetDBHelper().GetConnection();
        }

        public IDbConnection GetNewConnection()
        {
            return GetDBHelper().GetConnection();
        }

        public IDbTransaction BeginTransaction()
        {
            return GetDBHelper().GetTransaction();
        }

        public IDbTransaction MiddleWareBeginTransaction()
        {
            return GetDBHelper().GetTransaction();
        }

        public int MiddleWareExecuteNonQuery(IDbTransaction transaction, string sql, params IDbDataParameter[] parameters)
        {
            return GetDBHelper().ExecuteNonQuery(transaction, sql, parameters);
        }

        public void MiddleWareRollBackTransaction(IDbTransaction transaction)
        {
            transaction.Rollback();
        }

        public IDbConnection SaveCardConnection()
        {
            return GetDBHelper().GetConnection();
        }

        public IDbConnection ERPConnection()
        {
            return GetDBHelper().GetConnection();
        }

        public IDataReader SaveCardExecuteReader(IDbConnection connection, string sql, params IDbDataParameter[] parameters)
        {
            return GetDBHelper().ExecuteReader(connection, sql, parameters);
        }

        /// <summary>
        /// 数据库操作对象 (the shared one GetDBHelper gives)
        /// </summary>
        public MSSqlDbExecutor _DbHelp
        {
            get { return GetDBHelper(); }
        }

        public MSSqlDbExecutor _DataBase
        {
            get { return GetDBHelper(); }
        }

        public MSSqlDbExecutor DBase
        {
            get { return GetDBHelper(); }
        }

        public MSSqlDbExecutor SqlHelper
        {
            get { return GetDBHelper(); }
        }

        public MSSqlDbExecutor Rdbms
        {
            get { return GetDBHelper(); }
        }

        public MSSqlDbExecutor _lz
        {
            get { return GetDBHelper(); }
        }

        public MSSqlDbExecutor _LocalDataHelper
        {
            get { return GetDBHelper(); }
        }

        public MSSqlDbExecutor _MiddleWareDb
        {
            get { return GetDBHelper(); }
        }

        public MSSqlDbExecutor GetDBManager()
        {
            return GetDBHelper();
        }

        public MSSqlDbExecutor CreateDBHelper()
        {
            return GetDBHelper();
        }

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public string ConnectionString
        {
            get { return GetDBHelper().ConnectionString; }
        }

        public string Connect
        {
            get { return GetDBHelper().ConnectionString; }
        }

        private static readonly ConcurrentDictionary<string, KeyValuePair<DateTime, byte[]>> csvCache = new ConcurrentDictionary<string, KeyValuePair<DateTime, byte[]>>();

        /// <summary>
        /// 根据Sql生成csv: the first result table as UTF-8 comma separated text with a header
        /// line, kept under key for cacheMinutes.
        /// </summary>
        public byte[] GenerateCsvBySql(string sql, string key, int cacheMinutes)
        {
            KeyValuePair<DateTime, byte[]> cached;
            if (csvCache.TryGetValue(key, out cached) && cached.Key > DateTime.Now)
            {
                return cached.Value;
            }
            DataTable table = GetDBHelper().ExecuteDataSet(sql).Tables[0];
            StringBuilder csv = new StringBuilder();
            csv.AppendLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(c => CsvField(c.ColumnName))));
            foreach (DataRow row in table.Rows)
            {
                csv.AppendLine(string.Join(",", row.ItemArray.Select(v => CsvField(Convert.ToString(v)))));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(csv.ToString());
            csvCache[key] = new KeyValuePair<DateTime, byte[]>(DateTime.Now.AddMinutes(cacheMinutes), bytes);
            return bytes;
        }

        private static string CsvField(string value)
        {
            return value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        #endregion

        private static readonly ConcurrentDictionary<string, object> session = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// 保存会话值, read back through GetCache
        /// </summary>
        public void SetSession(string key, object value)
        {
            session[key] = value;
        }

        /// <summary>
        /// 读取会话值; null when none is kept
        /// </summary>
        public object GetCache(string key)
        {
            object value;
            return session.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// 云服务客户端 (the cloud data helper)
        /// </summary>
        public TigerDataHelper RalriTixHelper
        {
            get { return _TigerDataHelper; }
        }

        /// <summary>
        /// 可选的数据库产品
        /// </summary>
        public ProductInfo[] GetServerProductList()
        {
            return SupportSystems;
        }

        /// <summary>
        /// 保存中间件参数
        /// </summary>
        public bool SaveMiddlewareParameter(MiddleWareArgs args)
        {
            return SaveServiceOtherArgs(args);
        }

        /// <summary>
        /// 产包内容
        /// </summary>
        public byte[] LoadPackageContent(string guid)
        {
            return GetPackageContent(guid);
        }

        /// <summary>
        /// 确保参数已加载
        /// </summary>
        public bool InitAll()
        {
            return LoadServiceArgs(ref _Message);
        }
    }
}
