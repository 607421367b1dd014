/*
 * Sends a payment request and an order query to the OKPay API and turns each reply into a W82
 * result object with a numeric State, a Code and a Desc. Both methods fill in the client number
 * and merchant id from PayConfig's static fields. They convert the parameter object with ToPayData
 * and call OKPayApi with PayConfig.clientKey and MainUrl. Exceptions raised inside their try
 * blocks are not rethrown; they become State -1 with Code 99999, so callers check State instead of
 * catching.
 */
using Tiger.MiddleWare.Service.BLL.OKpaySDK.lib;
using System;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Business;



namespace Tiger.MiddleWare.Service.BLL.OkPaySDK
{
    public class MicroPay
    {
        /// <summary>
        /// Overwrites clientNo and merchantId on the caller's para object before sending, so any
        /// values the caller set there are replaced. Returns State 1 only when the reply has Code
        /// "0000" and Desc exactly "交易成功"; any other reply gives State 0 with the gateway's own
        /// Code and Desc.
        /// </summary>
        public static W82OrderResult Pay(ParameterPay para)
        {
            OKPayData result = null;
            W82OrderResult W82_OrderResult = new W82OrderResult();
            try
            {
                para.clientNo = PayConfig.clientNo;
                para.merchantId = PayConfig.merchantId;

                result = OKPayApi.Micropay(para.ToPayData(), PayConfig.clientKey, PayConfig.MainUrl, 30);
                //处理结果
                if (result.GetValue("Code").ToString() == "0000" && result.GetValue("Desc").ToString() == "交易成功")
                {
                    // Successful replies are logged at debug level and failed ones at error level,
                    // both with the full reply XML.
                    OKLog.Debug("MicroPay.Pay", "response:" + result.ToXml());
                    //交易成功
                    W82_OrderResult = new W82OrderResult();
                    W82_OrderResult.State = 1;
                    W82_OrderResult.Desc = "成功";
                    W82_OrderResult.Code = result.GetValue("Code").ToString();
                    // TradeNO comes from the reply's ordNo field and is set only on success.
                    W82_OrderResult.TradeNO = result.GetValue("ordNo").ToString();
                }
                else
                {
                    OKLog.Error("MicroPay.Pay", "fail response:" + result.ToXml());
                    //交易失败
                    W82_OrderResult = new W82OrderResult();
                    W82_OrderResult.State = 0;
                    W82_OrderResult.Code = result.GetValue("Code").ToString();
                    W82_OrderResult.Desc = result.GetValue("Desc").ToString();
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, while Desc carries the full ex.ToString() text
                // including the stack trace.
                OKLog.Error("MicroPay.Pay", "error:" + ex.Message);
                W82_OrderResult = new W82OrderResult();
                W82_OrderResult.Desc = "OkPay支付错误：" + ex.ToString();
                W82_OrderResult.Code = ("99999");
                W82_OrderResult.State = (-1);
            }
            return W82_OrderResult;
        }
        /// <summary>
        /// Looks up an earlier request. When sheetNo is given, it becomes oldRequestId and its
        /// first two characters become cashierNo. Otherwise tradeNO becomes oldRequestId and
        /// cashierNo is the literal text "cashierNo".
        /// </summary>
        public static W82QueryResult Query(string sheetNo, string tradeNO)
        {
            ParameterOrderSearch para = new ParameterOrderSearch();
            para.clientNo = PayConfig.clientNo;
            if (!string.IsNullOrEmpty(sheetNo))
            {
                // A non-empty sheetNo shorter than two characters makes Substring throw here. This
                // runs before the try block, so that exception reaches the caller instead of
                // becoming State -1.
                para.cashierNo = sheetNo.Substring(0, 2);
            }
            else
            {
                para.cashierNo = "cashierNo";
            }
            // A new GUID with its hyphens removed gives a 32-character hex id, so every query is
            // sent as a new request.
            para.requestId = System.Guid.NewGuid().ToString().Replace("-", "");

            para.merchantId = PayConfig.merchantId;
            if (string.IsNullOrEmpty(sheetNo))
            {
                para.oldRequestId = tradeNO;
            }
            else
            {
                para.oldRequestId = sheetNo;
            }

            para.clientIP = para.getip();
            para.clientMac = para.getmac();

            OKPayData result = null;
            W82QueryResult W82_QueryResult = default(W82QueryResult);
            try
            {
                result = OKPayApi.OrderQuery(para.ToPayData(), PayConfig.clientKey, PayConfig.MainUrl, 6);

                // Code "0000" only means the query itself succeeded; the payment outcome is read
                // from p_TransState. "0001" maps to State 1, "0002" to State 2, and any other
                // value to State 5 ("交易未完成").
                if (result.GetValue("Code").ToString() == "0000")
                {
                    //交易状态
                    string p_TransState = result.GetValue("p_TransState").ToString();
                    if (p_TransState == "0001")
                    {//成功
                        W82_QueryResult = new W82QueryResult();
                        W82_QueryResult.State = (1);
                        W82_QueryResult.Desc = "成功";
                        W82_QueryResult.Code = (result.GetValue("Code").ToString());
                        W82_QueryResult.TradeNO = (result.GetValue("ordNo").ToString());
                    }
                    else if (p_TransState == "0002")
                    {//失败
                        W82_QueryResult = new W82QueryResult();
                        W82_QueryResult.State = (2);
                        W82_QueryResult.Desc = "支付失败";
                        W82_QueryResult.Code = (result.GetValue("Code").ToString());
                        W82_QueryResult.TradeNO = (result.GetValue("ordNo").ToString());
                    }
                    else
                    {//其他状态
                        W82_QueryResult = new W82QueryResult();
                        W82_QueryResult.State = (5);
                        W82_QueryResult.Desc = "交易未完成";
                        W82_QueryResult.Code = (result.GetValue("Code").ToString());
                        W82_QueryResult.TradeNO = (result.GetValue("ordNo").ToString());
                    }
                }
                else
                {
                    //查询 失败
                    W82_QueryResult = new W82QueryResult();
                    // State 0 means the query itself failed, unlike State 2, where the query
                    // worked but the payment failed; no TradeNO is set here.
                    W82_QueryResult.State = (0);
                    W82_QueryResult.Desc = (result.GetValue("Desc").ToString());
                    W82_QueryResult.Code = (result.GetValue("Code").ToString());
                }
            }
            catch (Exception ex)
            {
                W82_QueryResult = new W82QueryResult();
                W82_QueryResult.Desc = ("OKPayAPI接口交互失败 "+ex.ToString());
               W82_QueryResult.Code = ("99999");
               W82_QueryResult.State = (-1);
            }

            return W82_QueryResult;
        }
    }
}
