/*
 * Reads and writes the payment settings kept as key/value rows in center_options and in the
 * CENTER_OKPAY_SETTING, TConnectorFactory and BAK_BranchPath tables, all through the shared
 * database helper on GlobalHelper._Global. GetDatabaseSettingInfo builds an OkpaySettingInfo from
 * system options and then lets center_options rows override them. SaveSetting writes that object
 * back, first calling BranchOpen when IsOpenBranch is set so the branch path is stored before the
 * other settings. Close disables the connector and blanks stored keys, with the statements chosen
 * by the configured product type. Each method reports failure by returning false and filling the
 * ref message, rather than throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using Tiger.Utility;
using Tiger.Utility.DbAccess;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility.Product;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.OkPay
{
    /// <summary>
    /// Callers reach the instance through the static _OkPayHelper property, and Reload can replace
    /// it at any time.
    /// </summary>
    internal class OkPayHelper
    {
        /// <summary>
        /// Typed as object, so the property casts it back on each read; the initializer creates the
        /// first instance when the type is first used.
        /// </summary>
        private static object _okayHelper = new OkPayHelper();
        private object okay;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Reload()
        {
            // Later reads of _OkPayHelper see the new instance, while any reference a caller
            // already holds still points to the old one.
            _okayHelper = new OkPayHelper();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OkPayHelper()
        {
        }

        private static IDbDataParameter CreateParameter(string name, string value)
        {
            // A null value is sent as an empty string, so a missing setting is written as ''
            // rather than as a database NULL.
            return new SqlParameter(name, value ?? string.Empty);
        }
        
        #region 属性

        /// <summary>
        /// Getter for the instance currently held in _okayHelper.
        /// </summary>
        public static OkPayHelper _OkPayHelper
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return (OkPayHelper)_okayHelper; }
        }

        #endregion

        /// <summary>
        /// 刷新支付宝远程地址
        /// </summary>
        /// <param name="url"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool BranchOpen(string url, ref string message)
        {
            IDbTransaction tran = null;
            try
            {
                StringBuilder SqlText = new StringBuilder();
                // Creates an empty temp table with the column layout of CENTER_OKPAY_SETTING,
                // since the condition 1=0 matches no rows, and then runs an update joined to the
                // real table on MERCHANT_ID and CLIENT_NO.
                SqlText.Append("select * into #TB_OKPAY from [CENTER_OKPAY_SETTING] where (1=0) ");
                SqlText.Append(string.Format(" update #TB_OKPAY set MERCHANT_ID = TA.MERCHANT_ID from [CENTER_OKPAY_SETTING] TA where TA.MERCHANT_ID = #TB_OKPAY.MERCHANT_ID and TA.CLIENT_NO=#TB_OKPAY.CLIENT_NO ;" + '\n' + "", new object[0]));
                SqlText.Append(" ");
                // Has no WHERE clause, so every row in BAK_BranchPath gets the new path.
                SqlText.Append("  update BAK_BranchPath set BranchPath=@BranchPath" + '\n' + " ;");
                // A null url reaches the database as '' through CreateParameter.
                IDbDataParameter[] parameters = new IDbDataParameter[] { CreateParameter("@BranchPath", url) };
                // The whole batch runs inside one transaction, and Commit is reached only if
                // ExecuteNonQuery did not throw.
                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, SqlText.ToString(), parameters);
                tran.Commit();
                return true;
            }
            catch (Exception exc)
            {
                // The caller receives whatever text WriterErrorLogToDataBase returns, under the
                // log key OkpayBranchOpen.
                message = (GlobalHelper._Global.WriterErrorLogToDataBase("OkpayBranchOpen", "修改Okpay信息出错：" + exc.ToString()));

                return false;
            }
        }

        /// <summary>
        /// 关闭Okpay服务
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Close(ref string message)
        {
            try
            {
                StringBuilder SqlText = new StringBuilder();
                IDbDataParameter[] parameters = null;
                // The product type decides which tables are changed: JieHui clears
                // TConnectorFactory key columns, WeiJing changes nothing, and every other type
                // clears CENTER_OKPAY_SETTING.
                ProductType productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;
                if (ProductType.JieHui == productType)
                {
                    // Finds the ID of the APP_ID connector property for this product name. When no
                    // row exists the scalar is null and becomes "", and a DBNull result also gives
                    // "" through ToString.
                    object AlipayID = GlobalHelper._Global.GetDBHelper().ExecuteScalar("Select ID from TConnectorProperty where param_name='APP_ID' and ProductName='OK平台'", new IDbDataParameter[0]);
                    string AlipayID2 = (AlipayID != null) ? AlipayID.ToString() : "";

                    SqlText.Append(" ");
                    // Disables every connector row for the Tiger.Connector.OkPay assembly,
                    // whatever its AlipayID.
                    SqlText.Append(string.Format(" update TConnectorFactory set IsOpen = 0 where ConnectorAssembly = 'Tiger.Connector.OkPay' ;" + '\n' + "", new object[0]));
                    // Blanks the key and certificate path columns, but only on TConnectorFactory
                    // rows whose AlipayID equals the looked-up ID. With an empty ID, only rows
                    // whose AlipayID is '' are cleared.
                    SqlText.Append("update m set  private_key='', public_key='', sign_file_path='',");
                    SqlText.Append(" encryption_file_path='', decrypt_file_path='', sign_private_key='', sign_pubCert_path='',");
                    SqlText.Append(" private_pfx_path='', encrypt_pubCert_path='', client_oct_file_path='', server_oct_file_path=''");
                    SqlText.Append(" ");
                    SqlText.Append(string.Format(" from TConnectorFactory m" + '\n' + "", new object[0]));
                    SqlText.Append(" ");
                    SqlText.Append(" where m.AlipayID= @AlipayID" + '\n' + "");
                    parameters = new IDbDataParameter[] { CreateParameter("@AlipayID", AlipayID2) };
                }
                else if (ProductType.WeiJing == productType)
                {
                    // Returns success without touching the database and leaves message unchanged.
                    return true;
                }
                else
                {
                    // Same lookup as the JieHui branch, but against the product name 'Okpay'.
                    object AlipayID = GlobalHelper._Global.GetDBHelper().ExecuteScalar("Select ID from TConnectorProperty where param_name='APP_ID' and ProductName='Okpay'", new IDbDataParameter[0]);
                    string AlipayID2 = (AlipayID != null) ? AlipayID.ToString() : "";

                    SqlText.Append(" ");
                    SqlText.Append(string.Format(" update CENTER_OKPAY_SETTING " + '\n' + "", new object[0]));
                    SqlText.Append(" set CLIENT_KEY = ''");
                    SqlText.Append(" ,LEDGER_DETAIL = ''");
                    // The filter 1=1 matches every row, so CLIENT_KEY and LEDGER_DETAIL are
                    // cleared on all CENTER_OKPAY_SETTING rows.
                    SqlText.Append(" where 1= 1");
                    SqlText.Append(" ");
                    SqlText.Append(string.Format(";" + '\n' + " update TConnectorFactory set IsOpen = 0", new object[0]));
                    SqlText.Append(" ");
                    // Unlike the JieHui branch, the connector is disabled only where both the
                    // assembly name and the looked-up AlipayID match.
                    SqlText.Append(" where ConnectorAssembly = 'Tiger.Connector.OkPay' and AlipayID = @AlipayID" + '\n' + "");
                    parameters = new IDbDataParameter[] { CreateParameter("@AlipayID", AlipayID2) };
                }
                // Runs the batch built by the chosen branch as a single command, with the AlipayID
                // parameter bound.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(SqlText.ToString(), parameters);
                message = "Okay平台关闭成功";
                return true;
            }
            catch (Exception exc)
            {
                // The full exception text goes to the caller and is not written to the error log
                // the other methods use.
                message = exc.ToString();
            }
            return false;
        }

        /// <summary>
        /// 得到Okpay的配置信息
        /// </summary>
        /// <param name="okay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetDatabaseSettingInfo(out OkpaySettingInfo okay, ref string message)
        {
            // Assigned before the try, so the caller always receives an object, holding whatever
            // fields were filled before any exception.
            okay = new OkpaySettingInfo();
            try
            {
                // System options provide the starting values. Rows in center_options with
                // matching keys override them, and if there are none these defaults are what
                // is returned.
                okay.MiddleWareUrl = (GlobalHelper._Global.GetSysOptionValue("CurrentRemoteAddress", ""));
                okay.BranchMiddleWareUrl = ((GlobalHelper._Global.GetSysOptionValue("BranchMiddleWareUrl", "")).Replace(":1980", ""));
                // Loads the whole center_options table. Keys not named in the switch are skipped,
                // and if a key appears twice the later row wins.
                string strSQL = "Select* from [center_options] ";
                foreach (DataRow row in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(strSQL, null).Tables[0].Rows)
                {
                    string settingKey = row["setting_key"].ToString().Trim();
                    switch (settingKey)
                    {
                        case "CurrentRemoteAddress":
                            okay.MiddleWareUrl = row["setting_value"].ToString().Trim().Replace("http://", "").Replace(":1980", "");
                            break;
                        case "BranchMiddleWareUrl":
                            okay.BranchMiddleWareUrl = row["setting_value"].ToString().Trim().Replace("http://", "").Replace(":1980", "");
                            break;
                        case "IS_OPEN_BRANCH":
                            // Only the exact trimmed value "1" counts as open, matching the '1' or
                            // '0' that SaveSetting writes.
                            okay.IsOpenBranch = row["setting_value"].ToString().Trim() == "1";
                            break;
                        case "MERCHANT_ID":
                            okay.MerchantId = row["setting_value"].ToString().Trim();
                            break;
                        case "CLIENT_KEY":
                            okay.ClientKey = row["setting_value"].ToString().Trim();
                            break;
                        case "CLIENT_NO":
                            okay.ClientNo = row["setting_value"].ToString().Trim();
                            break;
                        case "PAY_MAIN_URL":
                            okay.PayMainUrl = row["setting_value"].ToString().Trim();
                            break;
                        case "CHANNEL":
                            okay.Channel = row["setting_value"].ToString().Trim();
                            break;
                        case "BUSI_TYPE":
                            okay.BusiType = row["setting_value"].ToString().Trim();
                            break;
                        case "LEDGER_DETAIL":
                            okay.LedgerDetail = row["setting_value"].ToString().Trim();
                            break;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                message = (GlobalHelper._Global.WriterErrorLogToDataBase("OkpayLoadSetting", "加载Okpay出错" + exc.ToString()));

                return false;
            }
        }
        
        /// <summary>
        /// 保存Okpay设置信息
        /// </summary>
        /// <param name="OKPay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool SaveSetting(OkpaySettingInfo OKPay, ref string message)
        {
            IDbTransaction tran = null;
            try
            {
                // The branch path is committed in its own transaction before the rest. If it
                // fails, this method returns false with BranchOpen's message and center_options is
                // left unchanged.
                if (OKPay.IsOpenBranch && !BranchOpen(OKPay.BranchMiddleWareUrl, ref message))
                {
                    return false;
                }
                StringBuilder SqlText = new StringBuilder();
                // Each SQL line comment is followed by "\r\n" because a "--" comment runs to the
                // end of the line. Without the break, the update after it would be commented out.
                SqlText.Append("--修改远程请求局域网地址");
                SqlText.Append("\r\n");
                // Each update changes only an existing row with that setting_key. A key with no
                // row in center_options is not inserted, so its value is not saved.
                SqlText.Append("update center_options set setting_value=@MiddleWareUrl where setting_key='CurrentRemoteAddress';");
                SqlText.Append("--修改商户号");
                SqlText.Append("\r\n");
                SqlText.Append("update center_options set setting_value=@MerchantId where setting_key='MERCHANT_ID';");
                SqlText.Append("--修改客户端密钥");
                SqlText.Append("\r\n");
                SqlText.Append("update center_options set setting_value=@ClientKey where setting_key='CLIENT_KEY';");
                SqlText.Append("--修改客户端编号");
                SqlText.Append("\r\n");
                SqlText.Append("update center_options set setting_value=@ClientNo where setting_key='CLIENT_NO';");
                SqlText.Append("--修改支付地址");
                SqlText.Append("\r\n");
                SqlText.Append("update center_options set setting_value=@PayMainUrl where setting_key='PAY_MAIN_URL';");
                SqlText.Append("--修改支付渠道");
                SqlText.Append("\r\n");
                SqlText.Append("update center_options set setting_value=@Channel where setting_key='CHANNEL';");
                SqlText.Append("--修改业务类型");
                SqlText.Append("\r\n");
                SqlText.Append("update center_options set setting_value=@BusiType where setting_key='BUSI_TYPE';");
                SqlText.Append("--修改分账明细");
                SqlText.Append("\r\n");
                SqlText.Append("update center_options set setting_value=@LedgerDetail where setting_key='LEDGER_DETAIL';");
                SqlText.Append("--修改是否开启分支");
                SqlText.Append("\r\n");
                // The flag is written into the SQL as text: true gives setting_value='1' and false
                // gives '0'.
                SqlText.Append(string.Format("update center_options set setting_value='{0}' where setting_key='IS_OPEN_BRANCH';", OKPay.IsOpenBranch ? 1 : 0));
                SqlText.Append("--修改远程请求广域网地址");
                SqlText.Append("\r\n");
                SqlText.Append("update center_options set setting_value=@BranchMiddleWareUrl where  setting_key='BranchMiddleWareUrl';");
                // Creates an empty temp table with CENTER_OKPAY_SETTING's layout. The insert then
                // adds only rows whose CHANNEL is not already present, and the update copies
                // values onto rows with a matching CHANNEL.
                SqlText.Append("Select* into #temp from [CENTER_OKPAY_SETTING] where (1=0) ;");
                SqlText.Append(" ");
                SqlText.Append(" insert into CENTER_OKPAY_SETTING(MERCHANT_ID,CLIENT_NO,CLIENT_KEY,PAY_MAIN_URL,CHANNEL,BUSI_TYPE,LEDGER_DETAIL) select * from #temp as T where not exists(select * from CENTER_OKPAY_SETTING where CHANNEL = T.CHANNEL) ");
                SqlText.Append(" update CENTER_OKPAY_SETTING ");
                SqlText.Append(" set MERCHANT_ID = TB.MERCHANT_ID,CLIENT_NO = TB.CLIENT_NO,CLIENT_KEY = TB.CLIENT_KEY,PAY_MAIN_URL = TB.PAY_MAIN_URL");
                SqlText.Append(" ,BUSI_TYPE = TB.BUSI_TYPE,LEDGER_DETAIL=TB.LEDGER_DETAIL");
                SqlText.Append(" ");
                SqlText.Append(" from #temp TB");
                SqlText.Append(" where CENTER_OKPAY_SETTING.CHANNEL=TB.CHANNEL");
                SqlText.Append(" and 1= 1");
                // Any null property on OKPay is saved as '' because of CreateParameter.
                IDbDataParameter[] parameters = new IDbDataParameter[]
                {
                    CreateParameter("@MiddleWareUrl", OKPay.MiddleWareUrl),
                    CreateParameter("@MerchantId", OKPay.MerchantId),
                    CreateParameter("@ClientKey", OKPay.ClientKey),
                    CreateParameter("@ClientNo", OKPay.ClientNo),
                    CreateParameter("@PayMainUrl", OKPay.PayMainUrl),
                    CreateParameter("@Channel", OKPay.Channel),
                    CreateParameter("@BusiType", OKPay.BusiType),
                    CreateParameter("@LedgerDetail", OKPay.LedgerDetail),
                    CreateParameter("@BranchMiddleWareUrl", OKPay.BranchMiddleWareUrl)
                };
                // All the center_options updates and the CENTER_OKPAY_SETTING statements commit
                // together in one transaction. The earlier BranchOpen change has already been
                // committed on its own.
                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, SqlText.ToString(), parameters);
                message = "保存设置";
                tran.Commit();
                return true;
            }
            catch (Exception exc)
            {
                // Failures are logged through WriterErrorLogToDataBase, and its returned text
                // replaces the "保存设置" message set before the commit.
                message = (GlobalHelper._Global.WriterErrorLogToDataBase("OkpayLoadSetting", "加载Okpay出错" + exc.ToString()));

                return false;
            }
        }
    }
}
