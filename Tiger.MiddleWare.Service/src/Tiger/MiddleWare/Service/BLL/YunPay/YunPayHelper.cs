/*
 * Builds signed key-value requests for a bank-card payment gateway through AcpService and turns
 * the gateway's replies into the W82 result objects that callers receive. Each operation fills a
 * dictionary from shared configuration and per-call values, signs it, and posts it to a configured
 * URL. It then checks the reply's signature and maps the reply codes to a numeric State and a Desc
 * text. A background thread started by the static constructor checks whether the configured
 * merchant is enabled and stores the outcome in static fields that the ordering methods read. The
 * payTime returned in Code by the ordering methods is what QueryOrder later needs, together with
 * the same sheetNo, to find the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using ZaldeRix;
using System.Web.Security;
using System.Threading;
using TigerData.ClientModels;
using Tiger.NewHandler;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Business;


namespace Tiger.MiddleWare.Service.BLL.YunPay
{
    using Config = Tiger.MiddleWare.Business.SystemSetting.ConfigurationHelper;
    /// <summary>
    /// The public methods wrap their gateway work in try blocks that log the exception to the
    /// database and report State -1 with the exception text in Desc.
    /// </summary>
    public class YunPayHelper
    {
        private static Tiger.MiddleWare.Models.OpenToolInfo.YunPaySettingInfo _YunPaySettingInfo; 
        /// <summary>
        /// Only the background check writes this flag. It stays false until that check finishes, so
        /// calls that arrive earlier treat the merchant as not enabled.
        /// </summary>
        private static bool AllowPayState;
        /// <summary>
        /// Returned as Desc when SubmitPartialOrder refuses to run. It is null until the background
        /// check first assigns it.
        /// </summary>
        private static string AllowPayStateMsg;

        /// <summary>
        /// Starts the merchant-state check on its own thread, so the first use of the class does
        /// not wait for the remote call. The ordering methods read the resulting flags without
        /// waiting for that thread.
        /// </summary>
        static YunPayHelper()
        {
            Thread _YunPayState = new Thread(GetOtherISVShopState);
            _YunPayState.Start(); 
        }
        #region 保证服务平台开通状态
        private static void GetOtherISVShopState()
        {
            try
            {
                // Sends a JSON array that holds only the configured MerId. The returned Result
                // text is then searched for that id.
                var result = TigerDataHelper.CheckAlipayOtherISVShopPay(JsonTools.JavaObjectToJson(new System.Collections.Generic.List<string> { Config._YunPaySettingInfo.MerId }), 1);
                if (result.State)
                {
                    // When the reply does not mention the merchant at all, the merchant is treated
                    // as not enabled.
                    if (result.Result.Contains(Config._YunPaySettingInfo.MerId))
                    {
                        // Result is treated as a ';'-separated list. Each segment that contains
                        // MerId overwrites AllowPayState, so the last such segment decides. For
                        // example, with MerId "123", a segment "123C" sets the flag true and
                        // "123X" sets it false.
                        string[] shopIDS = result.Result.Split(';');
                        for (int i = 0; i < shopIDS.Length; i++)
                        {
                            string _YunISVShopState = shopIDS[i];
                            if (_YunISVShopState.Contains(Config._YunPaySettingInfo.MerId))
                            {
                                AllowPayState = _YunISVShopState.Contains("C");
                                if (!AllowPayState)
                                {
                                    AllowPayStateMsg = string.Concat("服务器请求异常,请重试!");
                                }
                            }
                        }
                    }
                    else
                    {
                        AllowPayState = false;
                    }
                }
                else
                {
                    AllowPayState = false;
                }
                // This line runs on every path that did not throw, after the branches above. Its
                // text is therefore what AllowPayStateMsg holds once the check completes, whatever
                // state was found.
                AllowPayStateMsg = string.Concat("服务平台状态:", Config._YunPaySettingInfo.MerId, ",请检查该平台是否开通");
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("银联支付IDO平台开通状态监测", string.Concat("异常信息:", ex.ToString()));
                AllowPayState = false;
                AllowPayStateMsg = string.Concat("服务平台状态:", Config._YunPaySettingInfo.MerId, ",请检查该平台是否开通");
                // Waits one minute and then calls itself again, so the thread retries once a
                // minute for as long as the remote check throws. Each retry adds one more nested
                // call on the thread's stack. A check that completes without throwing ends the
                // thread, and the state is not refreshed after that.
                Thread.Sleep(60000);
                GetOtherISVShopState();//断流自动恢复监测
            }
        }
        #endregion

        #region 预下单（未支付状态）
        /// <summary>
        /// 异步支付，等待支付结果
        /// </summary>
        public static W82PartialOrderResult SubmitPartialOrder(string sheetNo, string subject, decimal amount, string branchNo, string terminalID, string payTime)
        {
            // A missing payTime is replaced by the current local time in yyyyMMddHHmmss form. This
            // value is sent as txnTime and comes back in Code, so callers must keep it for
            // QueryOrder.
            if (string.IsNullOrEmpty(payTime))
            {
                DateTime dt = DateTime.Now;
                payTime = dt.ToString("yyyyMMddHHmmss");
            }

            // Refuses before building any request while the background check has not marked the
            // merchant enabled. Desc then carries AllowPayStateMsg, which is null if the check has
            // not yet set it.
            if (!AllowPayState)
            {
                return new W82PartialOrderResult()
                {
                    State = -1,
                    Desc = AllowPayStateMsg,
                };
            }

            var result = new W82PartialOrderResult();
            try
            {
                // Fields shared by all requests come from configuration. The fixed codes below are
                // sent as literals, and the amount is converted to whole cents.
                var dic = new Dictionary<string, string>();
                dic.Add("version", Config._YunPaySettingInfo.Version);
                dic.Add("encoding", Config._YunPaySettingInfo.Encoding);
                dic.Add("signMethod", Config._YunPaySettingInfo.SignMethod);
                dic.Add("backUrl", "");
                dic.Add("txnType", "10");
                dic.Add("txnSubType", "07");
                dic.Add("bizType", "000301");
                dic.Add("accessType", "0");
                dic.Add("channelType", "08");
                dic.Add("currencyCode", "156");
                dic.Add("merId", Config._YunPaySettingInfo.MerId);
                dic.Add("orderId", sheetNo);
                dic.Add("txnTime", payTime);
                // Convert.ToInt32 rounds a decimal to the nearest integer, with ties going to the
                // even number. For example, 12.34 becomes "1234", and 12.345 becomes 1234.5 and
                // then "1234". A cent value above Int32.MaxValue throws OverflowException, which
                // the catch reports as State -1.
                dic.Add("txnAmt", Convert.ToInt32(amount * 100).ToString());

                // Signing happens only after every field is in the dictionary, and Post then sends
                // that signed dictionary.
                AcpService.Sign(dic, System.Text.Encoding.UTF8);
                string url = Config._YunPaySettingInfo.BackTransUrl;
                Dictionary<string, string> resData = AcpService.Post(dic, url, System.Text.Encoding.UTF8);

                // An empty reply dictionary is treated as a communication failure (State 0), and
                // validation is skipped.
                if (resData.Count == 0)
                {
                    result = new W82PartialOrderResult();
                    result.State = 0;
                    result.Desc = "通讯异常";
                    return result;
                }
                // The reply's signature is checked before any field is read. A reply that fails
                // the check is reported as State 0 without looking at respCode.
                var asynResult = AcpService.Validate(resData, System.Text.Encoding.UTF8);
                if (asynResult.State)
                {
                    // Reading respCode or respMsg through the indexer throws KeyNotFoundException
                    // if the gateway left the field out, and the catch then reports State -1.
                    string _Resp = resData["respCode"];
                    if (_Resp == "00")
                    {
                        result = new W82PartialOrderResult();
                        result.State = 1;
                        result.Desc = "下单成功";
                        // queryId is optional in the reply. When it is absent, TradeNO is left
                        // empty instead of throwing.
                        result.TradeNO = resData.ContainsKey("queryId") ? resData["queryId"] : "";
                        result.Code = payTime;//组合返回唯一支付时间作为查询条件
                    }
                    else
                    {
                        result = new W82PartialOrderResult();
                        result.State = 0;
                        result.Desc = string.Concat("支付失败:", resData["respMsg"]);
                    }
                }
                else
                {
                    result = new W82PartialOrderResult();
                    result.State = 0;
                    result.Desc = "返回数据验签失败";
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("银联服务预下单调用异常", string.Concat("调用异常信息:", ex.ToString()));
                result = new W82PartialOrderResult();
                result.State = -1;
                result.Desc = ex.ToString();
                // Code still carries payTime after an exception, so the caller can query an order
                // whose outcome is unknown.
                result.Code = payTime;

            }
            return result;
        }
        #endregion

        #region 提交订单且支付（声波支付）
        /// <summary>
        /// 异步支付，等待支付结果
        /// </summary>
        public static W82OrderResult SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string payTime)
        {
            // A TALDAREN_PAY_Time or TALDAREN_PAY_TIME entry in GlobalHandler.Func_date acts as a
            // cut-off. Once the current time is later than the parsed value, payment is refused
            // with State -1.
            if (Tiger.NewHandler.GlobalHandler.Func_date.ContainsKey("TALDAREN_PAY_Time") || Tiger.NewHandler.GlobalHandler.Func_date.ContainsKey("TALDAREN_PAY_TIME"))
            {
                // If both spellings exist, First takes whichever one the dictionary enumerates
                // first. This check runs outside the try block, so a value that DateTime.Parse
                // cannot read throws to the caller and is not logged.
                var t = Tiger.NewHandler.GlobalHandler.Func_date.Where(x => x.Key == "TALDAREN_PAY_Time" || x.Key == "TALDAREN_PAY_TIME").First();
                string _Time = t.Value;
                if (DateTime.Now > DateTime.Parse(_Time))
                {
                    return new W82OrderResult()
                    {
                        State = -1,
                        Desc = "收银台配置频率过高,请稍等再试",
                    };
                }
            }
            var result = new W82OrderResult();
            if (string.IsNullOrEmpty(payTime))
            {
                DateTime dt = DateTime.Now;
                payTime = dt.ToString("yyyyMMddHHmmss");
            }
            try
            {
                // Unlike SubmitPartialOrder, a merchant not yet marked enabled only delays this
                // call by three seconds. The request is still sent afterwards.
                if (!AllowPayState)
                {
                    System.Threading.Thread.Sleep(3000);
                }

                    // The request has the same shape as in SubmitPartialOrder, but with a
                    // different sub-type and channel, a configured accessType, userBarcode sent as
                    // certId, and a terminal id.
                    var dic = new Dictionary<string, string>();
                    dic.Add("version", Config._YunPaySettingInfo.Version);
                    dic.Add("encoding", Config._YunPaySettingInfo.Encoding);
                    dic.Add("signMethod", Config._YunPaySettingInfo.SignMethod);
                    dic.Add("backUrl", "");//通知URL
                    dic.Add("txnType", "10");
                    dic.Add("txnSubType", "02");
                    dic.Add("bizType", "000301");
                    dic.Add("accessType", Config._YunPaySettingInfo.AccessType);
                    dic.Add("channelType", "07");
                    dic.Add("merId", Config._YunPaySettingInfo.MerId);
                    dic.Add("acqInsCode", "10");
                    dic.Add("currencyCode", "156");
                    dic.Add("orderId", sheetNo);
                    dic.Add("txnTime", payTime);
                    dic.Add("txnAmt", Convert.ToInt32(amount * 100).ToString());
                    dic.Add("certId", userBarcode);
                    // A terminalID containing '^' is split into a terminal part and a sound code.
                    // For example, "5^ABC" with branchNo "12" gives termId "00000125" and
                    // reqReserved {"soundCode":"ABC"}. Only the first two pieces are used, and
                    // "5^" gives an empty sound code.
                    bool voicceBarcode = terminalID.Contains("^");
                    if (voicceBarcode)
                    {
                        var keys = terminalID.Split('^');
                        dic.Add("termId", (branchNo + keys[0]).PadLeft(8, '0'));
                        dic.Add("reqReserved", string.Concat("{\"soundCode\":\"", keys[1], "\"}")/*声波送码*/);
                    }
                    else
                    {
                        // branchNo and terminalID are joined and left-padded with zeros to eight
                        // characters, so "12" plus "3" becomes "00000123". Results longer than
                        // eight characters are sent unshortened.
                        dic.Add("termId", (branchNo + terminalID).PadLeft(8, '0'));
                    }

                    AcpService.Sign(dic, System.Text.Encoding.UTF8);
                    string url = Config._YunPaySettingInfo.BackTransUrl;
                    Dictionary<string, string> resData = AcpService.Post(dic, url, System.Text.Encoding.UTF8);

                    if (resData.Count == 0)
                    {
                        result = new W82OrderResult();
                        result.State = 0;
                        result.Desc = "通讯异常";
                        return result;
                    }
                    var syncReturn = AcpService.Validate(resData, System.Text.Encoding.UTF8);
                    var sync = syncReturn.State;
                    if (sync)
                    {
                        string _Resp = resData["respCode"];
                        // Success here is State 2, not the 1 that SubmitPartialOrder uses, so
                        // callers must test the values of the method they called.
                        if (_Resp == "00")
                        {
                            result = new W82OrderResult();
                            result.State = 2;
                            result.Desc = "下单成功";
                            result.TradeNO = resData.ContainsKey("queryId") ? resData["queryId"] : "";
                            result.Code = payTime;//组合返回唯一支付时间作为查询条件
                        }//以下为支付未成功的情况
                        else if ((_Resp == "03") || (_Resp == "04") || (_Resp == "05"))
                        {
                            result = new W82OrderResult();
                            result.State = 4;
                            result.Desc = "支付处理中，请稍后查询";
                            result.Code = payTime;
                        }
                        else
                        {
                            result = new W82OrderResult();
                            result.State = 0;
                            result.Desc = string.Concat("支付失败:", resData["respMsg"]);
                        }
                    }
                    else
                    {
                        result = new W82OrderResult();
                        result.State = 0;
                        result.Desc = "返回数据验签失败";
                    }
                
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("银联服务预下单调用异常", string.Concat("调用异常信息:", ex.ToString()));
                result = new W82OrderResult();
                result.State = -1;
                result.Desc = ex.ToString();
                result.Code = payTime;
            }
            return result;
        }
        #endregion

        #region 查询订单

        /// <summary>
        /// Looks up an order by the sheetNo and payTime used when it was placed. Both must equal
        /// the orderId and txnTime that the ordering call sent. The result is State 1 for paid, 2
        /// for in progress, 0 for unpaid or failed, and -1 for an exception.
        /// </summary>
        public static W82QueryResult QueryOrder(string sheetNo, string payTime)
        {
            try
            {
                var dic = new Dictionary<string, string>();
                dic.Add("version", Config._YunPaySettingInfo.Version);
                dic.Add("encoding", Config._YunPaySettingInfo.Encoding);
                dic.Add("signMethod", Config._YunPaySettingInfo.SignMethod);
                dic.Add("txnType", "00");
                dic.Add("txnSubType", "00");
                dic.Add("bizType", "000301");
                dic.Add("accessType", Config._YunPaySettingInfo.AccessType);
                dic.Add("channelType", "07");
                dic.Add("merId", Config._YunPaySettingInfo.MerId);
                dic.Add("txnTime", payTime);
                dic.Add("orderId", sheetNo);
                AcpService.Sign(dic, System.Text.Encoding.UTF8);
                // Queries are posted to SingleQueryUrl, not to BackTransUrl as the other
                // operations are.
                string url = Config._YunPaySettingInfo.SingleQueryUrl;
                Dictionary<string, string> resData = AcpService.Post(dic, url, System.Text.Encoding.UTF8);
                W82QueryResult result;
                if (resData.Count == 0)
                {
                    result = new W82QueryResult();
                    result.State = 0;
                    result.Desc = "查询订单无返回结果";
                    return result;
                }
                var asynDecision = AcpService.Validate(resData, System.Text.Encoding.UTF8);
                var asyn = asynDecision.State;
                // A failed signature check is reported with the validator's own Msg instead of a
                // fixed text.
                if (!asyn)
                {
                    result = new W82QueryResult();
                    result.State = 0;
                    result.Desc = asynDecision.Msg;
                    return result;
                }
                string respCode = resData["respCode"];
                // respCode describes the query itself. Only when it is 00 is origRespCode
                // examined, and that code decides paid, in progress or unpaid.
                if (respCode == "00")
                {
                    string status = resData["origRespCode"];
                    if (status == "00")
                    {
                        result = new W82QueryResult();
                        result.State = 1;
                        result.Desc = "支付成功";
                        return result;

                    }

                    // These original codes count as in progress (State 2), and any other code that
                    // is not 00 counts as unpaid (State 0). Both cases reach the shared return
                    // below.
                    if ((status == "03") || (status == "04") || (status == "05") || (status == "10") || (status == "A6") || (status == "59") || (status == "34"))
                    {
                        result = new W82QueryResult();
                        result.State = 2;
                        result.Desc = "交易在途处理中";
                    }
                    else
                    {
                        result = new W82QueryResult();
                        result.State = 0;
                        result.Desc = string.Concat("订单未支付", resData["origRespMsg"]);
                    }
                    return result;
                }

                // A query that is itself still being processed is also State 2, so callers should
                // poll again instead of treating the order as unpaid.
                if ((respCode == "03") || (respCode == "04") || (respCode == "05"))
                {
                    result = new W82QueryResult();
                    result.State = 2;
                    result.Desc = "交易处理中,请稍后查询";
                }
                else
                {
                    result = new W82QueryResult();
                    result.State = 0;
                    result.Desc = string.Concat("订单查询失败:", resData["respMsg"]);
                }
                return result;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("银联服务调用异常", string.Concat("调用异常信息:", ex.ToString()));
                var result = new W82QueryResult();
                result.State = -1;
                result.Desc = ex.ToString();
                return result;

            }
        }
        #endregion
        #region 撤销、退款
        /// <summary>
        /// Sends a request that refers back to an earlier order and maps the reply to State 1 for
        /// success, -1 for still processing, and 0 for failure. An exception also yields -1, so
        /// only Desc separates it from processing.
        /// </summary>
        public static W82CancelResult CancelOrder(string tradeNo, string sheetNo, string payTime, decimal amount)
        {
            try
            {
                var dic = new Dictionary<string, string>();
                dic.Add("version", Config._YunPaySettingInfo.Version);
                dic.Add("encoding", Config._YunPaySettingInfo.Encoding);
                dic.Add("signMethod", Config._YunPaySettingInfo.SignMethod);
                dic.Add("backUrl", "");
                dic.Add("txnType", "22");
                dic.Add("txnSubType", "00");
                dic.Add("bizType", "000301");
                dic.Add("accessType", "0");
                dic.Add("channelType", "07");
                // The cancel request gets its own orderId and txnTime from the current local time,
                // each formatted separately. The original order is identified by the orig fields
                // below.
                dic.Add("orderId", DateTime.Now.ToString("yyyyMMddHHmmss"));
                dic.Add("merId", Config._YunPaySettingInfo.MerId);
                dic.Add("txnTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                dic.Add("txnAmt", Convert.ToInt32(amount * 100).ToString());
                // Each reference to the original order is sent only when its argument is not the
                // empty string. Callers can therefore pass whichever of the returned TradeNO, the
                // order number and the payTime they hold.
                if (tradeNo != "")
                {
                    dic.Add("origQryId", tradeNo);
                }
                if (sheetNo != "")
                {
                    dic.Add("origOrderId", sheetNo);
                }
                if (payTime != "")
                {
                    dic.Add("origTxnTime", payTime);
                }

                AcpService.Sign(dic, System.Text.Encoding.UTF8);
                string url = Config._YunPaySettingInfo.BackTransUrl;
                var resData = AcpService.Post(dic, url, System.Text.Encoding.UTF8);
                if (resData.Count == 0)
                {
                    var emptyResult = new W82CancelResult();
                    emptyResult.State = 0;
                    emptyResult.Desc = "通讯异常";
                    return emptyResult;
                }
                var asynResult = AcpService.Validate(resData, System.Text.Encoding.UTF8);
                var asyn = asynResult;
                if (asyn.State)
                {
                    string r = resData["respCode"];
                    W82CancelResult result;
                    if (r == "00")
                    {
                        result = new W82CancelResult();
                        result.State = 1;
                        result.Desc = "交易成功";
                    }
                    else if ((r == "03") || (r == "05") || (r == "04"))
                    {
                        result = new W82CancelResult();
                        result.State = -1;
                        result.Desc = "交易处理中,请稍后查询";
                    }
                    else
                    {
                        result = new W82CancelResult();
                        result.State = 0;
                        result.Desc = string.Concat("撤销失败:", resData["respMsg"]);
                    }
                    return result;
                }
                else
                {
                    var result = new W82CancelResult();
                    result.State = 0;
                    result.Desc = "返回数据验签失败";
                    return result;
                }
            }
            catch (Exception ex)
            {

                GlobalHelper._Global.WriterErrorLogToDataBase("银联服务调用异常", string.Concat("调用异常信息:", ex.ToString()));
                var result = new W82CancelResult();
                result.State = -1;
                result.Desc = ex.ToString();
                return result;

            }
        }

        /// <summary>
        /// Follows the same flow as CancelOrder with a different transaction type. A
        /// still-processing reply maps to State 2 here instead of -1, matching QueryOrder.
        /// </summary>
        public static W82RefundResult RefundOrder(string tradeNo, string sheetNo, string payTime, decimal amount)
        {
            try
            {
                var dic = new Dictionary<string, string>();
                dic.Add("version", Config._YunPaySettingInfo.Version);
                dic.Add("encoding", Config._YunPaySettingInfo.Encoding);
                dic.Add("signMethod", Config._YunPaySettingInfo.SignMethod);
                dic.Add("backUrl", "");
                dic.Add("txnType", "04");
                dic.Add("txnSubType", "00");
                dic.Add("bizType", "000301");
                dic.Add("accessType", "0");
                dic.Add("channelType", "07");
                dic.Add("merId", Config._YunPaySettingInfo.MerId);
                // Here the refund's own orderId is sheetNo, the same value sent as origOrderId
                // below. Only txnTime is taken from the clock.
                dic.Add("orderId", sheetNo);
                dic.Add("txnTime", DateTime.Now.ToString("yyyyMMddHHmmss"));
                if (tradeNo != "")
                {
                    dic.Add("origQryId", tradeNo);
                }
                if (sheetNo != "")
                {
                    dic.Add("origOrderId", sheetNo);
                }
                if (payTime != "")
                {
                    dic.Add("origTxnTime", payTime);
                }
                // The amount is converted as in SubmitPartialOrder: cents, rounded with ties to
                // even, and overflowing above Int32.MaxValue cents into the catch.
                dic.Add("txnAmt", Convert.ToInt32(amount * 100).ToString());

                AcpService.Sign(dic, System.Text.Encoding.UTF8);
                string url = Config._YunPaySettingInfo.BackTransUrl;
                var resData = AcpService.Post(dic, url, System.Text.Encoding.UTF8);

                if (resData.Count == 0)
                {
                    var emptyResult = new W82RefundResult();
                    emptyResult.State = 0;
                    emptyResult.Desc = "通讯异常";
                    return emptyResult;
                }
                var asynDecision = AcpService.Validate(resData, System.Text.Encoding.UTF8);
                var asyn = asynDecision.State;
                if (asyn)
                {
                    string r = resData["respCode"];
                    W82RefundResult result;

                    if (r == "00")
                    {
                        result = new W82RefundResult();
                        result.State = 1;
                        result.Desc = "交易成功";
                    }
                    else if ((r == "03") || (r == "05") || (r == "04"))
                    {
                        result = new W82RefundResult();
                        result.State = 2;
                        result.Desc = "交易处理中,请稍后查询";
                    }
                    else
                    {
                        result = new W82RefundResult();
                        result.State = 0;
                        result.Desc = string.Concat("退款失败:", resData["respMsg"]);
                    }
                    return result;
                }
                else
                {
                    var result = new W82RefundResult();
                    result.State = 0;
                    result.Desc = "返回数据验签失败";
                    return result;
                }
            }
            catch (Exception ex)
            {

                GlobalHelper._Global.WriterErrorLogToDataBase("银联服务调用异常", string.Concat("调用异常信息:", ex.ToString()));
                var result = new W82RefundResult();
                result.State = -1;
                result.Desc = ex.ToString();
                return result;

            }
        }
        #endregion
        #region 撤消，退款，冲正
        public static W82RefundResult ReverseOrder(string sheetNo, decimal orderAmount)
        {
            try
            {
                var result = new W82RefundResult();
                result.State = -1;
                result.Desc = "";
                return result;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("银联服务调用异常", string.Concat("调用异常信息:", ex.ToString()));
                var result = new W82RefundResult();
                result.State = -1;
                result.Desc = ex.ToString();
                return result;
            }
        }
        #endregion
    }
}
