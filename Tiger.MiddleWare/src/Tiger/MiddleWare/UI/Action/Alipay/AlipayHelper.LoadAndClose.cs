/*
 * Reads Alipay payment settings for the current product from a database key/value table, and shuts
 * down the Alipay services and processes with a batch of shell commands. GetDatabaseAlipayInfo
 * picks a table name by product type, seeds two values from deploy settings, then copies each
 * matching column_name/dvalue row into an AlipaySettingInfo. CloseAlipay builds its command lines
 * according to product type and hands them to DosCmdHelper.Dos in a single call. Both methods
 * report errors through the ref message string and a false return instead of throwing.
 */
namespace Tiger.MiddleWare.UI.Action.Alipay
{
    #region 引用

    using System;
    using System.Data;
    using System.ServiceProcess;
    using System.Text;
    using Tiger.MiddleWare.Models.OpenToolInfo;
    using Tiger.Utility.Product;

    #endregion

    /// <summary>
    /// 支付宝相关帮助类
    /// </summary>
    partial class AlipayHelper
    {
        /// <summary>
        /// 从数据库获取支付宝相关配置
        /// </summary>
        /// <param name="alipay">支付宝相关配置实体</param>
        /// <param name="message">返回消息</param>
        /// <returns>是否成功</returns>
        public bool GetDatabaseAlipayInfo(out AlipaySettingInfo alipay, ref string message)
        {
            // Assigned first so the out parameter is set on every path; when no rows match, the
            // caller receives this object with only CLoser and Recharge filled from deploy values.
            alipay = new AlipaySettingInfo();
            try
            {
                string table = "";
                // ProductType JL takes its table name from TransTableNameHelp.CurrentTable(2);
                // every other product type uses CurrentTable(3).
                var product = GlobalHelper._Global._MiddleWareArgs.ProductType;
                if (product == ProductType.PRODUCTTYPE_JL)
                    table = TransTableNameHelp.CurrentTable(2);
                else
                    table = TransTableNameHelp.CurrentTable(3);

                alipay.CLoser = ConvertHelper.ToSBCString(GlobalHelper._Global.GetDeployValue(SystemPara.EnumSystemPara.CLOSER, ""));
                // Every percent sign in the recharge value is doubled before conversion, so a
                // deploy value of 50% is stored as 50%%.
                alipay.Recharge = ConvertHelper.ToSBCString(GlobalHelper._Global.GetDeployValue(SystemPara.EnumSystemPara.RECHARGE, "").ToString().Replace("%", "%%"));
                // Only rows whose state is 1 and whose table_name equals the chosen table are
                // loaded; single quotes in the table name are doubled so it stays inside the SQL
                // literal. Each row supplies one setting, and if a name appears twice the later
                // row overwrites the earlier one.
                foreach (DataRow dr in GlobalHelper._Global.ExecuteDataTable(string.Format(@"select column_name, dvalue from set_table_nameinfo where state =1 and table_name = '{0}'", ConvertHelper.ToString(table).Replace("'", "''")), null).Rows)
                {
                    string column_name = dr["column_name"].ToString();
                    // Matching is case-insensitive because the name is lowered first; rows whose
                    // name has no case below are skipped without error.
                    switch (column_name.ToLower())
                    {
                        case "alipay_url":
                            {
                                //网关地址  
                                alipay.CAlipayUrl = dr["dvalue"].ToString();
                                break;
                            }
                        // Fallback gateway address: it is taken only while CAlipayUrl is still
                        // empty. If visual_root_url arrives first, a later alipay_url row
                        // overwrites it; if alipay_url arrives first, this row is ignored, so
                        // alipay_url wins whenever it is present.
                        case "visual_root_url":
                            {
                                //网关地址
                                if (ConvertHelper.ToString(alipay.CAlipayUrl).Equals(""))
                                {
                                    alipay.CAlipayUrl = dr["dvalue"].ToString();
                                    break;
                                }
                                break;
                            }
                        case "alipay_partner":
                            {
                                //商户身份ID  
                                alipay.PartnerID = ConvertHelper.ToSBCString(dr["dvalue"].ToString());
                                break;
                            }
                        case "alipay_seller":
                            {
                                //收款帐号  
                                alipay.Sellid = ConvertHelper.ToSBCString(dr["dvalue"].ToString());
                                break;
                            }
                        case "alipay_input_charset":
                            {
                                //编码方法
                                alipay.Inputcharset = dr["dvalue"].ToString();
                                break;
                            }
                        case "alipay_rsa_public_key":
                            {
                                //商户对应的RSA公钥
                                alipay.PublicKey = dr["dvalue"].ToString();
                                break;
                            }
                        case "alipay_rsa_private_key_dos":
                            {
                                //商户对应的RSA私钥(DOS签名)
                                alipay.PrivateKey = dr["dvalue"].ToString();
                                break;
                            }
                        case "terminal_sync_addr":
                            {
                                alipay.Terminalsyncaddr = dr["dvalue"].ToString();
                                break;
                            }
                        case "terminal_notify_addr":
                            {
                                alipay.Terminalnotifyaddr = dr["dvalue"].ToString();
                                break;
                            }
                        case "middleware_sync_addr":
                            {
                                alipay.Middlewaresyncaddr = dr["dvalue"].ToString();
                                break;
                            }
                        case "middleware_notify_addr":
                            {
                                alipay.Middlewarenotifyaddr = dr["dvalue"].ToString();
                                break;
                            }
                        case "aop_appid":
                            {
                                alipay.Appid = dr["dvalue"].ToString();
                                break;
                            }
                        case "aliapp_public_key":
                            {
                                alipay.Alipayrsapublickey = dr["dvalue"].ToString();
                                break;
                            }
                        case "personal_private_key":
                            {
                                alipay.ApplicationRsaPrivateKey = dr["dvalue"].ToString();
                                break;
                            }
                        case "personal_public_key":
                            {
                                alipay.ApplicationRsaPublicKey = dr["dvalue"].ToString();
                                break;
                            }
                    }
                }
                // Returns true even when the query yields no rows, leaving the unmatched fields at
                // whatever AlipaySettingInfo initializes them to.
                return true;
            }
            catch (Exception ex)
            {
                message = "获取支付宝相关参数出错:" + ex.ToString();
                // Replaced with a fresh object so fields filled before the failure are not handed
                // back to the caller.
                alipay = new AlipaySettingInfo();
                return false;
            }
        }

        /// <summary>
        /// 关闭支付宝相关服务(先停服务,再杀进程)
        /// </summary>
        /// <param name="message">输出信息</param>
        /// <returns>是否正确关闭或不存在</returns>
        public bool CloseAlipay(ref string message)
        {
            bool right = false;
            try
            {
                StringBuilder strInfo = new StringBuilder();
                ProductType productype = GlobalHelper._Global._MiddleWareArgs.ProductType;
                // For YG only the process-kill lines are issued; no Windows service is stopped or
                // deleted.
                if (productype == ProductType.PRODUCTTYPE_YG)
                {
                    //荣光无中间件 移除形成直充模式
                    strInfo.AppendLine(ConvertHelper.ToString(DosCmdHelper.TaskCancelTransAliPay));
                    strInfo.AppendLine(ConvertHelper.ToString(DosCmdHelper.TaskKillAlipaySubScribe));
                    strInfo.AppendLine("taskkill /f /im ConnectAlipay.exe");
                    strInfo.AppendLine("timeout /t 1");
                }
                else
                {
                    // Each service is stopped before its registration is deleted, and taskkill /f
                    // then forcibly ends the named executables if they are still running; timeout
                    // /t 1 pauses one second at the end of the batch.
                    strInfo.AppendLine("net stop openiapalipay");
                    strInfo.AppendLine("sc delete openiapalipay");
                    strInfo.AppendLine("net stop openiapalipayvisual");
                    strInfo.AppendLine("sc delete openiapalipayvisual");
                    strInfo.AppendLine(ConvertHelper.ToString(DosCmdHelper.TaskCancelTransAliPay));
                    strInfo.AppendLine(ConvertHelper.ToString(DosCmdHelper.TaskKillAlipaySubScribe));
                    strInfo.AppendLine("taskkill /f /im OpenIapAlipay.exe");
                    strInfo.AppendLine("taskkill /f /im OpenIapAlipayVisual.exe");
                    strInfo.AppendLine("timeout /t 1");
                }
                // All lines run in one DosCmdHelper.Dos call; a true result means only that this
                // call returned without throwing, since the output of the individual commands is
                // not inspected here.
                DosCmdHelper.Dos(strInfo.ToString());
                right = true;
            }
            catch (Exception ex)
            {
                message = ex.ToString();
                right = false;
            }
            return right;
        }
    }
}
