/*
 * Persists middleware settings through WriteRegisterValue, builds and installs the SQL Server
 * connection, and reads or deletes system options through the shared executor from
 * DBAccessHelper.MSSQLHandler. SaveServiceArgs validates with ValidateMiddleWareArgs before any
 * write, while SaveServiceOtherArgs writes without validating. SetSqlConnection first reloads the
 * stored arguments and puts GetVersionInfo's text into the connection string. It can then check
 * the chosen database and start writer work on a separate thread. The option methods all reach the
 * database through GetDBHelper, and the product type in _MiddleWareArgs selects which stored
 * procedures GetSysOptionValue and DelSysOptionValue call.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Threading;
using System.ServiceModel;
using RalriTix.Client.Model;

using Tiger.Utility;
using ZaldeRix;


using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.Business
{
    public partial class GlobalHelper
    {
        #region 方法

        #region 附加方法

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveServiceArgs(MiddleWareArgs args, ref Message msg)
        {
            bool isSucc = false;

            // Nothing is written unless validation passes, so a port of zero or less or an empty
            // database server leaves the stored values untouched.
            if (ValidateMiddleWareArgs(args, ref msg))
            {
                // A null or empty server is stored as "", and a missing product as "". Each write
                // stops the method at the first failure, and values already written are not rolled
                // back here.
                isSucc = WriteRegisterValue(GetStringById(486), IsNullOrEmptyString(GetDatabaseServer(args)) ? "" : GetDatabaseServer(args));
                if (!isSucc) return false;
                isSucc = WriteRegisterValue(GetStringById(1026), GetPort(args).ToString());
                if (!isSucc) return false;
                isSucc = WriteRegisterValue(GetStringById(1038), GetProduct(args) != null ? GetProductCode(GetProduct(args)) : "");
                if (!isSucc) return false;
                isSucc = WriteRegisterValue(GetStringById(926), GetDatabaseUID(args).ToString());
                if (!isSucc) return false;
                isSucc = WriteRegisterValue(GetStringById(952), GetDatabasePwd(args).ToString());
                return isSucc;
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 保存服务端参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveServiceOtherArgs(MiddleWareArgs args)
        {
            // Fourteen values are written in a fixed order, each as its ToString text. The first
            // failed write returns false and skips every later write.
            bool isSucc = false;
            isSucc = WriteRegisterValue(GetStringById(518), GetCheckServiceState(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(556), GetCheckServiceTime(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(592), GetCheckServiceNumber(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(800), GetMinRun(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(632), GetCheckServiceRunState(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(676), GetCheckServiceRunTime(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(718), GetSyncDateTime(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(746), GetSyncTigerDomain(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(780), GetLockCode(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(816), GetAutoReStartSystem(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(880), GetAutoReStartSystemTime(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(854), GetWritePayLog(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(978), GetHttpsTls(args).ToString());
            if (!isSucc) return false;
            isSucc = WriteRegisterValue(GetStringById(998), GetNetworkSpeed(args).ToString());
            return isSucc;
        }

        #endregion

        /// <summary>
        /// 验证MiddleWareArgs
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ValidateMiddleWareArgs(MiddleWareArgs args, ref Message msg)
        {
            // Only the port and the database server can fail validation. Both failures append a
            // message and return at once.
            if (GetPort(args) <= 0)
            {
                GlobalHelper.AppendMessage(msg, "【用户标识非法】");
                return false;
            }

            if (IsNullOrEmptyString(GetDatabaseServer(args)))
            {
                GlobalHelper.AppendMessage(msg, "【IP地址不能为空】");
                return false;
            }

            // A missing product appends a warning but does not fail validation, so execution falls
            // through to the closing message and true.
            if (GetProduct(args) == null)
            {
                GlobalHelper.AppendMessage(msg, "【终端信息不能为空】");
            }

            GlobalHelper.AppendMessage(msg, GetStringById(1316));
            return true;
        }

        #endregion
        #region 属性

        public ProductInfo[] SupportSystems
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _supportSystems; }
        }

        /// <summary>
        /// 设置数据库连接字符串
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SetSqlConnection(string databaseServer, string databaseName, string uid, string pwd, int timeout, ref Message msg, bool isLock = false)
        {
            DatabaseWriter writer = new DatabaseWriter();
            bool result;

            // The stored service arguments are reloaded before anything else, and a failed load
            // returns false before any connection is set.
            if (!LoadServiceArgs(ref msg)) return false;

            // A null or empty uid switches to the "sa" login and replaces whatever pwd was passed
            // with a stored value.
            if (String.IsNullOrEmpty(uid))
            {
                uid = "sa";
                pwd = GetStringById(1350);
            }

            // The template, the version text and the timeout are joined first and then formatted,
            // so the arguments fill format indexes 0 to 3 as server, uid, pwd and database name.
            writer.ConnectionString = string.Format(GetStringById(1368) + GetVersionInfo() + GetStringById(1430) + timeout, databaseServer, uid, pwd, databaseName);

            result = Tiger.MiddleWare.Business.DBAccessHelper.MSSQLHandler.SetSqlConnection(writer.ConnectionString, ref msg);
            // Without isLock the method ends here with the handler's result. A failed connection
            // also ends here, so the table check below only runs against a working connection.
            if (!isLock || !result) return result;

            StringBuilder sb = new StringBuilder();

            sb.Append(GetStringById(1562));
            sb.Append(GetStringById(1708));
            sb.Append(GetStringById(1726));
            sb.Append(GetStringById(1828));
            sb.Append(GetStringById(1842));
            sb.Append(GetStringById(1880));
            sb.Append(GetStringById(1942));
            sb.Append(GetStringById(2004));
            sb.Append(GetStringById(2066));
            sb.Append(GetStringById(2124));
            sb.Append(GetStringById(2226));
            sb.Append(GetStringById(2272));
            sb.Append(GetStringById(2380));
            sb.Append(GetStringById(2426));
            sb.Append(GetStringById(2538));
            sb.Append(GetStringById(2582));
            sb.Append(GetStringById(2662));
            // Single quotes in the database name are doubled so it stays one SQL string literal,
            // for example O'Brien becomes O''Brien. A null name adds nothing.
            sb.Append(GetStringById(2762) + (databaseName == null ? null : databaseName.Replace("'", "''")) + GetStringById(2824));

            DataSet ds = Tiger.MiddleWare.Business.DBAccessHelper.MSSQLHandler.GetDbExecutor().ExecuteDataset(sb.ToString());
            // No rows, or a first cell that converts to 0, means the check passed. A first cell
            // that is not an integer makes Convert.ToInt32 throw out of this method.
            if (ds.Tables[0].Rows.Count == 0 || Convert.ToInt32(ds.Tables[0].Rows[0][0].ToString()) == 0)
            {
                // The writer's transaction runs on a new foreground thread, and true is returned
                // without waiting for it. Its outcome is not reported to this caller.
                System.Threading.Thread x = new System.Threading.Thread(writer.ExecuteInTransaction);
                x.Start();

                return true;
            }
            else
            {
                msg.AppendMessage("数据库【" + databaseName + "】里少个表, 请从客户端登陆, 并使用系统维护里面的【数据库表空间升级方案】!");
                return false;
            }
        }
        #endregion

        #region 获取框架版本
        /// <summary>
        /// 获取框架版本
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetVersionInfo()
        {
            try
            {
                // Example: file version "1.2.34567.89" gives MainVersion "1.2" (text before the
                // second dot), minorversion "34567" (five characters after that dot) and
                // Selectpath "89" (skipping the main version, five characters and two dots). The
                // result is "Tiger/V1.2B34567P89".
                string version = ((System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false))[0] as System.Reflection.AssemblyFileVersionAttribute).Version;
                string MainVersion;
                string minorversion;
                string Selectpath;
                MainVersion = version.Substring(0, version.IndexOf(".", version.IndexOf(".") + 1));
                // A third component shorter than five characters makes Substring throw, as does a
                // missing attribute. Both cases land in the catch and get the fixed string.
                minorversion = version.Substring(MainVersion.Length + 1, 5);
                Selectpath = version.Substring(MainVersion.Length + 5 + 2);
                return "Tiger/V" + MainVersion + "B" + minorversion + "P" + Selectpath;
            }
            catch (Exception e)
            {
                this.WriterErrorLogToDataBase("setVersionInfo", "捕获到异常信息:" + e.ToString());
                return "Tiger/V7.2.0.4B44536P1003";
            }
        }
        #endregion

        #region 设置数据库连接字符串
        /// <summary>
        /// 设置数据库连接字符串
        /// </summary>
        /// <param name="sqlConnection"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSqlConnection(string sqlConnection)
        {
            // The shared _Message field collects the handler's message, and a failure is only
            // logged, never returned.
            if (!Tiger.MiddleWare.Business.DBAccessHelper.MSSQLHandler.SetSqlConnection(sqlConnection, ref _Message))
            {
                this.WriterErrorLogToDataBase("SetSqlConnection", "捕获到异常信息:" + _Message.GetMessage());
            }
        }
        #endregion

        #region 重载数据库连接
        /// <summary>
        /// 重载数据库连接
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Tiger.Utility.DbAccess.MSSqlDbExecutor GetDBHelper()
        {
            // Every query in this class gets the executor here, often twice per call: once to run
            // the command and once to build its parameter.
            return Tiger.MiddleWare.Business.DBAccessHelper.MSSQLHandler.GetDbExecutor();
        }
        #endregion

        #region 获取中间件系统参数

        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="systemID">系统参数关键字</param>
        /// <param name="defaultValue">默认值</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSysOptionValue(string systemID, string defaultValue)
        {
            string result = "";
            try
            {
                string sqlString = "";
                object obj = new object();
                // The stored product type picks the procedure. RalriTix products use the Config
                // procedures and every other type uses the middleware option procedures.
                ProductType Isproductype = GetProductType(GetProduct(_MiddleWareArgs));
                // The branch depends on _MiddleWareArgs having a product loaded, because
                // GetProductType receives whatever GetProduct returns for it.
                if (Isproductype == ProductType.RalriTix)
                {
                    sqlString = "FR_C_Config_GetValue";
                }
                else
                {
                    sqlString = "sp_MiddSystemOptionValueGet";
                }
                obj = GetDBHelper().ExecuteScalar(sqlString, GetDBHelper().MakeInParam("@SystemID", SqlDbType.VarChar, 40, systemID));

                // A null scalar result falls back to defaultValue. Any other result, including an
                // empty value, is returned as its ToString text.
                if (obj == null)
                {
                    result = defaultValue;
                }
                else
                {
                    result = obj.ToString();
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from the product lookup or the connection, is
                // logged and turned into defaultValue, so callers never see it.
                this.WriterErrorLogToDataBase("GetSysOptionValue", "捕获到异常信息:" + e.ToString());
                result = defaultValue;
            }
            return result;
        }

        /// <summary>
        /// 删除系统参数
        /// </summary>
        /// <param name="systemID">系统参数关键字</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool DelSysOptionValue(string systemID)
        {
            try
            {
                string sqlString = "";
                ProductType Isproductype = GetProductType(GetProduct(_MiddleWareArgs));
                // The same product-type switch as GetSysOptionValue picks the delete procedure, so
                // reads and deletes stay on the same option store.
                if (Isproductype == ProductType.RalriTix)
                {
                    sqlString = "[FR_C_Config_DelSmallValue]";
                }
                else
                {
                    sqlString = "sp_MiddSystemOptionValueDel";
                }
                GetDBHelper().ExecuteNonQuery(sqlString,
                    GetDBHelper().MakeInParam("@SystemID", SqlDbType.VarChar, 40, systemID));

                return true;
            }
            catch (Exception e)
            {
                this.WriterErrorLogToDataBase("GetSysOptionValue", "捕获到异常信息:" + e.ToString());
                // True is returned on both paths, so the result never tells the caller whether the
                // delete ran. A failure shows only in the error log, under the GetSysOptionValue
                // tag.
                return true;
            }
        }
        /// <summary>
        /// 获取系统参数
        /// </summary>
        /// <param name="systemID">系统参数关键字</param>
        /// <param name="defaultValue">默认值</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetMiddleSysOptionValue(string systemID, string defaultValue)
        {
            try
            {
                // Unlike GetSysOptionValue, this always uses one procedure whatever the product
                // type.
                string sqlString = "sp_common_GetMiddleSystemOptionValueGet";
                DataSet ds = GetDBHelper().ExecuteDataset(sqlString,
                    GetDBHelper().MakeInParam("@SystemID", SqlDbType.VarChar, 40, systemID));
                // Only the first column of the first row is read. No rows gives defaultValue, and
                // a missing table throws into the catch, which also returns defaultValue.
                if (ds.Tables[0].Rows.Count > 0)
                    return ds.Tables[0].Rows[0][0].ToString();
                else
                {
                    return defaultValue;
                }

            }
            catch (Exception e)
            {
                this.WriterErrorLogToDataBase("GetSysOptionValue", "捕获到异常信息:" + e.ToString());
                return defaultValue;
            }
        }

        #endregion
    }
}
