/*
 * Gives the Alipay helper single-purpose static accessors that take object arguments, cast them to
 * SDK request or response types or to framework types, and forward to one property, setter or
 * call. The Call wrappers route to the class's Cancel, Query, QueryOrder, Refund and QueryRefund
 * methods, and ComputeHash routes to StringHashHelper. An argument of the wrong type throws
 * InvalidCastException.
 */
namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    using Aop.Api;
    using Aop.Api.Domain;
    using Aop.Api.Request;
    using Aop.Api.Response;
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;
    using Tiger.Alipay.Trade;

    /// <summary>
    /// 支付宝调用API封装处理类
    /// </summary>
    internal partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// Throws ArgumentOutOfRangeException when b or c is negative or b + c exceeds the length,
        /// so "ABCDEF" with 2 and 3 gives "CDE".
        /// </summary>
        internal static object GetSubstring(object a, int b, int c) => ((string)a).Substring(b, c);

        internal static object GetPayBuyerUserId(object a) => ((AlipayTradePayResponse)a).BuyerUserId;

        internal static int GetFundBillCount(object a) => ((List<TradeFundBill>)a).Count;

        /// <summary>
        /// Passes both arguments through unchanged and returns the cancel result as object.
        /// </summary>
        internal static object CallCancel(object a, object b) => Cancel(a, b);

        internal static object GetResponseBody(object a) => ((AopResponse)a).Body;

        internal static object GetCancelTradeNo(object a) => ((AlipayTradeCancelResponse)a).TradeNo;

        /// <summary>
        /// A null string is passed straight through and hashes to 0.
        /// </summary>
        internal static uint ComputeHash(object a) => StringHashHelper.ComputeStringHash((string)a);

        /// <summary>
        /// string.Concat treats null pieces as empty, so null, "a", null, "b" gives "ab".
        /// </summary>
        internal static object ConcatStrings(object a, object b, object c, object d) => string.Concat((string)a, (string)b, (string)c, (string)d);

        internal static void SetPrecreateBizContent(object a, object b) => ((AlipayTradePrecreateRequest)a).BizContent = (string)b;

        internal static void SetPayBizContent(object a, object b) => ((AlipayTradePayRequest)a).BizContent = (string)b;

        internal static void SetCancelBizContent(object a, object b) => ((AlipayTradeCancelRequest)a).BizContent = (string)b;

        /// <summary>
        /// The value is in milliseconds and blocks the calling thread; -1 waits forever and other
        /// negative values throw.
        /// </summary>
        internal static void SleepFor(int a) =>
            Thread.Sleep(a);

        internal static object GetCancelRetryFlag(object a) => ((AlipayTradeCancelResponse)a).RetryFlag;

        internal static void SetQueryBizContent(object a, object b) => ((AlipayTradeQueryRequest)a).BizContent = (string)b;

        /// <summary>
        /// The flag selects case-insensitive comparison, and the sign of the result gives the
        /// order, so "abc" and "ABC" with true give 0.
        /// </summary>
        internal static int CompareStrings(object a, object b, bool c) => string.Compare((string)a, (string)b, c);

        internal static object GetQueryTradeStatus(object a) => ((AlipayTradeQueryResponse)a).TradeStatus;
        internal static object GetQueryOutTradeNo(object a) => ((AlipayTradeQueryResponse)a).OutTradeNo;
        internal static object CallQuery(object a, object b) => Query(a, b);
        internal static object GetQueryTradeNo(object a) => ((AlipayTradeQueryResponse)a).TradeNo;
        internal static object GetQueryBuyerUserId(object a) => ((AlipayTradeQueryResponse)a).BuyerUserId;

        internal static object GetQueryBuyerLogonId(object a) => ((AlipayTradeQueryResponse)a).BuyerLogonId;

        /// <summary>
        /// This is the only Call wrapper with a typed return value, so callers get the
        /// W82QueryResult without a cast.
        /// </summary>
        internal static W82QueryResult CallQueryOrder(object a, object b)
        {
            return QueryOrder(a, b);
        }

        /// <summary>
        /// Removes leading and trailing white space; a null argument throws NullReferenceException.
        /// </summary>
        internal static object TrimString(object a) => ((string)a).Trim();

        internal static object CallRefund(object a, object b) => Refund(a, b);

        internal static object GetRefundTradeNo(object a) => ((AlipayTradeRefundResponse)a).TradeNo;
        internal static object GetRefundBuyerUserId(object a) => ((AlipayTradeRefundResponse)a).BuyerUserId;
        internal static object GetRefundBuyerLogonId(object a) => ((AlipayTradeRefundResponse)a).BuyerLogonId;

        /// <summary>
        /// Reports the builder's current character count, so 0 means nothing has been appended yet.
        /// </summary>
        internal static int GetBuilderLength(object a) => ((StringBuilder)a).Length;

        internal static object CallQueryRefund(object a, object b) => QueryRefund(a, b);

        internal static object GetRefundQueryTradeNo(object a) => ((AlipayTradeFastpayRefundQueryResponse)a).TradeNo;
        internal static object GetRefundQueryReason(object a) => ((AlipayTradeFastpayRefundQueryResponse)a).RefundReason;

        internal static void SetRefundBizContent(object a, object b) => ((AlipayTradeRefundRequest)a).BizContent = (string)b;
        /// <summary>
        /// As with the other setters, the string becomes the request's BizContent unchanged and is
        /// not checked here.
        /// </summary>
        internal static void SetRefundQueryBizContent(object a, object b) => ((AlipayTradeFastpayRefundQueryRequest)a).BizContent = (string)b;
    }
}
