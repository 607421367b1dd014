/*
 * Exposes part of the middleware's public service surface: most methods forward their arguments
 * unchanged to helper classes and return the helper's result. The unattended-store payment path
 * takes items and a pay flow from NoCashierStoreHelper, submits a partial order to the WeChat or
 * Alipay routine chosen by payType, and on success starts a thread that polls for the payment
 * result. The aggregated-payment method checks the sheet number and the user barcode, then sends
 * the order to the helper of the pay channel named in configuration. Both payment paths share the
 * process-wide GlobalHelper._Global for configuration and logging.
 */
using System;
using System.ServiceModel;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using System.ServiceModel.Web;
using System.Windows;
using ZaldeRix;
using Tiger.MiddleWare.Service.BLL;
using ICSharpCode.SharpZipLib.Zip;
using Tiger.Utility;
using System.Data.SqlClient;
using System.Data.Common;
using System.Threading;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 提供对外公共接口
    /// </summary>
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 上传盘点结果，新
        /// </summary>
        /// <returns></returns>
        public virtual DCResult UploadStock(StockRequest request)
        {
            // Passes the request straight through, so any validation and any exception handling
            // happen inside JMDUploadDataHelper.
            return JMDUploadDataHelper.UploadStock(request);
        }

        /// <summary>
        /// 秒结，新
        /// </summary>
        /// <param name="key"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public virtual W82NewRetMsg GetHMACMD5(string key, string content)
        {
            W82NewRetMsg m = new W82NewRetMsg();
            try
            {
                // Key and content are UTF-8 encoded. BitConverter gives dash-separated uppercase
                // hex pairs, which are lowered and stripped of dashes, so bytes 0xAB,0x01 become
                // "AB-01" and then "ab01". The 16-byte MD5 digest gives 32 characters.
                string value = BitConverter.ToString(new System.Security.Cryptography.HMACMD5(System.Text.Encoding.UTF8.GetBytes(key)).ComputeHash(System.Text.Encoding.UTF8.GetBytes(content))).ToLower().Replace("-", "");
                m.State = true;
                m.RetValue = value;
            }
            catch (Exception e)
            {
                // Any exception, including one from encoding a null key or content, replaces the
                // message with State false and the full exception text.
                m = new W82NewRetMsg() { State = false, Message = e.ToString() };
            }

            return m;
        }

        /// <summary>
        /// 获取中间件版本号
        /// </summary>
        /// <returns></returns>
        public virtual string GetMiddleWareVersionNo()
        {
            // Reads the file version of the assembly that defines MiddleWareBase, even when the
            // call comes through a derived class in another assembly.
            object[] vAttributes = System.Reflection.Assembly.GetAssembly(typeof(MiddleWareBase)).GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);

            return vAttributes.Length > 0 ? (vAttributes[0] as System.Reflection.AssemblyFileVersionAttribute).Version : ("1.0.0.0");
        }

        /// <summary>
        /// 自动化设备快捷支付
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public virtual W82NewRetMsg HwgzfPay(string url, string parameters)
        {
            W82NewRetMsg m = new W82NewRetMsg();
            string message, content;

            // The same "Url" message is returned when either url or parameters is null or
            // whitespace.
            if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(parameters))
            {
                m = new W82NewRetMsg();
                m.State = false;
                m.Message = "Url不可为空！";

                return m;
            }

            message = "";
            content = "";

            m = new W82NewRetMsg();
            // The helper returns the success flag and fills message and content through the ref
            // arguments. The TLS choice comes from the global middleware arguments.
            m.State = HttpHelper.HwjzfPostHttp(url, parameters, ref message, ref content, GlobalHelper._Global._MiddleWareArgs.HttpsTls);

            m.Message = string.IsNullOrWhiteSpace(message) ? "" : message;
            // Double quotes are removed from the response body, so "\"OK\"" becomes OK. A blank
            // body becomes an empty string.
            m.RetValue = string.IsNullOrWhiteSpace(content) ? "" : content.Replace("\"", "");

            return m;
        }

        #region 无人小卖部相关

        /// <summary>
        /// 无人小卖部，绑定商品，新
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="epc"></param>
        /// <param name="itemNo"></param>
        /// <param name="itemType"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public NoCashierStoreBindItemNoResultInfo NoCashierStoreEpcBindItemNo(string guid, string epc, string itemNo, int itemType, string[] parameters)
        {
            // Forwards unchanged to the helper method named NoCashierStoreEpcBindItemSubNo.
            return NoCashierStoreHelper.NoCashierStoreEpcBindItemSubNo(guid, epc, itemNo, itemType, parameters);
        }

        /// <summary>
        /// 无人小卖部，获取商品和支付，新
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="epcs"></param>
        /// <param name="payType"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public NoCashierStoreResultInfo NoCashierStoreGetItemOrPay(string guid, string epcs, int payType, string[] parameters)
        {
            NoCashierStoreResultInfo r = new NoCashierStoreResultInfo();

            NoCashierStorePayFlowInfo payInfo = null;
            Alipay.Trade.W82PartialOrderResult result = new Alipay.Trade.W82PartialOrderResult();

            string branchNo = "", posID = "";

            try
            {
                // Besides returning r, the helper fills payInfo, branchNo and posID through ref.
                // When payType is zero or negative, r is returned as the helper built it and no
                // payment is started.
                r = NoCashierStoreHelper.NoCashierStoreGetItemOrPay(guid, epcs, parameters, payType, ref payInfo, ref branchNo, ref posID);

                result = new Alipay.Trade.W82PartialOrderResult();

                // A positive payType other than 1 or 2 submits nothing, and the outcome then
                // depends on the State of the freshly created result.
                if (payType > 0)
                {
                    if (payType == 1)
                    {
                        // WeChat submission passes an empty extra-parameter array. PayWay "01" is
                        // set only after the submit call returns, and it is set even when the call
                        // reports failure.
                        result = Wechat1SubmitPartialOrdery(payInfo.PayFlowNo, payInfo.Subject, payInfo.Amount, branchNo, posID, new string[0]);
                        payInfo.PayWay = "01";
                    }
                    else if (payType == 2)
                    {
                        // Unlike the WeChat path, Alipay also receives the cashier number and the
                        // item info from payInfo.
                        result = Alipay2SubmitPartialOrder(payInfo.PayFlowNo, payInfo.Subject, payInfo.Amount, payInfo.CashierNo, branchNo, posID, payInfo.ItemInfo);
                        payInfo.PayWay = "02";
                    }

                    // Only State 1 counts as success. The caller gets the pay flow number as its
                    // trade number, together with the QR image and the QR text to display.
                    if (result.State == 1)
                    {
                        r.State = true;
                        r.TradeNo = payInfo.PayFlowNo;
                        r.TradeImage = result.PictureStream;
                        r.TradeImageContent = result.Qrcode;

                        // Polling runs on its own thread so this call returns at once with the QR
                        // code. The delegate captures payInfo, branchNo and posID. The thread is
                        // not marked background, so it can keep the process alive until polling
                        // ends.
                        Thread th = new Thread(delegate()
                        {
                            NoCashierStoreQueryPayResult(payInfo, branchNo, posID);
                        });

                        th.Start();
                    }
                    else
                    {
                        r.State = false;
                        r.Message = result.Desc;
                    }
                }

                return r;
            }
            catch (Exception ee)
            {
                // The error is logged, and a new result with State false is returned, which
                // discards any partial data already in r.
                GlobalHelper._Global.WriteLog("接口：NoCashierStoreGetItemOrPay", string.Format("错误信息={0}", ee.ToString()));

                NoCashierStoreResultInfo r2 = new NoCashierStoreResultInfo();
                r2.State = false;
                r2.Message = string.Format("获取数据出现错误, {0}", ee.ToString());

                return r2;
            }
        }

        /// <summary>
        /// 无人小卖部，获取支付状态，新
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="tradeNo"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public NoCashierStorePayResultInfo NoCashierStoreGetPayState(string guid, string tradeNo, string[] parameters)
        {
            // Forwards unchanged to the helper's ChectPayState.
            return NoCashierStoreHelper.ChectPayState(guid, tradeNo, parameters);
        }

        /// <summary>
        /// 无人小卖部，注册，新
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="posID"></param>
        /// <param name="isLogin"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public NoCashierStoreLoginOutResultInfo NoCashierStoreLoginOut(string branchNo, string posID, bool isLogin, string[] parameters)
        {
            // The isLogin flag and the other arguments go to the helper unchanged.
            return NoCashierStoreHelper.NoCashierStoreLoginOut(branchNo, posID, isLogin, parameters);
        }

        #endregion

        /// <summary>
        /// 校验商品重量
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="weight"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public virtual W82RetMsg CheckItemWeight(string itemNo, decimal weight, string[] parameters)
        {
            // Weight validation is done entirely by ItemInOutHelper.
            return ItemInOutHelper.CheckItemWeight(itemNo, weight, parameters);
        }

        /// <summary>
        /// 生成证书图片
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public W82RetMsg CreateCertImage(string parameters, byte[] content)
        {
            // Image creation is done entirely by ImageAndTextHandle.
            return ImageAndTextHandle.CreateCertImage(parameters, content);
        }

        /// <summary>
        /// 聚合支付，提交订单并支付
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="subject"></param>
        /// <param name="amount"></param>
        /// <param name="userBarcode"></param>
        /// <param name="branchNo"></param>
        /// <param name="cashierNo"></param>
        /// <param name="terminalID"></param>
        /// <param name="itemString"></param>
        /// <param name="otherParameters"></param>
        /// <returns></returns>
        public virtual Alipay.Trade.W82OrderResult TigerPaySubmitOrderAndPay(string sheetNo, string subject, decimal amount, string userBarcode, string branchNo, string cashierNo, string terminalID, string itemString, string[] otherParameters)
        {
            string message = "";
            Alipay.Trade.W82OrderResult result;

            // With true, the call checks sheetNo and may rewrite it through the ref argument. On
            // failure the result has State 0 and the check's message.
            if (!CheckAlipayWechatSheetNo(true, sheetNo, ref sheetNo, ref message))
            {
                result = new Alipay.Trade.W82OrderResult();
                result.State = 0;
                result.Desc = message;

                return result;
            }

            // With false, the same routine checks the user barcode and may rewrite it. The message
            // variable is reused.
            if (!CheckAlipayWechatSheetNo(false, userBarcode, ref userBarcode, ref message))
            {
                result = new Alipay.Trade.W82OrderResult();
                result.State = 0;
                result.Desc = message;

                return result;
            }

            // When PayChannelType is not configured, "001" is used, which routes to the CCB
            // helper.
            string payChannel = GlobalHelper._Global.GetConfigValue("PayChannelType", "001");

            if (payChannel == "001")
            {
                return BLL.CCB.SubmitOrderAndPayHelper.Pay(sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, itemString);
            }

            // Channel codes are compared as exact strings in mixed widths ("001", "002", "03",
            // "04"), so a value such as "003" or "3" matches none of them.
            if (payChannel == "002")
            {
                return BLL.FuYou.SubmitOrderAndPayHelper.Pay(sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, itemString);
            }

            if (payChannel == "03")
            {
                return BLL.CIB.SubmitOrderAndPayHelper.Pay(sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, itemString);
            }

            if (payChannel == "04")
            {
                // Only the LeShua helper receives the extra trailing argument 1.
                return BLL.LeShua.SubmitOrderAndPayHelper.Pay(sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, itemString, 1);
            }

            // An unmatched channel returns State -1, which sets it apart from the State 0 used for
            // validation failures.
            result = new Alipay.Trade.W82OrderResult();
            result.State = -1;
            result.Desc = "未配置有效的支付通道";

            return result;
        }
    }
}
