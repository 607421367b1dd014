using Tiger.Alipay.Trade;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 支付宝退款、微信、OK支付的契约操作：与同类的支付宝操作一样只做强制升级检查，其余交给各支付帮助类。
    /// </summary>
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 支付宝退款（全额按 amount 退）
        /// </summary>
        public virtual W82RefundResult Alipay2RefundOrder(string trandNo, string sheetNo, decimal amount)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82RefundResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Alipay.SubmitOrderAndPayHelper.ReFundOrder(trandNo, sheetNo, amount);
        }

        /// <summary>
        /// 支付宝退款（带中间件退款单号）
        /// </summary>
        public virtual W82RefundResult Alipay2RefundOrder2(string alypayTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo, decimal amount)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82RefundResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Alipay.SubmitOrderAndPayHelper.ReFundOrder(alypayTradeNo, tigerPaySheetNo, tigerRefundSheetNo, amount);
        }

        /// <summary>
        /// 支付宝退款查询
        /// </summary>
        public virtual W82QueryResult Alipay2QueryRefundOrder(string alypayTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82QueryResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Alipay.SubmitOrderAndPayHelper.QueryReFundOrder(alypayTradeNo, tigerPaySheetNo, tigerRefundSheetNo);
        }

        /// <summary>
        /// 微信被扫支付（无商品明细）
        /// </summary>
        public virtual W82OrderResult Wechat1SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID)
        {
            return Wechat3SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID, "");
        }

        /// <summary>
        /// 微信被扫支付（带商品明细）
        /// </summary>
        public virtual W82OrderResult Wechat3SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string itemInfo)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82OrderResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Wechat.SubmitOrderAndPayHelper.Wechat1SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID, itemInfo);
        }

        /// <summary>
        /// 微信被扫支付（带扩展参数；微信支付帮助类没有扩展参数的位置，按无商品明细提交）
        /// </summary>
        public virtual W82OrderResult Wechat2SubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string[] otherParameters)
        {
            return Wechat3SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID, "");
        }

        /// <summary>
        /// 微信订单查询
        /// </summary>
        public virtual W82QueryResult Wechat1QueryOrder(string trandNo, string sheetNo)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82QueryResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Wechat.SubmitOrderAndPayHelper.Wechat1QueryOrder(trandNo, sheetNo);
        }

        /// <summary>
        /// 微信撤销订单
        /// </summary>
        public virtual W82CancelResult Wechat1CancelOrder(string trandNo, string sheetNo)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82CancelResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Wechat.SubmitOrderAndPayHelper.Wechat1CancelOrder(trandNo, sheetNo);
        }

        /// <summary>
        /// 微信退款（整单金额全退）
        /// </summary>
        public virtual W82RefundResult Wechat1RefundOrder(string trandNo, string sheetNo, decimal amount)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82RefundResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Wechat.SubmitOrderAndPayHelper.Wechat1RefundOrder(trandNo, sheetNo, amount, amount);
        }

        /// <summary>
        /// 微信退款（带中间件退款单号，可部分退）
        /// </summary>
        public virtual W82RefundResult Wechat1RefundOrder2(string wechatTradeNo, string tigerPaySheetNo, string tigerRefundSheetNo, decimal sheetAmount, decimal refundAmount)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82RefundResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Wechat.SubmitOrderAndPayHelper.Wechat1RefundOrder(wechatTradeNo, tigerPaySheetNo, tigerRefundSheetNo, sheetAmount, refundAmount);
        }

        /// <summary>
        /// 微信退款查询
        /// </summary>
        public virtual W82QueryResult Wechat1QueryRefundOrder(string wechatRefundTrandNo, string wechatTrandNo, string tigerPaySheetNO, string tigerRefundSheetNo)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82QueryResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Wechat.SubmitOrderAndPayHelper.Wechat1QueryRefundOrder(wechatRefundTrandNo, wechatTrandNo, tigerPaySheetNO, tigerRefundSheetNo);
        }

        /// <summary>
        /// 微信部分订单（带扩展参数；按无商品明细提交）
        /// </summary>
        public virtual W82PartialOrderResult Wechat1SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt, string branchNo, string terminalID, string[] otherParameters)
        {
            return Wechat2SubmitPartialOrdery(sheetNO, subject, sheetAmt, branchNo, terminalID, "");
        }

        /// <summary>
        /// 微信部分订单（带商品明细）
        /// </summary>
        public virtual W82PartialOrderResult Wechat2SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt, string branchNo, string terminalID, string itemInfo)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82PartialOrderResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.Wechat.SubmitOrderAndPayHelper.Wechat1SubmitPartialOrdery(sheetNO, subject, sheetAmt, branchNo, terminalID, itemInfo);
        }

        /// <summary>
        /// OK支付被扫支付
        /// </summary>
        public virtual W82OrderResult OKSubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string terminalID, string[] otherParameters)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82OrderResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.OkPaySDK.SubmitOrderAndPayHelper.SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, branchNo, terminalID, otherParameters);
        }

        /// <summary>
        /// OK支付订单查询
        /// </summary>
        public virtual W82QueryResult OKQueryOrder(string sheetNo, string trandNo)
        {
            if (GlobalHelper.MustUpGrade)
            {
                return new W82QueryResult() { Desc = GetLanguageMessageByID(14858), State = 99 };
            }
            return BLL.OkPaySDK.SubmitOrderAndPayHelper.QuerySheetState(sheetNo, trandNo);
        }
    }
}
