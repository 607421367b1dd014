/*
 * Reads and writes a member's stored-value accounts in P70VipAccount, along with the charge and
 * sale history in SaleChargeBill and SaleHead. The three write methods follow the same steps:
 * overwrite the account balance with the amount the page supplies, record the bill through
 * FSQ2SaleBill, and report the outcome as a W82RetMsg. GetSaveCardInfo settles whether a member
 * counts as type "1" or type "2". The three dispatchers (sale flow, add-money flow, replace log)
 * use that answer to pick between twin query methods. Every method opens its own DbExecutor and
 * transaction, and maps rows into W82 objects whose amounts are absolute values formatted as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tiger.Utility.DbAccess;
using Tiger.Utility;
using System.Data;
using Tiger.MiddleWare.Models;
using ZaldeRix;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System.ServiceModel.Description;
using Newtonsoft.Json;
using System.Data.Common;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 购卡
    /// </summary>
    public partial class SaveCardHelper
    {
        /// <summary>
        /// 储值卡充值
        /// </summary>
        /// <param name="vipId">会员id</param>
        /// <param name="cardType">1储值卡，2购物账户</param>
        /// <param name="addAmount">充值金额</param>
        /// <param name="realAmount">到账金额</param>
        /// <param name="residualAmount">冲卡页面余额</param>
        /// <param name="jsondata">请求报文数据</param>
        /// <returns></returns>
        public static W82RetMsg VipAccountCharge(object vipId, object cardType, decimal addAmount, decimal realAmount, decimal residualAmount, object jsondata)
        {
            // Each write method opens its own DbExecutor. The balance update and the FSQ2SaleBill
            // call sit between one BeginTransaction and CommitTransaction here, but db itself is
            // not handed to FSQ2SaleBill.
            using (DbExecutor db = new DbExecutor())
            {
                try
                {
                    db.BeginTransaction();
                    W82RetMsg retM = new W82RetMsg();

                    // cardType arrives as object and is cast to string. A null matches neither
                    // branch, and a non-string value throws InvalidCastException, which the catch
                    // turns into an Error. For any string other than "1" or "2", nothing is
                    // written, the empty transaction is committed, and the caller still gets
                    // Success.
                    if ((string)cardType == "1")//储值卡
                    {
                        // BalAmount is set to residualAmount, the balance shown on the charge
                        // page; it is not increased by addAmount, even though the SQL parameter is
                        // named @addAmount. For example, a page balance of 150.00 with addAmount
                        // 100 stores 150.00. Only IsInValid=0 rows of this member with VipAccType
                        // 1 change, and zero matching rows is not treated as an error.
                        db.ExecuteNonQuery("Update P70VipAccount set BalAmount=@addAmount,LastSaleDate=@saleDate where IsInValid=0 and VipID=@vipid and VipAccType=@type", new IDbDataParameter[]{ 
                                                                                                                                                                                    DbHelper.MakeInParam("addAmount",DbType.Decimal,residualAmount),
                                                                                                                                                                                    DbHelper.MakeInParam("saleDate",DbType.DateTime,DateTime.Now),
                                                                                                                                                                                    DbHelper.MakeInParam("vipid",DbType.String,vipId),
                                                                                                                                                                                    DbHelper.MakeInParam("type",DbType.String,"1"),
                                                                                                                                                                                    });

                        FSQ2SaleBill saledal = new FSQ2SaleBill();
                        // The same amounts and the raw request text go to
                        // FSQ2SaleBill.SaveCardCharge. A failed result is returned as is, and the
                        // method leaves before CommitTransaction, so this method never commits the
                        // balance update.
                        var ret = saledal.SaveCardCharge((string)vipId, (string)cardType, addAmount, realAmount, residualAmount, (string)jsondata);
                        if (!ret.IsSuccess)
                            return ret;
                    }
                    else if ((string)cardType == "2")
                    {
                        // Same overwrite as the type-1 branch, except that VipAccType is "2", so
                        // only the member's second account row changes.
                        db.ExecuteNonQuery("Update P70VipAccount set BalAmount=@addAmount,LastSaleDate=@saleDate where IsInValid=0 and VipID=@vipid and VipAccType=@type", new IDbDataParameter[]{ 
                                                                                                                                                                                    DbHelper.MakeInParam("addAmount",DbType.Decimal,residualAmount),
                                                                                                                                                                                    DbHelper.MakeInParam("saleDate",DbType.DateTime,DateTime.Now),
                                                                                                                                                                                    DbHelper.MakeInParam("vipid",DbType.String,vipId),
                                                                                                                                                                                    DbHelper.MakeInParam("type",DbType.String,"2"),
                                                                                                                                                                                    });
                        FSQ2SaleBill saledal = new FSQ2SaleBill();
                        // Same bill recording and early return on failure as the type-1 branch.
                        var ret = saledal.SaveCardCharge((string)vipId, (string)cardType, addAmount, realAmount, residualAmount, (string)jsondata);
                        if (!ret.IsSuccess)
                            return ret;
                    }
                    // Reached only when the chosen branch succeeded, or when no branch ran at all.
                    db.CommitTransaction();
                    return retM.Success();
                }
                catch (Exception ex)
                {
                    // Any exception, from the update or from FSQ2SaleBill, rolls back this
                    // transaction. It is reported as an Error carrying only the exception message
                    // and is not rethrown to the caller.
                    db.RollbackTransaction();
                    return new W82RetMsg().Error(ex.Message);
                }

            }
        }

        /// <summary>
        /// 微信储值卡支付
        /// </summary>
        /// <param name="vipId">会员id</param>
        /// <param name="cardType">1储值卡，2购物账户</param>
        /// <param name="salePayType">支付方式</param>
        /// <param name="companyId">公司店铺</param>
        /// <param name="client">前台客户端标识</param>
        /// <param name="payAmt">支付金额</param>
        /// <param name="residualAmount">冲卡页面余额</param>
        /// <param name="jsondata">报文数据</param>
        public static W82RetMsg SaveCardPay(string vipId, string cardType, string salePayType, string companyId, string client, decimal payAmt, decimal residualAmount, string jsondata)
        {
            // saleAmt is a copy of payAmt, so SaveCardSaleSave receives the same figure as both
            // its sale amount and its pay amount.
            decimal saleAmt = payAmt;
            using (DbExecutor db = new DbExecutor())
            {
                try
                {
                    db.BeginTransaction();
                    W82RetMsg retM = new W82RetMsg();

                    // cardType is already a string here, so no cast can fail. Null or any value
                    // besides "1" and "2" skips both branches, commits nothing and reports
                    // Success.
                    if (cardType == "1")//储值卡
                    {
                        // The balance is overwritten with residualAmount, the balance the page
                        // computed after paying; payAmt is not subtracted here. For example, a
                        // balance of 200.00, a payment of 50.00 and a page value of 150.00 store
                        // 150.00.
                        db.ExecuteNonQuery("Update P70VipAccount set BalAmount=@addAmount,LastSaleDate=@saleDate where IsInValid=0 and VipID=@vipid and VipAccType=@type", new IDbDataParameter[]{ 
                                                                                                                                                                                    DbHelper.MakeInParam("addAmount",DbType.Decimal,residualAmount),
                                                                                                                                                                                    DbHelper.MakeInParam("saleDate",DbType.DateTime,DateTime.Now),
                                                                                                                                                                                    DbHelper.MakeInParam("vipid",DbType.String,vipId),
                                                                                                                                                                                    DbHelper.MakeInParam("type",DbType.String,"1"),
                                                                                                                                                                                    });

                        FSQ2SaleBill saledal = new FSQ2SaleBill();
                        // The sale bill carries the pay type, company/shop and client id from the
                        // front end. A failed W82RetMsg is returned before commit, so this method
                        // does not commit the balance update.
                        var ret = saledal.SaveCardSaleSave(vipId, cardType, salePayType, companyId, client, saleAmt, payAmt, residualAmount, jsondata);
                        if (!ret.IsSuccess)
                            return ret;
                    }
                    else if (cardType == "2")
                    {
                        // Same overwrite for the VipAccType 2 row of the member.
                        db.ExecuteNonQuery("Update P70VipAccount set BalAmount=@addAmount,LastSaleDate=@saleDate where IsInValid=0 and VipID=@vipid and VipAccType=@type", new IDbDataParameter[]{ 
                                                                                                                                                                                    DbHelper.MakeInParam("addAmount",DbType.Decimal,residualAmount),
                                                                                                                                                                                    DbHelper.MakeInParam("saleDate",DbType.DateTime,DateTime.Now),
                                                                                                                                                                                    DbHelper.MakeInParam("vipid",DbType.String,vipId),
                                                                                                                                                                                    DbHelper.MakeInParam("type",DbType.String,"2"),
                                                                                                                                                                                    });
                        FSQ2SaleBill saledal = new FSQ2SaleBill();
                        // Same sale recording and early return on failure as the type-1 branch.
                        var ret = saledal.SaveCardSaleSave(vipId, cardType, salePayType, companyId, client, saleAmt, payAmt, residualAmount, jsondata);
                        if (!ret.IsSuccess)
                            return ret;
                    }
                    db.CommitTransaction();

                    return retM.Success();
                }
                catch (Exception ex)
                {
                    // Rollback and an Error carrying the message, as in VipAccountCharge;
                    // exceptions do not reach the caller.
                    db.RollbackTransaction();
                    return new W82RetMsg().Error(ex.Message);
                }

            }
        }

        /// <summary>
        /// Same steps as VipAccountCharge, but with string parameters, so the casts that method
        /// performs are not needed.
        /// </summary>
        public static W82RetMsg SaveCardCharge(string vipId, string cardType, decimal addAmount, decimal realAmount, decimal ResidualAmount, string jsondata)
        {
            using (DbExecutor db = new DbExecutor())
            {
                try
                {
                    db.BeginTransaction();
                    W82RetMsg retM = new W82RetMsg();

                    if (cardType == "1")//储值卡
                    {
                        // BalAmount takes ResidualAmount; addAmount and realAmount only reach
                        // FSQ2SaleBill.SaveCardCharge.
                        db.ExecuteNonQuery("Update P70VipAccount set BalAmount=@addAmount,LastSaleDate=@saleDate where IsInValid=0 and VipID=@vipid and VipAccType=@type", new IDbDataParameter[]{ 
                                                                                                                                                                                    DbHelper.MakeInParam("addAmount",DbType.Decimal,ResidualAmount),
                                                                                                                                                                                    DbHelper.MakeInParam("saleDate",DbType.DateTime,DateTime.Now),
                                                                                                                                                                                    DbHelper.MakeInParam("vipid",DbType.String,vipId),
                                                                                                                                                                                    DbHelper.MakeInParam("type",DbType.String,"1"),
                                                                                                                                                                                    });

                        FSQ2SaleBill saledal = new FSQ2SaleBill();
                        // A failure result returns before CommitTransaction; success falls through
                        // to commit.
                        var ret = saledal.SaveCardCharge(vipId, cardType, addAmount, realAmount, ResidualAmount, jsondata);
                        if (!ret.IsSuccess)
                            return ret;
                    }
                    else if (cardType == "2")
                    {
                        // Type-2 counterpart of the update above.
                        db.ExecuteNonQuery("Update P70VipAccount set BalAmount=@addAmount,LastSaleDate=@saleDate where IsInValid=0 and VipID=@vipid and VipAccType=@type", new IDbDataParameter[]{ 
                                                                                                                                                                                    DbHelper.MakeInParam("addAmount",DbType.Decimal,ResidualAmount),
                                                                                                                                                                                    DbHelper.MakeInParam("saleDate",DbType.DateTime,DateTime.Now),
                                                                                                                                                                                    DbHelper.MakeInParam("vipid",DbType.String,vipId),
                                                                                                                                                                                    DbHelper.MakeInParam("type",DbType.String,"2"),
                                                                                                                                                                                    });
                        FSQ2SaleBill saledal = new FSQ2SaleBill();
                        var ret = saledal.SaveCardCharge(vipId, cardType, addAmount, realAmount, ResidualAmount, jsondata);
                        if (!ret.IsSuccess)
                            return ret;
                    }
                    db.CommitTransaction();
                    return retM.Success();
                }
                catch (Exception ex)
                {
                    // Any exception rolls back and becomes an Error message, not a thrown
                    // exception.
                    db.RollbackTransaction();
                    return new W82RetMsg().Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Looks up the member's account type, then delegates to the matching paged history query.
        /// The result is an array typed as object, so callers must cast it to
        /// W82SaveCardSaleFlow[].
        /// </summary>
        public static object GetSaveCardSaleFlow(object vipid, object pageSize, object pageIndex)
        {
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SaveCardSaleFlow>();
                try
                {
                    // This transaction wraps no query of its own; GetSaveCardInfo and the chosen
                    // delegate each open their own DbExecutor.
                    db.BeginTransaction();

                    // GetSaveCardInfo reports "1" whenever a valid type-1 row exists, even when a
                    // type-2 row exists too, and "2" only for a type-2 row without a type-1 row.
                    // With neither row, CardType keeps the value a new W82SaveCardInfo holds, and
                    // unless that is "1" or "2" the returned array is empty.
                    var result = (string)(SaveCardHelper.GetSaveCardInfo((string)vipid)).CardType;
                    if (result == "1")//储值卡
                    {
                        // The cast to W82SaveCardSaleFlow[] holds because GetVipAccountSaleFlow
                        // returns list.ToArray() behind object.
                        list = ((W82SaveCardSaleFlow[])GetVipAccountSaleFlow(vipid, pageSize, pageIndex)).ToList();
                    }
                    else if (result == "2")//微信支付
                    {
                        // This path returns charge bills only; the type-1 path also adds a page of
                        // sales paid from the account.
                        list = SaveCardHelper.GetWeiXinSaleFlow(vipid, pageSize, pageIndex);
                    }
                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    // Rolls back and rethrows, so unlike the write methods a failure reaches the
                    // caller as an exception rather than a W82RetMsg.
                    db.RollbackTransaction();

                    throw ex;
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Reads one page of the member's charge bills and one page of sales, and flattens both
        /// into W82SaveCardSaleFlow items. Charges come first, and each group is ordered newest
        /// first.
        /// </summary>
        public static object GetVipAccountSaleFlow(object vipid, object pageSize, object pageIndex)
        {
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SaveCardSaleFlow>();
                try
                {
                    db.BeginTransaction();

                    // pageIndex (1-based) and pageSize must be numeric strings. They are parsed
                    // and written into the SQL as numbers for OFFSET/FETCH, while vipid stays a
                    // bound parameter.
                    var rs2 = "select SaleChargeBill.BillNo,SaleChargeBill.ChargeDate,SaleChargeBill.ActualAmount,SaleChargeBill.AddAmount from dbo.SaleChargeBill where SaleChargeBill.VipID=@vipid ORDER BY SaleChargeBill.ChargeDate DESC OFFSET ";
                    // Offset = (pageIndex - 1) × pageSize; page 3 with size 10 skips 20 rows, and
                    // FETCH then takes rows 21–30. Page 0 gives a negative offset, which SQL
                    // Server rejects, and a non-numeric string makes int.Parse throw
                    // FormatException. Either way the catch rolls back and rethrows.
                    rs2 += ((int.Parse((string)pageIndex)) - 1) * (int.Parse((string)pageSize));

                    rs2 += " ROWS FETCH NEXT ";
                    rs2 += int.Parse((string)pageSize) + " ROWS ONLY";

                    // A second statement in the same batch, so the DataSet receives a second
                    // table. It lists sales with Payed below zero, paged by the same offset but
                    // independently of the charges, so one call can return up to 2 × pageSize
                    // items.
                    rs2 += " ;select SaleHead.BillNo,SaleHead.SaleDate,SaleHead.SaleAmount,SaleHead.Payed from dbo.SaleHead where SaleHead.VipId=@vipid and   SaleHead.Payed<0 ORDER BY SaleHead.SaleDate DESC OFFSET ";
                    rs2 += ((int.Parse((string)pageIndex)) - 1) * (int.Parse((string)pageSize));

                    rs2 += " ROWS FETCH NEXT ";
                    rs2 += int.Parse((string)pageSize) + " ROWS ONLY";

                    // @vipid appears in both statements and is bound once for the batch.
                    var rs = db.ExecuteDataSet(rs2, DbHelper.MakeInParam("vipid", DbType.String, vipid));


                    // Table 0 holds the charge bills; an empty table adds nothing.
                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var result = new W82SaveCardSaleFlow();
                            // The cast requires BillNo to come back as a string; a DBNull value
                            // fails it.
                            result.OrderID = (string)dr["BillNo"] + "";

                            var saleDate = Convert.ToDateTime(dr["ChargeDate"]);
                            // "s" is the sortable pattern yyyy-MM-ddTHH:mm:ss, with no time zone.
                            result.OrderTime = saleDate.ToString("s");
                            // Amounts are shown as absolute values with two decimals, so stored
                            // values of -12.5 and 12.5 both read "12.50"; the decimal separator
                            // follows the current culture.
                            result.RealPay = Math.Abs(Convert.ToDecimal(dr["ActualAmount"])).ToString("0.00");
                            // OrderType "2" marks a charge row; the sale rows below use "1".
                            result.OrderType = "2";
                            result.OrderAmount = Math.Abs(Convert.ToDecimal(dr["AddAmount"])).ToString("0.00");

                            list.Add(result);


                        }
                    }
                    // Table 1 holds the sales page and is mapped whether or not it has rows.
                    if (rs != null && rs.Tables.Count > 1)
                    {
                        foreach (DataRow dr in rs.Tables[1].Rows)
                        {
                            var result = new W82SaveCardSaleFlow();
                            result.OrderID = (string)dr["BillNo"] + "";

                            var saleDate = Convert.ToDateTime(dr["SaleDate"]);
                            result.OrderTime = saleDate.ToString("s");
                            // Payed is negative because of the query's filter, so Math.Abs turns,
                            // for example, -35.5 into "35.50".
                            result.RealPay = Math.Abs(Convert.ToDecimal(dr["Payed"] ?? 0.0)).ToString("0.00");
                            // OrderType "1" marks a sale paid from the account.
                            result.OrderType = "1";
                            result.OrderAmount = Math.Abs(Convert.ToDecimal(dr["SaleAmount"] ?? 0.0)).ToString("0.00");


                            list.Add(result);


                        }
                    }

                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();

                    throw ex;
                }
                // Returned as an array behind object; GetSaveCardSaleFlow casts it back.
                return list.ToArray();
            }
        }

        /// <summary>
        /// Dispatcher for the charge history within a date range. beginDate and enDate are parsed
        /// before the connection opens, so a bad date string throws FormatException before any
        /// transaction starts. The delegates receive the original strings and parse them again.
        /// </summary>
        public static object GetSavingCardAddMoneyFlow(object vipid, object beginDate, object enDate)
        {
            DateTime begin = DateTime.Parse((string)beginDate);
            DateTime end = DateTime.Parse((string)enDate);
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SavingCardAddMoneyFlow>();
                try
                {
                    db.BeginTransaction();

                    // Same account-type lookup as GetSaveCardSaleFlow, with the same outcome when
                    // the member has neither account row.
                    var result = (string)(SaveCardHelper.GetSaveCardInfo((string)vipid)).CardType;
                    if (result == "1")//储值卡
                    {
                        // The cast holds because GetVipAccountAddMoneyFlow returns its list as an
                        // array.
                        list = ((W82SavingCardAddMoneyFlow[])GetVipAccountAddMoneyFlow(vipid, beginDate, enDate)).ToList();
                    }
                    else if (result == "2")//微信支付
                    {
                        // Both branches run the same SQL, so type-1 and type-2 members see the
                        // same rows; only the return types differ.
                        list = SaveCardHelper.GetWeiXinAddMoneyFlow(vipid, beginDate, enDate);
                    }
                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    // Rolls back and rethrows the exception to the caller.
                    db.RollbackTransaction();

                    throw ex;
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Returns every charge bill of the member, of any VipAccType, whose ChargeDate lies in
        /// [begin, end], newest first, with no paging.
        /// </summary>
        public static object GetVipAccountAddMoneyFlow(object vipid, object beginDate, object enDate)
        {
            DateTime begin = DateTime.Parse((string)beginDate);
            // Both bounds are inclusive. A date-only string parses to midnight, so an end of
            // "yyyy-MM-dd" stops at 00:00:00 of that day and leaves out later charges on it.
            DateTime end = DateTime.Parse((string)enDate);
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SavingCardAddMoneyFlow>();
                try
                {
                    db.BeginTransaction();

                    var rs2 = @"select SaleChargeBill.BillNo,SaleChargeBill.ChargeDate,SaleChargeBill.ActualAmount,SaleChargeBill.VipAccType,
                                   SaleChargeBill.AddAmount from dbo.SaleChargeBill where SaleChargeBill.VipID=@vipid and SaleChargeBill.ChargeDate>=@beginDate and SaleChargeBill.ChargeDate<=@endDate
                                      ORDER BY SaleChargeBill.ChargeDate DESC";

                    // All three values are bound as parameters; the DateTime values go in as
                    // parsed, with no time-zone conversion.
                    var rs = db.ExecuteDataSet(rs2, DbHelper.MakeInParam("vipid", DbType.String, vipid), DbHelper.MakeInParam("beginDate", DbType.DateTime, begin), DbHelper.MakeInParam("endDate", DbType.DateTime, end));

                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var result = new W82SavingCardAddMoneyFlow();
                            result.OrderID = (string)dr["BillNo"] + "";

                            var saleDate = Convert.ToDateTime(dr["ChargeDate"]);
                            result.OrderTime = saleDate.ToString("s");
                            // AccountType carries the bill's VipAccType as text; the cast requires
                            // the column to come back as a string.
                            result.AccountType = (string)dr["VipAccType"] + "";
                            // Money is the absolute AddAmount. ActualAmount is selected but not
                            // mapped into the result.
                            result.Money = Math.Abs(Convert.ToDecimal(dr["AddAmount"])).ToString("0.00");


                            list.Add(result);


                        }

                    }

                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();

                    throw ex;
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Dispatcher for the charge bills with PayBillType 2. Like the other dispatchers, it
        /// decides by the account type from GetSaveCardInfo.
        /// </summary>
        public static object GetSaveCardReplaceLog(object vipid, object vipCardNo)
        {
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SaveCardRecharge>();
                try
                {
                    db.BeginTransaction();

                    // A type-1 row wins over a type-2 row when both exist, as in the other
                    // dispatchers.
                    var result = (string)(SaveCardHelper.GetSaveCardInfo((string)vipid)).CardType;
                    if (result == "1")//储值卡
                    {
                        list = ((W82SaveCardRecharge[])GetVipAccounReplaceLog(vipid, vipCardNo)).ToList();
                    }
                    else if (result == "2")//微信支付
                    {
                        // GetVipReplaceLog runs the same query and mapping as
                        // GetVipAccounReplaceLog, so both branches return the same rows.
                        list = SaveCardHelper.GetVipReplaceLog(vipid, vipCardNo);
                    }
                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();

                    throw ex;
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Lists the member's charge bills with PayBillType=2, optionally narrowed to one card
        /// number, newest first and unpaged.
        /// </summary>
        public static object GetVipAccounReplaceLog(object vipid, object vipCardNo)
        {
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SaveCardRecharge>();
                try
                {
                    db.BeginTransaction();

                    var rs2 = string.Empty;
                    rs2 = @"select SaleChargeBill.BillNo,SaleChargeBill.ChargeDate,
                                SaleChargeBill.ActualAmount,SaleChargeBill.VipAccType,SaleChargeBill.CardNo,SaleChargeBill.AddAmount from dbo.SaleChargeBill where SaleChargeBill.VipID=@vipid and SaleChargeBill.PayBillType=2";
                    // The card filter is appended only for a non-blank card number, so null, empty
                    // or whitespace lists all cards. A non-string vipCardNo throws
                    // InvalidCastException at the cast, and the catch rolls back and rethrows it.
                    if (vipCardNo != null && !string.IsNullOrWhiteSpace((string)vipCardNo))
                    {
                        rs2 += " and SaleChargeBill.CardNo=@cardNo";
                    }
                    // The ORDER BY is appended last, so it follows the optional card filter.
                    rs2 += "  ORDER BY SaleChargeBill.ChargeDate DESC";

                    // @cardNo is bound on every call, even when the SQL does not reference it.
                    var rs = db.ExecuteDataSet(rs2, DbHelper.MakeInParam("vipid", DbType.String, vipid), DbHelper.MakeInParam("cardNo", DbType.String, vipCardNo));

                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var result = new W82SaveCardRecharge();
                            result.OrderID = (string)dr["BillNo"] + "";

                            var saleDate = Convert.ToDateTime(dr["ChargeDate"]);
                            result.OrderTime = saleDate.ToString("s");
                            // CardType on the result comes from VipAccType, not from CardNo, which
                            // is selected but not mapped. OrderType is fixed at "2".
                            result.CardType = (string)dr["VipAccType"] + "";
                            result.OrderType = "2";
                            result.Money = Math.Abs(Convert.ToDecimal(dr["AddAmount"])).ToString("0.00");


                            list.Add(result);


                        }

                    }

                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();

                    throw ex;
                }
                return list.ToArray();
            }
        }

        /// <summary>
        /// Builds the member's account summary from P70VipAccount. The type-2 row is read first,
        /// then a type-1 row replaces it if one exists. retObject starts as a new instance, so a
        /// member with no rows still yields an object rather than null.
        /// </summary>
        public static W82SaveCardInfo GetSaveCardInfo(string vipId)
        {
            var retObject = new W82SaveCardInfo();
            try
            {
                using (DbExecutor db = new DbExecutor())
                {
                    // The transaction spans two reads and is committed with no writes.
                    db.BeginTransaction();

                    // isValid is set by the type-2 scan and copied into later records; it starts
                    // false.
                    bool isValid = false;


                    #region 获取微信支付绑卡金额

                    // Only rows with IsInValid=0 count. If several type-2 rows match, each builds
                    // a new record, and the last one read stays in retObject.
                    var rs = db.ExecuteDataSet("select BalAmount,VipID,UseScore,TotalReceiv from P70VipAccount where IsInValid=0 and VipID=@vipid and VipAccType=2", DbHelper.MakeInParam("vipid", DbType.String, vipId));

                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var retinfo = new W82SaveCardInfo();
                            // "0,0.00" groups thousands and keeps at least two integer digits, so
                            // 1234.5 becomes "1,234.50" under a comma-grouping culture and 5
                            // becomes "05.00". The unboxing cast needs BalAmount to be decimal;
                            // DBNull throws InvalidCastException.
                            retinfo.CardBalance = ((double)(decimal)dr["BalAmount"]).ToString("0,0.00");
                            retinfo.VipId = (string)dr["VipId"];

                            // IsValid is copied before this row's UseScore is checked. A single
                            // type-2 row with UseScore above zero therefore still gets IsValid
                            // false; the true value reaches only a later type-2 row or the type-1
                            // record built below.
                            retinfo.IsValid = isValid;

                            // UseScore becomes SaveCardDiscount and must unbox as int.
                            retinfo.SaveCardDiscount = (int)dr["UseScore"];
                            retinfo.TotalCardAmount = ((double)(decimal)dr["TotalReceiv"]).ToString("0,0.00");
                            if (retinfo.SaveCardDiscount > 0)
                            {
                                isValid = true;
                            }
                            // CardType "2" lets the else-if below tell that a type-2 row was
                            // found.
                            retinfo.CardType = "2";
                            retObject = retinfo;
                        }
                    }
                    #endregion

                    #region 获取储值卡余额

                    // The type-1 query also reads VipCardNO, which becomes CardId; UseScore is not
                    // read for this type.
                    rs = db.ExecuteDataSet("select BalAmount,VipID,TotalReceiv,VipCardNO from P70VipAccount where IsInValid=0 and VipID=@vipid and VipAccType=1", DbHelper.MakeInParam("vipid", DbType.String, vipId));




                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var retinfo = new W82SaveCardInfo();

                            // Same "0,0.00" formatting and decimal unboxing as the type-2 balance.
                            retinfo.CardBalance = ((double)((decimal)dr["BalAmount"])).ToString("0,0.00");
                            retinfo.VipId = (string)dr["VipId"];
                            retinfo.CardId = (string)dr["VipCardNO"];

                            // IsValid carries over whatever the type-2 scan left in isValid, so a
                            // type-1 summary can report true because of the type-2 account's
                            // UseScore.
                            retinfo.IsValid = isValid;
                            retinfo.TotalCardAmount = ((double)(decimal)dr["TotalReceiv"]).ToString("0,0.00");
                            retinfo.SaveCardDiscount = 0;
                            retinfo.CardType = "1";
                            // A type-1 row replaces the type-2 record entirely, so callers then
                            // see CardType "1", SaveCardDiscount 0 and the type-1 balance and
                            // total.
                            retObject = retinfo;
                        }
                    }
                    else if (retObject.CardType != "2")
                    {
                        // Runs when no type-1 row matched and retObject was not filled from a
                        // type-2 row. The balance and total become zero, which "0,0.00" writes as
                        // "00.00"; other fields keep the new instance's values.
                        retObject.CardBalance = ((double)0.00m).ToString("0,0.00");
                        retObject.TotalCardAmount = ((double)0.00m).ToString("0,0.00");
                    }
                    #endregion
                    // Commits the read-only transaction before the DbExecutor is disposed.
                    db.CommitTransaction();
                }

            }
            catch (Exception ex)
            {

                // The catch sits outside the using, so db is already disposed when it runs; the
                // exception is rethrown with no rollback call.
                throw ex;
            }


            return retObject;
        }

        /// <summary>
        /// Repeats GetSaveCardInfo's two reads and replacement rules step by step, then returns the
        /// summary serialized by JsonTools.JavaObjectToJson. A change to one method's rules needs
        /// the same change in the other to keep the two outputs consistent.
        /// </summary>
        public static string GetSaveCardInfoOfJson(string vipId)
        {
            var retObject = new W82SaveCardInfo();
            try
            {
                using (DbExecutor db = new DbExecutor())
                {
                    db.BeginTransaction();

                    bool isValid = false;


                    #region 获取微信支付绑卡金额

                    var rs = db.ExecuteDataSet("select BalAmount,VipID,UseScore,TotalReceiv from P70VipAccount where IsInValid=0 and VipID=@vipid and VipAccType=2", DbHelper.MakeInParam("vipid", DbType.String, vipId));

                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var retinfo = new W82SaveCardInfo();
                            retinfo.CardBalance = ((double)(decimal)dr["BalAmount"]).ToString("0,0.00");
                            retinfo.VipId = (string)dr["VipId"];

                            retinfo.IsValid = isValid;

                            // Same unboxing rule as GetSaveCardInfo: UseScore must come back as
                            // int.
                            retinfo.SaveCardDiscount = (int)dr["UseScore"];
                            retinfo.TotalCardAmount = ((double)(decimal)dr["TotalReceiv"]).ToString("0,0.00");
                            // As in GetSaveCardInfo, the flag is raised after the current record
                            // has already copied the old value.
                            if (retinfo.SaveCardDiscount > 0)
                            {
                                isValid = true;
                            }
                            retinfo.CardType = "2";
                            retObject = retinfo;
                        }
                    }
                    #endregion

                    #region 获取储值卡余额

                    rs = db.ExecuteDataSet("select BalAmount,VipID,TotalReceiv,VipCardNO from P70VipAccount where IsInValid=0 and VipID=@vipid and VipAccType=1", DbHelper.MakeInParam("vipid", DbType.String, vipId));




                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var retinfo = new W82SaveCardInfo();

                            retinfo.CardBalance = ((double)((decimal)dr["BalAmount"])).ToString("0,0.00");
                            retinfo.VipId = (string)dr["VipId"];
                            retinfo.CardId = (string)dr["VipCardNO"];

                            retinfo.IsValid = isValid;
                            retinfo.TotalCardAmount = ((double)(decimal)dr["TotalReceiv"]).ToString("0,0.00");
                            retinfo.SaveCardDiscount = 0;
                            retinfo.CardType = "1";
                            // The type-1 record replaces any type-2 record, with IsValid carried
                            // over from the type-2 scan.
                            retObject = retinfo;
                        }
                    }
                    else if (retObject.CardType != "2")
                    {
                        // Zero balance and total when neither account was found, written as
                        // "00.00".
                        retObject.CardBalance = ((double)0.00m).ToString("0,0.00");
                        retObject.TotalCardAmount = ((double)0.00m).ToString("0,0.00");
                    }
                    #endregion
                    db.CommitTransaction();
                }

            }
            catch (Exception ex)
            {

                throw ex;
            }

            // Serialization happens only after the reads have committed and the connection is
            // disposed; a read failure throws before reaching it.
            var retstring = JsonTools.JavaObjectToJson(retObject);
            return retstring;
        }

        #region 微信购卡

        /// <summary>
        /// 微信显示充值明细
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <returns></returns>
        public static List<W82SaveCardSaleFlow> GetWeiXinSaleFlow(object vipid, object pageSize, object pageIndex)
        {
            // Same charge query and paging as the first statement of GetVipAccountSaleFlow,
            // without the sales page, so a page holds at most pageSize items. It returns the List
            // itself rather than an array.
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SaveCardSaleFlow>();
                try
                {
                    db.BeginTransaction();


                    var rs2 = @"select SaleChargeBill.BillNo,SaleChargeBill.ChargeDate,SaleChargeBill.ActualAmount,SaleChargeBill.AddAmount
                                   from dbo.SaleChargeBill where SaleChargeBill.VipID=@vipid ORDER BY SaleChargeBill.ChargeDate DESC Offset ";
                    // Offset = (pageIndex - 1) × pageSize, as on the type-1 path; page 1 with size
                    // 20 gives OFFSET 0 and the first 20 charges. Non-numeric input throws
                    // FormatException inside the try, so the catch rolls back and rethrows.
                    rs2 += ((int.Parse((string)pageIndex)) - 1) * (int.Parse((string)pageSize));

                    rs2 += " Rows Fetch Next ";
                    rs2 += int.Parse((string)pageSize) + " Rows Only";

                    var rs = db.ExecuteDataSet(rs2, DbHelper.MakeInParam("vipid", DbType.String, vipid));


                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var result = new W82SaveCardSaleFlow();
                            result.OrderID = (string)dr["BillNo"] + "";

                            var saleDate = Convert.ToDateTime(dr["ChargeDate"]);
                            result.OrderTime = saleDate.ToString("s");
                            // ActualAmount maps to RealPay and AddAmount to OrderAmount, both as
                            // absolute values with two decimals.
                            result.RealPay = Math.Abs(Convert.ToDecimal(dr["ActualAmount"])).ToString("0.00");
                            // Every row here is a charge, so OrderType is fixed at "2".
                            result.OrderType = "2";
                            result.OrderAmount = Math.Abs(Convert.ToDecimal(dr["AddAmount"])).ToString("0.00");



                            list.Add(result);


                        }

                    }

                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();

                    // Rolls back and rethrows, as on the other read paths.
                    throw ex;
                }
                return list;
            }
        }

        /// <summary>
        /// 取微信储值卡充值记录
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="beginDate"></param>
        /// <param name="enDate"></param>
        /// <returns></returns>
        public static List<W82SavingCardAddMoneyFlow> GetWeiXinAddMoneyFlow(object vipid, object beginDate, object enDate)
        {
            // The method is public, so it parses the date strings itself. A bad string throws
            // FormatException before the connection opens.
            DateTime begin = DateTime.Parse((string)beginDate);
            DateTime end = DateTime.Parse((string)enDate);
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SavingCardAddMoneyFlow>();
                try
                {
                    db.BeginTransaction();

                    // Same SQL and range rules as GetVipAccountAddMoneyFlow: inclusive bounds, all
                    // account types, newest first, no paging.
                    var rs2 = @"select SaleChargeBill.BillNo,SaleChargeBill.ChargeDate,SaleChargeBill.ActualAmount,SaleChargeBill.VipAccType,
                                   SaleChargeBill.AddAmount from dbo.SaleChargeBill where SaleChargeBill.VipID=@vipid and SaleChargeBill.ChargeDate>=@beginDate and SaleChargeBill.ChargeDate<=@endDate
                                      ORDER BY SaleChargeBill.ChargeDate DESC";

                    var rs = db.ExecuteDataSet(rs2, DbHelper.MakeInParam("vipid", DbType.String, vipid), DbHelper.MakeInParam("beginDate", DbType.DateTime, begin), DbHelper.MakeInParam("endDate", DbType.DateTime, end));

                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var result = new W82SavingCardAddMoneyFlow();
                            result.OrderID = (string)dr["BillNo"] + "";

                            var saleDate = Convert.ToDateTime(dr["ChargeDate"]);
                            result.OrderTime = saleDate.ToString("s");
                            // The same VipAccType text mapping as the type-1 path; the column must
                            // come back as a string.
                            result.AccountType = (string)dr["VipAccType"] + "";
                            // Money is the absolute AddAmount with two decimals.
                            result.Money = Math.Abs(Convert.ToDecimal(dr["AddAmount"])).ToString("0.00");


                            list.Add(result);


                        }

                    }

                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();

                    throw ex;
                }
                // Returns the List directly; GetSavingCardAddMoneyFlow converts it to an array.
                return list;
            }
        }

        /// <summary>
        /// 取微信储值卡充值记录
        /// </summary>
        /// <param name="vipid"></param>
        /// <param name="vipCardNo"></param>
        /// <returns></returns>
        public static List<W82SaveCardRecharge> GetVipReplaceLog(object vipid, object vipCardNo)
        {
            // Same query, optional card filter and mapping as GetVipAccounReplaceLog, returned as
            // a List.
            using (DbExecutor db = new DbExecutor())
            {
                var list = new List<W82SaveCardRecharge>();
                try
                {
                    db.BeginTransaction();

                    var rs2 = string.Empty;
                    rs2 = @"select SaleChargeBill.BillNo,SaleChargeBill.ChargeDate,
                                SaleChargeBill.ActualAmount,SaleChargeBill.VipAccType,SaleChargeBill.CardNo,SaleChargeBill.AddAmount from dbo.SaleChargeBill where SaleChargeBill.VipID=@vipid and SaleChargeBill.PayBillType=2";
                    // A blank or null card number lists every card's PayBillType 2 bills; a
                    // non-string value throws at the cast.
                    if (vipCardNo != null && !string.IsNullOrWhiteSpace((string)vipCardNo))
                    {
                        rs2 += " and SaleChargeBill.CardNo=@cardNo";
                    }
                    rs2 += "  ORDER BY SaleChargeBill.ChargeDate DESC";

                    // @cardNo is bound even when the SQL omits the card filter.
                    var rs = db.ExecuteDataSet(rs2, DbHelper.MakeInParam("vipid", DbType.String, vipid), DbHelper.MakeInParam("cardNo", DbType.String, vipCardNo));


                    if (rs != null && rs.Tables.Count > 0 && rs.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in rs.Tables[0].Rows)
                        {
                            var result = new W82SaveCardRecharge();
                            result.OrderID = (string)dr["BillNo"] + "";

                            var saleDate = Convert.ToDateTime(dr["ChargeDate"]);
                            result.OrderTime = saleDate.ToString("s");
                            // VipAccType, not CardNo, fills CardType on the result.
                            result.CardType = (string)dr["VipAccType"] + "";
                            result.OrderType = "2";
                            result.Money = Math.Abs(Convert.ToDecimal(dr["AddAmount"])).ToString("0.00");


                            list.Add(result);


                        }

                    }

                    db.CommitTransaction();

                }
                catch (Exception ex)
                {
                    db.RollbackTransaction();

                    throw ex;
                }
                // The List is returned after the commit; an empty list means no matching bills.
                return list;
            }
        }
        #endregion
    }
}
