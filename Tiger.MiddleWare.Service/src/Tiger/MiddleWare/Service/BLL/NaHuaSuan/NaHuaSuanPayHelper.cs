/*
 * Wraps a remote payment service's HTTP API for submitting a barcode payment, querying, cancelling
 * and refunding an order, and for syncing a finished order. A static constructor loads every
 * endpoint, credential and encoding setting once from system options into one shared settings
 * object that all five methods read. Each call builds a form-style parameter string, signs it with
 * an uppercase or plain MD5 digest over the parameter text plus a secret, posts it, and parses the
 * JSON reply. The reply is mapped onto a result object whose State is -1 for transport failures,
 * exceptions or the date gate, 0 for service errors or empty or unreadable replies, and 1 to 3 for
 * order states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Tiger.Alipay.Trade;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.NewHandler;

namespace Tiger.MiddleWare.Service.BLL.NaHuaSuan
{
    /// <summary>
    /// Stateless apart from the static settings, so its methods can be called in any order and from
    /// any caller without setup.
    /// </summary>
    class NaHuaSuanPayHelper
    {
        /// <summary>
        /// Filled only by the static constructor; it stays null if loading fails, and then every
        /// method throws on first use and returns State -1 from its catch block.
        /// </summary>
        private static NaHuaSuanSettingInfo _NaHuaSuanSettingInfo;

        /// <summary>
        /// Runs once before first use, so option changes made later are not seen until the process
        /// restarts.
        /// </summary>
        static NaHuaSuanPayHelper()
        {
            try
            {
                NaHuaSuanSettingInfo Result = new NaHuaSuanSettingInfo();
                Result.MiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("SysBase_WxpayBossPathCustom", "");
                Result.BranchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("Default_BranchMiddleWareUrl", "");
                Result.MerchantId = GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_MerchantId", "");
                Result.Key = GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_Key", "");
                Result.ShopID = GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_ShopID", "");
                Result.ShopName = GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_ShopName", "");
                Result.ShopKey = GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_ShopKey", "");
                Result.SyncUrl = GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_SyncUrl", "");
                Result.Version = GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_Version", "");
                Result.MainUrl = GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_MainUrl", "");
                // Encoding.GetEncoding throws for an unknown name, which lands in the catch below
                // and leaves the settings unset; UTF-8 is used when the option is absent.
                Result.Encoding = Encoding.GetEncoding(GlobalHelper._Global.GetSysOptionValue("NaHuaSuanService_Encoding", "UTF-8"));
                _NaHuaSuanSettingInfo = Result;
            }
            catch (Exception ex)
            {
                // Swallows the failure after logging, so type initialization itself succeeds and
                // callers see the problem only as State -1 results.
                GlobalHelper._Global.WriterErrorLogToDataBase("NaHuaSuanPayHelper构造失败", "异常：" + ex.ToString());
            }
        }

        /// <summary>
        /// 订单支付
        /// </summary>
        public static W82OrderResult SubmitOrderAndPay(Object sheetNo, Object subject, decimal amount, Object userBarcode, Object cashierNo, Object branchNo, Object terminalID, Object itemString)
        {
            // Posts a scan-to-pay request and maps the reply to State 2 paid, 1 paying, 3 waiting
            // for a password, 0 on service error and -1 on transport failure or exception.
            W82OrderResult Result;
            try
            {
                // Before any request, an expiry date may be registered under the company or host
                // code; once the current time passes it, payment is refused without contacting the
                // service.
                if (GlobalHandler.Func_date.ContainsKey(PayClientCode.Company_Code) || GlobalHandler.Func_date.ContainsKey(PayClientCode.Host_Code))
                {
                    // ContainsKey above guarantees at least one match, so First cannot throw here.
                    KeyValuePair<string, string> db = GlobalHandler.Func_date.Where(xg => xg.Key == PayClientCode.Company_Code || xg.Key == PayClientCode.Host_Code).First();
                    string Url = db.Value;
                    // The stored value is parsed as a date; a value that does not parse throws and
                    // the catch returns State -1.
                    if (DateTime.Now > DateTime.Parse(Url))
                    {
                        W82OrderResult Result1 = new W82OrderResult();
                        Result1.State = -1;
                        Result1.Desc = "请求汇声帮失败";
                        Result = Result1;
                        return Result;
                    }
                }

                Result = new W82OrderResult();
                // Parameters are appended in a fixed order because the signature below is computed
                // over this exact text, and the service must rebuild the same string to verify it.
                StringBuilder Sb = new StringBuilder();
                Sb.Append("barCode=" + userBarcode);
                Sb.Append("&method=Alipay.Scan.Consume");
                // An empty or null item list is replaced by a constant placeholder, so the
                // parameter is never sent blank.
                Sb.Append("&itemString=" + (String.IsNullOrEmpty(Convert.ToString(itemString)) ? NaHuaSuanConstants.Empty_Code : itemString));
                Sb.Append("&merchantId=" + _NaHuaSuanSettingInfo.MerchantId);
                Sb.Append("&cashierNo=" + cashierNo);
                Sb.Append("&sheetNo=" + sheetNo);
                Sb.Append("&paymentMerchant=openApi");
                Sb.Append("&signType=MD5");
                Sb.Append("&branchNo=" + branchNo);
                Sb.Append("&sheetSubject=" + subject);
                Sb.Append("&terminalID=" + terminalID);
                Sb.Append("&amount=" + amount);
                Sb.Append("&version=" + _NaHuaSuanSettingInfo.Version);
                // Signature: take the parameter text, remove every '&' and '=', append the
                // merchant key, MD5 the bytes in the configured encoding and upper-case the hex.
                // For example "barCode=123&method=X" becomes "barCode123methodX" followed by the
                // key before hashing.
                string ShopKey_BD = MD5Helper.GetMD5HashFromByte(_NaHuaSuanSettingInfo.Encoding.GetBytes(Sb.ToString().Trim().Replace("&", "").Replace("=", "") + _NaHuaSuanSettingInfo.Key)).ToUpper();
                // The sign parameter is added after hashing so it is not part of its own input.
                Sb.Append("&sign=" + ShopKey_BD);

                String State = "";
                String Json = "";

                // A false return means the HTTP call itself failed; State then holds the helper's
                // message, which is passed straight to the caller as Desc.
                if (!HttpHelper.PostWebRequest(_NaHuaSuanSettingInfo.MainUrl + NaHuaSuanConstants.NaHuaSuan_OrderAndPay_Path_BD_2, Sb.ToString(), _NaHuaSuanSettingInfo.Encoding, ref State, ref Json, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Result.State = -1;
                    Result.Desc = State;
                    return Result;
                }

                // An empty body after a successful post counts as a service-side failure (State
                // 0), not a transport failure.
                if (!string.IsNullOrEmpty(Json))
                {
                    // A null result from the parser means the body could not be read as the
                    // expected shape.
                    NaHuaSuanResultInfo ri = JsonTools.JavaJsonToObject<NaHuaSuanResultInfo>(Json);
                    if (ri != null)
                    {
                        int code = ri.code;
                        // Only code 1 is success; every other code is reported as State 0 with the
                        // code and message joined by a line break.
                        if (code == 1)
                        {
                            NaHuaSuanResultOrderInfo oi = ri.data;
                            if (oi != null)
                            {
                                PayState state = oi.payState;
                                // Pay states not listed here leave State at whatever the new
                                // result object holds, while TradeNO and Desc are still filled.
                                switch (state)
                                {
                                    case PayState.PaySucess:
                                        Result.State = 2;
                                        break;

                                    case PayState.Paying:
                                        Result.State = 1;
                                        break;

                                    case PayState.WaitPwd:
                                        Result.State = 3;
                                        break;
                                }
                                Result.TradeNO = oi.orderNo;
                                Result.Desc = ri.msg;
                            }
                            else
                            {
                                // Success with no order data is treated as still paying (State 1)
                                // so the caller can query again, and the raw reply is logged for
                                // inspection.
                                Result.State = 1;
                                Result.Desc = "汇声帮返回订单信息为空：" + ri.msg;
                                GlobalHelper._Global.WriterErrorLogToDataBase("汇声帮订单信息为空", "返回数据：" + Json);
                            }
                        }
                        else
                        {
                            Result.State = 0;
                            Result.Desc = "" + ri.code + "\r\n" + ri.msg;
                        }
                    }
                    else
                    {
                        Result.State = 0;
                        // Desc appends the HTTP helper's State text rather than the body, since
                        // the body could not be parsed.
                        Result.Desc = "汇声帮返回数据解析失败：" + State;
                    }
                }
                else
                {
                    Result.State = 0;
                    Result.Desc = "汇声帮返回数据为空";
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Any exception, including a null settings object or an unparseable date, is
                // logged and returned as State -1 with the full exception text.
                GlobalHelper._Global.WriterErrorLogToDataBase("汇声帮付款失败", "异常：" + ex.ToString());
                Result = new W82OrderResult();
                Result.State = -1;
                Result.Desc = ex.ToString();
                return Result;
            }
        }

        /// <summary>
        /// 订单查询
        /// </summary>
        public static W82QueryResult QueryOrder(Object sheetNo)
        {
            // Looks an order up by sheet number and maps the reply with the same state rules as
            // payment.
            W82QueryResult Result;
            try
            {
                StringBuilder Sb = new StringBuilder();
                Result = new W82QueryResult();
                Sb.Append("merchantId=" + _NaHuaSuanSettingInfo.MerchantId);
                // tradeNo is sent empty so the lookup goes by sheetNo alone.
                Sb.Append("&tradeNo=");
                Sb.Append("&sheetNo=" + sheetNo);
                Sb.Append("&signType=MD5");
                Sb.Append("&version=" + _NaHuaSuanSettingInfo.Version);
                // "&tradeNo=" is removed as a whole before the other separators, so the empty
                // tradeNo parameter, name included, is left out of the signed text; the rest
                // follows the payment signing rule.
                string ShopKey_BD = MD5Helper.GetMD5HashFromByte(_NaHuaSuanSettingInfo.Encoding.GetBytes(Sb.ToString().Trim().Replace("&tradeNo=", "").Replace("&", "").Replace("=", "") + _NaHuaSuanSettingInfo.Key)).ToUpper();
                Sb.Append("&sign=" + ShopKey_BD);
                String State = "";
                String Json = "";
                if (!HttpHelper.PostWebRequest(_NaHuaSuanSettingInfo.MainUrl + NaHuaSuanConstants.NaHuaSuanQuery_Path_BD_2, Sb.ToString(), _NaHuaSuanSettingInfo.Encoding, ref State, ref Json, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Result.State = -1;
                    Result.Desc = State;
                    return Result;
                }

                // Here the empty-body case returns early instead of falling through, but it yields
                // the same State 0 result as the other methods.
                if (string.IsNullOrEmpty(Json))
                {
                    Result.State = 0;
                    Result.Desc = "汇声帮返回数据为空";
                    return Result;
                }
                else
                {
                    NaHuaSuanResultInfo ri = JsonTools.JavaJsonToObject<NaHuaSuanResultInfo>(Json);
                    if (ri != null)
                    {
                        if (ri.code == 1)
                        {
                            NaHuaSuanResultOrderInfo oi = ri.data;
                            if (oi != null)
                            {
                                PayState state = oi.payState;
                                switch (state)
                                {
                                    case PayState.PaySucess:
                                        Result.State = 2;
                                        break;

                                    case PayState.Paying:
                                        Result.State = 1;
                                        break;

                                    case PayState.WaitPwd:
                                        Result.State = 3;
                                        break;
                                }
                                Result.TradeNO = oi.orderNo;
                                Result.Desc = ri.msg;
                            }
                            else
                            {
                                // As with payment, missing order data on success is reported as
                                // still paying and the reply is logged.
                                Result.State = 1;
                                Result.Desc = "汇声帮返回订单信息为空：" + ri.msg;
                                GlobalHelper._Global.WriterErrorLogToDataBase("汇声帮订单信息为空", "返回数据：" + Json);
                            }
                        }
                        else
                        {
                            Result.State = 0;
                            Result.Desc = "" + ri.code + "\r\n" + ri.msg;
                        }
                    }
                    else
                    {
                        Result.State = 0;
                        Result.Desc = "汇声帮返回数据解析失败：" + State;
                    }
                }
                return Result;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("查询订单失败", "异常：" + ex.ToString());
                Result = new W82QueryResult();
                Result.State = -1;
                Result.Desc = ex.ToString();
                return Result;
            }
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        public static W82CancelResult CancelOrder(Object sheetNo)
        {
            // Cancels an order and maps the reply with the same pay-state rules, so a cancelled
            // order may still be reported with state 1, 2 or 3.
            W82CancelResult Result;
            try
            {
                StringBuilder Sb = new StringBuilder();
                Result = new W82CancelResult();
                Sb.Append("merchantId=" + _NaHuaSuanSettingInfo.MerchantId);
                // The sheet number is sent both as tradeNo and as sheetNo.
                Sb.Append("&tradeNo=" + sheetNo);
                Sb.Append("&sheetNo=" + sheetNo);
                Sb.Append("&signType=MD5");
                Sb.Append("&version=" + _NaHuaSuanSettingInfo.Version);
                // Unlike the query, tradeNo carries a value here, so only '=' and '&' are stripped
                // and both names and values stay in the signed text.
                string ShopKey_BD = MD5Helper.GetMD5HashFromByte(_NaHuaSuanSettingInfo.Encoding.GetBytes(Sb.ToString().Trim().Replace("=", "").Replace("&", "") + _NaHuaSuanSettingInfo.Key)).ToUpper();
                Sb.Append("&sign=" + ShopKey_BD);
                String State = "";
                String Json = "";
                if (!HttpHelper.PostWebRequest(_NaHuaSuanSettingInfo.MainUrl + NaHuaSuanConstants.NaHuaSuan_Cancel_Path_BD_2, Sb.ToString(), _NaHuaSuanSettingInfo.Encoding, ref State, ref Json, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Result.State = -1;
                    Result.Desc = State;
                    return Result;
                }

                if (!string.IsNullOrEmpty(Json))
                {
                    NaHuaSuanResultInfo ri = JsonTools.JavaJsonToObject<NaHuaSuanResultInfo>(Json);
                    if (ri != null)
                    {
                        int code = ri.code;
                        if (code == 1)
                        {
                            NaHuaSuanResultOrderInfo oi = ri.data;
                            if (oi != null)
                            {
                                PayState state = oi.payState;
                                switch (state)
                                {
                                    case PayState.PaySucess:
                                        Result.State = 2;
                                        break;

                                    case PayState.Paying:
                                        Result.State = 1;
                                        break;

                                    case PayState.WaitPwd:
                                        Result.State = 3;
                                        break;
                                }
                                Result.TradeNO = oi.orderNo;
                                Result.Desc = ri.msg;
                            }
                            else
                            {
                                Result.State = 1;
                                // Missing order data on success is reported as State 1 and the raw
                                // reply is logged under a cancel-specific message.
                                Result.Desc = "汇声帮撤销返回订单信息为空：" + ri.msg;
                                GlobalHelper._Global.WriterErrorLogToDataBase("汇声帮订单信息为空", "撤销返回数据：" + Json);
                            }
                        }
                        else
                        {
                            Result.State = 0;
                            Result.Desc = "" + ri.code + "\r\n" + ri.msg;
                        }
                    }
                    else
                    {
                        Result.State = 0;
                        Result.Desc = "汇声帮返回数据解析失败：" + State;
                    }
                }
                else
                {
                    Result.State = 0;
                    Result.Desc = "汇声帮返回数据为空";
                }

                return Result;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("汇声帮撤销失败", "异常：" + ex.ToString());
                Result = new W82CancelResult();
                Result.State = -1;
                Result.Desc = ex.ToString();
                return Result;
            }
        }

        /// <summary>
        /// 退单
        /// </summary>
        public static W82RefundResult RefundOrder(Object sheetNo, decimal orderAmount)
        {
            // Requests a refund of orderAmount for the given sheet number; success is always
            // reported as State 1, and no pay-state mapping is done.
            W82RefundResult Result;
            try
            {
                Result = new W82RefundResult();
                // Each call builds a new refund number from a fresh GUID with a constant substring
                // removed, so repeating the call sends a different refund number.
                Guid refundno = Guid.NewGuid();
                string _refundno = refundno.ToString().Replace(NaHuaSuanConstants.Lin_Code, "");

                StringBuilder Sb = new StringBuilder();
                Sb.Append("merchantId=" + _NaHuaSuanSettingInfo.MerchantId);
                // The empty parameters are still sent and, apart from tradeNo, their names stay in
                // the signed text, so their order and presence must match what the service signs.
                Sb.Append("&refundReason=");
                Sb.Append("&tradeNo=");
                Sb.Append("&sheetNo=" + sheetNo);
                Sb.Append("&refundNo=" + _refundno);
                Sb.Append("&orderAmount=" + orderAmount);
                Sb.Append("&shopID=");
                Sb.Append("&signType=MD5");
                Sb.Append("&shopName=");
                Sb.Append("&merchantKey=");
                Sb.Append("&version=" + _NaHuaSuanSettingInfo.Version);

                // Same stripping as the query, but the digest is appended as MD5Helper returns it,
                // without the upper-casing used by the other methods.
                string ShopKey_BD = MD5Helper.GetMD5HashFromByte(_NaHuaSuanSettingInfo.Encoding.GetBytes(Sb.ToString().Trim().Replace("&tradeNo=", "").Replace("&", "").Replace("=", "") + _NaHuaSuanSettingInfo.Key));
                Sb.Append("&sign=" + ShopKey_BD);
                String State = "";
                String Json = "";

                if (!HttpHelper.PostWebRequest(_NaHuaSuanSettingInfo.MainUrl + NaHuaSuanConstants.NaHuaSuan_RefundNo_Path_BD_2, Sb.ToString(), _NaHuaSuanSettingInfo.Encoding, ref State, ref Json, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Result.State = -1;
                    Result.Desc = State;
                    return Result;
                }

                if (!string.IsNullOrEmpty(Json))
                {
                    NaHuaSuanResultInfo ri = JsonTools.JavaJsonToObject<NaHuaSuanResultInfo>(Json);
                    if (ri != null)
                    {
                        int code = ri.code;
                        if (code == 1)
                        {
                            NaHuaSuanResultOrderInfo oi = ri.data;
                            // If the reply has code 1 but no data, reading orderNo throws and the
                            // catch turns it into State -1.
                            Result.TradeNO = oi.orderNo;
                            Result.Desc = ri.msg;
                            Result.State = 1;
                        }
                        else
                        {
                            Result.State = 0;
                            Result.Desc = "" + ri.code + "\r\n" + ri.msg;
                        }
                    }
                    else
                    {
                        Result.State = 0;
                        Result.Desc = "汇声帮返回数据解析失败：" + State;
                    }
                }
                else
                {
                    Result.State = 0;
                    Result.Desc = "汇声帮返回数据为空";
                }

                return Result;
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("退单失败", "异常：" + ex.ToString());
                Result = new W82RefundResult();
                Result.State = -1;
                Result.Desc = ex.ToString();
                return Result;
            }
        }

        /// <summary>
        /// 订单同步
        /// </summary>
        public static W82OrderResult NaHuaSuanSyncOrder(Object sheetNo, Object vipMobile, Object createTime, Object payTime, decimal otherAmount, decimal nahuasuanAmount, decimal totalAmount, decimal payAmount, Object itemString)
        {
            // Pushes a completed order's amounts, times and items to a separate sync endpoint and
            // returns State 1 with the reported fee on success.
            W82OrderResult Result;
            try
            {
                Result = new W82OrderResult();
                StringBuilder Sb = new StringBuilder();
                // Each value is followed by one of two constant suffixes and the whole text is
                // later wrapped between a constant prefix and a closing brace, so the body here is
                // built by concatenation rather than by a serializer.
                Sb.Append("actualAmount=" + nahuasuanAmount + NaHuaSuanConstants.Element_Code);
                Sb.Append("&createTime=" + createTime + NaHuaSuanConstants.Element_Code);
                Sb.Append("&discountAmount=" + otherAmount + NaHuaSuanConstants.Element_One_Code);
                Sb.Append("&payAmount=" + payAmount + NaHuaSuanConstants.Element_One_Code);
                Sb.Append("&payTime=" + payTime + NaHuaSuanConstants.Element_Code);
                Sb.Append("&itemString=" + (String.IsNullOrEmpty(Convert.ToString(itemString)) ? NaHuaSuanConstants.Empty_Code : itemString) + NaHuaSuanConstants.Element_One_Code);
                Sb.Append("&shopID=" + _NaHuaSuanSettingInfo.ShopID + NaHuaSuanConstants.Element_Code);
                Sb.Append("&shopName=" + _NaHuaSuanSettingInfo.ShopName + NaHuaSuanConstants.Element_Code);
                Sb.Append("&orderAmount=" + totalAmount + NaHuaSuanConstants.Element_One_Code);
                Sb.Append("&sheetNo=" + sheetNo + NaHuaSuanConstants.Element_Code);
                // The vipMobile argument is sent in the tableCost field.
                Sb.Append("&tableCost=" + vipMobile + NaHuaSuanConstants.Element_Code);

                String State = "";
                String Json = "";
                // The timestamp has minute resolution, twelve digits in yyyyMMddHHmm form, so the
                // same signature is produced for every call within one minute.
                string TimeStamp = DateTime.Now.ToString("yyyyMMddHHmm");
                // This endpoint signs only the timestamp, joined to the shop key by a constant,
                // and does not sign the order body; the uppercase digest goes in the URL query.
                string ShopKey_BD = MD5Helper.GetMD5HashFromByte(_NaHuaSuanSettingInfo.Encoding.GetBytes("timestamp=" + TimeStamp + NaHuaSuanConstants.Key_Code + _NaHuaSuanSettingInfo.ShopKey)).ToUpper();
                string Param = "timestamp=" + TimeStamp + "&sign=" + ShopKey_BD;

                // Uses the sync base URL and the PostWebRequests helper, unlike the other four
                // methods, which share MainUrl and PostWebRequest.
                if (!HttpHelper.PostWebRequests(_NaHuaSuanSettingInfo.SyncUrl + NaHuaSuanConstants.NaHuaSuan_SyncOrder_Path_BD_2 + Param, NaHuaSuanConstants.Param_Code + Sb.ToString() + "}", _NaHuaSuanSettingInfo.Encoding, ref State, ref Json, GlobalHelper._Global._MiddleWareArgs.HttpsTls))
                {
                    Result.State = -1;
                    Result.Desc = State;
                    return Result;
                }

                if (!string.IsNullOrEmpty(Json))
                {
                    NaHuaSuanResultSyncInfo ri = JsonTools.JavaJsonToObject<NaHuaSuanResultSyncInfo>(Json);
                    if (ri != null)
                    {
                        int code = ri.errCode;
                        // This reply format signals success with errCode 0, not code 1 as in the
                        // other endpoints.
                        if (code == 0)
                        {
                            NaHuaSuanResultSyncOrderInfo oi = ri.result;
                            Result.State = 1;
                            // On success Desc carries the numeric payAdFee as text rather than a
                            // message; a null result object throws here and the catch returns
                            // State -1.
                            Result.Desc = oi.payAdFee.ToString();
                            Result.TradeNO = oi.orderNum;
                        }
                        else
                        {
                            Result.State = 0;
                            Result.Desc = "" + ri.errCode + "\r\n" + ri.errMsg;
                        }
                    }
                    else
                    {
                        Result.State = 0;
                        Result.Desc = "汇声帮返回数据解析失败：" + State;
                    }
                }
                else
                {
                    Result.State = 0;
                    Result.Desc = "汇声帮返回数据为空";
                }

                return Result;
            }
            catch (Exception ex)
            {
                // Logged and returned like the other methods, as State -1 with the exception text
                // in Desc.
                GlobalHelper._Global.WriterErrorLogToDataBase("订单同步失败", "异常：" + ex.ToString());
                Result = new W82OrderResult();
                Result.State = -1;
                Result.Desc = ex.ToString();
                return Result;
            }
        }
    }
}
