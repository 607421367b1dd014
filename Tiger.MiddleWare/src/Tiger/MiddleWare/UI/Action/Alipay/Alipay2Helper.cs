/*
 * Reads and writes the Alipay open-platform settings in the store database and switches the Alipay
 * interface on or off, choosing tables and SQL by the running product type (Retail, Supermarket,
 * or any other type). One shared instance is reached through _AlipayHelper, and Reload swaps in a
 * new one, which also builds a new gateway client from Config. GetDatabaseAlipayInfo loads the
 * saved settings into an AlipaySettingInfo, and SaveAlipaySetting rewrites them, calling
 * BranchOpenAlipay first when branch opening is on. Each write path builds one multi-statement SQL
 * batch in a StringBuilder, escapes string values with SqlText, and runs it in a single call.
 * Errors come back as a false result with the exception text in a ref message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Web;

using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Aop.Api;
using Aop.Api.Domain;
using Aop.Api.Request;
using Aop.Api.Response;
using Aop.Api.Util;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.Utility.Product;
namespace Tiger.MiddleWare.UI.Action.Alipay
{
    /// <summary>
    /// Instances are created only inside the class, by the static constructor and by Reload, so
    /// callers share whichever instance _AlipayHelper returns at the moment of the call.
    /// </summary>
    class Alipay2Helper
    {
        /// <summary>
        /// Held as object and cast back in _AlipayHelper; Reload replaces it outright, so a caller
        /// that kept the earlier reference keeps using the earlier client.
        /// </summary>
        private static object _alipayHelper;
        public bool IsEdit = false;

        private object AlipayClient;

        static Alipay2Helper()
        {
            // The static constructor runs before any static member is first used, so _AlipayHelper
            // has an instance from the first access on.
            _alipayHelper = new Alipay2Helper();
        }

        /// <summary>
        /// Returns the instance current at call time; after a Reload a fresh read is needed to
        /// reach the new client.
        /// </summary>
        public static Alipay2Helper _AlipayHelper
        {
            get { return (Alipay2Helper)_alipayHelper; }
        }

        public static void Reload()
        {
            // The new constructor call reads Config again, so the client picks up Config values as
            // they stand when Reload runs, not as they stood at first use.
            _alipayHelper = new Alipay2Helper();
        }
        private Alipay2Helper()
        {
            if (AlipayClient == null)
            {
                // Version is fixed at 2.0 and the signature type at RSA2; the private key signs
                // outgoing requests and the Alipay public key is used to check responses.
                AlipayClient = new Aop.Api.DefaultAopClient(
                      Config.URL,
                      Config.APPID,
                      Config.RSA_RRIVATE_KEY,
                      Config.FORMAT,
                       "2.0",
                       "RSA2",
                       Config.ALIPAY_PUBLIC_KEY,
                       Config.CHARSET);
            }
        }


        /// <summary>
        /// 显示组件版本
        /// </summary>
        /// <returns></returns>
        public static String GetVersion()
        {
            object obj;
            string message;
            try
            {
                string sql = "";
                // Retail looks up the plain component row, while Supermarket and every other type
                // read the same _PROO row.
                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                if (type == ProductType.Retail)
                    sql = "select Version from op_MiddleWareCoreVersion where Name='支付宝组件'";
                else if (type == ProductType.Supermarket)
                    sql = "select Version from op_MiddleWareCoreVersion where Name='支付宝组件_PROO'";

                else
                    sql = "select Version from op_MiddleWareCoreVersion where Name='支付宝组件_PROO'";
                // A null result becomes an empty string, and any exception is turned into an empty
                // string too, so a caller cannot tell a missing row from a failed query.
                obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(sql, null);
                if (obj != null)
                    message = obj.ToString();
                else
                    message = "";
            }
            catch (Exception ex)
            {
                message = "";
            }
            return message;
        }

        public bool GetBranchList(ref List<Tiger.MiddleWare.Models.ListSource> branchs, ref string message)
        {
            // The list passed in is replaced, not extended, so entries from an earlier call are
            // dropped.
            branchs = new List<ListSource>();
            try
            {
                String sql = "";
                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // Retail reads op_RetailBranch, Supermarket reads comp_Branch, and any other type
                // queries take_biz_code; rows of every table are read below through the
                // SerialNumber and Platform_Code columns.
                if (type == ProductType.Retail)
                    sql = "select Platform_Code, SerialNumber from op_RetailBranch where IsClose=0 And IsDeleted=0";
                else if (type == ProductType.Supermarket)
                    sql = "select Platform_Code, SerialNumber from comp_Branch where IsClose=0 And IsDeleted=0";

                else
                    sql = "select take_biz_code,take_biz_code_name from take_biz_code ";
                DataSet ds = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, null);

                // The main-store entry always comes first and uses the same text as both name and
                // value.
                branchs.Add(new ListSource() { Name = "主店", Value = "主店" });

                // With zero or one branch row the list holds only the main-store entry; for
                // example 1 row gives a list of 1, while 3 rows give 4 entries.
                if (ds.Tables[0].Rows.Count< 2)//没有分店
                {
                    return true;
                }
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                        // SerialNumber is shown as the name and Platform_Code is the stored value,
                        // both trimmed of surrounding spaces.
                        branchs.Add(new ListSource() { Name = dr["SerialNumber"].ToString().Trim(), Value = dr["Platform_Code"].ToString().Trim() });
                }

                return true;
            }
            catch ( Exception ex )
            {
                // branchs is not cleared here, so after a failure it may still hold the main-store
                // entry and any rows added before the exception.
                message = "支付宝接口获取门店列表失败。" + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 调用支付宝
        /// </summary>
        /// <param name="url"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool BranchOpenAlipay( string url, ref string message)
        {
            // Registers url as the Alipay entry point for the current product type in one
            // transaction: Retail rewrites its application-item row, Supermarket changes nothing
            // and reports success, and every other type rebuilds its mobile-pay API row.
            IDbTransaction transaction = null;
            try
            {
                StringBuilder sb = new StringBuilder();


                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                if ( type == ProductType.Retail )
                {
                    // The saved account text is copied into ItemDesc further down; with no such
                    // setting it is written as an empty string.
                    object account = GlobalHelper._Global.GetDBHelper().ExecuteScalar("select top 1 Child_Value from op_Branch_Setting where Child_Code='ALIPAY_OPEN_ACCOUNT' ", new IDbDataParameter[0]);
                    string accountText = account != null ? account.ToString() : "";

                    sb.Append("\r\n");
                    // Statements are joined with CRLF into one batch; the "1=" + 1 pieces only
                    // produce the literal text 1=1 or StatusCode=1 in the SQL.
                    sb.Append(string.Format("delete from op_Branch_ApplicationItem where ItemCode in('AlipayOpenItem','AlipayCloseItem') and 1=" + 1 + " "));
                    sb.Append("\r\n");
                    // The new row gets StatusCode 1, so the updates that follow reach it through
                    // StatusCode=1, along with any other row already holding that status.
                    sb.Append(string.Format("insert into op_Branch_ApplicationItem (ItemCode, AccessPath, IsDeleted, StatusCode) select 'AlipayOpenItem','{0}',0," + 1 + " ", SqlText(url)));
                    sb.Append("\r\n");
                    sb.Append(string.Format("update op_Branch_ApplicationItem set CreateTime=getdate(), LastModifyTime=getdate() where StatusCode=" + 1 + " "));
                    sb.Append("\r\n");
                    sb.Append("update op_Branch_ApplicationItem set IsOpenSetting=0 where StatusCode=" + 1 + " ");
                    sb.Append("\r\n");
                    sb.Append(string.Format("update op_Branch_ApplicationItem set Coupling=0 where StatusCode=" + 1 + " "));
                    sb.Append("\r\n");
                    sb.Append("update op_Branch_ApplicationItem set ItemDesc='" + SqlText(accountText) + "' where StatusCode=" + 1 + " ");
                }
                else if (type == ProductType.Supermarket )
                {
                    // Returns before any SQL runs, so the database is left as it was.
                    return true;
                }
                else
                {
                    IDbDataParameter[] pms1 ={ 
                                             };

                    string shopId = "";
                    // MallID becomes the shop prefix in the query URL built by the last statement;
                    // with no row the prefix is empty.
                    object shop = GlobalHelper._Global.GetDBHelper().ExecuteScalar("select MallID from sm_MobilePayAliPayAppsettings ", pms1);
                    if (shop != null)
                    {
                        shopId = shop.ToString();
                    }
                    else
                    {
                        shopId = "";
                    }

                    sb.Append(" ");
                    // Other product types join their statements with single spaces instead of line
                    // breaks.
                    sb.Append(string.Format("update sm_MobilePayAliPayAppsettings set OpenAlipayApi='' where 1=" + 1 + " "));
                    sb.Append(" ");
                    sb.Append("update sm_MobilePayApi set IsOpenVIP=0 where IsOpenVIP=" + 1 + " ");
                    sb.Append(" ");
                    // Removes the previous OpenAlipayApi row and every row flagged deleted, so
                    // after the insert below exactly one OpenAlipayApi row exists.
                    sb.Append(string.Format("delete from sm_MobilePayApi where MobilePayType='OpenAlipayApi' or IsDeleted=" + 1 + " "));
                    sb.Append(" ");
                    // url is joined directly to each suffix, so it must end with its separator:
                    // url "U/" yields "U/alipay/create", "U/alipay/return", "U/alipay/cancel" and
                    // "U/alipay/query".
                    sb.Append(string.Format("insert into sm_MobilePayApi(MobilePayType,TransFromUrl,TransBackUrl,CancelUrl,QueryBillDetailUrl,CreateTime,IsDeleted,IsOpenVIP,CreateUser) select 'OpenAlipayApi','{0}alipay/create','{0}alipay/return','{0}alipay/cancel','{0}alipay/query',getdate(),0,0," + 1 + " ", SqlText(url)));
                    sb.Append(" ");
                    // Copies the create URL of the row just inserted into the settings table, so
                    // it has to run after that insert.
                    sb.Append(string.Format("update sm_MobilePayAliPayAppsettings set OpenAlipayApi=(select top 1 TransFromUrl from sm_MobilePayApi where MobilePayType='OpenAlipayApi') where 1=" + 1 + " "));
                    sb.Append(" ");
                    // Rewrites the create path into a query path carrying the shop ID: with url
                    // "U/" and MallID "S1", TransQueryUrl becomes "U/S1|alipay/payend2". The
                    // CreateUser=1 filter matches the row inserted above, whose last inserted
                    // value is 1.
                    sb.Append(string.Format("update sm_MobilePayApi set TransQueryUrl=replace(TransFromUrl,'alipay/create','{0}|alipay/payend2') where CreateUser=" + 1 + " ", SqlText(shopId)));
                }

                // Only Retail and the other types reach this point; the whole batch runs as one
                // command inside this transaction, so all its statements commit or roll back
                // together.
                transaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
                // Leaving the block rolls back an uncommitted transaction and closes its connection.
                using (IDbConnection conn = transaction.Connection)
                using (transaction)
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(transaction, sb.ToString(), null);

                    transaction.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is returned after the prefix.
                message = "执行失败：" + ex.ToString();
                return false;
            }
        }
        /// <summary>
        /// 从数据库获取支付宝信息
        /// </summary>
        /// <param name="alipay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool GetDatabaseAlipayInfo(out AlipaySettingInfo alipay, ref string message)
        {
            // Assigned before the try so the out parameter holds an object on every path; the
            // catch replaces it with an empty one, discarding any values read before the failure.
            alipay = new AlipaySettingInfo();
            try
            {
                //初始化属性值
                alipay.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("WebService访问路径", "");
                // Both URLs default from the WebService path option, the branch one with
                // "PosInterface.asmx" removed, so "X/PosInterface.asmx" gives "X/"; setting rows
                // read below can override either.
                alipay.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("WebService访问路径", "").Replace("PosInterface.asmx", "");
                String sql = "";
                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                // Retail reads op_Branch_Setting; Supermarket and every other type read
                // comp_Setting.
                if (type == ProductType.Retail)
                    sql = "select Child_Code, Child_Value from op_Branch_Setting ";
                else
                    sql = "select Child_Code, Child_Value from comp_Setting ";

                foreach (DataRow dr in GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, null).Tables[0].Rows)
                {
                    // Token rows are matched by Contains, and the key is the code with the prefix
                    // removed: "ALIPAY_OPEN_BRANCH_TOKEN_B01" gives key "B01".
                    if (dr["Child_Code"].ToString().Trim().Contains("ALIPAY_OPEN_BRANCH_TOKEN_"))
                    {
                        // The dictionary is created here only on the first token row, so with no
                        // token rows BranchTokens stays as AlipaySettingInfo left it.
                        if (alipay.BranchTokens == null)
                            alipay.BranchTokens = new Dictionary<string, string>();
                        // Dictionary.Add throws on a repeated key, so two rows that reduce to the
                        // same branch key make the whole read fail and return false.
                        alipay.BranchTokens.Add(dr["Child_Code"].ToString().Trim().Replace("ALIPAY_OPEN_BRANCH_TOKEN_", ""), dr["Child_Value"].ToString().Trim());
                        continue;
                    }

                    // Codes not listed, including every ALIPAY_CLOSE_ code, are ignored, and when
                    // a code repeats the last row read wins.
                    switch (dr["Child_Code"].ToString().Trim())
                    {
                        case "ALIPAY_OPEN_BRANCH_ALIPAY":
                            alipay.AlipayAppID = dr["Child_Value"].ToString().Trim();
                            break;
                        case "ALIPAY_OPEN_ACCOUNT":
                            alipay.AlipayAccount = dr["Child_Value"].ToString().Trim();
                            break;
                        case "ALIPAY_OPEN_IS_OPEN_BRANCH":
                            // A flag is true only for the exact text "1"; this one is trimmed
                            // first, while the three flags below compare the raw value, so "1 "
                            // would read as false there.
                            alipay.IsOpenBranch = dr["Child_Value"].ToString().Trim() == "1";
                            break;
                        case "ALIPAY_OPEN_BRANCH_MIDDLE_WARE_URL":
                            // URL values lose every CR and LF in the text and replace the defaults
                            // set before the loop.
                            alipay.BranchMiddleWareUrl = dr["Child_Value"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                            break;
                        case "ALIPAY_OPEN_USER_MAIN_BRANCH":
                            alipay.IsUserMainBranch = dr["Child_Value"].ToString() == "1";
                            break;
                        case "ALIPAY_OPEN_IS_MINI_MCH":
                            alipay.IsMiniMch = dr["Child_Value"].ToString() == "1";
                            break;
                        case "ALIPAY_OPEN_NO_UPLOAD_ITEM":
                            alipay.NoUploadItem = dr["Child_Value"].ToString() == "1";
                            break;
                        case "ALIPAY_OPEN_MIDDLE_WARE_URL":
                            alipay.MiddleWareUrl = dr["Child_Value"].ToString().Trim().Replace("\r", "").Replace("\n", "");
                            break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                message = "从数据库获取支付宝信息失败： " + ex.ToString();
                alipay = new AlipaySettingInfo();
                return false;
            }
        }

        /// <summary>
        /// 关闭支付宝  
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool CloseAlipay( ref string message)
        {
            // Switches the Alipay entry point off for the current product type; Supermarket
            // returns true at once without touching the database or setting message.
            try
            {
                StringBuilder sb = new StringBuilder();
                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                if (type == ProductType.Retail)
                {
                    sb.Append("\r\n");
                    // Retail keeps the open item as a soft-deleted row and adds an AlipayCloseItem
                    // row with status 1 stamped with the current time.
                    sb.Append(string.Format("update op_Branch_ApplicationItem set IsDeleted=1 where ItemCode='AlipayOpenItem' and StatusCode=" + 1 + "\r\n"));
                    sb.Append("insert into op_Branch_ApplicationItem ");
                    sb.Append("   (ItemCode, IsDeleted, StatusCode, CreateTime) ");
                    sb.Append("values ('AlipayCloseItem', 0, 1, getdate()) ");
                }
                else if ( type == ProductType.Supermarket)
                {
                    return true;
                }
                else
                {
                    sb.Append(" ");
                    // Other types delete the OpenAlipayApi row and rows flagged deleted, then
                    // clear the saved create URL, undoing what BranchOpenAlipay wrote for them.
                    sb.Append(string.Format("delete from sm_MobilePayApi where MobilePayType='OpenAlipayApi' or IsDeleted=" + 1 + "\r\n"));
                    sb.Append("update sm_MobilePayAliPayAppsettings set   ");
                    sb.Append("OpenAlipayApi='' ");
                    sb.Append("where 1=1 ");
                }
                // Runs without an explicit transaction, unlike BranchOpenAlipay and
                // SaveAlipaySetting.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sb.ToString(), null);
                message = "关闭支付宝成功。";
                return true;
            }
            catch (Exception ex)
            {
                message = ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// 保存支付宝信息
        /// </summary>
        /// <param name="alipay"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool SaveAlipaySetting(AlipaySettingInfo alipay, ref string message)
        {
            // Rewrites every saved Alipay setting for the current product type by deleting old
            // rows and inserting one row per value in a single batch; booleans are stored as "1"
            // or "0", matching how GetDatabaseAlipayInfo reads them back.
            try
            {
                StringBuilder sb = new StringBuilder();
                ProductType type = GlobalHelper._Global._MiddleWareArgs.Product.ProductType;

                if (type == ProductType.Retail)
                {
                    // Retail deletes by pattern, so every ALIPAY_OPEN_ and ALIPAY_CLOSE_ row,
                    // branch tokens included, is gone before the inserts run.
                    sb.Append("delete from op_Branch_Setting ");
                    sb.Append("where Child_Code like 'ALIPAY_OPEN_%' ");
                    sb.Append("or Child_Code like 'ALIPAY_CLOSE_%' ");
                    sb.Append("; ");

                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_MIDDLE_WARE_URL','{0}')", SqlText(alipay.MiddleWareUrl)));
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    // ALIPAY_CLOSE_ rows are written with empty values; GetDatabaseAlipayInfo
                    // skips them when reading.
                    sb.Append("('ALIPAY_CLOSE_BRANCH_ALIPAY','')");
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_ALIPAY','{0}')", SqlText(alipay.AlipayAppID)));
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_BRANCH_TOKEN','')");
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_MIDDLE_WARE_URL','')");
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_NO_UPLOAD_ITEM','')");
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_ACCOUNT','{0}')", SqlText(alipay.AlipayAccount)));
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_IS_OPEN_BRANCH','{0}')", (alipay.IsOpenBranch ? 1 : 0)));
                    sb.Append("; ");
                    // The branch URL row exists only while branch opening is on; otherwise the
                    // read-back falls back to the default derived from the WebService path.
                    if (alipay.IsOpenBranch)
                    {
                        sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                        sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_MIDDLE_WARE_URL','{0}')", SqlText(alipay.BranchMiddleWareUrl)));
                    }
                    sb.Append("; ");

                    // BranchTokens must not be null here, since a null dictionary throws and the
                    // method returns false before anything is written. Key "B01" becomes code
                    // "ALIPAY_OPEN_BRANCH_TOKEN_B01", which GetDatabaseAlipayInfo strips back to
                    // "B01".
                    foreach (string key in alipay.BranchTokens.Keys)
                    {
                        sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                        sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_TOKEN_" + SqlText(key) + "','{0}') ", SqlText(alipay.BranchTokens[key])));
                    }
                    sb.Append("; ");

                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_USER_MAIN_BRANCH','{0}')", (alipay.IsUserMainBranch ? "1" : "0")));
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_USER_MAIN_BRANCH','')");
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_IS_MINI_MCH','{0}')", (alipay.IsMiniMch ? "1" : "0")));
                    sb.Append("; ");
                    sb.Append("insert into op_Branch_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_NO_UPLOAD_ITEM','{0}')", (alipay.NoUploadItem ? "1" : "0")));
                }
                else if (type == ProductType.Supermarket)
                {
                    // Supermarket deletes a fixed list of codes plus the token and close patterns,
                    // so any other ALIPAY_OPEN_ code in comp_Setting is kept.
                    sb.Append("delete from comp_Setting where Child_Code in(");
                    sb.Append("'ALIPAY_OPEN_MIDDLE_WARE_URL',");
                    sb.Append("'ALIPAY_OPEN_BRANCH_ALIPAY',");
                    sb.Append("'ALIPAY_OPEN_ACCOUNT',");
                    sb.Append("'ALIPAY_OPEN_IS_OPEN_BRANCH',");
                    sb.Append("'ALIPAY_OPEN_BRANCH_MIDDLE_WARE_URL',");
                    sb.Append("'ALIPAY_OPEN_USER_MAIN_BRANCH',");
                    sb.Append("'ALIPAY_OPEN_IS_MINI_MCH',");
                    sb.Append("'ALIPAY_OPEN_NO_UPLOAD_ITEM') ");
                    sb.Append("or Child_Code like 'ALIPAY_OPEN_BRANCH_TOKEN_%' or Child_Code like 'ALIPAY_CLOSE_%'; ");

                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_MIDDLE_WARE_URL','{0}')", SqlText(alipay.MiddleWareUrl)));
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_ALIPAY','{0}')", SqlText(alipay.AlipayAppID)));
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_BRANCH_ALIPAY','')");
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_BRANCH_TOKEN','')");
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_MIDDLE_WARE_URL','')");
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_NO_UPLOAD_ITEM','')");
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_ACCOUNT','{0}')", SqlText(alipay.AlipayAccount)));
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_IS_OPEN_BRANCH','{0}')", (alipay.IsOpenBranch ? 1 : 0)));
                    sb.Append("; ");
                    if (alipay.IsOpenBranch)
                    {
                        sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                        sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_MIDDLE_WARE_URL','{0}')", SqlText(alipay.BranchMiddleWareUrl)));
                    }
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_USER_MAIN_BRANCH','{0}')", (alipay.IsUserMainBranch ? "1" : "0")));
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_USER_MAIN_BRANCH','')");
                    sb.Append("; ");

                    // Each token insert ends with a space rather than a semicolon; the batch
                    // separator follows the whole loop.
                    foreach (string key in alipay.BranchTokens.Keys)
                    {
                        sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                        sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_TOKEN_" + SqlText(key) + "','{0}') ", SqlText(alipay.BranchTokens[key])));
                    }
                    sb.Append("; ");

                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_IS_MINI_MCH','{0}')", (alipay.IsMiniMch ? "1" : "0")));
                    sb.Append("; ");
                    sb.Append("insert into comp_Setting (Child_Code, Child_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_NO_UPLOAD_ITEM','{0}')", (alipay.NoUploadItem ? "1" : "0")));
                }
                else
                {
                    // Every other product type keeps these values in sys_Option, keyed by
                    // Option_Code with the value in Option_Value.
                    sb.Append("delete from sys_Option ");
                    sb.Append("where Option_Code like 'ALIPAY_OPEN_%' ");
                    sb.Append("or Option_Code like 'ALIPAY_CLOSE_%' ");
                    sb.Append("; ");

                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_MIDDLE_WARE_URL','{0}')", SqlText(alipay.MiddleWareUrl)));
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_BRANCH_ALIPAY','')");
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_ALIPAY','{0}')", SqlText(alipay.AlipayAppID)));
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_BRANCH_TOKEN','')");
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_MIDDLE_WARE_URL','')");
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_NO_UPLOAD_ITEM','')");
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_ACCOUNT','{0}')", SqlText(alipay.AlipayAccount)));
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_IS_OPEN_BRANCH','{0}')", (alipay.IsOpenBranch ? 1 : 0)));
                    sb.Append("; ");
                    if (alipay.IsOpenBranch)
                    {
                        sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                        sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_MIDDLE_WARE_URL','{0}')", SqlText(alipay.BranchMiddleWareUrl)));
                    }
                    sb.Append("; ");

                    foreach (string key in alipay.BranchTokens.Keys)
                    {
                        sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                        sb.Append(string.Format("('ALIPAY_OPEN_BRANCH_TOKEN_" + SqlText(key) + "','{0}') ", SqlText(alipay.BranchTokens[key])));
                    }
                    sb.Append("; ");

                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_USER_MAIN_BRANCH','{0}')", (alipay.IsUserMainBranch ? "1" : "0")));
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_IS_MINI_MCH','{0}')", (alipay.IsMiniMch ? "1" : "0")));
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append(string.Format("('ALIPAY_OPEN_NO_UPLOAD_ITEM','{0}')", (alipay.NoUploadItem ? "1" : "0")));
                    sb.Append("; ");
                    sb.Append("insert into sys_Option (Option_Code, Option_Value) values ");
                    sb.Append("('ALIPAY_CLOSE_USER_MAIN_BRANCH','')");
                }

                // BranchOpenAlipay runs and commits first; if it fails, the settings batch never
                // runs and message holds its error. The two use separate transactions, so a
                // failure in the batch below does not undo the entry point already registered.
                if (alipay.IsOpenBranch && !this.BranchOpenAlipay(alipay.BranchMiddleWareUrl, ref message))
                    return false;

                // The settings batch runs as one command in this transaction, so its delete and
                // inserts are committed or rolled back together.
                System.Data.IDbTransaction transaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
                // Leaving the block rolls back an uncommitted transaction and closes its connection.
                using (IDbConnection conn = transaction.Connection)
                using (transaction)
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(transaction, sb.ToString(), null);
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception ex)
            {
                message = "保存支付宝信息失败： " + ex.ToString();
                return false;
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal: "a'b" becomes
        /// "a''b". Null stays null, which both string.Format and string concatenation render as an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
