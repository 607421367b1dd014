/*
 * Queries the refund status of an Alipay trade and maps the gateway reply onto a W82QueryResult.
 * Both public QueryReFundOrder overloads build the query's JSON business content from the
 * identifiers that are present. They send it through QueryRefund, using the access token of a
 * branch code. They write the raw reply to the pay log and turn it into a State of -1, 0, 1 or 4.
 * Exceptions are logged and returned as State 0 rather than thrown. Refund follows the same
 * request-and-token pattern for the refund call itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Tiger.Alipay.Trade;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.NewHandler.Handler;
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    internal partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// 根据支付单号查询退款
        /// </summary>
        /// <param name="alypayTradeNo"></param>
        /// <param name="ixdenexPaySheetNo"></param>
        /// <param name="ixdenexRefundSheetNo"></param>
        /// <returns></returns>
        public static W82QueryResult QueryReFundOrder(object alypayTradeNo, object ixdenexPaySheetNo, object ixdenexRefundSheetNo)
        {
            // Locals are declared up front so the try block only assigns them.
            string branchNo;
            AlipayTradeFastpayRefundQueryResponse result;
            string code;

            W82QueryResult resultError = new W82QueryResult();
            try
            {
                // Entries are built as "key":"value", with a trailing comma each; the last comma
                // is stripped before wrapping in braces.
                StringBuilder stb = new StringBuilder();
                // The (string) casts throw InvalidCastException for a non-string argument, which
                // lands in the catch as State 0.
                if (!String.IsNullOrEmpty((string)alypayTradeNo))
                {
                    stb.Append("\"trade_no\":\"" + alypayTradeNo + "\",");
                }
                else
                {
                    // The else branch always appends one entry, so the builder is never empty and
                    // the later Substring is safe. A null pay sheet number concatenates as an
                    // empty value here.
                    stb.Append("\"out_trade_no\":\"" + ixdenexPaySheetNo + "\",");
                }

                if (!String.IsNullOrEmpty((string)ixdenexRefundSheetNo))
                {
                    stb.Append("\"out_request_no\":\"" + ixdenexRefundSheetNo + "\",");
                }

                // The default branch is "00". A sheet number of length 3 or more gives its first
                // two characters, e.g. "0312345" gives "03". A number of exactly two characters
                // falls through to the refund number, or stays at "00".
                branchNo = "00";
                if (!String.IsNullOrEmpty((string)ixdenexPaySheetNo) && ((string)ixdenexPaySheetNo).Length > 2)
                {
                    branchNo = ((string)ixdenexPaySheetNo).Substring(0, 2);
                }
                else if (!String.IsNullOrEmpty((string)ixdenexRefundSheetNo) && ((string)ixdenexRefundSheetNo).Length > 2)
                {
                    branchNo = ((string)ixdenexRefundSheetNo).Substring(0, 2);
                }

                // With trade "T1" and refund "R1" the builder holds
                // "trade_no":"T1","out_request_no":"R1", and this sends
                // {"trade_no":"T1","out_request_no":"R1"}.
                result = QueryRefund("{" + stb.ToString().Substring(0, stb.Length - 1) + "}", branchNo);
                // The reply is logged before any checks, so null and error replies are recorded
                // too.
                GlobalHelper._Global.WriterPayLogToDataBase("查询支付宝退款单：{tigersheetno:" + ixdenexPaySheetNo + "," + "retsheetno:" + ixdenexRefundSheetNo + "}", JsonTools.JavaObjectToJson(result));

                // A null reply is the only case that gets State -1.
                if (result == null)
                {
                    resultError.Code = "C_EXCEPTION_CODE_WRONG_NUMBER";
                    resultError.State = -1;
                    resultError.Desc = "查询支付宝退款单出错";
                    return resultError;
                }

                // When CheckisError flags the code, the sub-code and sub-message are reported with
                // State 0.
                if (CheckisError(result.Code))
                {
                    resultError.State = 0;
                    resultError.TradeNO = result.TradeNo;
                    resultError.Code = result.SubCode;
                    resultError.Desc = result.SubMsg;
                    return resultError;
                }

                code = result.Code;
                // Only the literal code "10000" yields State 1.
                if (code == "10000")
                {
                    resultError.State = 1;
                    resultError.TradeNO = result.TradeNo;
                    resultError.Code = result.Code;
                    resultError.Desc = result.Msg;
                    return resultError;
                }

                // Any other code gives State 4, with the refund status prefixed to the message.
                resultError.State = 4;
                resultError.Code = result.Code;
                resultError.Desc = "退款状态：" + result.RefundStatus + result.Msg;
                resultError.TradeNO = result.TradeNo;
                return resultError;
            }
            catch (System.Exception ex)
            {
                // A fresh result is created so that no fields set before the exception leak into
                // the error reply.
                resultError = new W82QueryResult();
                resultError.Desc = "接口请求出错" + ex.Message;
                resultError.State = 0;
                // For name-resolution failures, Desc is replaced by whatever the error logger
                // returns. Otherwise the logger's return value is ignored, and Desc keeps the
                // exception message.
                if (ex.ToString().Contains("NameResolutionFailure"))
                    resultError.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("C_EXCEPTION_CODE_ALIPAY", "请重新上传出错的商品，checkCounterRef: " + ex.ToString() + "<br/>请联系IT处理");
                else
                    GlobalHelper._Global.WriterErrorLogToDataBase("C_EXCEPTION_CODE_ALIPAY", "请重新上传出错的商品，checkCounterRef: " + ex.ToString());
                return resultError;
            }
        }


        /// <summary>
        /// 查询退款单
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="sheet_no"></param>
        /// <param name="trade_no"></param>
        /// <param name="re_sheet_no"></param>
        /// <returns></returns>
        public static W82QueryResult QueryReFundOrder(object branch_no, object sheet_no, object trade_no, object re_sheet_no)
        {
            AlipayTradeFastpayRefundQueryResponse result;
            string code;
            W82QueryResult resultError = new W82QueryResult();
            try
            {
                // Keys are added in the order out_trade_no, trade_no, out_request_no. Unlike the
                // other overload, both trade identifiers can be sent together. When all are empty,
                // an empty object is serialized.
                Dictionary<string, string> sArray = new Dictionary<string, string>();
                if (!String.IsNullOrEmpty((string)sheet_no)) sArray.Add("out_trade_no", (string)sheet_no);
                if (!String.IsNullOrEmpty((string)trade_no)) sArray.Add("trade_no", (string)trade_no);
                if (!String.IsNullOrEmpty((string)re_sheet_no)) sArray.Add("out_request_no", (string)re_sheet_no);
                // The caller supplies the branch code directly, instead of it being taken from a
                // sheet number.
                result = QueryRefund(JsonTools.JavaObjectToJson(sArray), branch_no);
                GlobalHelper._Global.WriterPayLogToDataBase("查询支付宝退款单：{tigersheetno:" + sheet_no + "," + "retsheetno:" + re_sheet_no + "}", JsonTools.JavaObjectToJson(result));

                if (result == null)
                {
                    resultError.Code = "C_EXCEPTION_CODE_WRONG_NUMBER";
                    resultError.State = -1;
                    resultError.Desc = "查询支付宝退款单出错";
                    return resultError;
                }

                if (CheckisError(result.Code))
                {
                    resultError.State = 0;
                    resultError.TradeNO = result.TradeNo;
                    resultError.Code = result.SubCode;
                    resultError.Desc = result.SubMsg;
                    return resultError;
                }

                code = result.Code;
                if (code == "10000")
                {
                    resultError.State = 1;
                    resultError.TradeNO = result.TradeNo;
                    resultError.Code = result.Code;
                    resultError.Desc = result.Msg;
                    return resultError;
                }

                resultError.State = 4;
                resultError.Code = result.Code;
                resultError.Desc = "退款状态：" + result.RefundStatus + result.Msg;
                resultError.TradeNO = result.TradeNo;
                return resultError;
            }
            catch (System.Exception ex)
            {
                resultError = new W82QueryResult();
                resultError.Desc = "接口请求出错" + ex.Message;
                resultError.State = 0;
                if (ex.ToString().Contains("NameResolutionFailure"))
                    resultError.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("C_EXCEPTION_CODE_ALIPAY", "请重新上传出错的商品，checkCounterRef: " + ex.ToString() + "<br/>请联系IT处理");
                else
                    GlobalHelper._Global.WriterErrorLogToDataBase("C_EXCEPTION_CODE_ALIPAY", "请重新上传出错的商品，checkCounterRef: " + ex.ToString());
                return resultError;
            }
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="biz_content">请求参数</param>
        /// <param name="branchNo">门店编号</param>
        /// <returns></returns>
        private static AlipayTradeRefundResponse Refund(object biz_content, object branchNo)
        {
            try
            {
                // The caller's JSON is passed through unchanged as the request's business content.
                AlipayTradeRefundRequest request = new AlipayTradeRefundRequest();
                request.BizContent = (string)biz_content;
                // The shared client executes the request with the token that Config returns for
                // this branch.
                return ((IAopClient)client).Execute(request, null, Config.GetAlipayToken((string)branchNo).Token);
            }
            catch (System.Exception ex)
            {
                // Exceptions propagate to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// 查询请求
        /// </summary>
        /// <param name="biz_content"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        private static AlipayTradeFastpayRefundQueryResponse QueryRefund(object biz_content, object branchNo)
        {
            try
            {
                // The business content comes from the JSON built by the QueryReFundOrder
                // overloads.
                AlipayTradeFastpayRefundQueryRequest request = new AlipayTradeFastpayRefundQueryRequest();
                request.BizContent = (string)biz_content;
                // The token is looked up per branch, so the branch code chooses which Alipay
                // credentials the query uses.
                return ((IAopClient)client).Execute(request, null, Config.GetAlipayToken((string)branchNo).Token);
            }
            catch (System.Exception ex)
            {
                // Rethrown so that QueryReFundOrder's catch can log the failure and map it to
                // State 0.
                throw ex;
            }
        }
    }
}
