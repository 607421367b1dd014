/*
 * Wraps save-card payment, charging and card-listing operations so that each returns a JSON string
 * built from a W82NewRetMsg with State, Message and, on success, RetValue. Payment and charging
 * call the underlying operation first, then, only if it succeeded and isResult is true, look up
 * the card's current info and attach it. The two listing methods read the product type from the
 * global middleware arguments and choose a source: one group of types queries the local database
 * through GetSavingCardInfo, another uses GetVipAccountInfo, and any other type gets a failure
 * reply. The send and edit listings differ only in the flag they pass, which picks the date filter
 * clause.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Tiger.MiddleWare.Models;
using ZaldeRix;
using System.Data;
using Tiger.Utility.Product;
namespace Tiger.MiddleWare.Service.BLL
{
    public partial class SaveCardHelper
    {
        /// <summary>
        /// Runs a card payment and returns its outcome as JSON; with isResult true, a successful
        /// payment also carries the card's refreshed info.
        /// </summary>
        public static string SaveCardPayAndResult(string accountId, string cardId, string payDate, string voucherNo, string branchNo, decimal payAmt, decimal residualAmount, string pwd, bool isResult)
        {
            var r = new W82NewRetMsg();
            // The overload without isResult does the real work; only its State and Msg are used
            // here.
            var retMsg = SaveCardPay(accountId, cardId, payDate, voucherNo, branchNo, payAmt, residualAmount, pwd);

            // The card is looked up again only after a successful payment, so RetValue reflects
            // the balance after the deduction; a failed payment or isResult false leaves RetValue
            // unset.
            if (retMsg.State && isResult)
            {
                var cardInfo = GetSaveCardInfo(cardId);
                r.RetValue = cardInfo.ToJson();
            }

            // State and Message are copied on both paths, so a failed payment still yields JSON
            // holding the underlying error text.
            r.State = retMsg.State;
            r.Message = retMsg.Msg;
            return r.ToJson();
        }
        /// <summary>
        /// 会员卡充值
        /// </summary>
        /// <param name="operID">操作员ID</param>
        /// <param name="cardID">卡号ID</param>
        /// <param name="addAmount">要增加金额：如80000为8折，每次消费先扣本金然后再扣账户余额</param>
        /// <param name="realAmount">实际在账户上增加的金额如80000折扣的剩余
        /// （余额会员）实际充值金额（电子现金、定期会员）:实际刷卡增加的金额</param>
        /// <param name="ResidualAmount">赠送的金额如20000送的部分（账户预备增加的金额）</param>
        /// <param name="branchNo">门店号</param>
        /// <param name="isResult">是否要返回当前卡的月积分、日积分、剩余金额</param>
        public static string SaveCardCharge(string operID, string cardID, decimal addAmount, decimal realAmount, decimal ResidualAmount, string branchNo, bool isResult)
        {
            var r = new W82NewRetMsg();

            // Resolves to the six-argument overload, which performs the charge; this wrapper only
            // adds the optional card lookup and the JSON packaging.
            var retMsg = SaveCardCharge(operID, cardID, addAmount, realAmount, ResidualAmount, branchNo);

            if (retMsg.State && isResult)
            {
                var cardInfo = GetSaveCardInfo(cardID);
                r.RetValue = cardInfo.ToJson();
            }

            r.State = retMsg.State;
            r.Message = retMsg.Msg;
            return r.ToJson();
        }

        /// <summary>
        /// Lists cards in the date range using the send-card filter; the result is State true with
        /// the card list as JSON, or State false.
        /// </summary>
        public static string GetSaveCardInfoBySend(string startDate, string endDate)
        {
            var r = new W82NewRetMsg();
            var cards = new List<W82SaveCardInfo>();

            var productType = GlobalHelper._Global._MiddleWareArgs.GetProductType();
            // The product type decides the data source; types not listed in either group fall to
            // the default branch without running any query.
            switch (productType)
            {
                case ProductType.MWLET://卡类型
                case ProductType.YYERP:
                case ProductType.ErpHotel://酒店
                case ProductType.MLET_TC://业务传输
                    // Passing true selects the send-card WHERE clause in GetSavingCardInfo.
                    if (GetSavingCardInfo(ref cards, startDate, endDate, true))
                    {
                        r.State = true;
                        r.RetValue = cards.ToJson();
                    }
                    else
                    {
                        r.State = false;
                        r.Message = "查询失败！";
                    }
                    return r.ToJson();

                case ProductType.MLWXERP:
                case ProductType.ErpTyDsNew://单店新版
                case ProductType.VipMainBoard: //会员主控板
                case ProductType.vipMemberControl://会员单控-单控(vipMemberControl)
                case ProductType.SigleMLET_UP:
                    {
                        // The VIP account query gets the same range and flag; its result is
                        // packaged the same way as the local query's.
                        if (GetVipAccountInfo(ref cards, startDate, endDate, true))
                        {
                            r.State = true;
                            r.RetValue = cards.ToJson();
                        }
                        else
                        {
                            r.State = false;
                            r.Message = "查询失败！";
                        }
                        return r.ToJson();
                    }

                // For an unhandled product type the reply reuses the network-interrupt message
                // text.
                default:
                    {
                        r.Message = Resource.MsgNetInterrupt;
                        r.State = false;
                        return r.ToJson();
                    }
            }
        }

        /// <summary>
        /// Mirrors GetSaveCardInfoBySend except that false is passed, so the edit-card date clause
        /// is applied instead.
        /// </summary>
        public static string GetSaveCardInfoByEdit(string startDate, string endDate)
        {
            var r = new W82NewRetMsg();
            var cards = new List<W82SaveCardInfo>();

            var productType = GlobalHelper._Global._MiddleWareArgs.GetProductType();
            switch (productType)
            {
                case ProductType.MWLET://卡类型
                case ProductType.YYERP:
                case ProductType.ErpHotel://酒店
                case ProductType.MLET_TC://业务传输
                    if (GetSavingCardInfo(ref cards, startDate, endDate, false))
                    {
                        r.State = true;
                        r.RetValue = cards.ToJson();
                    }
                    else
                    {
                        r.State = false;
                        r.Message = "查询失败！";
                    }
                    return r.ToJson();

                case ProductType.MLWXERP:
                case ProductType.ErpTyDsNew://单店新版
                case ProductType.VipMainBoard: //会员主控板
                case ProductType.vipMemberControl://会员单控-单控(vipMemberControl)
                case ProductType.SigleMLET_UP:
                    {
                        if (GetVipAccountInfo(ref cards, startDate, endDate, false))
                        {
                            r.State = true;
                            r.RetValue = cards.ToJson();
                        }
                        else
                        {
                            r.State = false;
                            r.Message = "查询失败！";
                        }
                        return r.ToJson();
                    }

                default:
                    {
                        r.Message = Resource.MsgNetInterrupt;
                        r.State = false;
                        return r.ToJson();
                    }
            }
        }
        /// <summary>
        /// 获取存储卡信息
        /// </summary>
        private static bool GetSavingCardInfo(ref List<W82SaveCardInfo> cards, object startDate, object endDate, bool isSendCard)
        {
            // Returns true once every row has been read, even if some rows failed to parse;
            // returns false on any exception, and cards already added before it stay in the
            // caller's list.
            try
            {
                // The using block disposes the connection whether the read finishes or throws.
                using (var t = GlobalHelper._Global._LocalDataHelper.CreateConnection())
                {
                    t.Open();
                    var sql = string.Format(Resource.GetSavingCardInfo);
                    // Each single quote is doubled, the SQL way of writing a quote inside a quoted
                    // literal, before the dates are formatted into the clause text.
                    var start = Convert.ToString(startDate).Replace("'", "''");
                    var end = Convert.ToString(endDate).Replace("'", "''");

                    // The base query is the same for both cases; only the appended WHERE clause
                    // changes with isSendCard.
                    if (isSendCard)
                    {
                        sql += string.Format(Resource.WhereClauseSendCard, start, end);
                    }
                    else
                    {
                        sql += string.Format(Resource.WhereClauseEditCard, start, end);
                    }
                    var dr = GlobalHelper._Global._LocalDataHelper.ExecuteReader(t, sql, null);

                    while (dr.Read())
                    {
                        var card = new W82SaveCardInfo();
                        // Column 0 has no DBNull check, unlike columns 1 to 4; a null here throws
                        // and ends the whole read through the catch.
                        card.CardNo = dr.GetString(0).Trim();
                        if (!dr.IsDBNull(1)) card.CardName = dr.GetString(1).Trim();
                        if (!dr.IsDBNull(2)) card.Mobile = dr.GetString(2).Trim();
                        if (!dr.IsDBNull(3)) card.StartDate = dr.GetDateTime(3);
                        if (!dr.IsDBNull(4)) card.EndDate = dr.GetDateTime(4);

                        decimal money;
                        // Column 5 is read as text and parsed; for example "125.50" gives 125.50,
                        // while text that does not parse marks only this card with State false and
                        // the error message, and the loop moves on to the next row.
                        if (!decimal.TryParse(dr.GetString(5), out money))
                        {
                            card.State = false;
                            card.Message = "查询出错，错误解析！";
                            cards.Add(card);
                            continue;
                        }

                        // Only cards that parsed reach this point, so State true always comes with
                        // a parsed residual amount.
                        card.ResidualAmount = money; //剩余金额   

                        card.State = true;
                        cards.Add(card);
                    }
                    dr.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // The exception text is logged with a fixed prefix before false is returned to the
                // caller.
                GlobalHelper._Global.WriteLog(Resource.MsgErr, "SELECT CUSTOMER" + ex.ToString().Trim());
                return false;
            }

        }
    }
}
