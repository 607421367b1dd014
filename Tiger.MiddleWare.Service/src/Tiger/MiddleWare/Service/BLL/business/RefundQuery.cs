/*
 * Looks up the status of a refund through WxPayApi.RefundQuery and turns the reply into a
 * W82QueryResult holding a numeric State and a Chinese description. The request carries one
 * identifier, picked in priority order: refund_id, out_refund_no, transaction_id, then
 * out_trade_no. State is 1 when return_code and result_code are both SUCCESS, and 0 when an
 * err_code is present or return_code is FAIL. Any other reply gives 4, and a caught exception
 * gives -1, with Desc set to whatever the error-logging call returns.
 */
using System;
using System.Web;
using System.Runtime.CompilerServices;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.Service.BLL.business
{
    public class RefundQuery
    {
        #region 退款查询
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tiger.Alipay.Trade.W82QueryResult Run(string branchNo, string refund_id, string out_refund_no, string transaction_id, string out_trade_no, bool isFacePay = false)
        {
            Tiger.MiddleWare.Service.BLL.lib.WxPayData res = new Tiger.MiddleWare.Service.BLL.lib.WxPayData();
            Tiger.Alipay.Trade.W82QueryResult resultDown = new Tiger.Alipay.Trade.W82QueryResult();
            try
            {
               
                Tiger.MiddleWare.Service.BLL.lib.WxPayData data = new Tiger.MiddleWare.Service.BLL.lib.WxPayData();
                // Only the first non-empty identifier is sent. For example, with refund_id "" and
                // out_refund_no "R1", the request holds only out_refund_no=R1, and transaction_id
                // and out_trade_no are ignored even if they are given.
                if (!string.IsNullOrEmpty(refund_id))
                {
                    data.SetValue("refund_id", refund_id);
                }
                else if (!string.IsNullOrEmpty(out_refund_no))
                {
                    data.SetValue("out_refund_no", out_refund_no);
                }
                else if (!string.IsNullOrEmpty(transaction_id))
                {
                    data.SetValue("transaction_id", transaction_id);
                }
                else
                {
                   // This fallback sets out_trade_no without checking it, so a null or empty value
                   // is still put into the request.
                   data.SetValue("out_trade_no", out_trade_no);
                }
                string ret;
                res = Tiger.MiddleWare.Service.BLL.lib.WxPayApi.RefundQuery(branchNo, data, 30, isFacePay);

                // Success needs both codes to equal SUCCESS. If either one differs, the reply
                // falls through to the error handling below.
                if (res.GetValue("return_code").ToString() == "SUCCESS" && res.GetValue("result_code").ToString() == "SUCCESS")
                {
                    resultDown.State = 1;
                    resultDown.Desc = "处理退款订单成功";
                    return resultDown;
                }

                // An err_code takes precedence over the return_code check further down. Every
                // listed code maps to a fixed description, and State is 0 in each case.
                if (res.GetValue("err_code") != null)
                {
                    ret = res.GetValue("err_code").ToString();
                    resultDown.State = 0;
                    switch (ret)
                    {
                        case "SYSTEMERROR":
                            resultDown.Desc = "微信支付通讯错误异常";
                            break;
                        case "NO_REFUND":
                            resultDown.Desc = "下载退款订单失败";
                            break;
                        case "INVALID_TRANSACTIONID":
                            resultDown.Desc = "处理退款订单失败";
                            break;
                        case "PARAM_ERROR":
                            resultDown.Desc = "未知错误";
                            break;
                        case "APPID_NOT_EXIST":
                            resultDown.Desc = "Cappid异常";
                            break;
                        case "MCHID_NOT_EXIST":
                            resultDown.Desc = "下载微信退款订单失败";
                            break;
                        case "REQUIRE_POST_METHOD":
                            resultDown.Desc = "请求微信服务器的请求没有发送-接口通讯错误";
                            break;
                        case "SIGNERROR":
                            resultDown.Desc = "签名失败";
                            break;
                        case "XML_FORMAT_ERROR":
                            resultDown.Desc = "没收到微信结果";
                            break;
                        // Codes not in the list build their text from the reply. For example,
                        // err_code_des "X" with err_code "ABC" gives "X错误代码描述ABC".
                        default:
                            resultDown.Desc = res.GetValue("err_code_des").ToString() + "错误代码描述" + ret;
                            break;
                    }
                    return resultDown;
                }

                // This point is reached only when there is no err_code and the two codes were not
                // both SUCCESS.
                ret = res.GetValue("return_code").ToString();
                if (ret == "FAIL")
                {
                    resultDown.State = 0;
                    // The leading "" makes the whole expression string concatenation, so both
                    // values are appended as text.
                    resultDown.Desc = "" + res.GetValue("err_code_des") + res.GetValue("return_msg");
                    return resultDown;
                }

                // State 4 covers replies with no err_code and a return_code other than FAIL. One
                // example is return_code SUCCESS with result_code FAIL.
                resultDown.State = 4;
                resultDown.Desc = "未知错误:" + res.GetValue("return_msg");
                return resultDown;
            }
            catch(Exception ex)
            {
                // Any exception thrown while building the request, calling the API or reading the
                // reply ends here with State -1.
                resultDown.State = -1;
                resultDown.Desc = GlobalHelper._Global.WriterErrorLogToDataBase("利楚扫呗支付数据异常", "退款查询异常:" + ex.Message);
                return resultDown;
            }
        }
        #endregion

    }
}
