/*
 * Keeps an in-memory list of logged-in store terminals, each a branch number and POS ID pair
 * holding a session GUID, and mirrors every change to that list through stored procedures. Login
 * and logout update the list, and the other entry points first check the caller's GUID against it.
 * NoCashierStoreGetItemOrPay prices the scanned EPC tags and fills a pay-flow record.
 * WritePaySaleFlow later reads that record's ItemInfo text back to insert the sale lines and the
 * payment row in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL
{
    public class NoCashierStoreHelper
    {
        /// <summary>
        /// Shared static cache of terminal sessions, filled once by the static constructor; every
        /// login, logout and GUID check reads or changes this single list.
        /// </summary>
        static List<UserInfo> Users = null;
        /// <summary>
        /// 当前最大登录数
        /// </summary>
        private static int tz;
        /// <summary>
        /// Login cap checked by LoginUser; a new branch/POS pair is accepted only while the cached
        /// count differs from this value.
        /// </summary>
        public static int RegeditNumber { get => tz; set => tz = value; }
        /// <summary>
        /// Runs once before first use. The cap and the empty list are set before the query, so if
        /// loading fails the error is logged and the class still works with an empty cache and a
        /// cap of 9999.
        /// </summary>
        static NoCashierStoreHelper()
        {
            try
            {
                RegeditNumber = 9999;
                Users = new List<UserInfo>();
                var dataSet = GlobalHelper._Global.GetDBHelper().ExecuteDataSet("sp_DTS_BaseStoreUser_Get", null);
                foreach (DataRow r in dataSet.Tables[0].Rows)
                {
                    Users.Add(new UserInfo
                    {
                        BranchNo = r["BranchNo"].ToString().Trim(),
                        Guid = r["Guid"].ToString().Trim(),
                        PosID = r["PosID"].ToString().Trim()
                    });
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Service", "获取登录用户信息报错:" + ex.Message);
            }
        }
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        public static NoCashierStoreLoginOutResultInfo LoginUser(string branchNo, string posID) {
            try
            {
                string guidKey = Guid.NewGuid().ToString();
                // A known pair gets a fresh GUID, so any GUID issued to it earlier stops passing
                // CheckUser.
                if (Users.Exists((a => (a.BranchNo == branchNo && a.PosID == posID))))
                {
                    Users.First(a => a.BranchNo == branchNo && a.PosID == posID).Guid = guidKey;
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("sp_DTS_BaseStoreUser_Updata", new SqlParameter[] {
                        new SqlParameter("@BranchNo",branchNo), new SqlParameter("@PosID",posID), new SqlParameter("@Guid",guidKey)
                    });
                }
                else if (Users.Count() != RegeditNumber)
                {
                    // The database insert runs before the list add, so if the procedure throws,
                    // the cache is left unchanged and the catch returns the error text.
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("sp_DTS_BaseStoreUser_Add", new SqlParameter[] {
                        new SqlParameter("@BranchNo",branchNo), new SqlParameter("@PosID",posID), new SqlParameter("@Guid",guidKey)
                    });
                    Users.Add(new UserInfo { BranchNo = branchNo, PosID = posID, Guid = guidKey });
                }
                else
                {
                    return new NoCashierStoreLoginOutResultInfo { State = false, Message = "登录数量已达上限!" };
                }
                return new NoCashierStoreLoginOutResultInfo { State = true, Message = "成功!!", Guid = guidKey };
            }
            catch (Exception ex)
            {
                return new NoCashierStoreLoginOutResultInfo { State = false, Message = "用户登录报错:" + ex.Message };
            }
        }
        /// <summary>
        /// 用户退出
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posID"></param>
        /// <returns></returns>
        public static NoCashierStoreLoginOutResultInfo LogoutUser(string branchNo, string posID)
        {
            try
            {
                // The GUID returned on logout is newly generated and is not stored anywhere, so it
                // never passes CheckUser.
                string guid = Guid.NewGuid().ToString();
                if (Users.Exists(a => (a.BranchNo == branchNo && a.PosID == posID)))
                {
                    GlobalHelper._Global.GetDBHelper().ExecuteNonQuery("sp_DTS_BaseStoreUser_Del", new SqlParameter[]{
                        new SqlParameter("@BranchNo", branchNo), new SqlParameter("@PosID", posID)
                    });
                    // Removes every cached entry for the pair, after the database delete has
                    // succeeded.
                    Users.RemoveAll(a => (a.BranchNo == branchNo && a.PosID == posID));
                }
                return new NoCashierStoreLoginOutResultInfo { State = true, Message = "成功!!!", Guid = guid };
            }
            catch (Exception ex)
            {
                return new NoCashierStoreLoginOutResultInfo { State = false, Message = "用户登录报错:" + ex.Message };
            }
        }
        /// <summary>
        /// 验证当前账户
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static bool CheckUser(string guid)
        {
            try
            {
                // Matches on the GUID alone; a null or unknown GUID simply yields false.
                if (Users.Exists((a => a.Guid == guid)))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 验证当前账户
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        public static bool CheckUser(string guid, ref string branchNo, ref string posID)
        {
            try
            {
                if (Users.Exists((a => a.Guid == guid)))
                {
                    // Copies branch and POS from the first cached entry with this GUID into the
                    // caller's variables; they are left untouched when the GUID is unknown.
                    var user = Users.First(a => a.Guid == guid);
                    branchNo = user.BranchNo;
                    posID = user.PosID;
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static NoCashierStoreBindItemNoResultInfo NoCashierStoreEpcBindItemSubNo(string guid,string epc,string itemNo,int itemType,string[] parameters)
        {
            try
            {
                // Only the GUID is checked here; the binding itself is done entirely by the stored
                // procedure.
                if (!CheckUser(guid))
                {
                    return new NoCashierStoreBindItemNoResultInfo { State = false, Message = "该账户，已掉线!" };
                }

                string proc = "sp_NoCashierStore_EpcBindItemSubNoBLL_Updata";
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(proc, new SqlParameter[] {
                    new SqlParameter("@EPC",epc), new SqlParameter("@ItemNo",itemNo), new SqlParameter("@itemType",itemType)
                });
                return new NoCashierStoreBindItemNoResultInfo { State = true, Message = "成功!" };
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Service", "更新异常:" + ex.Message);
                return new NoCashierStoreBindItemNoResultInfo { State = false, Message = "更新异常:" + ex.Message };
            }
        }

        public static NoCashierStoreResultInfo NoCashierStoreGetItemOrPay(string guid,string epcs,string[] parameters,int payType,ref NoCashierStorePayFlowInfo payInfo, ref string branchNo, ref string posID)
        {
            try
            {
                // payInfo is replaced up front, so even an offline or failed call hands back an
                // empty record rather than the caller's old one.
                payInfo = new NoCashierStorePayFlowInfo();
                // Besides validating the GUID, this fills branchNo and posID, which the discount
                // and flow-number procedures below depend on.
                if (!CheckUser(guid, ref branchNo, ref posID))
                {
                    return new NoCashierStoreResultInfo { State = false, Message = "该账户，已掉线!" };
                }
                string sql = "exec sp_DTS_ElecCabinetBLL_epcBindItemSubNo_GetItemByEpcs @Epcs";
                var tempDataSet = GlobalHelper._Global.GetDBHelper().ExecuteDataSet(sql, new SqlParameter[] {
                    new SqlParameter("@Epcs", epcs.Replace(" ", ""))
                });
                StringBuilder sb = new StringBuilder();
                IDataReader reader = null;
                decimal actPrice = 0;
                decimal discount = 0;
                // Each returned row is one tagged item and is priced with a count of 1.
                foreach (DataRow r in tempDataSet.Tables[0].Rows)
                {
                    sql = "exec sp_NoCashierStore_SubBLL_GetItemSubDiscount @BranchNo, @ItemNo, @Count;";
                    reader = GlobalHelper._Global.GetDBHelper().ExecuteReader(sql, new SqlParameter[] {
                        new SqlParameter("@BranchNo", branchNo), new SqlParameter("@ItemNo", r["ItemNo"].ToString().Trim()), new SqlParameter("@Count", 1)
                    });
                    // Both values start as the row's list price. If the discount procedure returns
                    // no rows they stay that way, and if it returns several, the last row read
                    // wins.
                    actPrice = decimal.Parse(r["Price"].ToString());
                    discount = decimal.Parse(r["Price"].ToString());
                    while (reader.Read())
                    {
                        actPrice = decimal.Parse(reader["ActPrice"].ToString());
                        discount = decimal.Parse(reader["Discount"].ToString());
                    }
                    reader.Close();
                    // Amount is the sum of the final prices, for example 12.50 and 8.00 give
                    // 20.50.
                    payInfo.Amount += actPrice;
                    // One comma-separated line per item (name, item number, sub number, EPC,
                    // discount, final price) goes into the Items text returned to the caller.
                    sb.Append($"{r["ItemName"].ToString().Trim()},{r["ItemNo"].ToString().Trim()},{r["ItemSubNo"].ToString().Trim()},{r["EPC"].ToString().Trim()},{discount},{actPrice}{Environment.NewLine}");
                    // Entries are tab-separated and end in a newline, and a space is put before
                    // every entry after the first. WritePaySaleFlow splits on the newline and
                    // trims the first field, so that leading space does not reach the ItemNo
                    // column.
                    if (!string.IsNullOrEmpty(payInfo.ItemInfo))
                    {
                        payInfo.ItemInfo += " ";
                    }
                    payInfo.ItemInfo += $"{r["ItemSubNo"].ToString().Trim()}\t1\t0\t{r["EPC"].ToString().Trim()}\t{discount}\n";
                }
                // A pay-flow number and payment subject are fetched only when payType is positive;
                // otherwise just the item list and amount are filled.
                if (payType > 0)
                {
                    #region 生成付款记录
                    sql = "sp_NoCashierStore_PayFlowBLL_AddAutomaticGenerated";
                    var tempObj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(sql, new SqlParameter[]{
                        new SqlParameter("@PosID",posID),
                        new SqlParameter("@BranchNo",branchNo)
                    });
                    payInfo.FlowNo = tempObj.ToString();
                    // The time of day is appended to the flow number, e.g. FlowNo "1001" at
                    // 14:05:09 gives "1001140509".
                    payInfo.PayFlowNo = $"{payInfo.FlowNo}{DateTime.Now.ToString("HHmmss")}";
                    payInfo.CashierNo = "User";
                    sql = "sp_DTS_PayWayBLL_Get";
                    tempObj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(sql, new SqlParameter[]{
                        new SqlParameter("@BranchNo",branchNo)
                    });
                    payInfo.Subject = tempObj.ToString();

                    #endregion
                }
                return new NoCashierStoreResultInfo
                {
                    Items = sb.ToString(),
                    State = true,
                    Message = "成功!"
                };
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("Service", "获取异常:" + ex.Message);
                return new NoCashierStoreResultInfo { State = false, Message = "获取异常:" + ex.Message };
            }
        }

        public static NoCashierStoreLoginOutResultInfo NoCashierStoreLoginOut(string branchNo, string posID, bool isLogin, string[] parameters)
        {
            try
            {
                // Dispatches to login or logout; both already catch their own exceptions and
                // return a result.
                if (isLogin)
                    return LoginUser(branchNo, posID);
                return LogoutUser(branchNo, posID);
            }
            catch (Exception ex)
            {
                return new NoCashierStoreLoginOutResultInfo { State = false, Message = "设置信息功能报错:" + ex.Message };
            }
        }


        public static NoCashierStorePayResultInfo ChectPayState(string guid, string tradeNo, string[] parameters)
        {
            try
            {
                const string sql = "sp_DTS_PayFlowBLL_CheckState";
                var tradeStateObj = GlobalHelper._Global.GetDBHelper().ExecuteScalar(sql, new SqlParameter[] { new SqlParameter("@TradeNo", tradeNo) });
                // Code 1 is returned only when the procedure's scalar equals the fixed status
                // text. A null or any other value falls through to Code 2, and State stays true in
                // both cases.
                if (tradeStateObj != null && tradeStateObj.ToString() == "付款成功,")
                {
                    return new NoCashierStorePayResultInfo { State = true, Message = "付款成功", Code = 1, CodeMessage = "付款成功" };
                }
                return new NoCashierStorePayResultInfo { State = true, Message = "支付成功", Code = 2, CodeMessage = "没有生成付款记录" };
            }
            catch (Exception ex)
            {
                return new NoCashierStorePayResultInfo { State = false, Message = "检测异常:" + ex.Message };
            }
        }

        /// <summary>
        /// 写销售记录
        /// </summary>
        /// <param name="payInfo"></param>
        public static void WritePaySaleFlow(NoCashierStorePayFlowInfo payInfo) {
            // Declared outside the try so the finally block can dispose whatever was obtained
            // before a failure.
            IDbTransaction transaction = null;
            IDbConnection connection = null;
            try
            {
                var sqlBuilder = new StringBuilder();
                var lineParameters = new List<SqlParameter>();
                int number = 1;
                // Reads the tab-separated entries built by NoCashierStoreGetItemOrPay. Field 0 is
                // the item sub number, field 3 the EPC and field 4 the discount; an entry with
                // fewer than five fields throws and lands in the catch.
                string[] items = payInfo.ItemInfo.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < items.Length; i++)
                {
                    string[] fields = items[i].Split(new char[] { '\t' });
                    // Each line gets numbered parameter names and a FlowLineNumber starting at 1.
                    // Two items give @ItemNo1, @EPC1, @Discount1 and @ItemNo2, @EPC2, @Discount2,
                    // with line numbers 1 and 2.
                    sqlBuilder.Append(string.Format("insert into [PaySaleFlow](FlowNo,PayFlowNo,BranchNo,FlowLineNumber,ItemNo,EPC,Discount)" +
                                   " values (@FlowNo,@PayFlowNo,@BranchNo,{0},@ItemNo{0},@EPC{0},@Discount{0});", number));
                    lineParameters.Add(new SqlParameter($"@ItemNo{number}", fields[0].Trim()));
                    lineParameters.Add(new SqlParameter($"@EPC{number}", fields[3]));
                    lineParameters.Add(new SqlParameter($"@Discount{number}", fields[4]));
                    number++;
                }
                // The header insert and the status update share the unnumbered parameters, which
                // are added only once below.
                sqlBuilder.Append("insert into [PayFlow](FlowNo,PayFlowNo,BranchNo,PayWay,Amount,CashierNo,PayDate,PayDay,Buyer,TradeNo)" +
                                  " values (@FlowNo,@PayFlowNo,@BranchNo,@PayWay,@Amount,@CashierNo,@PayDate,@PayDay,@Buyer,@TradeNo);");
                // Marks the flow number that was generated earlier as used, in the same batch as
                // the inserts.
                sqlBuilder.Append("update [PayFlowAutomaticGenerated] set State=1 where FlowNo=@FlowNo and BranchNo=@BranchNo;");
                transaction = GlobalHelper._Global.GetDBHelper().GetTransaction();
                // The connection is kept separately so the finally block can dispose it along with
                // the transaction.
                connection = transaction.Connection;
                lineParameters.AddRange(new SqlParameter[] {
                    new SqlParameter("@FlowNo", payInfo.FlowNo),
                    new SqlParameter("@BranchNo", payInfo.BranchNo),
                    new SqlParameter("@PayWay", payInfo.PayWay),
                    new SqlParameter("@Amount", payInfo.Amount),
                    new SqlParameter("@CashierNo", "User"),
                    new SqlParameter("@PayDate", payInfo.PayDate),
                    new SqlParameter("@PayDay", payInfo.PayDate.ToString("yyyy-MM-dd")),
                    new SqlParameter("@Buyer", payInfo.Buyer),
                    new SqlParameter("@TradeNo", payInfo.TradeNo),
                    new SqlParameter("@PayFlowNo", payInfo.PayFlowNo)
                });
                // All inserts and the update go as one command text inside the transaction, and
                // the work is kept only when Commit is reached.
                GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(transaction, sqlBuilder.ToString(), lineParameters.ToArray());
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the void method returns normally whether
                // or not the rows were saved.
                GlobalHelper._Global.WriterErrorLogToDataBase("Service", "保存售货记录功能报错" + ex.Message);
            }
            finally
            {
                transaction?.Dispose();
                connection?.Dispose();
            }
        }
    }
}
