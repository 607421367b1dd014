/*
 * Wraps Alipay trade calls (precreate, pay, cancel, query), each sent through the class's static
 * `client` with an app token looked up from a branch number. `CancelOrder` takes the branch from
 * the first two characters of the sheet number, sends one cancel, and turns the reply into a
 * `W82CancelResult` with a numeric `State`. `cancelOrderRetry` and `LoopQuery` poll with 5-second
 * sleeps on the calling thread. `LoopQuery` sends a cancel when polling ends without a matching
 * final status.
 */
using Aop.Api;
using Aop.Api.Request;
using Aop.Api.Response;
using System;
using System.Text;
using Tiger.Alipay.Trade;

namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    internal partial class SubmitOrderAndPayHelper
    {

        /// <summary>
        /// 订单撤销；当支付返回失败或者支付系统超时，调用该接口撤销交易。如果此订单用户支付失败，支付宝系统会将此订单关闭；如果用户支付成功，支付宝系统会将此订单资金退还给用户。
        /// </summary>
        public static Tiger.Alipay.Trade.W82CancelResult CancelOrder(object sheetNo)
        {
            AlipayTradeCancelResponse result = null;
            string code = string.Empty;

            Tiger.Alipay.Trade.W82CancelResult info = new Tiger.Alipay.Trade.W82CancelResult();
            try
            {
                // The branch is the first two characters of the sheet number, for example
                // "0512345" gives "05". A null or one-character sheet number throws here, and the
                // catch below turns that into a State 0 result.
                var branchNo = sheetNo.ToString().Substring(0, 2);
                StringBuilder sb = new StringBuilder();
                // The business content is the sheet number wrapped in two literals, and the same
                // text goes to the cancel call.
                sb.Append("" + sheetNo + "");
                result = Cancel(sb.ToString(), branchNo);
                // With no reply object the result is Code "41002" and State -1, which is kept
                // apart from the State 0 used for a blank Code or an exception.
                if (result == null)
                {
                    info = new Tiger.Alipay.Trade.W82CancelResult();
                    info.Code = "41002";
                    info.State = -1;
                    info.Desc = "";
                    return info;
                }

                // A blank top-level Code gives State 0, with Code and TradeNO taken from SubCode
                // and the reply. Desc is set from SubCode, SubMsg and Body, and the chain below
                // then sets it again.
                if (string.IsNullOrWhiteSpace(result.Code))
                {
                    info.State = 0;
                    info.Code = result.SubCode;
                    info.Desc = string.Concat(string.IsNullOrEmpty(result.SubCode) ? "" : result.SubCode, string.IsNullOrEmpty(result.SubMsg) ? "" : result.SubMsg, string.IsNullOrEmpty(result.Body) ? "" : result.Body);
                    info.TradeNO = result.TradeNo;
                    code = result.SubCode;
                    // Each branch tests SubCode against fixed literals and replaces Desc. If none
                    // matches, the last branch builds Desc with string.Format over SubCode, SubMsg
                    // and Body.
                    if (code == "" || code == "")
                    {
                        info.Desc = "";
                    }
                    else if (code == "" || code == "")
                    {
                        info.Desc = "";
                    }
                    else if (code == "" || code == "")
                    {
                        info.Desc = "";
                    }
                    else if (code == "" || code == "")
                    {
                        info.Desc = "";
                    }
                    else
                    {
                        info.Desc = string.Format("", string.IsNullOrEmpty(result.SubCode) ? "" : result.SubCode, string.IsNullOrEmpty(result.SubMsg) ? "" : result.SubMsg, string.IsNullOrEmpty(result.Body) ? "" : result.Body);
                    }
                }
                else
                {
                    // A non-blank Code sets State: "10000" gives 1, "10003" gives 2, and any other
                    // code, such as "40004", gives 4. Code, Msg and TradeNO are copied from the
                    // reply as they are.
                    code = result.Code;
                    if (code == "10000")
                    {
                        info.State = 1;
                    }
                    else if (code == "10003")
                    {
                        info.State = 2;
                    }
                    else
                    {
                        info.State = 4;
                    }
                    info.Code = result.Code;
                    info.Desc = result.Msg;
                    info.TradeNO = result.TradeNo;
                }
                return info;
            }
            catch (Exception ex)
            { //抛开异常，防止关单失败业务被影响
                // A new result object is built, so no fields set before the exception carry over.
                info = new Tiger.Alipay.Trade.W82CancelResult();
                info.Desc = "关单结果或状态不确定";
                info.State = 0;
                // Only when the exception text contains this marker is Desc replaced by the value
                // WriteLog returns. Otherwise the exception is just logged and Desc keeps the
                // default text set above.
                if (ex.ToString().Contains("接口未定义"))
                {
                    info.Desc = GlobalHelper._Global.WriteLog("微信接口未定义(1)", "关单结果或状态不确定:" + ex.ToString() + "");
                }
                else
                {
                    GlobalHelper._Global.WriteLog("微信接口未定义(1)", "关单结果或状态不确定:" + ex.ToString());
                }

                return info;
            }
        }

        /// <summary>
        /// 调用API统一下单接口
        /// </summary>
        /// <param name="biz_content"></param>
        /// <returns></returns>
        private static AlipayTradePrecreateResponse Prepay(object biz_content, object branchNo)
        {
            try
            {
                var request = new AlipayTradePrecreateRequest();
                //设置业务参数
                request.BizContent = biz_content.ToString();
                // Any failure from the client or the token lookup is rethrown to the caller.
                // Nothing is caught or turned into a result here.
                AlipayTradePrecreateResponse response = ((IAopClient)client).Execute(request, null, GetAppTokenByBranchNo(branchNo.ToString()));

                return response;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 支付接口
        /// </summary>
        /// <param name="biz_content"></param>
        /// <returns></returns>
        private static AlipayTradePayResponse Pay(object biz_content, object branchNo)
        {
            try
            {
                var request = new AlipayTradePayRequest();
                //设置业务参数
                request.BizContent = biz_content.ToString();
                // The pay reply is returned as is, with no check of its Code, so the caller must
                // read the result.
                AlipayTradePayResponse response = ((IAopClient)client).Execute(request, null, GetAppTokenByBranchNo(branchNo.ToString()));
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 撤销接口
        /// </summary>
        /// <param name="biz_content"></param>
        /// <returns></returns>
        private static AlipayTradeCancelResponse Cancel(object biz_content, object branchNo)
        {
            try
            {
                var request = new AlipayTradeCancelRequest();
                //设置业务参数
                request.BizContent = biz_content.ToString();
                // A null reply or an exception is passed straight up to the caller. `CancelOrder`
                // handles both cases, while `LoopQuery` does not look at this reply.
                AlipayTradeCancelResponse response = ((IAopClient)client).Execute(request, null, GetAppTokenByBranchNo(branchNo.ToString()));
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 撤销订单
        /// </summary>
        /// <param name="o"></param>
        /// <param name="branchNo"></param>
        public static void cancelOrderRetry(object o, object branchNo)
        {
            AlipayTradeCancelRequest request = null;
            AlipayTradeCancelResponse response = null;
            try
            {
                // There are at most 10 attempts, each after a 5-second sleep. In the worst case
                // this blocks the thread for about 50 seconds plus the call time.
                int timeoutCount = 10;
                int totalCount = 0;
                while (totalCount < timeoutCount)
                {
                    System.Threading.Thread.Sleep(5000);

                    request = new AlipayTradeCancelRequest();
                    //设置业务参数
                    request.BizContent = o.ToString();

                    // This object is replaced at once by the result of Execute on the next line.
                    response = new AlipayTradeCancelResponse();
                    response = ((IAopClient)client).Execute(request, null, GetAppTokenByBranchNo(branchNo.ToString()));
                    // A null reply, or any code other than the two exit cases, uses up one
                    // attempt. The method returns nothing, so callers cannot tell whether a cancel
                    // succeeded or the attempts ran out.
                    if (response != null)
                    {
                        if (response.Code == "" && response.RetryFlag == "")
                        {
                            break;
                        }
                        if (response.Code == "10000")
                        {
                            break;
                        }
                    }
                    totalCount += 1;
                }

            }
            catch (Exception ex)
            {
                // Exceptions from the sleep, the token lookup or Execute stop the retries and
                // reach the caller.
                throw ex;
            }
        }


        /// <summary>
        /// 支付之后的交易结果查询
        /// </summary>
        /// <param name="biz_content"></param>
        /// <returns></returns>
        private static AlipayTradeQueryResponse LoopQuery(object biz_content, object branchNo)
        {
            AlipayTradeQueryResponse result = null;
            try
            {
                var request = new AlipayTradeQueryRequest(); //创建API对应的request类
                //设置业务参数
                request.BizContent = biz_content.ToString();//设置业务参数
                bool finished = false;
                // There are up to 6 queries, each after a 5-second sleep, which is about 30
                // seconds in all. The same request object is sent every time.
                for (int i = 1; i <= 6; i++)
                {
                    System.Threading.Thread.Sleep(5000);
                    result = ((IAopClient)client).Execute(request, null, GetAppTokenByBranchNo(branchNo.ToString()));
                    // A reply without Code "10000" is skipped without a status check. A null reply
                    // fails at this point instead, and the exception is rethrown.
                    if ("10000" != result.Code)
                    {
                        continue;
                    }
                    // Only these listed status literals end the polling early and mark it
                    // finished. Any other status runs the loop again until all six queries are
                    // done.
                    if (result.TradeStatus == "" || result.TradeStatus == "" || result.TradeStatus == "")
                    {
                        finished = true;
                        break;
                    }
                }
                // After polling, a cancel is issued with the out-trade number from the last
                // query reply, unless a final trade status was seen. The cancel reply is discarded, and
                // the query reply is what gets returned.
                StringBuilder sb = new StringBuilder();
                // The loop runs at least once, so `result` holds either the reply that ended the
                // loop or the sixth reply.
                sb.Append("" + result.OutTradeNo + "");
                biz_content = sb.ToString();
                if (!finished)
                {
                    // An exception from this cancel leaves `LoopQuery` without returning the query
                    // reply.
                    Cancel(biz_content, branchNo);
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }

}
