/*
 * Static entry points that route WeChat payment, order query, cancel, refund and refund-query
 * requests to the FacePay, MicroPay, NativePay, OrderQuery, Refund and RefundQuery handlers.
 * Callers pass amounts as decimals, and each method converts them to whole cents by multiplying by
 * 100. Several methods accept a composite transaction number. When it contains the
 * sfacepaytoBarCodePay marker, it is split on '^' into a branch number and the remaining number.
 * If that remainder contains '_', face pay is switched on and only the part after the underscore
 * is kept. Without the marker, branchNo stays empty and isFacePay keeps the caller's value.
 */
using System;
using System.Linq;
using Tiger.MiddleWare.Service.BLL.lib;
using Tiger.MiddleWare.Service.BLL.business;
using Tiger.MiddleWare.Service.BLL.Wechat.business;
using Tiger.Utility;
using ZaldeRix;
using TigerData.Client.Model;
using Tiger.MiddleWare.Business;
using ICSharpCode.SharpZipLib.Zip;

namespace Tiger.MiddleWare.Service.BLL.Wechat
{
    /// <summary>
    /// 微信支付开放平台统一交易入口
    /// 微信付完购物下单和聚合统一入口
    /// </summary>
    partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// 新微信付
        /// </summary>
        /// <param name="sheetNO">商户单号</param>
        /// <param name="subject">商品名称</param>
        /// <param name="sheetAmt">销售单金额</param>
        /// <param name="userBarcode">用户条码</param>
        /// <param name="branchNo">门店编码</param>
        /// <param name="terminalID">机具编码</param>
        /// <param name="itemInfo">清单列表</param>
        /// <param name="isFaceDriverBarCodePay">是否面部墩人脸是否在支付</param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82OrderResult Wechat1SubmitOrderAndPay(string sheetNO, string subject, decimal sheetAmt, string userBarcode, string branchNo, string terminalID, string itemInfo, bool isFaceDriverBarCodePay=false)
        {
            // Until the date held in sFacePayAbandonDate, every call writes a deprecation entry to
            // the database log and then still processes the payment. DateTime.Parse throws if that
            // setting cannot be parsed.
            if (DateTime.Now < DateTime.Parse(sFacePayAbandonDate))
            {
                GlobalHelper._Global.WriterErrorLogToDataBase("即将废弃接口"
                                         , "微信人脸支付请用微信1人脸支付接口,订单编号:" + sheetNO +
                                           "条码:" + userBarcode +
                                           "金额:" + sheetAmt);
            }
            // The markers are tested in this order and the first match wins. Each face branch
            // splits on its own separator: segment [1] is passed as FacePay.Run's face_code
            // argument and segment [0] as openid, so "A^B" gives face_code "B" and openid "A". If
            // the separator is absent, index [1] throws IndexOutOfRangeException.
            if (userBarcode.Contains(sfacepaytoBarCodePay))
            {
                // Yuan-to-cents conversion: 12.34 becomes 1234. Convert.ToInt32 rounds a
                // fractional cent to the nearest even value (0.125 × 100 = 12.5 becomes 12) and
                // throws OverflowException beyond the int range.
                return FacePay.Run(branchNo, terminalID, sheetNO, subject, Convert.ToInt32(sheetAmt * 100), userBarcode.Split('^')[1], userBarcode.Split('^')[0], itemInfo);
            }
            else if (userBarcode.Contains(sInternalXianxiaxiandingzhi))
            {
                return FacePay.Run(branchNo, terminalID, sheetNO, subject, Convert.ToInt32(sheetAmt * 100), userBarcode.Split('*')[1], userBarcode.Split('*')[0], itemInfo);
            }
            else if (userBarcode.Contains(sfacepay))
            {
                return FacePay.Run(branchNo, terminalID, sheetNO, subject, Convert.ToInt32(sheetAmt * 100), userBarcode.Split(',')[1], userBarcode.Split(',')[0], itemInfo);
            }
            else if (userBarcode.Contains(sInternalXianxiaxiandingzhiwxpay))
            {
                return FacePay.Run(branchNo, terminalID, sheetNO, subject, Convert.ToInt32(sheetAmt * 100), userBarcode.Split('@')[1], userBarcode.Split('@')[0], itemInfo);
            }
            else
            {
                // A barcode with none of the markers is treated as a plain payment code and
                // forwarded unchanged, together with isFaceDriverBarCodePay.
                return MicroPay.Run(branchNo, terminalID, sheetNO, subject, Convert.ToInt32(sheetAmt * 100), userBarcode, itemInfo, isFaceDriverBarCodePay);
            }
        }

        /// <summary>
        /// 微信1.0聚合支付统一受理
        /// </summary>
        /// <param name="sheetNO"></param>
        /// <param name="subject"></param>
        /// <param name="sheetAmt"></param>
        /// <param name="branchNo"></param>
        /// <param name="terminalID"></param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82PartialOrderResult Wechat1SubmitPartialOrdery(string sheetNO, string subject, decimal sheetAmt, string branchNo, string terminalID, string itemInfo)
        {
            // No user barcode is involved here; NativePay gets the amount in cents and its result
            // is returned as is.
            var result = NativePay.Run(branchNo, terminalID, sheetNO, subject, Convert.ToInt32(sheetAmt * 100), itemInfo);
            return result;
        }

        /// <summary>
        /// 微信订单查询
        /// </summary>
        /// <param name="trandNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82QueryResult Wechat1QueryOrder(string trandNo, string sheetNo,bool isFacePay=false)
        {
            // Trace: "B01^X_T9" yields branchNo "B01" and then trandNo "X_T9", which contains '_',
            // so isFacePay becomes true and trandNo becomes "T9". Only the segments at index 0 and
            // 1 are kept, so any further '^' segments are dropped.
            string branchNo = "";
            if (trandNo.Contains(sfacepaytoBarCodePay))
            {
                branchNo = trandNo.Split('^')[0];
                trandNo = trandNo.Split('^')[1];
                if (trandNo.Contains("_"))
                {
                    isFacePay = true;
                    trandNo = trandNo.Split('_')[1];
                }
            }
            return OrderQuery.Run(branchNo, trandNo, sheetNo, isFacePay);
        }

        /// <summary>
        /// 微信订单查询
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="trandNo"></param>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82QueryResult Wechat1QueryOrder(string branchNo, string trandNo, string sheetNo, bool isFacePay = false)
        {
            // The caller supplies the branch directly, so no composite number is unpacked.
            return OrderQuery.Run(branchNo, trandNo, sheetNo, isFacePay);
        }

        /// <summary>
        /// 微信付撤消订单
        /// </summary>
        /// <param name="trandNo">撤消订单号(流水号)</param>
        /// <param name="sheetNo">撤消订单号(销售单号)</param>
        /// <returns>撤消订单结果(W82CancelResult)</returns>
        public static Tiger.Alipay.Trade.W82CancelResult Wechat1CancelOrder(string trandNo, string sheetNo, bool isFacePay = false)
        {
            // The same unpacking as the query overload: optional branch prefix before '^', then a
            // '_' that forces face mode and strips the prefix.
            string branchNo = "";
            if (trandNo.Contains(sfacepaytoBarCodePay))
            {
                branchNo = trandNo.Split('^')[0];
                trandNo = trandNo.Split('^')[1];
                if (trandNo.Contains("_"))
                {
                    isFacePay = true;
                    trandNo = trandNo.Split('_')[1];
                }
            }
            return MicroPay.Cancel(branchNo, trandNo, sheetNo, isFacePay);
        }

        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="trandNo">商户交易号</param>
        /// <param name="sheetNo">退款单号</param>
        /// <param name="sheetAmount">销售单金额</param>
        /// <param name="refundAmount">退款金额</param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82RefundResult Wechat1RefundOrder(string trandNo, string sheetNo, decimal sheetAmount, decimal refundAmount, bool isFacePay = false)
        {
            string branchNo = "";
            // Unpacking happens before the amounts are converted, so the branch and the face flag
            // come only from trandNo.
            if (trandNo.Contains(sfacepaytoBarCodePay))
            {
                branchNo = trandNo.Split('^')[0];
                trandNo = trandNo.Split('^')[1];
                if (trandNo.Contains("_"))
                {
                    isFacePay = true;
                    trandNo = trandNo.Split('_')[1];
                }
            }
           
            // Both the sale and the refund amounts become cents, for example 50.00 → 5000 and
            // 20.50 → 2050. This overload passes no original sheet number to Refund.Run.
            return Refund.Run(branchNo, trandNo, sheetNo, Convert.ToInt32(sheetAmount * 100), Convert.ToInt32(refundAmount * 100), isFacePay);
        }

        /// <summary>
        /// 微信退款
        /// </summary>
        /// <param name="wechatTrandNo">微信交易流水</param>
        /// <param name="tigerPaySheetNO">支付单号</param>
        /// <param name="tigerRefundSheetNo">退款单号</param>
        /// <param name="sheetAmount">销售单金额</param>
        /// <param name="refundAmount">退款金额</param>
        /// <returns>微信退款</returns>
        public static Tiger.Alipay.Trade.W82RefundResult Wechat1RefundOrder(string wechatTrandNo, string tigerPaySheetNO, string tigerRefundSheetNo, decimal sheetAmount, decimal refundAmount, bool isFacePay = false)
        {
            string branchNo = "";
            // The same composite-number unpacking, applied to the WeChat transaction number.
            if (wechatTrandNo.Contains(sfacepaytoBarCodePay))
            {
                branchNo = wechatTrandNo.Split('^')[0];
                wechatTrandNo = wechatTrandNo.Split('^')[1];
                if (wechatTrandNo.Contains("_"))
                {
                    isFacePay = true;
                    wechatTrandNo = wechatTrandNo.Split('_')[1];
                }
            }
            // With seven arguments this resolves to the branch-explicit overload, in which
            // tigerPaySheetNO fills sheet_no, wechatTrandNo fills trade_no and tigerRefundSheetNo
            // fills re_sheet_no.
            return Wechat1RefundOrder(branchNo, tigerPaySheetNO, wechatTrandNo, tigerRefundSheetNo, sheetAmount, refundAmount, isFacePay);
        }

        /// <summary>
        /// 微信1.0退款
        /// </summary>
        /// <param name="branch_no">门店编码</param>
        /// <param name="sheet_no">退款单号</param>
        /// <param name="trade_no">原交易号</param>
        /// <param name="re_sheet_no">原销售单号</param>
        /// <param name="amount">原销售单金额</param>
        /// <param name="refund_amount">退款金额</param>
        /// <param name="isFacePay"></param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82RefundResult Wechat1RefundOrder(string branch_no, string sheet_no, string trade_no, string re_sheet_no, decimal amount, decimal refund_amount, bool isFacePay = false)
        {
            // Refund.Run takes the trade number before the sheet number, so the argument order
            // differs from this method's parameter order.
            return Refund.Run(branch_no, trade_no, sheet_no, re_sheet_no, Convert.ToInt32(amount * 100), Convert.ToInt32(refund_amount * 100), isFacePay);
        }

        /// <summary>
        /// 微信查询退款
        /// </summary>
        /// <param name="wechatRefundTrandNo">微信退款流水号</param>
        /// <param name="wechatTrandNo">微信交易流水</param>
        /// <param name="tigerPaySheetNO">平台支付单号</param>
        /// <param name="tigerRefundSheetNo">退款单号</param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82QueryResult Wechat1QueryRefundOrder(string wechatRefundTrandNo, string wechatTrandNo, string tigerPaySheetNO, string tigerRefundSheetNo, bool isFacePay = false)
        {
            string branchNo = "";

            // Only the refund transaction number is checked for the branch marker. The '_' check
            // below runs on the original transaction number on its own, even when no marker was
            // found.
            if (wechatRefundTrandNo.Contains(sfacepaytoBarCodePay))
            {
                branchNo = wechatRefundTrandNo.Split('^')[0];
                wechatRefundTrandNo = wechatRefundTrandNo.Split('^')[1];
            }

            if (wechatTrandNo.Contains("_"))
            {
                // An underscore forces face mode whatever the caller passed, and only the text
                // after the first underscore is kept.
                isFacePay = true;
                wechatTrandNo = wechatTrandNo.Split('_')[1];
            }

            // Mapping into the six-argument overload: tigerPaySheetNO goes to sheet_no,
            // wechatTrandNo to trade_no, tigerRefundSheetNo to re_sheet_no and wechatRefundTrandNo
            // to refund_trade_no.
            return Wechat1QueryRefundOrder(branchNo, tigerPaySheetNO, wechatTrandNo, tigerRefundSheetNo, wechatRefundTrandNo, isFacePay);
        }
        /// <summary>
        /// 微信1.0查询退款
        /// </summary>
        /// <param name="branch_no"></param>
        /// <param name="sheet_no"></param>
        /// <param name="trade_no"></param>
        /// <param name="re_sheet_no"></param>
        /// <param name="refund_trade_no"></param>
        /// <param name="isFacePay"></param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82QueryResult Wechat1QueryRefundOrder(string branch_no, string sheet_no, string trade_no, string re_sheet_no, string refund_trade_no, bool isFacePay = false)
        {
            // RefundQuery.Run takes its arguments in a different order: branch, refund trade
            // number, re_sheet_no, sheet_no, then trade number.
            return RefundQuery.Run(branch_no, refund_trade_no, re_sheet_no, sheet_no, trade_no, isFacePay);
        }

        #region wechatface
        /// <summary>
        /// 微信人脸支付
        /// </summary>
        /// <param name="sheetNO">商户订单号</param>
        /// <param name="subject">商品名称</param>
        /// <param name="sheetAmt">订单总金额</param>
        /// <param name="face_code">人脸凭证</param>
        /// <param name="openid">用户标识</param>
        /// <param name="branchNo">门店编码</param>
        /// <param name="terminalID">机具编码</param>
        /// <param name="itemInfo">清单列表</param>
        /// <returns></returns>
        public static Tiger.Alipay.Trade.W82OrderResult WechatFacePay(string sheetNO, string subject, decimal sheetAmt, string face_code, string openid, string branchNo, string terminalID, string itemInfo)
        {
            // Face pay with the credential and the user id passed separately, so no barcode
            // parsing is needed. The amount is converted to cents in the same way as the other
            // paths.
            return FacePay.Run(branchNo, terminalID, sheetNO, subject, Convert.ToInt32(sheetAmt * 100), face_code, openid, itemInfo);
        }
        /// <summary>
        /// 获取微信人脸支付鉴权接口
        /// </summary>
        /// <returns></returns>
        public static object get_wxpayface_authinfo(string store_id,string store_name,string device_id,string rawdata)
        {
            // Passes the four values straight through and returns FacePay's result untyped as
            // object.
            return FacePay.get_wxpayface_authinfo(store_id, store_name, device_id, rawdata);
        }
        #endregion

        /// <summary>
        /// 获取微信we.chat接口公共参数
        /// </summary>
        public static object GetPatameter()
        {
            // The merchant configuration is always looked up under the fixed key "10001", whatever
            // the caller is.
            var wechatConfig = WxPayConfig.GetWechatMch("10001");
            // Returns an anonymous object that exposes app_id as key1 and mch_id as keyType.
            // Callers reading it must use these property names.
            return new { key1 = wechatConfig.app_id, keyType = wechatConfig.mch_id };
        }
    }
}
