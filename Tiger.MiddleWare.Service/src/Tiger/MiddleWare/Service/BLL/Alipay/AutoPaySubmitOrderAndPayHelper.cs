/*
 * Wraps the Alipay open-platform SDK for face-to-face payment: pay by scanned code, cancel, query,
 * refund, refund query and smile-pay initialization. Every call uses one shared DefaultAopClient,
 * built once by the static constructor. Each public method follows the same path. It builds a
 * biz_content JSON string by hand, with JsonString quoting every caller value. It passes that
 * string to a private wrapper that calls Execute, adding AutoPayConfig._Token when set. It then
 * maps the Alipay response code onto a numeric State. On any exception the public method logs to
 * the database and returns a fresh result with State -1.
 */
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using Newtonsoft.Json;
using System;
using System.Text;
using Tiger.Alipay.Trade;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.NewHandler;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    /// <summary>
    /// 支付宝付款业务类
    /// </summary>
    internal class AutoPaySubmitOrderAndPayHelper
    {
        #region 客户端

        //客户端
        private static object client;

        //客户端是否可用
        private static bool isRun;
        /// <summary>
        /// Holds the text shown as the payment failure description when the client could not be
        /// built; it starts as an empty string so that a successful construction leaves it
        /// non-null.
        /// </summary>
        private static object isRunErrMessage;

        #endregion

        #region 构造

        /// <summary>
        /// Runs once, before the first use of any member, so a construction failure is recorded
        /// only once. It is not retried for the life of the process.
        /// </summary>
        static AutoPaySubmitOrderAndPayHelper()
        {
            isRunErrMessage = "";
            try
            {
                // The Alipay private and public keys come from GlobalHandler.GetPayConfig(); the
                // URL, app id, version, sign type and charset come from AutoPayConfig, and the
                // format is fixed to "json". The request timeout is then set to 30000 ms.
                client = new DefaultAopClient(AutoPayConfig._ServerUrl, AutoPayConfig._AppId, GlobalHandler.GetPayConfig().alipay_face_private_key, "json", AutoPayConfig._Version, AutoPayConfig._Sign_type, GlobalHandler.GetPayConfig().alipay_face_public_key, AutoPayConfig._Charset);
                ((DefaultAopClient)client).SetTimeout(30000);
                // Only ObmeNiaSubmitOrderAndPay checks this flag. The other methods reach Execute
                // on a null client when construction failed, so they fail with an exception that
                // their own catch turns into State -1.
                isRun = true;
            }
            catch (Exception ex)
            {
                // Stores whatever the logger returns so that ObmeNiaSubmitOrderAndPay can show
                // it as the failure description.
                isRunErrMessage = GlobalHelper._Global.WriterErrorLogToDataBase("初始化AlipayClient出错", "" + ex.ToString());
                isRun = false;
            }
        }

        #endregion

        #region 取消

        /// <summary>
        /// 取消订单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public static W82CancelResult CancelOrder(object sheetNo)
        {
            // Result states: 1 for code 10000, 2 for 10003, 0 for an error code listed in
            // CheckisError, 4 for any other code, and -1 for no response or an exception.
            W82CancelResult result = new W82CancelResult();
            try
            {
                StringBuilder biz_content = new StringBuilder();
                // The body identifies the trade by the merchant order number only. For example,
                // sheetNo "S001" gives {"out_trade_no":"S001"}, and a null sheetNo gives an empty
                // out_trade_no.
                biz_content.Append(@"{""out_trade_no"":" + JsonString(sheetNo) + "}");
                AlipayTradeCancelResponse response = Cancel(biz_content.ToString());
                // A null response gets its own result with Code "-1" rather than falling into the
                // code checks, which would dereference it.
                if (response == null)
                {
                    W82CancelResult emptyResult = new W82CancelResult();
                    emptyResult.Code = "-1";
                    emptyResult.State = -1;
                    emptyResult.Desc = "支付宝无响应";
                    return emptyResult;
                }
                // On a listed error code, Code carries the finer SubCode rather than the top-level
                // code, and TradeNO is still copied from the response.
                if (CheckisError(response.Code))
                {
                    result.State = 0;
                    result.Code = response.SubCode;
                    result.Desc = response.SubMsg;
                    result.TradeNO = response.TradeNo;
                    // Every case, default included, replaces Desc with fixed text. The caller
                    // therefore sees the SubCode in Code and a local description rather than
                    // Alipay's SubMsg.
                    switch (response.SubCode)
                    {
                        case "ACQ.TRADE_HAS_CLOSE":
                        case "TRADE_HAS_CLOSE":
                            result.Desc = "交易关闭";
                            break;
                        case "ACQ.TRADE_HAS_SUCCESS":
                        case "TRADE_HAS_SUCCESS":
                            result.Desc = "该交易已全额退款无法取消";
                            break;
                        case "ACQ.REASON_TRADE_BEEN_FREEZEN":
                        case "ACQ.REASON_REFUND_AMT_NOT_EQUAL_TOTAL":
                            result.Desc = "客户端主动取消.超时或人工干预， 最佳实践是主动调用撤销订单， 交易关闭成功后，再让用户继续付款！";
                            break;
                        case "ACQ.ACCESS_FORBIDDEN":
                        case "ACQ.SYSTEM_ERROR":
                            result.Desc = "权限异常,请求支付宝接口無权限访问";
                            break;
                        default:
                            result.Desc = "错误";
                            break;
                    }
                }
                else
                {
                    string o = response.Code;
                    // Outside the error list, only 10000 and 10003 get their own states. Any other
                    // code, null included, lands in state 4 with Alipay's Msg.
                    if (o == "10000")
                    {
                        result.State = 1;
                        result.Code = response.Code;
                        result.Desc = response.Msg;
                        result.TradeNO = response.TradeNo;
                    }
                    else if (o == "10003")
                    {
                        result.State = 2;
                        result.Code = response.Code;
                        result.Desc = response.Msg;
                        result.TradeNO = response.TradeNo;
                    }
                    else
                    {
                        result.State = 4;
                        result.Code = response.Code;
                        result.Desc = response.Msg;
                        result.TradeNO = response.TradeNo;
                    }
                }
            }
            catch (Exception ex)
            {
                W82CancelResult cancelResult = new W82CancelResult();
                cancelResult.State = -1;
                cancelResult.Desc = "取消订单异常";
                result = cancelResult;
                // A refused connection with a token set is logged twice: first with the extra note
                // that the server may be offline, then by the unconditional log call below.
                if (ex.ToString().Contains("Connection refused") && !string.IsNullOrEmpty(AutoPayConfig._Token))
                    GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeCancelResponse取消\n" + ex.ToString() + "\n连接被拒绝服务器可能未上线");
                GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeCancelResponse取消\n" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// 预下单
        /// </summary>
        private static AlipayTradePrecreateResponse Prepay(object biz_content)
        {
            // Calls the precreate API with a caller-built JSON string. There is no try/catch here,
            // so SDK exceptions reach the caller.
            AlipayTradePrecreateRequest request = new AlipayTradePrecreateRequest();
            AlipayTradePrecreateResponse response;
            request.BizContent = (string)biz_content;
            // The token is sent as the third Execute argument only when AutoPayConfig._Token is
            // non-empty; otherwise the two-argument overload is used.
            if (!string.IsNullOrEmpty(AutoPayConfig._Token))
            {
                string token = AutoPayConfig._Token;
                response = ((IAopClient)client).Execute<AlipayTradePrecreateResponse>(request, null, token);
            }
            else
                response = ((IAopClient)client).Execute<AlipayTradePrecreateResponse>(request);
            return response;
        }

        /// <summary>
        /// 刷卡支付
        /// </summary>
        private static AlipayTradePayResponse Pay(object biz_content)
        {
            // Sends the barcode payment request; the catch rethrows, so the caller's catch handles
            // failures.
            try
            {
                AlipayTradePayRequest alipayrequest = new AlipayTradePayRequest();
                alipayrequest.BizContent = (string)biz_content;
                AlipayTradePayResponse response;
                if (!string.IsNullOrEmpty(AutoPayConfig._Token))
                {
                    string token = AutoPayConfig._Token;
                    response = ((IAopClient)client).Execute<AlipayTradePayResponse>(alipayrequest, null, token);
                }
                else
                    response = ((IAopClient)client).Execute<AlipayTradePayResponse>(alipayrequest);
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 撤销
        /// </summary>
        private static AlipayTradeCancelResponse Cancel(object biz_content)
        {
            // Sends the cancel request built by the caller; its exceptions propagate to
            // CancelOrder, LoopQuery or ObmeNiaSubmitOrderAndPay.
            try
            {
                AlipayTradeCancelRequest request = new AlipayTradeCancelRequest();
                request.BizContent = (string)biz_content;
                AlipayTradeCancelResponse response;
                if (!string.IsNullOrEmpty(AutoPayConfig._Token))
                {
                    string token = AutoPayConfig._Token;
                    response = ((IAopClient)client).Execute<AlipayTradeCancelResponse>(request, null, token);
                }
                else
                    response = ((IAopClient)client).Execute<AlipayTradeCancelResponse>(request);
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 重试撤销
        /// </summary>
        /// <param name="o"></param>
        public static void cancelOrderRetry(object o)
        {
            // Makes up to 10 cancel attempts, sleeping 5 seconds before each, so the calling
            // thread can block for about 50 seconds. The argument's ToString() is used as the
            // body, so the caller must pass the complete JSON.
            int num = 10;
            for (int i = 0; i < num; ++i)
            {
                System.Threading.Thread.Sleep(5000);
                AlipayTradeCancelRequest alipayTradeCancelRequest = new AlipayTradeCancelRequest();
                alipayTradeCancelRequest.BizContent = o.ToString();
                AlipayTradeCancelResponse cancelResponse;
                if (!string.IsNullOrEmpty(AutoPayConfig._Token))
                {
                    string token = AutoPayConfig._Token;
                    cancelResponse = ((IAopClient)client).Execute<AlipayTradeCancelResponse>(alipayTradeCancelRequest, null, token);
                }
                else
                    cancelResponse = ((IAopClient)client).Execute<AlipayTradeCancelResponse>(alipayTradeCancelRequest);
                // A null response is treated as retryable and moves straight on to the next
                // attempt.
                if (cancelResponse == null)
                    continue;
                // The loop stops early only on success (10000) or on 40004 with RetryFlag "N". Any
                // other outcome retries until the 10 attempts are used. Exceptions are not caught
                // here.
                if (cancelResponse.Code == "40004" && cancelResponse.RetryFlag == "N")
                    break;
                if (cancelResponse.Code == "10000")
                    break;
            }
        }

        #endregion

        #region 查询

        /// <summary>
        /// 循环查询接口
        /// </summary>
        /// <param name="biz_content"></param>
        private static AlipayTradeQueryResponse LoopQuery(object biz_content)
        {
            // Stays null until the first query returns. Since each Sleep comes before its request,
            // the first query is sent after 5 seconds and the loop spans at most about 30 seconds.
            AlipayTradeQueryResponse queryResponse = null;
            try
            {
                AlipayTradeQueryRequest queryRequest = new AlipayTradeQueryRequest();
                queryRequest.BizContent = (string)biz_content;
                // Polls up to 6 times, 5 seconds apart. Polling continues while the code is not
                // 10000 or the trade is still in a non-final status. The token is sent when one
                // is set, as for the cancel.
                bool finished = false;
                for (int index = 1; index <= 6; ++index)
                {
                    System.Threading.Thread.Sleep(5000);
                    // Unlike the other wrappers, this passes AutoPayConfig._Token on every call,
                    // even when it is empty.
                    queryResponse = ((IAopClient)client).Execute<AlipayTradeQueryResponse>(queryRequest, null, AutoPayConfig._Token);
                    if (string.Compare(queryResponse.Code, "10000", false) != 0)
                        continue;
                    if (queryResponse.TradeStatus == "TRADE_FINISHED" || queryResponse.TradeStatus == "TRADE_SUCCESS" || queryResponse.TradeStatus == "TRADE_CLOSED")
                    {
                        finished = true;
                        break;
                    }
                }
                StringBuilder biz_content1 = new StringBuilder();
                // After polling ends, the trade is cancelled by the OutTradeNo from the last
                // response, unless a final status was seen.
                biz_content1.Append(@"{""out_trade_no"":" + JsonString(queryResponse.OutTradeNo) + "}");
                biz_content = biz_content1.ToString();
                if (!finished)
                    Cancel(biz_content);
                return queryResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 回调

        /// <summary>
        /// Returns true only for the eight listed codes, 20000, 20001 and 40001 to 40006. Success
        /// codes 10000 and 10003, unknown codes and a null code all return false.
        /// </summary>
        private static bool CheckisError(object code)
        {
            // The cast fails for a non-string object; a null string selects the default branch.
            switch ((string)code)
            {
                case "20000":
                case "20001":
                case "40001":
                case "40002":
                case "40003":
                case "40004":
                case "40005":
                case "40006":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Turns a value into a quoted, escaped JSON string literal, so caller text cannot break
        /// the hand-built JSON. For example, ab"c becomes "ab\"c" with its quotes, and null becomes
        /// "". A non-string argument throws InvalidCastException.
        /// </summary>
        private static string JsonString(object value)
        {
            return JsonConvert.ToString((string)value ?? "");
        }

        /// <summary>
        /// 单笔查询
        /// </summary>
        /// <param name="biz_content"></param>
        /// <returns></returns>
        private static AlipayTradeQueryResponse Query(object biz_content)
        {
            // A single, non-polling trade query that uses the same token rule as the other
            // wrappers and rethrows any exception.
            try
            {
                AlipayTradeQueryRequest queryRequest = new AlipayTradeQueryRequest();
                queryRequest.BizContent = (string)biz_content;
                AlipayTradeQueryResponse queryResponse;
                if (!string.IsNullOrEmpty(AutoPayConfig._Token))
                {
                    string token = AutoPayConfig._Token;
                    queryResponse = ((IAopClient)client).Execute<AlipayTradeQueryResponse>(queryRequest, null, token);
                }
                else
                    queryResponse = ((IAopClient)client).Execute<AlipayTradeQueryResponse>(queryRequest);
                return queryResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 付款查询
        /// </summary>
        /// <param name="tradeNo">商户支付单号</param>
        public static W82QueryResult QueryOrder(object tradeNo)
        {
            W82QueryResult result = new W82QueryResult();
            try
            {
                // The order number is trimmed before it is sent; a null tradeNo throws here and is
                // reported as State -1 by the catch below.
                string str = ((string)tradeNo).Trim();
                StringBuilder biz_content = new StringBuilder();
                biz_content.Append(@"{""out_trade_no"":" + JsonString(str) + "}");
                AlipayTradeQueryResponse response = Query(biz_content.ToString());
                if (response == null)
                {
                    W82QueryResult emptyResult = new W82QueryResult();
                    emptyResult.Code = "-1";
                    emptyResult.State = -1;
                    emptyResult.Desc = "支付宝无响应";
                    return emptyResult;
                }
                // An error code yields State 0 with SubCode and SubMsg, and no trade status is
                // inspected.
                if (CheckisError(response.Code))
                {
                    result.State = 0;
                    result.TradeNO = response.TradeNo;
                    result.Code = response.SubCode;
                    result.Desc = response.SubMsg;
                    result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    // BuyerLogonID is capped at 40 characters. A 45-character value keeps its
                    // first 40, and shorter values are left unchanged.
                    if (result.BuyerLogonID.Length > 40)
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                }
                else
                {
                    string str2 = response.Code;
                    if (str2 == "10000")
                    {
                        result.State = 1;
                        result.TradeNO = response.TradeNo;
                        result.Code = response.Code;
                        result.Desc = response.Msg;
                        result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                        if (result.BuyerLogonID.Length > 40)
                            result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                        // With code 10000, the trade status refines State: WAIT_BUYER_PAY gives 2,
                        // TRADE_CLOSED 5, TRADE_SUCCESS 1, TRADE_FINISHED 6, and any other status
                        // 4. Desc is overwritten with local text, or with the status followed by
                        // Msg.
                        string tradeStatus = response.TradeStatus;
                        if (tradeStatus == "WAIT_BUYER_PAY")
                        {
                            result.State = 2;
                            result.Desc = "等待买家付款";
                        }
                        else if (tradeStatus == "TRADE_CLOSED")
                        {
                            result.State = 5;
                            result.Desc = "交易关闭";
                        }
                        else if (tradeStatus == "TRADE_SUCCESS")
                        {
                            result.State = 1;
                            result.Desc = "已交易";
                            // Only on TRADE_SUCCESS are the funding channels serialized into
                            // ExtendParams, and only when the list is non-empty.
                            if (response.FundBillList != null && response.FundBillList.Count > 0)
                                result.ExtendParams = JsonTools.JavaObjectToJson(response.FundBillList);
                        }
                        else if (tradeStatus == "TRADE_FINISHED")
                        {
                            result.State = 6;
                            result.Desc = "交易结束，不可退款";
                        }
                        else
                        {
                            result.State = 4;
                            result.Desc = "" + response.TradeStatus + response.Msg;
                        }
                    }
                    else if (str2 == "10003")
                    {
                        // Code 10003 maps to State 2, the same waiting state as WAIT_BUYER_PAY,
                        // but no trade status is read.
                        result.State = 2;
                        result.TradeNO = response.TradeNo;
                        result.Desc = response.Msg;
                        result.Code = response.Code;
                        result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                        if (result.BuyerLogonID.Length > 40)
                            result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    }
                    else
                    {
                        result.State = 4;
                        result.Code = response.Code;
                        result.Desc = "" + response.TradeStatus + response.Msg;
                        result.TradeNO = response.TradeNo;
                        result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                        if (result.BuyerLogonID.Length > 40)
                            result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    }
                }
            }
            catch (Exception ex)
            {
                W82QueryResult _W82QueryResult = new W82QueryResult();
                _W82QueryResult.State = -1;
                _W82QueryResult.Desc = "查询支付宝异常";
                result = _W82QueryResult;
                if (ex.ToString().Contains("Connection refused") && !string.IsNullOrEmpty(AutoPayConfig._Token))
                    GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeQueryResponse查询\n" + ex.ToString() + "\n连接被拒绝服务器可能未上线");
                GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeQueryResponse查询\n" + ex.ToString().Trim());
            }
            return result;
        }

        #endregion

        #region 退款

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="tradeNo">支付宝交易号</param>
        /// <param name="sheetNo">退款单号</param>
        /// <param name="amount">金额</param>
        /// <returns></returns>
        public static W82RefundResult ReFundOrder(object tradeNo, object sheetNo, decimal amount)
        {
            W82RefundResult result = new W82RefundResult();
            try
            {
                // Both identifiers are trimmed, so a null for either throws and ends in State -1.
                // The amount uses decimal.ToString(), which keeps the scale: 5.00m gives "5.00".
                string str = ((string)tradeNo).Trim();
                string str2 = ((string)sheetNo).Trim();
                string s = amount.ToString();
                StringBuilder biz_content = new StringBuilder();
                // For tradeNo " T1 ", sheetNo "R9" and amount 5.00m, the body is
                // {"out_request_no":"R9","trade_no":"T1","refund_amount":"5.00"}. The trade is
                // identified by the Alipay trade number, not by the merchant order number.
                biz_content.Append(@"{""out_request_no"":" + JsonString(str2) + ",");
                biz_content.Append(@"""trade_no"":" + JsonString(str) + ",");
                biz_content.Append(@"""refund_amount"":""" + s + @"""}");
                AlipayTradeRefundResponse response = Refund(biz_content.ToString());
                if (response == null)
                {
                    W82RefundResult emptyResult = new W82RefundResult();
                    emptyResult.Code = "-1";
                    emptyResult.State = -1;
                    emptyResult.Desc = "支付宝无响应";
                    return emptyResult;
                }
                if (CheckisError(response.Code))
                {
                    result.State = 0;
                    result.TradeNO = response.TradeNo;
                    result.Code = response.SubCode;
                    result.Desc = response.SubMsg;
                    result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    if (result.BuyerLogonID.Length > 40)
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    // Every case, default included, overwrites Desc with local text. The default
                    // keeps the SubCode by appending it to the generic error word.
                    switch (response.SubCode)
                    {
                        case "ACQ.TOTAL_FEE_EXCEED":
                        case "ACQ.TRADE_NOT_EXIST":
                            result.Desc = "订单退款金额超限";
                            break;
                        case "ACQ.TRADE_ORDER_REFUNDED":
                        case "NOT_ENOUGH":
                            result.Desc = "支付宝账号余额不足,退款失败";
                            break;
                        case "REASON_REFUND_FEE_ERROR":
                        case "ACQ.REASON_REFUND_FEE_ERROR":
                            result.Desc = "撤销交易金额错误";
                            break;
                        case "ACQ.TRADE_HAS_SUCCESS":
                        case "TRADE_HAS_FINISHED":
                            result.Desc = "交易已完成,无法退款";
                            break;
                        case "NO_RATE_USER":
                        case "ACQ.NO_RATE_USER":
                            result.Desc = "非法交易，该订单金额非商家实际收取金额，属于分润业务订单，商家不能进行退款";
                            break;
                        case "REASON_REFUND_AMT_NOT_EQUAL_TOTAL":
                        case "ACQ.REASON_REFUND_AMT_NOT_EQUAL_TOTAL":
                            result.Desc = "申请退款金额大于交易金额";
                            break;
                        case "SYSTEM_ERROR":
                        case "ACQ.ACCESS_FORBIDDEN":
                            result.Desc = "权限异常,请求支付宝接口無权限访问";
                            break;
                        case "ACQ.USER_ACCOUNT_FROZEN":
                        case "USER_ACCOUNT_FROZEN":
                            result.Desc = "买家账户已冻结,退款失败";
                            break;
                        case "ERRORPAY":
                        case "ACQ.TRADE_STATUS_ERROR":
                            result.Desc = "订单状态异常";
                            break;
                        case "ACQ.REFUND_AMT_NOT_EQUAL_TOTAL":
                        case "REFUND_AMT_NOT_EQUAL_TOTAL":
                            result.Desc = "申请退款金额大于支付金额";
                            break;
                        default:
                            result.Desc = "错误" + response.SubCode;
                            break;
                    }
                }
                else
                {
                    string str4 = response.Code;
                    // Outside the error list, the state mapping matches CancelOrder: 10000 gives
                    // 1, 10003 gives 2 and anything else gives 4. Desc always carries Alipay's Msg
                    // here.
                    if (str4 == "10000")
                        result.State = 1;
                    else if (str4 == "10003")
                        result.State = 2;
                    else
                        result.State = 4;
                    result.TradeNO = response.TradeNo;
                    result.Code = response.Code;
                    result.Desc = response.Msg;
                    result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    if (result.BuyerLogonID.Length > 40)
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                }
            }
            catch (Exception ex)
            {
                W82RefundResult _W82RefundResult = new W82RefundResult();
                _W82RefundResult.State = -1;
                _W82RefundResult.Desc = "退款异常";
                result = _W82RefundResult;
                if (ex.ToString().Contains("Connection refused") && !string.IsNullOrEmpty(AutoPayConfig._Token))
                    GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeRefundResponse退款\n" + ex.ToString() + "\n连接被拒绝服务器可能未上线");
                GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeRefundResponse退款\n" + ex.ToString().Trim());
            }
            return result;
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="alypayTradeNo">支付宝交易号</param>
        /// <param name="ixdenexPaySheetNo">原支付单号</param>
        /// <param name="ixdenexRefundSheetNo">退款单号</param>
        /// <param name="amount">金额</param>
        /// <returns></returns>
        public static W82RefundResult ReFundOrder(object alypayTradeNo, object ixdenexPaySheetNo, object ixdenexRefundSheetNo, decimal amount)
        {
            W82RefundResult result = new W82RefundResult();
            try
            {
                // Rejects the call without contacting Alipay when both trade identifiers are null
                // or empty. It returns State 0 with Code "0", a shape that differs from the -1
                // used for failures.
                if (string.IsNullOrEmpty((string)alypayTradeNo) && string.IsNullOrEmpty((string)ixdenexPaySheetNo))
                {
                    result.State = 0;
                    result.Code = "0";
                    result.Desc = "支付宝交易号和原支付单号不能同时为空";
                    result.TradeNO = (string)alypayTradeNo;
                    result.BuyerLogonID = "";
                    return result;
                }
                StringBuilder biz_content = new StringBuilder();
                biz_content.Append("{");
                // The Alipay trade number wins when present; the merchant order number is sent as
                // out_trade_no only when it is missing, and just one of the two keys is ever
                // written.
                if (string.IsNullOrEmpty((string)alypayTradeNo))
                    biz_content.Append(@"""out_trade_no"":" + JsonString(ixdenexPaySheetNo) + ",");
                else
                    biz_content.Append(@"""trade_no"":" + JsonString(alypayTradeNo) + ",");
                // The refund request number is trimmed and required: a null value throws, and the
                // catch returns State -1.
                biz_content.Append(@"""out_request_no"":" + JsonString(((string)ixdenexRefundSheetNo).Trim()) + ",");
                biz_content.Append(@"""refund_amount"":""" + amount.ToString() + @"""}");
                AlipayTradeRefundResponse response = Refund(biz_content.ToString());
                if (response == null)
                {
                    W82RefundResult emptyResult = new W82RefundResult();
                    emptyResult.Code = "-1";
                    emptyResult.State = -1;
                    emptyResult.Desc = "支付宝无响应";
                    return emptyResult;
                }
                if (CheckisError(response.Code))
                {
                    result.State = 0;
                    result.TradeNO = response.TradeNo;
                    result.Code = response.SubCode;
                    result.Desc = response.SubMsg;
                    result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    if (result.BuyerLogonID.Length > 40)
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    switch (response.SubCode)
                    {
                        case "ACQ.TOTAL_FEE_EXCEED":
                        case "ACQ.TRADE_NOT_EXIST":
                            result.Desc = "订单退款金额超限";
                            break;
                        case "ACQ.TRADE_ORDER_REFUNDED":
                        case "NOT_ENOUGH":
                            result.Desc = "支付宝账号余额不足,退款失败";
                            break;
                        case "REASON_REFUND_FEE_ERROR":
                        case "ACQ.REASON_REFUND_FEE_ERROR":
                            result.Desc = "撤销交易金额错误";
                            break;
                        case "ACQ.TRADE_HAS_SUCCESS":
                        case "TRADE_HAS_FINISHED":
                            result.Desc = "交易已完成,无法退款";
                            break;
                        case "NO_RATE_USER":
                        case "ACQ.NO_RATE_USER":
                            result.Desc = "非法交易，该订单金额非商家实际收取金额，属于分润业务订单，商家不能进行退款";
                            break;
                        case "REASON_REFUND_AMT_NOT_EQUAL_TOTAL":
                        case "ACQ.REASON_REFUND_AMT_NOT_EQUAL_TOTAL":
                            result.Desc = "申请退款金额大于交易金额";
                            break;
                        case "SYSTEM_ERROR":
                        case "ACQ.ACCESS_FORBIDDEN":
                            result.Desc = "权限异常,请求支付宝接口無权限访问";
                            break;
                        case "ACQ.USER_ACCOUNT_FROZEN":
                        case "USER_ACCOUNT_FROZEN":
                            result.Desc = "买家账户已冻结,退款失败";
                            break;
                        case "ERRORPAY":
                        case "ACQ.TRADE_STATUS_ERROR":
                            result.Desc = "订单状态异常";
                            break;
                        case "ACQ.REFUND_AMT_NOT_EQUAL_TOTAL":
                        case "REFUND_AMT_NOT_EQUAL_TOTAL":
                            result.Desc = "申请退款金额大于支付金额";
                            break;
                        default:
                            result.Desc = "错误" + response.SubCode;
                            break;
                    }
                }
                else
                {
                    string str = response.Code;
                    if (str == "10000")
                        result.State = 1;
                    else if (str == "10003")
                        result.State = 2;
                    else
                        result.State = 4;
                    result.TradeNO = response.TradeNo;
                    result.Code = response.Code;
                    result.Desc = response.Msg;
                    result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    if (result.BuyerLogonID.Length > 40)
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                }
            }
            catch (Exception ex)
            {
                W82RefundResult _W82RefundResult = new W82RefundResult();
                _W82RefundResult.State = -1;
                _W82RefundResult.Desc = "退款异常";
                result = _W82RefundResult;
                if (ex.ToString().Contains("Connection refused") && !string.IsNullOrEmpty(AutoPayConfig._Token))
                    GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeRefundResponse退款\n" + ex.ToString() + "\n连接被拒绝服务器可能未上线");
                GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeRefundResponse退款\n" + ex.ToString().Trim());
            }
            return result;
        }

        /// <summary>
        /// 退款查询
        /// </summary>
        /// <param name="alypayTradeNo">支付宝交易号</param>
        /// <param name="ixdenexPaySheetNo">原支付单号</param>
        /// <param name="ixdenexRefundSheetNo">退款单号</param>
        /// <returns></returns>
        public static W82QueryResult QueryReFundOrder(object alypayTradeNo, object ixdenexPaySheetNo, object ixdenexRefundSheetNo)
        {
            // Unlike ReFundOrder, there is no check that a trade identifier is present. With both
            // empty, out_trade_no is sent as an empty string.
            W82QueryResult result = new W82QueryResult();
            try
            {
                StringBuilder biz_content = new StringBuilder();
                // Each fragment ends with a comma, and the opening brace is added only when the
                // request is sent.
                if (string.IsNullOrEmpty((string)alypayTradeNo))
                    biz_content.Append(@"""out_trade_no"":" + JsonString(ixdenexPaySheetNo) + ",");
                else
                    biz_content.Append(@"""trade_no"":" + JsonString(alypayTradeNo) + ",");
                if (!string.IsNullOrEmpty((string)ixdenexRefundSheetNo))
                    biz_content.Append(@"""out_request_no"":" + JsonString(((string)ixdenexRefundSheetNo).Trim()) + ",");
                // The trailing comma is cut off before query_options is appended. For example,
                // trade_no "T1" with refund number "R1" gives
                // {"trade_no":"T1","out_request_no":"R1","query_options":["refund_detail_item_list"]}.
                // Without a refund number, only the trade key remains.
                AlipayTradeFastpayRefundQueryResponse queryResponse = QueryRefund("{" + biz_content.ToString().Substring(0, biz_content.Length - 1) + @",""query_options"":[""refund_detail_item_list""]}");
                if (queryResponse == null)
                {
                    W82QueryResult emptyResult = new W82QueryResult();
                    emptyResult.Code = "-1";
                    emptyResult.State = -1;
                    emptyResult.Desc = "支付宝无响应";
                    return emptyResult;
                }
                // Error codes give State 0. Any other code gives 1 for 10000 and 4 otherwise; this
                // method has no separate 10003 state.
                if (CheckisError(queryResponse.Code))
                {
                    result.State = 0;
                    result.TradeNO = queryResponse.TradeNo;
                    result.Code = queryResponse.SubCode;
                    result.Desc = queryResponse.SubMsg;
                }
                else
                {
                    string notEmpty = queryResponse.Code;
                    if (notEmpty == "10000")
                    {
                        result.State = 1;
                        result.TradeNO = queryResponse.TradeNo;
                        result.Code = queryResponse.Code;
                        result.Desc = queryResponse.Msg;
                    }
                    else
                    {
                        // For an unrecognised code, Desc joins the refund reason with Msg; either
                        // may be empty.
                        result.State = 4;
                        result.Code = queryResponse.Code;
                        result.Desc = "" + queryResponse.RefundReason + queryResponse.Msg;
                        result.TradeNO = queryResponse.TradeNo;
                    }
                }
            }
            catch (Exception ex)
            {
                W82QueryResult _W82QueryResult = new W82QueryResult();
                _W82QueryResult.State = -1;
                _W82QueryResult.Desc = "查询退款异常";
                result = _W82QueryResult;
                if (ex.ToString().Contains("Connection refused") && !string.IsNullOrEmpty(AutoPayConfig._Token))
                    GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeFastpayRefundQueryResponse查询退款\n" + ex.ToString() + "\n连接被拒绝服务器可能未上线");
                GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "AlipayTradeFastpayRefundQueryResponse查询退款\n" + ex.ToString().Trim());
            }
            return result;
        }

        /// <summary>
        /// 退款
        /// </summary>
        private static AlipayTradeRefundResponse Refund(object biz_content)
        {
            // Sends the refund request with the shared token rule; the catch rethrows, leaving
            // logging to the ReFundOrder overloads.
            try
            {
                AlipayTradeRefundRequest refundRequest = new AlipayTradeRefundRequest();
                refundRequest.BizContent = (string)biz_content;
                AlipayTradeRefundResponse queryResponse;
                if (!string.IsNullOrEmpty(AutoPayConfig._Token))
                {
                    string token = AutoPayConfig._Token;
                    queryResponse = ((IAopClient)client).Execute<AlipayTradeRefundResponse>(refundRequest, null, token);
                }
                else
                    queryResponse = ((IAopClient)client).Execute<AlipayTradeRefundResponse>(refundRequest);
                return queryResponse;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询退款
        /// </summary>
        /// <param name="biz_content"></param>
        /// <returns></returns>
        private static AlipayTradeFastpayRefundQueryResponse QueryRefund(object biz_content)
        {
            // Sends the refund query; exceptions reach QueryReFundOrder, which logs them and
            // returns State -1.
            try
            {
                AlipayTradeFastpayRefundQueryRequest refundQueryRequest = new AlipayTradeFastpayRefundQueryRequest();
                refundQueryRequest.BizContent = (string)biz_content;
                AlipayTradeFastpayRefundQueryResponse query;
                if (!string.IsNullOrEmpty(AutoPayConfig._Token))
                {
                    string token = AutoPayConfig._Token;
                    query = ((IAopClient)client).Execute<AlipayTradeFastpayRefundQueryResponse>(refundQueryRequest, null, token);
                }
                else
                    query = ((IAopClient)client).Execute<AlipayTradeFastpayRefundQueryResponse>(refundQueryRequest);
                return query;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 免密服务

        /// <summary>
        /// Returns an anonymous object with IsSuccess, Msg and, on success, Data. Callers must read
        /// it by reflection or serialization rather than through a named type.
        /// </summary>
        public static object GetAlipaySmileInit(object content)
        {
            object obj;
            try
            {
                ZolozAuthenticationCustomerSmilepayInitializeRequest request = new ZolozAuthenticationCustomerSmilepayInitializeRequest();
                request.BizContent = (string)content;
                // The content is used as the request body as given, and the token is passed even
                // when empty. A null response throws on the next line and becomes the "exception"
                // result.
                ZolozAuthenticationCustomerSmilepayInitializeResponse response = ((IAopClient)client).Execute<ZolozAuthenticationCustomerSmilepayInitializeResponse>(request, null, AutoPayConfig._Token);
                string code = response.Code;
                // On failure the message is SubCode followed directly by SubMsg, with no
                // separator.
                if (code == "10000")
                    obj = new { IsSuccess = true, Msg = "获取免密初始化成功", Data = response.Result };
                else
                    obj = new { IsSuccess = false, Msg = response.SubCode + response.SubMsg };
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("获取免密初始化异常", "" + ex.ToString());
                obj = new { IsSuccess = false, Msg = "发生异常" };
            }
            return obj;
        }

        #endregion

        /// <summary>
        /// 付款
        /// </summary>
        /// <param name="sheetNo">单号</param>
        /// <param name="subject">标题</param>
        /// <param name="amount">金额</param>
        /// <param name="userBarcode">扫描单号</param>
        /// <param name="barCodeType">条码类型</param>
        /// <param name="cashierNo">收银员编号</param>
        /// <param name="storeCode">门店编号</param>
        /// <param name="deviceNum">终端ID</param>
        /// <param name="itemString">商品字符串</param>
        /// <param name="terminal_params">终端参数</param>
        /// <returns></returns>
        public static W82OrderResult ObmeNiaSubmitOrderAndPay(object sheetNo, object subject, decimal amount, object userBarcode, object barCodeType, object cashierNo, object storeCode, object deviceNum, object itemString, object terminal_params)
        {
            W82OrderResult result = new W82OrderResult();
            try
            {
                // When the static constructor failed, this returns at once with the logged error
                // text as Desc, before any request is built.
                if (!isRun)
                {
                    result.State = -1;
                    result.Desc = (string)isRunErrMessage;
                    return result;
                }
                // Removes each listed key whose value is an empty string, but only when a comma
                // follows it; for example "sku":"", disappears. A key written last in its object,
                // with no trailing comma, stays. The final replacement renames operatorId to
                // operator_id instead of removing it.
                if (!string.IsNullOrEmpty((string)itemString))
                    itemString = ((string)itemString).Replace("\"storeName\":\"\",", "").Replace("\"category\":\"\",", "").Replace("\"price\":\"\",", "").Replace("\"quantity\":\"\",", "").Replace("\"categoriesTree\":\"\",", "").Replace("\"body\":\"\",", "").Replace("\"showUrl\":\"\",", "").Replace("\"itemId\":\"\",", "").Replace("\"itemName\":\"\",", "").Replace("\"happenTime\":\"\",", "").Replace("\"mobile\":\"\",", "").Replace("\"unitPrice\":\"\",", "").Replace("\"buyerCostPrice\":\"\",", "").Replace("\"merchantCostPrice\":\"\",", "").Replace("\"qrcodeId\":\"\",", "").Replace("\"locationDesc\":\"\",", "").Replace("\"merchantProductId\":\"\",", "").Replace("\"sku\":\"\",", "").Replace("\"specificationParams\":\"\",", "").Replace("\"operatorId\":\"\",", "\"operator_id\":\"\",");
                StringBuilder biz_content = new StringBuilder();
                biz_content.Append(@"{""out_trade_no"":" + JsonString(sheetNo) + ",");
                // terminal_params is added only when non-empty, as a JSON string literal rather
                // than a nested object.
                if (!string.IsNullOrEmpty((string)terminal_params))
                {
                    if (DateTime.Now > DateTime.Parse("2020-01-01"))
                        GlobalHelper._Global.WriterErrorLogToDataBase("刷脸终端参数", (string)terminal_params);
                    biz_content.Append(@"""terminal_params"":" + JsonString(terminal_params) + ",");
                }
                // "qrcode" maps to scene security_code, and every other value, null included, maps
                // to bar_code. The scene is written unescaped because it can only be one of these
                // two fixed words.
                if ((string)barCodeType == "qrcode")
                    barCodeType = "security_code";
                else
                    barCodeType = "bar_code";
                biz_content.Append(@"""scene"":""" + (string)barCodeType + @""",");
                biz_content.Append(@"""product_code"":""FACE_TO_FACE_PAYMENT"",");
                biz_content.Append(@"""auth_code"":" + JsonString(userBarcode) + ",");
                // total_amount and discountable_amount both receive the same amount, as quoted
                // strings. For example, 12.50m gives "12.50" for both.
                biz_content.Append(string.Concat(new object[] { @"""total_amount"":""", amount, @""",""discountable_amount"":""", amount, @"""," }));
                biz_content.Append(@"""subject"":" + JsonString(subject) + ",");
                // The cashier, store and terminal ids are escaped through JsonString, while
                // alipay_store_id is always sent as an empty string.
                biz_content.Append(string.Concat(new string[] { @"""operator_id"":", JsonString(cashierNo), @",""store_id"":", JsonString(storeCode), @",""terminal_id"":", JsonString(deviceNum), @",""alipay_store_id"":""" }) + @""",");
                // itemString is added as raw JSON text, not passed through JsonString, so the
                // caller must supply a valid JSON value. When itemString is null or empty,
                // goods_detail is left out.
                if (!string.IsNullOrEmpty((string)itemString))
                    biz_content.Append(@"""goods_detail"":" + (string)itemString + ",");
                biz_content.Append(@"""extend_params"":{""sys_service_provider_id"":""YOUR_PROVIDER_ID""},");
                // The expiry is local time plus 15 minutes, so a call at 14:50:30 sends 15:05:30.
                // One close to midnight rolls over to the next day's date.
                DateTime now = DateTime.Now;
                now = now.AddMinutes(15.0);
                string timeExpire = now.ToString("yyyy-MM-dd HH:mm:ss");
                biz_content.Append(@"""time_expire"":""" + timeExpire + @"""}");
                AlipayTradePayResponse response = Pay(biz_content.ToString());
                if (response == null)
                {
                    W82OrderResult emptyResult = new W82OrderResult();
                    emptyResult.Code = "-1";
                    emptyResult.State = -1;
                    emptyResult.Desc = "支付宝无响应";
                    return emptyResult;
                }
                // On a listed error code, the trade is cancelled by its merchant order number
                // before the result is filled. If that cancel throws, the outer catch replaces the
                // whole result with State -1.
                if (CheckisError(response.Code))
                {
                    StringBuilder cancelContent = new StringBuilder();
                    cancelContent.Append(@"{""out_trade_no"":" + JsonString(sheetNo) + "}");
                    Cancel(cancelContent.ToString());
                    result.State = 0;
                    result.Code = response.SubCode;
                    result.Desc = response.SubMsg;
                    result.TradeNO = response.TradeNo;
                    result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                    if (result.BuyerLogonID.Length > 40)
                        result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                }
                else
                {
                    string str = response.Code;
                    // Both 10000 and 10003 copy the same fields, and only State differs (1 or 2).
                    // The funding channels are attached for either when the list is non-empty.
                    if (str == "10000" || str == "10003")
                    {
                        result.State = str == "10000" ? 1 : 2;
                        result.Code = response.Code;
                        result.Desc = response.Msg;
                        result.TradeNO = response.TradeNo;
                        result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                        if (result.BuyerLogonID.Length > 40)
                            result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                        if (response.FundBillList != null && response.FundBillList.Count > 0)
                            result.ExtendParams = JsonTools.JavaObjectToJson(response.FundBillList);
                    }
                    else
                    {
                        result.State = 4;
                        result.Code = response.Code;
                        result.Desc = response.Msg;
                        result.TradeNO = response.TradeNo;
                        result.BuyerLogonID = response.BuyerLogonId + "" + (string.IsNullOrEmpty(response.BuyerLogonId) ? "" : response.BuyerLogonId);
                        if (result.BuyerLogonID.Length > 40)
                            result.BuyerLogonID = result.BuyerLogonID.Substring(0, 40);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, from building the body, from Pay or from the cancel after an
                // error code, ends here with State -1. It is logged once, or twice for a refused
                // connection when a token is set.
                W82OrderResult _W82OrderResult = new W82OrderResult();
                _W82OrderResult.Desc = "支付宝刷卡异常";
                _W82OrderResult.State = -1;
                result = _W82OrderResult;
                if (ex.ToString().Contains("Connection refused") && !string.IsNullOrEmpty(AutoPayConfig._Token))
                    GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "ObmeNiaSubmitOrderAndPay刷卡\n" + ex.ToString() + "\n连接被拒绝服务器可能未上线");
                GlobalHelper._Global.WriterErrorLogToDataBase("支付宝取消订单失败", "ObmeNiaSubmitOrderAndPay刷卡\n" + ex.ToString());
            }
            return result;
        }
    }
}
