/*
 * Gathers partner-facing operations of the middleware contract as thin pass-throughs that hand
 * their arguments to helpers under BLL, OtherUtility, NewHandler or the global database helper.
 * Most return the helper's result untouched, while a few reshape it on the way: a row count
 * becomes a bool, a text amount is parsed to decimal, a result is serialized to JSON, or only its
 * data member is kept. NoCashierStoreRequest is the one method with its own logic: it polls
 * Wechat1QueryOrder on a background task until a payment reaches a final state, and records the
 * sale only on success. The methods share no state, and they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Web.Script.Services;
using System.Web.Services;
using System.Web.Services.Protocols;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 中间件基类接口协议
    /// </summary>
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        public string GetAction(string tigerNo, string actionName)
        {
           // Hands the lookup for a tigerNo and action name to the global handler and returns its
           // string as is.
           return NewHandler.GlobalHandler.GetAction(tigerNo, actionName);
        }
        public IEnumerable<string> GetOrder(string tigerNo, int take)
        {
            // Passes take through untouched, so any limit on how many items come back is applied
            // by the order handler.
            return NewHandler.Handler.OrderRsaHandler.GetOrder(tigerNo, take);
        }

        public bool ExecuteNonQuery(string sql, SqlParameter[] parms)
        {
            // Runs on the database helper from the global instance and returns true only when the
            // reported count is above zero, so a statement that touches no rows (0) or reports a
            // negative count gives false.
            return GlobalHelper._Global.GetDBHelper().ExecuteNonQuery(sql, parms) > 0;
        }

        public object ExecuteScalar(Utility.DbAccess.DbExecutor client, string sql, IDbDataParameter[] parms)
        {
            // Unlike ExecuteNonQuery, this runs on the executor the caller supplies, not on the
            // global helper, and returns the raw scalar object without converting it.
            return client.ExecuteScalar(sql, parms);
        }

        public string GetHttp(string url, bool isPost)
        {
            // Forwards both the URL and the isPost flag, and returns the response text the helper
            // produces.
            return ZaldeRix.HttpHelper.GetHttp(url, isPost);
        }

        #region 翰云硬件接口

        /// <summary>
        /// 获取会员
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public string WSHardGetVipInfo(string code)
        {
            return BLL.WSHardHelper.GetVipInfo(code);
        }

        /// <summary>
        /// 生成二维码
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="s"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public string WSHardCreate(string tigerNo, string s, string tag)
        {
            // tag arrives as text and is parsed with the current culture before it is forwarded,
            // so "12.50" becomes 12.50m, while a null or non-numeric tag throws here before the
            // helper is reached.
            return BLL.WSHardHelper.Create(tigerNo, s, decimal.Parse(tag));
        }

        /// <summary>
        /// 二维码扣款
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="code"></param>
        /// <param name="money"></param>
        /// <returns></returns>
        public string WSHardCodePay(string tigerNo, string code, string money)
        {
            return BLL.WSHardHelper.Pay(tigerNo, code, money);
        }

        /// <summary>
        /// 查询支付状态
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public string WSHardQuery(string tigerNo, string s)
        {
            return BLL.WSHardHelper.Query(tigerNo, s);
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="dataTime"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public string WSHardRefund(string tigerNo, string dataTime, string s)
        {
            return BLL.WSHardHelper.Refund(tigerNo, dataTime, s);
        }

        #endregion 翰云硬件接口



        #region 会员店_会员
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        [WebMethod(BufferResponse = true, EnableSession = true, MessageName = nameof(CALLAVIOGetVipInfo))]
        public string CALLAVIOGetVipInfo(string Code)
        {
            // In this region only this member carries WebMethod with session enabled. Its
            // MessageName is pinned to the method name.
            return BLL.CALLAVIOCardHelper.GetVipInfo(Code);
        }

        /// <summary>
        /// 会员扣款
        /// </summary>
        /// <param name="who"></param>
        /// <param name="code"></param>
        /// <param name="paycode"></param>
        /// <param name="money"></param>
        /// <returns></returns>
        public string CALLAVIOVipPay(string who, string code, string paycode, string money)
        {
            // The money amount stays a string here; any parsing or validation is left to the card
            // helper.
            return BLL.CALLAVIOCardHelper.VipPay(who, code, paycode, money);
        }

        /// <summary>
        /// 会员退款
        /// </summary>
        /// <param name="who"></param>
        /// <param name="code"></param>
        /// <param name="dataTime"></param>
        /// <returns></returns>
        public string CALLAVIORefund(string who, string code, string dataTime)
        {
            return BLL.CALLAVIOCardHelper.Refund(who, code, dataTime);
        }
        /// <summary>
        /// 获取会员
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public W82MINOTOVipInfo MINOTOGetVipInfo(string tigerNo, string s)
        {
            return BLL.MINOTOHelper.GetVipInfo(tigerNo, s);
        }

        /// <summary>
        /// 保存会员
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public W82RetMsg MINOTOSaveVipInfo(MINOTOVipInfo info)
        {
            return BLL.MINOTOHelper.SaveVipInfo(info);
        }
        /// <summary>
        /// 保存会员积分订单
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public W82MINOTOSavOrderInfo MINOTOSaveOrder(string tigerNo, string data)
        {
            return BLL.MINOTOHelper.SaveOrder(tigerNo, data);
        }
        /// <summary>
        /// 会员支付
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="newCode"></param>
        /// <param name="memberCode"></param>
        /// <param name="password"></param>
        /// <param name="sale_amt"></param>
        /// <param name="businessClass"></param>
        /// <param name="storeCode"></param>
        /// <param name="operatorCode"></param>
        /// <param name="posCode"></param>
        /// <returns></returns>
        public W82RetMsg MINOTOPay(string tigerNo, string newCode, string memberCode, string password, decimal sale_amt, string businessClass = null, string storeCode = null, string operatorCode = null, string posCode = null)
        {
            // The four trailing optional arguments default to null and are forwarded unchanged, so
            // callers that omit them pass nulls to the helper.
            return BLL.MINOTOHelper.MINOTOPay(tigerNo, newCode, memberCode, password, sale_amt, businessClass, storeCode, operatorCode, posCode);
        }
        /// <summary>
        /// 主扫查询
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="outTradeNo"></param>
        /// <param name="tradeTime"></param>
        /// <param name="businessClass"></param>
        /// <param name="storeCode"></param>
        /// <param name="posCode"></param>
        /// <returns></returns>
        public W82QueryResult MINOTOPayQuery(string tigerNo, string outTradeNo, string tradeTime, string businessClass = null, string storeCode = null, string posCode = null)
        {
            // Same pattern as MINOTOPay: the optional businessClass, storeCode and posCode are
            // forwarded as null when omitted.
            return BLL.MINOTOHelper.MINOTOPayQuery(tigerNo, outTradeNo, tradeTime, businessClass, storeCode, posCode);
        }
        #endregion 会员店_会员
        #region 极速收银云
        /// <summary>
        /// 极速收银云请求（返回字节）
        /// </summary>
        /// <returns></returns>
        [WebMethod(BufferResponse = true, EnableSession = true, MessageName = nameof(TigerActionBackByte))]
        [ScriptMethod(ResponseFormat = ResponseFormat.Xml)]
        public byte[] TigerActionBackByte(string tigerNo, string paraNo, string tigerHandlerPwd, string tigerClass, string tigerAction, string branchNo, string posID, string operUserID, byte[] byData, byte[] param)
        {
            // The three TigerAction methods take identical arguments and call the matching handler
            // method; this one returns raw bytes, with its script response format set to XML.
            return NewHandler.Handler.TigerActionHandler.TigerActionBackByte(tigerNo, paraNo, tigerHandlerPwd, tigerClass, tigerAction, branchNo, posID, operUserID, byData, param);

        }
        /// <summary>
        /// 极速收银云请求（返回Json）
        /// </summary>
        /// <returns></returns>
        [WebMethod(BufferResponse = true, EnableSession = true, MessageName = nameof(TigerActionBackJson))]
        [ScriptMethod(ResponseFormat = ResponseFormat.Json)]
        public string TigerActionBackJson(string tigerNo, string paraNo, string tigerHandlerPwd, string tigerClass, string tigerAction, string branchNo, string posID, string operUserID, byte[] byData, byte[] param)
        {
            // This variant marks its script response as JSON, so script callers receive the
            // handler's string as a JSON payload.
            return NewHandler.Handler.TigerActionHandler.TigerActionBackJson(tigerNo, paraNo, tigerHandlerPwd, tigerClass, tigerAction, branchNo, posID, operUserID, byData, param);

        }
        /// <summary>
        /// 极速收银云请求（返回字符串）
        /// </summary>
        /// <returns></returns>
        [WebMethod(BufferResponse = true, EnableSession = true, MessageName = nameof(TigerActionBackStr))]
        [ScriptMethod(ResponseFormat = ResponseFormat.Xml)]
        public string TigerActionBackStr(string tigerNo, string paraNo, string tigerHandlerPwd, string tigerClass, string tigerAction, string branchNo, string posID, string operUserID, byte[] byData, byte[] param)
        {
            // This string variant keeps the XML response format, which sets it apart from the JSON
            // method that has the same signature.
            return NewHandler.Handler.TigerActionHandler.TigerActionBackStr(tigerNo, paraNo, tigerHandlerPwd, tigerClass, tigerAction, branchNo, posID, operUserID, byData, param);

        }
        #endregion 极速收银云
        #region 美团
        /// <summary>
        /// 检查
        /// </summary>
        /// <param name="itemInfo"></param>
        /// <returns></returns>
        public string TigerMeiTuanRepareItem(string itemInfo)
        {
            // The helper's result object is serialized with ToJson before it is returned, so
            // callers receive a JSON string and never the object.
            return OtherUtility.TigerMeiTuanHelper.RepareItem(itemInfo).ToJson();
        }
        #endregion 美团
        #region 广电
        public string QuaviNixGetUser(string sign)
        {
            // The sign value is passed through, and the helper's string is returned unchanged.
            return OtherUtility.QuaviNixHelper.GetUser(sign);
        }
        #endregion 广电

        #region 168丰云Xpos
        /// <summary>
        /// 支付授权
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <returns>code</returns>
        public string _168shlPayAuth(string tigerNo, string key)
        {
            // Only the data member of the helper's result reaches the caller. Every other field of
            // that result is dropped here.
            return BLL._168shlPayHelper.Auth(tigerNo, key).data;
        }
        #endregion 168丰云Xpos
        #region 金石
        #region 无收银商店
        public Task NoCashierStoreRequest(string branchNo, string posID, NoCashierStorePayFlowInfo payInfo)
        {
            // Task.Run puts the polling on a thread-pool thread and hands the task back at once,
            // so the caller decides whether to await the outcome.
            return Task.Run(() =>
            {
                // The query key joins branch number and POS ID with no separator, so branch "01"
                // and POS "3" give "013".
                string except = $"{branchNo}{posID}";
                W82QueryResult qr;
                bool querying = true;
                while (querying)
                {
                    // Each pass queries the order again using the joined key and the flow number
                    // from payInfo.
                    qr = Wechat1QueryOrder(except, payInfo.FlowNo);
                    // When the description contains this marker text, the state is not examined
                    // and the loop goes straight to the next query, with no wait between attempts.
                    if (qr.Desc.Contains("API系统异常"))
                        continue;

                    // States -1, 0, 99 and 4 end polling without recording anything, state 1
                    // records the sale and ends it, and state 5 or any other value keeps the loop
                    // running.
                    switch (qr.State)
                    {
                        case -1://报错
                        case 0://初始化
                        case 99://异常
                        case 4://已关闭
                            querying = false;
                            break;
                        case 1://成功
                            // The pay sale flow is written only on state 1, and it is written
                            // before the loop flag is cleared, so one successful poll records the
                            // sale exactly once.
                            BLL.NoCashierStoreHelper.WritePaySaleFlow(payInfo);
                            querying = false;
                            break;
                        // Neither 5 nor an unlisted state changes querying, so the while loop
                        // queries again.
                        case 5://支付中
                        default:
                            break;
                    }
                }
            });
        }
        #endregion
        #region 金石服务重写

        #region 金石支付对接端口

        /// <summary>
        /// 前置机链接端口
        /// </summary>
        /// <param name="tigerNo">租户ID</param>
        /// <param name="paraNo">参数ID</param>
        /// <param name="tigerPassword">密码</param>
        /// <param name="custNo">商户号</param>
        /// <param name="transType">接口类型</param>
        /// <param name="applyData">请求报文BODY</param>
        /// <param name="applyTime">发起时间</param>
        /// <param name="applySign">请求报文签名SIGN</param>
        /// <returns></returns>
        public W82NewRetMsg JSBankPort(string tigerNo, string paraNo, string tigerPassword, string custNo, string transType, string applyData, string applyTime, string applySign)
        {
            // All eight port arguments, including the request body, its time and its signature, go
            // unchanged to the port handler, which produces the returned message.
            return BLL.JSBank.PortHandler.JSBankPort(tigerNo, paraNo, tigerPassword, custNo, transType, applyData, applyTime, applySign);
        }

        #endregion 金石支付对接端口

        #endregion 金石服务重写

        #endregion 金石 

        #region 发票
        /// <summary>
        /// 发票开具
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <param name="paraNo"></param>
        /// <param name="price"></param>
        /// <param name="clientName"></param>
        /// <param name="clientTaxNo"></param>
        /// <param name="servername"></param>
        /// <param name="serverbankno"></param>
        /// <returns></returns>
        public W82RetInvoic Invoice(string tigerNo, string paraNo, decimal price, string clientName, string clientTaxNo, string servername, string serverbankno)
        {
            // The price stays a decimal and is passed with the client and server details to the
            // invoice controller; the result type comes straight from that call.
            return BLL.Invoice.InvoiceController.SendInvoic(tigerNo, paraNo, price, clientName, clientTaxNo, servername, serverbankno);
        }
        #endregion 发票
        #region 会员商城
        /// <summary>
        /// 获取会员图片
        /// </summary>
        /// <param name="tigerNo"></param>
        /// <returns></returns>
        public W82RetItemImageMsg GetImages(string tigerNo)
        {
            // Image retrieval for the tigerNo is handed to the vip card helper, and its message
            // object is returned unchanged.
            return Service.BLL.VipCardHelper.GetVipImage(tigerNo);
        }
        #endregion 会员商城
    }
}
