/*
 * Runs SQL statements and stored-procedure calls through a remote HTTP endpoint instead of through
 * a local database connection. Each Execute method converts its arguments to SqlParameterBase
 * values and wraps them in an ActionBase together with the command text, an execution type, a new
 * Guid and SerialNo, then hands it to publish. publish serializes and Base64-encodes the action,
 * posts it with SerialNo, UserId and the Guid to Domain plus a fixed path, and returns the raw
 * Result bytes. The caller decodes those bytes into its own return type. The m_Trans flag, set by
 * BeginTransaction and cleared by CommitTransaction, goes inverted into every request's
 * DisableTransaction.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Tiger.DataAccessEx.Tools;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace Tiger.DataAccessEx
{
    /// <summary>
    /// Implements DbHelper by forwarding every query to the remote endpoint. GetConnection returns
    /// null, and RollbackTransaction, UpdateTable and Dispose have empty bodies, so code that needs
    /// a live DbConnection or a local table update gets nothing from this helper.
    /// </summary>
    class AgentSqlHelper : DbHelper, IDisposable
    {

        /// <summary>
        /// Base address of the remote service. publish joins it to a path with string
        /// concatenation, so the object's ToString() is used, and a null Domain adds an empty
        /// string.
        /// </summary>
        public object Domain;
        /// <summary>
        /// Sent twice on every call: inside the serialized ActionBase and again as its own field in
        /// the request body.
        /// </summary>
        public string SerialNo { get; set; }
        /// <summary>
        /// Read only by publish, which appends it as a separate body field; it is not part of the
        /// serialized action.
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// True from BeginTransaction until CommitTransaction. Every request sends
        /// DisableTransaction = !m_Trans, so requests built while it is true go out with
        /// DisableTransaction false.
        /// </summary>
        private bool m_Trans = false;

        public AgentSqlHelper()
        {
        }

        /// <summary>
        /// Only sets the flag and contacts no server. The next Execute call is the first one to
        /// carry DisableTransaction false.
        /// </summary>
        public override void BeginTransaction()
        {
            this.m_Trans = true;
        }

        /// <summary>
        /// Clears the flag without sending anything. RollbackTransaction leaves the flag unchanged,
        /// so after a rollback later requests still carry DisableTransaction false until this
        /// method runs.
        /// </summary>
        public override void CommitTransaction()
        {
            this.m_Trans = false;
        }

        /// <summary>
        /// No connection or stream is kept between calls, because publish closes its request stream
        /// inside a using block. There is nothing to release here.
        /// </summary>
        public override void Dispose()
        {
        }

        public override int ExecuteNonQuery(string sqlText)
        {
            // The null array reaches SqlParameterConverBase, which returns null, so the request
            // carries SqlParameters = null.
            return this.ExecuteNonQuery(sqlText, null);

        }

        /// <summary>
        /// Sends sqlText as OperationalNoQuery and decodes the reply as int. Parameters returned
        /// through publish's out argument overwrite only the local sqlParams variable, so the
        /// caller's parameter objects keep their old values.
        /// </summary>
        public override int ExecuteNonQuery(string sqlText, params IDbDataParameter[] sqlParams)
        {
            try
            {
                Tiger.MobileReport.ClientModels.SqlParameterBase[] paramets = this.SqlParameterConverBase(sqlParams);
                // Each call gets a fresh Guid, which publish also appends to the body as the
                // command id. IsCompression false is the flag publish later hands to
                // MidBytesToData when it decodes the response envelope.
                Tiger.MobileReport.ClientModels.ActionBase action = new Tiger.MobileReport.ClientModels.ActionBase()
                {
                    Guid = Guid.NewGuid().ToString(),
                    Request = new Tiger.MobileReport.ClientModels.ActionRequestBase()
                    {
                        Command = sqlText,
                        DisableTransaction = !m_Trans,
                        ExecutionType = Tiger.MobileReport.ClientModels.ExecutionType.OperationalNoQuery,
                        SqlParameters = paramets,
                        IsCompression = false,
                        CreateTime = DateTime.Now
                    },
                    SerialNo = this.SerialNo,
                    CreateTime = DateTime.Now
                };
                // Result bytes are always decoded with false, whatever the request's IsCompression
                // was.
                return Globals.TigerConver.MidBytesToData<int>(publish(action, out sqlParams).ToArray(), false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public override object ExecuteScalar(string sqlText)
        {
            // Same path as the parameterized overload, but with no parameters.
            return this.ExecuteScalar(sqlText, null);
        }

        /// <summary>
        /// 执行查询并返回查询所返回的结果集中第一行的第一列。 所有其他的列、行都被忽略。
        /// </summary>
        /// <param name="sqlText">sql</param>
        /// <param name="sqlParams">sql参数</param>
        /// <returns>代表查询所返回的结果集中第一行的第一列的可能为 null 的对象</returns>
        public override object ExecuteScalar(string sqlText, params IDbDataParameter[] sqlParams)
        {
            try
            {
                Tiger.MobileReport.ClientModels.SqlParameterBase[] paramets = this.SqlParameterConverBase(sqlParams);
                Tiger.MobileReport.ClientModels.ActionBase action = new Tiger.MobileReport.ClientModels.ActionBase()
                {
                    Guid = Guid.NewGuid().ToString(),
                    Request = new Tiger.MobileReport.ClientModels.ActionRequestBase()
                    {
                        Command = sqlText,
                        DisableTransaction = !m_Trans,
                        ExecutionType = Tiger.MobileReport.ClientModels.ExecutionType.OperationalScalar,
                        SqlParameters = paramets,
                        IsCompression = false,
                        CreateTime = DateTime.Now
                    },
                    SerialNo = this.SerialNo,
                    CreateTime = DateTime.Now
                };
                // Decoded as plain object, so the caller casts it to the type it expects.
                return Globals.TigerConver.MidBytesToData<object>(publish(action, out sqlParams).ToArray(), false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts ADO.NET parameters to the wire type. Both null input and a zero-length array
        /// give null, so requests without parameters never carry an empty array. Each element is
        /// cast to SqlParameter, so any other IDbDataParameter implementation throws
        /// InvalidCastException.
        /// </summary>
        private Tiger.MobileReport.ClientModels.SqlParameterBase[] SqlParameterConverBase(IDbDataParameter[] parameters)
        {
            if (parameters != null)
            {
                if (parameters.Length > 0)
                {
                    Tiger.MobileReport.ClientModels.SqlParameterBase[] x = new Tiger.MobileReport.ClientModels.SqlParameterBase[parameters.Length];
                    for (int i = 0; i < parameters.Length; i++)
                    {
                        x[i] = Tiger.MobileReport.ClientModels.SqlParameterBase.FromSqlParameter((System.Data.SqlClient.SqlParameter)parameters[i]);
                    }
                    return x;
                }
            }
            return null;
        }

        private IDbDataParameter[] objectConverSqlParamete(object[] parameterValues)
        {
            if (parameterValues != null)
            {
                // One slot per input value keeps positions aligned with parameterValues. The
                // counter l advances for every element, so generated names skip the slots taken by
                // SqlParameter objects.
                IDbDataParameter[] x = new IDbDataParameter[parameterValues.Length];
                int l = 0;foreach (object p in parameterValues)
                {
                    if (p.GetType() == typeof(System.Data.SqlClient.SqlParameter))
                    {
                        x[l] = (System.Data.SqlClient.SqlParameter)p;
                    }
                    else
                    {
                        // Declared with the type name System.String, whatever the runtime type of
                        // p.
                        x[l] = DbTools.CreateDbParameter(Common.DatabaseType.MSSQL, "@P" + l, typeof(String).FullName, p);
                    }
                    l++;
                }
                return x;
            }
            else
            {
                return null;
            }
        }
        public override System.Data.Common.DbDataReader ExecuteReader(string sqlText)
        {
            return ExecuteReader(sqlText, null);
        }
        /// <summary>
        /// Sent as OperationalDataReader without compression. The returned bytes are decoded
        /// straight into a DbDataReader.
        /// </summary>
        public override System.Data.Common.DbDataReader ExecuteReader(string sqlText, params IDbDataParameter[] sqlParams)
        {
            try
            {
                Tiger.MobileReport.ClientModels.SqlParameterBase[] paramets = this.SqlParameterConverBase(sqlParams);
                Tiger.MobileReport.ClientModels.ActionBase action = new Tiger.MobileReport.ClientModels.ActionBase()
                {
                    Guid = Guid.NewGuid().ToString(),
                    Request = new Tiger.MobileReport.ClientModels.ActionRequestBase()
                    {
                        Command = sqlText,
                        DisableTransaction = !m_Trans,
                        ExecutionType = Tiger.MobileReport.ClientModels.ExecutionType.OperationalDataReader,
                        SqlParameters = paramets,
                        IsCompression = false,
                        CreateTime = DateTime.Now
                    },
                    SerialNo = this.SerialNo,
                    CreateTime = DateTime.Now
                };
                return Globals.TigerConver.MidBytesToData<DbDataReader>(publish(action, out sqlParams).ToArray(), false);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This ref overload is not supported: it always throws, with a message taken from
        /// Globals.TigerCoding.
        /// </summary>
        public override System.Data.Common.DbDataReader ExecuteReader(string storedProcedureName, ref IDbDataParameter[] sqlParams)
        {
            throw new Exception(Globals.TigerCoding.SqlParameterToConver());
        }
        /// <summary>
        /// 执行Sql，返回一个DataSet
        /// </summary>
        /// <param name="sqlText">sql</param>
        public override DataSet ExecuteDataSet(string sqlText, params IDbDataParameter[] sqlParams)
        {
            try
            {
                Tiger.MobileReport.ClientModels.SqlParameterBase[] paramets = this.SqlParameterConverBase(sqlParams);
                // Unlike the scalar, reader and non-query calls, the Guid has its dashes removed
                // and IsCompression is true. publish therefore decodes the response envelope with
                // the flag set, while the Result bytes below are still decoded with false.
                Tiger.MobileReport.ClientModels.ActionBase action = new Tiger.MobileReport.ClientModels.ActionBase()
                {
                    Guid = Guid.NewGuid().ToString().Replace("-", ""),
                    Request = new Tiger.MobileReport.ClientModels.ActionRequestBase()
                    {
                        Command = sqlText,
                        DisableTransaction = !m_Trans,
                        ExecutionType = Tiger.MobileReport.ClientModels.ExecutionType.OperationalDataSet,
                        SqlParameters = paramets,
                        IsCompression = true,
                        CreateTime = DateTime.Now
                    },
                    SerialNo = this.SerialNo,
                    CreateTime = DateTime.Now
                };
                return Globals.TigerConver.MidBytesToData<System.Data.DataSet>(publish(action, out sqlParams).ToArray(), false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 执行Sql返回一个DataTable类型的结果集
        /// </summary>
        /// <param name="sqlText">sql</param>
        public override DataTable ExecuteDataTable(string sqlText)
        {
            //传入空参
            return ExecuteDataTable(sqlText, null);
        }

        /// <summary>
        /// 执行Sql返回一个DataTable类型的结果集
        /// </summary>
        /// <param name="sqlText">sql</param>
        public override DataTable ExecuteDataTable(string sqlText, params IDbDataParameter[] sqlParams)
        {
            try
            {
                Tiger.MobileReport.ClientModels.SqlParameterBase[] paramets = this.SqlParameterConverBase(sqlParams);
                // Same settings as ExecuteDataSet except the execution type OperationalDataTable.
                Tiger.MobileReport.ClientModels.ActionBase action = new Tiger.MobileReport.ClientModels.ActionBase()
                {
                    Guid = Guid.NewGuid().ToString().Replace("-", ""),
                    Request = new Tiger.MobileReport.ClientModels.ActionRequestBase()
                    {
                        Command = sqlText,
                        DisableTransaction = !m_Trans,
                        ExecutionType = Tiger.MobileReport.ClientModels.ExecutionType.OperationalDataTable,
                        SqlParameters = paramets,
                        IsCompression = true,
                        CreateTime = DateTime.Now
                    },
                    SerialNo = this.SerialNo,
                    CreateTime = DateTime.Now
                };
                return Globals.TigerConver.MidBytesToData<DataTable>(publish(action, out sqlParams).ToArray(), false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 执行存储过程返回一个DataSet
        /// </summary>
        /// <param name="storedProcedureName">存储过程名字</param>
        /// <param name="parameterValues">传入存储过程参数</param>
        /// <returns></returns>
        public override System.Data.DataSet ExecuteStoredProcedure(string storedProcedureName, params object[] parameterValues)
        {
            try
            {
                // SqlParameter arguments keep their identity here, so the loop after publish can
                // copy returned values into them.
                IDbDataParameter[] sqlParams = objectConverSqlParamete(parameterValues);
                System.Data.SqlClient.SqlParameter param1;
                string excuCommandText = "";
                Tiger.MobileReport.ClientModels.SqlParameterBase[] paramets = this.SqlParameterConverBase(sqlParams);
                // Joins parameter names with single spaces, for example "@P0" and "@Total" become
                // "@P0 @Total". With no values the text stays empty.
                for (int i = 0; i < sqlParams.Length; i++)
                {
                    if (excuCommandText != "") excuCommandText = excuCommandText + " ";
                    excuCommandText = excuCommandText + sqlParams[i].ParameterName;
                }

                // Command is RPC_COMMAND, the procedure name and the name list joined with nothing
                // between name and list, because the third format argument is empty. For example,
                // usp_Report with "@P0 @Total" gives RPC_COMMAND followed by "usp_Report@P0
                // @Total". The call is sent as OperationalDataSet with compression on.
                Tiger.MobileReport.ClientModels.ActionBase action = new Tiger.MobileReport.ClientModels.ActionBase()
                {
                    Guid = Guid.NewGuid().ToString(),
                    Request = new Tiger.MobileReport.ClientModels.ActionRequestBase()
                    {
                        Command = string.Format("{0}{1}{2}{3}", Common.RPC_COMMAND, storedProcedureName, "", excuCommandText),
                        DisableTransaction = !m_Trans,
                        ExecutionType = Tiger.MobileReport.ClientModels.ExecutionType.OperationalDataSet,
                        SqlParameters = paramets,
                        IsCompression = true,
                        CreateTime = DateTime.Now
                    },
                    SerialNo = this.SerialNo,
                    CreateTime = DateTime.Now
                };
                // publish replaces sqlParams with the parameters the server returns, or null if it
                // returns none. The result bytes are held until the write-back loop below has run.
                List<byte> result = publish(action, out sqlParams);
                // Copies returned values into each caller-supplied SqlParameter by matching
                // ParameterName. This is how output values reach the caller. Plain values have no
                // object to update and are skipped.
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    object param2 = parameterValues[i];
                    if (param2.GetType() == typeof(System.Data.SqlClient.SqlParameter))
                    {
                        // When the server returned no parameters, sqlParams is null and nothing is
                        // copied.
                        for (int j = 0; sqlParams != null && j < sqlParams.Length; j++)
                        {
                            param1 = (System.Data.SqlClient.SqlParameter)sqlParams[j];
                            // The == comparison is ordinal and case-sensitive, so "@total" does
                            // not match "@Total". If several returned parameters share a name, the
                            // last one assigned wins.
                            if (param1.ParameterName == ((System.Data.SqlClient.SqlParameter)param2).ParameterName)
                            {
                                ((System.Data.SqlClient.SqlParameter)param2).Value = param1.Value;
                            }
                        }
                    }
                }
                return Globals.TigerConver.MidBytesToData<System.Data.DataSet>(result.ToArray(), false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same flow as ExecuteStoredProcedure, but sent as OperationalNoQuery without compression
        /// and decoded as int.
        /// </summary>
        public override int ExecuteProcedureNonQuery(string storedProcedureName, params object[] parameterValues)
        {
            try
            {
                IDbDataParameter[] sqlParams = objectConverSqlParamete(parameterValues);
                Tiger.MobileReport.ClientModels.SqlParameterBase[] paramets = this.SqlParameterConverBase(sqlParams);
                System.Data.SqlClient.SqlParameter param1;
                String excuCommandText = "";
                for (int i = 0; i < sqlParams.Length; i++)
                {
                    if (excuCommandText != "") excuCommandText = excuCommandText + " ";
                    excuCommandText = excuCommandText + sqlParams[i].ParameterName;
                }


                // This local string named Guid hides the System.Guid type for the whole method
                // body, which is why the type is written fully qualified here.
                string Guid = System.Guid.NewGuid().ToString();

                Tiger.MobileReport.ClientModels.ActionBase action = new Tiger.MobileReport.ClientModels.ActionBase()
                {
                    Guid = Guid
                ,

                    Request = new Tiger.MobileReport.ClientModels.ActionRequestBase()
                    {
                        Command = string.Format("{0}{1}{2}{3}", Common.RPC_COMMAND, storedProcedureName, "", excuCommandText)
                    ,

                        DisableTransaction = !m_Trans
                    ,

                        ExecutionType = Tiger.MobileReport.ClientModels.ExecutionType.OperationalNoQuery
                    ,

                        SqlParameters = paramets
                    ,

                        IsCompression = false
                    ,

                        CreateTime = DateTime.Now
                    }
                    ,

                    SerialNo = this.SerialNo
                    ,

                    CreateTime = DateTime.Now
                }
                ;

                // After this call sqlParams holds the server's returned parameters, not the ones
                // that were sent.
                List<byte> result = publish(action, out sqlParams);
                // Copies output values back into the caller's SqlParameter objects, matched by
                // name as in ExecuteStoredProcedure.
                for (int i = 0; i < parameterValues.Length; i++)
                {
                    object param2 = parameterValues[i];
                    if (param2.GetType() == typeof(System.Data.SqlClient.SqlParameter))
                    {
                        for (int j = 0; sqlParams != null && j < sqlParams.Length; j++)
                        {
                            param1 = (System.Data.SqlClient.SqlParameter)sqlParams[j];
                            if (param1.ParameterName == ((System.Data.SqlClient.SqlParameter)param2).ParameterName)
                            {
                                ((System.Data.SqlClient.SqlParameter)param2).Value = param1.Value;
                            }
                        }
                    }
                }
                // The int comes from the Result bytes decoded with the flag false.
                return Globals.TigerConver.MidBytesToData<int>(result.ToArray(), false);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// 推送数据到远程
        /// </summary>
        private List<byte> publish(Tiger.MobileReport.ClientModels.ActionBase aciton, out IDbDataParameter[] sqlParams)
        {
            // Serializes the action to JSON and Base64-encodes it, then replaces every '+' with
            // '-'. '/' and '=' are left unchanged.
            string data = Globals.TigerConver.stringToBase64String(Globals.TigerConver.JavaObjectToJson(aciton)).Replace("+", "-");
            // The endpoint is Domain's string form followed by a fixed path from
            // Globals.TigerCoding.
            var url = Domain + Globals.TigerCoding.jni_Url_WebReportAndroidSocketExecSql_Action();
            // The body starts from a template filled with the encoded action. SerialNo, UserId, a
            // connection type and the command Guid are then appended, each through its own format
            // template.
            var body = string.Format(Globals.TigerCoding.jni_Url_OnLineCardCenterUrl(), data);
            body += string.Format(Globals.TigerCoding.jni_Url_WebReportAndroidSocketExecSql_Action_SerialNo(), aciton.SerialNo);
            body += string.Format(Globals.TigerCoding.jni_Url_WebReportAndroidSocketExecSql_Action_UserId(), UserId);
            body += string.Format(Globals.TigerCoding.jni_Url_WebReportAndroidSocketExecSql_Action_SocketConnectionType(), Globals.TigerCoding.SocketConnectionType_UserWebReport());
            body += string.Format(Globals.TigerCoding.jni_Url_WebReportAndroidSocketExecSql_Action_CommandGuid(), aciton.Guid);
            // Encoding.ASCII turns every non-ASCII character into '?'. The Base64 payload is plain
            // ASCII, but a SerialNo or UserId containing other characters reaches the server
            // altered.
            var byteData = Encoding.ASCII.GetBytes(body);
            var request = Globals.HttpWebRequestHelper.GetWebRequest(url, Globals.TigerCoding.Http_Mothod_Post());
            // Timeout is in milliseconds: 30 * 1000 = 30,000 ms, or 30 seconds.
            request.Timeout = 30 * 1000;
            // The length is set before the request stream is opened, and it matches exactly the
            // number of bytes written below.
            request.ContentLength = byteData.Length;
            try
            {
                // The using block closes the stream, so the whole body has been sent before
                // GetResponse is called.
                using (var send = request.GetRequestStream())
                {
                    send.Write(byteData, 0, byteData.Length);
                }
                // The reply is decoded into an ActionBase using the request's IsCompression flag.
                // The DataSet and DataTable calls therefore read the envelope with true, and the
                // other calls read it with false.
                var b = Globals.TigerConver.MidBytesToData<Tiger.MobileReport.ClientModels.ActionBase>(Globals.HttpWebRequestHelper.GetResponseAsByte((HttpWebResponse)request.GetResponse()),aciton.Request.IsCompression);
                // A reply without a Response object raises a fixed message. This exception, like
                // the one for a failed ResultState, also passes through the catch below.
                if (b.Response == null) throw new Exception(Globals.TigerCoding.ReadServerRequestError());
                if (b.Response.ResultState)
                {
                    // Returned parameters are turned back into SqlParameter objects for the
                    // stored-procedure write-back. If the server returned none, sqlParams becomes
                    // null.
                    if (b.Response.ResultSqlParameters != null)
                    {
                        Tiger.MobileReport.ClientModels.SqlParameterBase[] parameters = b.Response.ResultSqlParameters;
                        sqlParams = new SqlParameter[parameters.Length];
                        for (int i = 0; i < parameters.Length; i++)
                            sqlParams[i] = Tiger.MobileReport.ClientModels.SqlParameterBase.ToSqlParameter(parameters[i]);
                    }
                    else
                        sqlParams = null;
                    // Result holds the payload bytes that the calling method decodes into its
                    // return type.
                    return b.Response.Result;
                }
                else
                {
                    // The server's own message becomes the exception text.
                    throw new Exception(b.Response.Message);
                }
            }
            catch (Exception ex)
            {
                // If an exception's message contains the server-request-error text from
                // Globals.TigerCoding, it is replaced by a new exception carrying the
                // network-error text, with no inner exception. Every other exception is rethrown.
                if (ex.Message.Contains(Globals.TigerCoding.ReadServerMessageRequestError()))
                {
                    throw new Exception(Globals.TigerCoding.ReadNetError());
                }
                else
                {
                    throw ex;
                }

            }
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
        public override void RollbackTransaction()
        {
        }

        /// <summary>
        /// 更新DataTable
        /// </summary>
        public override void UpdateTable(DataTable dt, string tableName)
        {
        }

        /// <summary>
        /// Always returns null, because all database work in this class goes through publish.
        /// </summary>
        public override DbConnection GetConnection()
        {
            return null;
        }

    }
}
