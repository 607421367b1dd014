/*
 * Reads and writes payment settings kept as name/value rows in A01_00051, plus a per-unit switch
 * in S01_00040, through the shared database helper on GlobalHelper._Global. GetDatabaseSettingInfo
 * maps the rows into a BestPaySettingInfo. SaveSetting writes one back with a single MERGE, and
 * first calls BranchOpen to store the branch URL when the branch switch is on. Close clears that
 * URL and sets the switches to '0', using SQL chosen by product type. The instance settings
 * methods catch every exception and report failure through a false result and the message
 * argument.
 */
using System;
using System.Data;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.Utility.Product;


namespace Tiger.MiddleWare.UI.Action.BestPay
{
    /// <summary>
    /// Reached through the static instance exposed by _BestPayHelper; no method reads instance
    /// state, so every call queries the database afresh.
    /// </summary>
    class BestPayHelper
    {
        /// <summary>
        /// Created when the type is first initialized; Reload swaps in a new object, but callers
        /// that cached the earlier reference keep using it.
        /// </summary>
        private static BestPayHelper _bestPayHelper = new BestPayHelper();

        private BestPaySettingInfo bestpay;

        /// <summary>
        /// 重新加载数据库材料
        /// </summary>
        public static void Reload()
        {
            _bestPayHelper = new BestPayHelper();
        }

        /// <summary>
        /// 实例化 BestPayHelper
        /// </summary>
        public static BestPayHelper _BestPayHelper { get { return _bestPayHelper; } }

        /// <summary>
        /// 转义拼接到SQL中的文本
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so text stays inside a SQL literal, e.g. a'b becomes a''b;
            // null stays null, and string.Format then inserts it as an empty string, giving ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 顶象开启/关闭邮乐
        /// </summary>
        /// <returns></returns>
        public bool BranchOpen(string url, ref string message)
        {
            IDbTransaction tran = null;
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // The IF NOT EXISTS insert runs first in the same batch, so the UPDATE below
                // always finds a 'BestPay服务器Url' row even on a database that never had one.
                stringBuilder.Append("IF NOT EXISTS (SELECT 1 FROM A01_00051 WITH(NOLOCK) WHERE A_Name = 'BestPay服务器Url')\r\n    INSERT INTO A01_00051(A_Name, A_Value, A_Note) VALUES('BestPay服务器Url', '', '')\r\n");
                stringBuilder.Append(string.Format("DECLARE @KeyValue INT, @SCHData VARCHAR(32), @OperType VARCHAR(1), @Path VARCHAR(100) \r\n\r\nSET @KeyValue = " + 4 + "\r\n"));

                //URL
                stringBuilder.Append("\r\n\r\n");
                // @KeyValue is set to 4 just above, so this guard always holds and only the A_Name
                // match decides which row is written.
                stringBuilder.Append(string.Format("UPDATE A01_00051 SET A_Value = '{0}', A_Note = '' WHERE A_Name = 'BestPay服务器Url' AND @KeyValue = " + 4 + "\r\n", EscapeSql(url)));

                // Both statements run in one transaction and are committed only if ExecuteNonQuery
                // returns; on an exception there is no commit, and message receives whatever the
                // error-logging helper returns.
                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();//事务
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, stringBuilder.ToString(), null);
                tran.Commit();

                return true;
            }
            catch (Exception e)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("顶象开启邮乐", "设置服务器Url关闭失败：" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 顶象关闭邮乐
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool Close(ref string message)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // The b_dwzh read below selects which S01_00040 rows get K_DDZMaidianOnOff
                // cleared; a missing row or DBNull both end up as an empty string.
                string result = "";
                if (productType == ProductType.POS_KJ)
                {
                    // Compares b_dwxjdm to '' directly, so rows where it is NULL do not match,
                    // whereas the other branch wraps it in isnull; ExecuteScalar returns only the
                    // first column of the first row.
                    object objResult = GlobalHelper._Global.GetDBHelper().ExecuteScalar(@"select b_dwzh from s01_00040  where b_dwxjdm=''", new IDbDataParameter[0]);
                    if (objResult != null)
                    {
                        result = objResult.ToString();
                    }
                    else
                    {
                        result = "";
                    }

                    stringBuilder.Append("\r\n");
                    stringBuilder.Append(string.Format("DECLARE @KeyValue INT, @SCHData VARCHAR(32), @OperType VARCHAR(1), @Path VARCHAR(100) \r\nSET @KeyValue = " + 4 + "\r\n"));
                    stringBuilder.Append("UPDATE A01_00051 SET A_Value = '', A_Note = ''");
                    stringBuilder.Append(" WHERE A_Name = 'BestPay服务器Url'");
                    stringBuilder.Append("; ");
                    stringBuilder.Append("\r\n");
                    stringBuilder.Append(string.Format("UPDATE A01_00051 SET A_Value = '0' WHERE A_Name = '顶象开启/关闭邮乐' AND @KeyValue = " + 4 + "\r\n"));
                    stringBuilder.Append("\r\n");
                    // This branch matches on both an empty B_DWXJDM and the B_DWZH read above; it
                    // also clears A_Note on the URL row, which the other branch leaves alone.
                    stringBuilder.Append("UPDATE S01_00040 SET K_DDZMaidianOnOff = '0' WHERE ISNULL(B_DWXJDM,'') ='' and ISNULL(B_DWZH,'')='" + EscapeSql(result) + "' AND @KeyValue = " + 4 + "\r\n");
                }
                else if (productType == ProductType.POS_HY)
                {
                    // POS_HY products return success without touching the database and without
                    // setting message.
                    return true;
                }
                else
                {
                    object objResult = GlobalHelper._Global.GetDBHelper().ExecuteScalar(@"select b_dwzh from s01_00040 where isnull(b_dwxjdm,'')=''", new IDbDataParameter[0]);
                    if (objResult != null)
                    {
                        result = objResult.ToString();
                    }
                    else
                    {
                        result = "";
                    }

                    stringBuilder.Append("\r\n\r\n");
                    stringBuilder.Append(string.Format("DECLARE @KeyValue INT, @SCHData VARCHAR(32), @OperType VARCHAR(1), @Path VARCHAR(100) \r\n\r\nSET @KeyValue = " + 4 + "\r\n"));
                    stringBuilder.Append("UPDATE A01_00051 SET A_Value = ''");
                    stringBuilder.Append(" WHERE A_Name = 'BestPay服务器Url'");
                    stringBuilder.Append(";");
                    stringBuilder.Append("\r\n\r\n");
                    stringBuilder.Append(string.Format("UPDATE A01_00051 SET A_Value = '0' WHERE A_Name = '顶象开启/关闭邮乐' AND @KeyValue = " + 4 + ";"));
                    stringBuilder.Append("\r\n\r\n");
                    // Matches every row whose B_DWZH equals the value read above, whatever its
                    // B_DWXJDM, so with an empty result all rows with empty or NULL B_DWZH are
                    // switched off.
                    stringBuilder.Append(string.Format("UPDATE S01_00040 SET K_DDZMaidianOnOff = '0' WHERE ISNULL(B_DWZH,'') = '{0}' AND @KeyValue = " + 4 + "\r\n", EscapeSql(result)));
                }

                // Unlike BranchOpen and SaveSetting, this batch runs without a transaction, so
                // statements that ran before a failing one stay applied.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(stringBuilder.ToString(), null);

                message = "顶象关闭邮乐成功！";
                return true;
            }
            catch (Exception e)
            {
                // Failures here return the raw exception text rather than going through the
                // database error log.
                message = e.ToString();
                return false;
            }
        }

        /// <summary>
        /// 获取数据库邮乐配置信息
        /// </summary>
        /// <param name="bestPay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetDatabaseSettingInfo(out BestPaySettingInfo bestPay, ref string message)
        {
            // Assigned before the try, so callers always get an object back; after a failure it
            // may be only partly filled.
            bestPay = new BestPaySettingInfo();
            try
            {
                bestPay.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("服务器Url", "");
                // Derives the branch URL by cutting the service path out of the same option, e.g.
                // 'abc/DDZBestPay/PosService.svc' becomes 'abc/'. Both URL defaults are replaced
                // if GBM_Url or Branch_GBM_Url rows exist.
                bestPay.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("服务器Url", "").Replace("DDZBestPay/PosService.svc", "");

                string sql = "";

                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // The LIKE also returns rows such as 'BestPay服务器Url' that the switch below has no
                // case for, so they are skipped; if a name appears twice, the later row wins.
                sql = @"SELECT * FROM A01_00051 WITH(NOLOCK) WHERE A_Name LIKE '%BestPay%' OR A_Name IN ('邮乐支付渠道', '顶象开启/关闭邮乐', 'GBM_Url', 'Branch_GBM_Url')";

                DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, null);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    string name = dr["A_Name"].ToString().Trim();

                    switch (name)
                    {
                        case "BestPay商户Id":
                            bestPay.MerchantId = dr["A_Value"].ToString().Trim();
                            break;
                        case "BestPayKey":
                            bestPay.Key = dr["A_Value"].ToString().Trim();
                            break;
                        case "BestPayDataKey":
                            bestPay.DataKey = dr["A_Value"].ToString().Trim();
                            break;
                        case "BestPay提交订单支付Url":
                            bestPay.SubmitOrderPayUrl = dr["A_Value"].ToString().Trim();
                            break;
                        case "BestPay订单查询Url":
                            bestPay.QueryOrderUrl = dr["A_Value"].ToString().Trim();
                            break;
                        case "BestPay退货订单Url":
                            bestPay.RefundOrderUrl = dr["A_Value"].ToString().Trim();
                            break;
                        case "BestPay冲正交易Url":
                            bestPay.ReverseOrderUrl = dr["A_Value"].ToString().Trim();
                            break;
                        case "邮乐支付渠道":
                            bestPay.Channel = dr["A_Value"].ToString().Trim();
                            break;
                        case "BestPay业务类型":
                            bestPay.BusiType = dr["A_Value"].ToString().Trim();
                            break;
                        case "顶象开启/关闭邮乐":
                            // Only a trimmed value of exactly "1" turns the branch on; any other
                            // value, including an empty one, reads as off.
                            bestPay.IsOpenBranch = dr["A_Value"].ToString().Trim() == "1";
                            break;
                        case "BestPay编码格式":
                            // An encoding name the runtime does not know throws here, which lands
                            // in the catch and makes the whole read return false.
                            bestPay.Encoding = System.Text.Encoding.GetEncoding(dr["A_Value"].ToString().Trim());
                            break;
                        case "BestPay分账明细":
                            bestPay.LedgerDetail = dr["A_Value"].ToString().Trim();
                            break;
                        case "BestPay子商户Id":
                            bestPay.SubMerchantId = dr["A_Value"].ToString().Trim();
                            break;
                        case "GBM_Url":
                            // Line breaks inside the stored value are stripped, so a URL saved
                            // across lines reads back as a single line.
                            bestPay.MiddleWareUrl = dr["A_Value"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                            break;
                        case "Branch_GBM_Url":
                            bestPay.BranchMiddleWareUrl = dr["A_Value"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                            break;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("顶象开启邮乐", "获取数据库邮乐配置信息失败：" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// 保存顶象设置
        /// </summary>
        /// <param name="bestPay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool SaveSetting(BestPaySettingInfo bestPay, ref string message)
        {
            IDbTransaction tran = null;
            try
            {
                //开启顶象
                if (bestPay.IsOpenBranch)
                {
                    // BranchOpen commits in its own transaction before the MERGE below starts, so
                    // if the MERGE then fails the branch URL row stays written.
                    if (!BranchOpen(bestPay.BranchMiddleWareUrl, ref message))
                    {
                        return false;
                    }
                }

                StringBuilder stringBuilder = new StringBuilder();

                // The empty seed SELECT (WHERE 1 <> 1) fixes the column names A_Name, A_Value,
                // A_Note and returns no row, which lets every real row follow it with the same
                // UNION ALL prefix.
                stringBuilder.Append("MERGE A01_00051 T\r\nUSING (\r\n    SELECT '' AS A_Name, '' AS A_Value, '' AS A_Note WHERE 1 <> 1");

                //广标猫Url
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'GBM_Url', '{0}'", EscapeSql(bestPay.MiddleWareUrl)));
                stringBuilder.Append(", '中台服务器地址(供应平台自购汇焦)'");

                //MerchantId
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPay商户Id', '{0}'", EscapeSql(bestPay.MerchantId)));
                stringBuilder.Append(", '商户Id'");

                //编码格式
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                // Stored as BodyName, e.g. "utf-8" for UTF-8, which Encoding.GetEncoding accepts
                // when the settings are read back; a null Encoding throws and makes the save fail.
                stringBuilder.Append(string.Format("'BestPay编码格式', '{0}'", EscapeSql(bestPay.Encoding.BodyName)));
                stringBuilder.Append(", '编码格式'");

                //SubMerchantId
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPay子商户Id', '{0}'", EscapeSql(bestPay.SubMerchantId)));
                stringBuilder.Append(", '子商户Id'");

                //key
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPayKey', '{0}'", EscapeSql(bestPay.Key)));
                stringBuilder.Append(", '商户密钥'");

                //DataKey
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPayDataKey', '{0}'", EscapeSql(bestPay.DataKey)));
                stringBuilder.Append(", '数据密钥'");

                //提交订单支付Url
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPay提交订单支付Url', '{0}'", EscapeSql(bestPay.SubmitOrderPayUrl)));
                stringBuilder.Append(", '提交订单支付Url'");

                //查询订单Url
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPay订单查询Url', '{0}'", EscapeSql(bestPay.QueryOrderUrl)));
                stringBuilder.Append(", '订单查询Url'");

                //退货订单Url
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPay退货订单Url', '{0}'", EscapeSql(bestPay.RefundOrderUrl)));
                stringBuilder.Append(", '退货订单Url'");

                //冲正交易Url
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPay冲正交易Url', '{0}'", EscapeSql(bestPay.ReverseOrderUrl)));
                stringBuilder.Append(", '冲正交易Url'");

                //URL
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                // A NULL value here means an existing URL row is never overwritten by the MERGE,
                // which keeps what BranchOpen wrote; a missing row is inserted with an empty
                // value.
                stringBuilder.Append(string.Format("        'BestPay服务器Url' AS A_Name,NULL AS A_Value"));
                stringBuilder.Append(", '服务器Url'");

                //邮乐支付渠道
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'邮乐支付渠道', '{0}'", EscapeSql(bestPay.Channel)));
                stringBuilder.Append(", '支付渠道'");

                //业务类型
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPay业务类型', '{0}'", EscapeSql(bestPay.BusiType)));
                stringBuilder.Append(", '业务类型'");

                //分账明细
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                stringBuilder.Append(string.Format("'BestPay分账明细', '{0}'", EscapeSql(bestPay.LedgerDetail)));
                stringBuilder.Append(", '分账明细'");

                //开启/关闭顶象
                stringBuilder.Append("\r\n    UNION ALL SELECT ");
                // Writes the switch as '1' or '0', the same form GetDatabaseSettingInfo tests for
                // "1".
                stringBuilder.Append(string.Format("'顶象开启/关闭邮乐', '{0}'", bestPay.IsOpenBranch ? 1 : 0));
                stringBuilder.Append(", '顶象开启/关闭邮乐'");

                // Branch_GBM_Url is only sent when the switch is on, so turning it off leaves any
                // earlier branch URL in the table.
                if (bestPay.IsOpenBranch)
                {
                    stringBuilder.Append("\r\n    UNION ALL SELECT ");
                    stringBuilder.Append(string.Format("'Branch_GBM_Url', '{0}', '顶象中台服务器地址'", EscapeSql(bestPay.BranchMiddleWareUrl)));
                }

                stringBuilder.Append(") S");
                stringBuilder.Append("\r\n");
                stringBuilder.Append("ON (T.A_Name = S.A_Name)");
                // Matched rows only have A_Value updated; A_Note from the source is used only when
                // a new row is inserted.
                stringBuilder.Append("\r\nWHEN MATCHED AND S.A_Value IS NOT NULL THEN UPDATE SET T.A_Value = S.A_Value");
                stringBuilder.Append(" ");
                stringBuilder.Append("\r\nWHEN NOT MATCHED THEN");
                stringBuilder.Append("\r\n");
                stringBuilder.Append("    INSERT(A_Name, A_Value, A_Note) VALUES(S.A_Name, ISNULL(S.A_Value, ''), S.A_Note)");
                // SQL Server requires a MERGE statement to end with a semicolon.
                stringBuilder.Append(";");
                stringBuilder.Append(" ");

                tran = GlobalHelper._Global.GetDBHelper().GetTransaction();//事务
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(tran, stringBuilder.ToString(), null);

                // Set before Commit; if Commit throws, the catch replaces this text with the
                // logged error.
                message = "保存顶象设置成功！";
                tran.Commit();

                return true;
            }
            catch (Exception e)
            {
                message = GlobalHelper._Global.WriterErrorLogToDataBase("顶象开启邮乐", "保存顶象设置失败：" + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns an empty string both when no version row exists and when the query fails, so
        /// callers cannot tell the two apart.
        /// </summary>
        public static string GetVersion()
        {
            try
            {
                var productType = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                string sql = "";
                if (productType == ProductType.POS_KJ)
                {
                    // For POS_KJ the table is read from another database named in the query; the
                    // other two product branches run the same unqualified query.
                    sql = "SELECT S_Version FROM [Tiger.POS.KongJian]..M00_00002 WITH(NOLOCK) WHERE S_ProductName = 'Tiger.POS.KongJian.exe'";
                }
                else if (productType == ProductType.POS_HY)
                {
                    sql = "SELECT S_Version FROM M00_00002 WITH(NOLOCK)";
                }
                else
                {
                    sql = "SELECT S_Version FROM M00_00002 WITH(NOLOCK)";
                }

                object objValue = GlobalHelper._Global.GetDBHelper().ExecuteScalar(sql, null);

                return (objValue == null) ? "" : objValue.ToString();
            }
            catch (Exception)
            {
                return "";
            }
        }

    }
}
