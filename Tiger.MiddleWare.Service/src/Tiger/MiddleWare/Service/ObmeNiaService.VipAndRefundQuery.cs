/*
 * Adds five JSON POST endpoints to the service: a refund status query, VIP card lookup, VIP card
 * creation and binding, stored-value card denominations, and item bags. The refund query is routed
 * to a WeChat, W82 or Alipay helper, depending on the partner, the sign type and global
 * configuration. Most endpoints read the whole request body as a string, parse it with ToDynamic,
 * call a helper, and wrap the outcome with SetServiceResult. Each exception is logged through
 * GlobalHelper._Global and returned as OTHER_ERROR. Every response, including early returns,
 * leaves through OutputObject.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using ICSharpCode.SharpZipLib.Zip;
using LitJson;
using Tiger;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.NewHandler.Handler;
using Tiger.Utility;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MiddleWare.Service.BLL.Wechat;
using Tiger.MiddleWare.Service.OtherUtility;
using ObmeNia.Service;
using Tiger.Alipay.Trade;

namespace Tiger.MiddleWare.Service
{
    using Utility = Tiger.MiddleWare.Service.ServiceUtility;
    public partial class ObmeNiaService
    {
        #region 其他接口

        #region 掌上微盟派发折扣券退款查询
        /// <summary>
        /// 掌上微盟派发折扣券退款查询
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaRefundQuery", RequestFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ObmeNiaRefundQuery(Stream stream)
        {
            // Holds the response payload; every exit path, including the early returns below,
            // sends it through OutputObject.
            string jsonData = "";
            try
            {
                // The body is read to the end and the reader is closed before the text is parsed
                // into a dynamic object.
                var reader = new StreamReader(stream);
                string strUTF8 = reader.ReadToEnd();
                reader.Close();
                dynamic queryData = strUTF8.ToDynamic();

                string partner = queryData.partner;
                string signType = queryData.sign_type;
                string sign = queryData.sign;
                string accesstoken = queryData.access_token;
                string pOrderNo = queryData.orderno;
                string refundOrderNo = queryData.refundorderno;
                string deviceId = queryData.deviceid;
                string alipayStoreId = queryData.alipaystoreid;

                W82QueryResult result = default(W82QueryResult);

                // First routing stage: when a partner is given and sign_type equals the default
                // marker, the marker is replaced by the concrete type for that partner; a
                // non-default sign_type is kept as sent.
                if (!string.IsNullOrEmpty(partner))
                {
                    if (partner == Constant.REFUND_PARTNER_W82)
                    {
                        if (signType == Constant.REFUND_TYPE_DEFAULT)
                            signType = Constant.REFUND_TYPE_W82;
                    }
                    else if (partner == Constant.REFUND_PARTNER_WECHAT)
                    {
                        if (signType == Constant.REFUND_TYPE_DEFAULT)
                        {
                            signType = Constant.REFUND_TYPE_WECHAT;
                            // A WeChat refund number containing the prefix has every occurrence of
                            // the prefix removed, and the prefixed type is chosen; for example,
                            // prefix followed by "123" becomes "123".
                            if (!string.IsNullOrEmpty(refundOrderNo) && refundOrderNo.Contains(Constant.REFUND_ORDER_PREFIX))
                            {
                                refundOrderNo = refundOrderNo.Replace(Constant.REFUND_ORDER_PREFIX, "");
                                signType = Constant.REFUND_TYPE_WECHAT_PREFIX;
                            }
                        }
                    }
                    else if (partner == Constant.REFUND_PARTNER_ALIPAY)
                    {
                        if (signType == Constant.REFUND_TYPE_DEFAULT)
                            signType = Constant.REFUND_TYPE_ALIPAY;
                    }
                }

                // Second stage compares partner with the refund type constants; if the matching
                // configuration value is empty, signType falls back to the Alipay type.
                if (partner == Constant.REFUND_TYPE_W82)
                {
                    if (string.IsNullOrEmpty(GlobalHelper._Global.GetValue(Constant.W82_CONFIG_KEY, "")))
                        signType = Constant.REFUND_TYPE_ALIPAY;
                }
                else if (partner == Constant.REFUND_TYPE_WECHAT)
                {
                    if (string.IsNullOrEmpty(GlobalHelper._Global.GetValue(Constant.WECHAT_CONFIG_KEY, "")))
                        signType = Constant.REFUND_TYPE_ALIPAY;
                }

                // The last argument to Wechat1QueryRefundOrder is false for plain refund numbers
                // and true for those that had the prefix stripped above.
                if (signType == Constant.REFUND_TYPE_WECHAT)
                {
                    result = SubmitOrderAndPayHelper.Wechat1QueryRefundOrder(sign, pOrderNo, refundOrderNo, deviceId, alipayStoreId, false);
                }
                else if (signType == Constant.REFUND_TYPE_WECHAT_PREFIX)
                {
                    result = SubmitOrderAndPayHelper.Wechat1QueryRefundOrder(sign, pOrderNo, refundOrderNo, deviceId, alipayStoreId, true);
                }
                else if (signType == Constant.REFUND_TYPE_W82)
                {
                    result = SubmitOrderAndPayHelper.W82QueryRefundOrder(sign, pOrderNo, refundOrderNo, deviceId);
                }
                else if (signType == Constant.REFUND_TYPE_ALIPAY)
                {
                    // The Alipay type is served only for the Alipay partner, so a fallback from
                    // the second stage under another partner ends here with a partner error.
                    if (partner != Constant.REFUND_PARTNER_ALIPAY)
                    {
                        jsonData = Utility.SetServiceResult(false, Constant.ERROR_INFO_REFUND_PARTNER_ERROR);
                        return Utility.OutputObject(jsonData);
                    }

                    // The Alipay mode comes from configuration, with a default constant; trade
                    // mode queries by sign, order number and device, while store mode queries by
                    // device alone.
                    string payMode = GlobalHelper._Global.GetValue(Constant.ALIPAY_MODE_KEY, Constant.ALIPAY_MODE_DEFAULT);
                    if (payMode == Constant.ALIPAY_MODE_TRADE)
                    {
                        result = BLL.Alipay.SubmitOrderAndPayHelper.QueryReFundOrder(sign, pOrderNo, deviceId);
                    }
                    else if (payMode == Constant.ALIPAY_MODE_STORE)
                    {
                        result = SubmitOrderAndPayHelper.AlipayQueryRefundOrderByDevice(deviceId);
                    }
                    else
                    {
                        // Any other mode value is reported back with the mode text appended to the
                        // error message.
                        jsonData = Utility.SetServiceResult(false, Constant.ERROR_INFO_ALIPAY_MODE_ERROR + payMode);
                        return Utility.OutputObject(jsonData);
                    }
                }
                else
                {
                    // Reached when signType matches no known type, for example an empty partner
                    // with a sign_type that is not one of the concrete types.
                    jsonData = Utility.SetServiceResult(false, Constant.ERROR_INFO_REFUND_TYPE_ERROR);
                    return Utility.OutputObject(jsonData);
                }

                // Only reached after one of the three helper branches has assigned result; the
                // message is the literal "OK".
                jsonData = Utility.SetServiceResult(true, "OK", result);
            }
            catch (Exception ex)
            {
                // The first log argument is the stack trace, or the message when the trace is
                // empty; the second carries the full exception text.
                GlobalHelper._Global.AddErrorLog(Utility.IsNullOrEmpty(ex.StackTrace) ? ex.Message : ex.StackTrace,
                    $"------ObmeNiaInstallService.ObmeNiaRefundQuery.Exception------{ex}");
                jsonData = Utility.SetServiceResult(false, Constant.OTHER_ERROR);
            }
            return Utility.OutputObject(jsonData);
        }
        #endregion

        #region 小程序充值会员卡信息
        /// <summary>
        /// 小程序充值会员卡信息
        /// </summary>
        /// <param name="stream">Json</param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaGetVipInfo", BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ObmeNiaGetVipInfo(Stream stream)
        {
            string jsonData = "";
            try
            {
                var reader = new StreamReader(stream);
                var strUTF8 = reader.ReadToEnd();
                reader.Close();
                var queryData = strUTF8.ToDynamic();

                // Only the part before the first comma is used; for example, "A,B" gives "A", and
                // a value without a comma is used whole.
                string cardNumber = queryData.vipcardnumber.Split(',')[0];

                // The card number is converted only when it has more than 18 characters, starts
                // with TENCENT_HEADER, and vip_type is set; otherwise it is looked up as received.
                if (cardNumber.Length > 18 && cardNumber.IndexOf(Constant.TENCENT_HEADER) == 0 && !string.IsNullOrEmpty(QuaviNixHelper.vip_type))
                {
                    try
                    {
                        cardNumber = QuaviNixHelper.GetCardID(cardNumber);
                    }
                    catch (Exception ex)
                    {
                        // A failed conversion returns the exception message directly, without
                        // logging and without the generic OTHER_ERROR text.
                        jsonData = Utility.SetServiceResult(false, ex.Message);
                        return Utility.OutputObject(jsonData);
                    }
                }    

                // The lookup result is passed to the single-argument SetServiceResult overload,
                // which decides the success flag itself.
                jsonData = Utility.SetServiceResult(Service.BLL.VipCardHelper.GetVipCardInfo(cardNumber));
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.AddErrorLog(Utility.IsNullOrEmpty(ex.StackTrace) ? ex.Message : ex.StackTrace,
                    $"------ObmeNiaInstallService.ObmeNiaGetVipInfo.Exception------{ex}");
                jsonData = Utility.SetServiceResult(false, Tiger.Utility.Constant.OTHER_ERROR);
            }

            return Utility.OutputObject(jsonData);
        }
        #endregion

        #region 小程序会员卡充值
        /// <summary>
        /// 小程序会员卡充值
        /// </summary>
        /// <param name="stream">Json</param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaEnableVipInfo", BodyStyle = WebMessageBodyStyle.Bare,
            ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ObmeNiaEnableVipInfo(Stream stream)
        {
            string jsonData = "";
            string errormsg = "";
            try
            {
                var reader = new StreamReader(stream);
                var strUTF8 = reader.ReadToEnd();
                reader.Close();
                var queryData = strUTF8.ToDynamic();
                // Each field is read from the parsed body and converted with ToString before use.
                string userid = queryData.userid.ToString();
                string vipcardcode = queryData.vipcardcode.ToString();
                string pubsign = queryData.pubsign.ToString();
                string vipcardnumber = queryData.vipcardnumber.ToString();

                // Only for the special creation user id is the card created before binding; if
                // creation fails, its error message is returned and binding is skipped.
                if (userid == Constant.VIP_CREATE_USERID)
                {
                    if (!ObmeNiaHandler.ObmeNiaCreateVipInfo(vipcardcode, vipcardnumber, ref errormsg))
                    {
                        jsonData = Utility.SetServiceResult(false, errormsg);
                        return Utility.OutputObject(jsonData);
                    }
                }

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // pubsign is read as "openid,cash_fee"; element 1 is read without a length check,
                // so a value without a comma throws and ends in the outer catch with OTHER_ERROR.
                var cardNumber = pubsign.Split(',');
                // Empty segments are left out of the dictionary; for example, ",100" adds only
                // cash_fee.
                if (!string.IsNullOrEmpty(cardNumber[0]))
                    dic.Add("openid", cardNumber[0]);
                if (!string.IsNullOrEmpty(cardNumber[1]))
                    dic.Add("cash_fee", cardNumber[1]);

                // errormsg is shared by reference with the creation step and carries the binding
                // failure text.
                var valid = ObmeNiaHandler.ObmeNiaBindVipInfo(vipcardnumber, dic, ref errormsg);
                if (valid)
                {
                    // After a successful bind, card details are looked up by the first pubsign
                    // segment, not by vipcardnumber.
                    jsonData = Utility.SetServiceResult(Service.BLL.VipCardHelper.GetVipCardInfo(cardNumber[0]));
                }
                else
                {
                    jsonData = Utility.SetServiceResult(false, errormsg);
                }

                // Successful and failed binds both return here; only exceptions fall through to
                // the return at the end of the method.
                return Utility.OutputObject(jsonData);
            }
            catch (Exception ex)
            {
                // Exceptions here are logged under the ObmeNiaGetVipInfo label, so log searches
                // for this endpoint need that name.
                GlobalHelper._Global.AddErrorLog(Utility.IsNullOrEmpty(ex.StackTrace) ? ex.Message : ex.StackTrace,
                    $"------ObmeNiaInstallService.ObmeNiaGetVipInfo.Exception------{ex}");

                jsonData = Utility.SetServiceResult(false, Tiger.Utility.Constant.OTHER_ERROR);
            }

            return Utility.OutputObject(jsonData);
        }

            #endregion

            #region 获取储值卡面额
            /// <summary>
            /// 获取储值卡面额
            /// </summary>
            /// <param name="stream"></param>
            /// <returns></returns>
            [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaGetSaveCardInfo",
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ObmeNiaGetSaveCardInfo(Stream stream)
        {
            string jsonData = "";
            try
            {
                var reader = new StreamReader(stream);
                var strUTF8 = reader.ReadToEnd();
                reader.Close();
                var queryData = strUTF8.ToDynamic();

                // The value stays dynamic and is passed whole, with no comma split and no
                // card-number conversion as in ObmeNiaGetVipInfo.
                var cardNumber = queryData.vipcardnumber;
                jsonData = Utility.SetServiceResult(SaveCardHelper.GetSaveCardInfo(cardNumber));
            }
            catch (Exception ex)
            {
                // Logged under the ObmeNiaGetVipInfo label, like the enable endpoint.
                GlobalHelper._Global.AddErrorLog(Utility.IsNullOrEmpty(ex.StackTrace) ? ex.Message : ex.StackTrace,
                    $"------ObmeNiaInstallService.ObmeNiaGetVipInfo.Exception------{ex}");
                jsonData = Utility.SetServiceResult(false, Tiger.Utility.Constant.OTHER_ERROR);
            }
            return Utility.OutputObject(jsonData);
        }

        #endregion

        #region 获取商品包信息
        /// <summary>
        /// 获取商品包信息
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [WebInvoke(Method = "POST", UriTemplate = "ObmeNiaGetItemBags", RequestFormat = WebMessageFormat.Json,
            BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        [OperationContract]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ObmeNiaGetItemBags(Stream stream)
        {
            string jsonData = "";
            try
            {
                // The request stream is never read; the item bags come from QuaviNixHelper
                // whatever the request body contains.
                jsonData = Utility.SetServiceResult(QuaviNixHelper.queryItemBags());
            }
            catch (Exception ex)
            {
                // Uses the same logging and generic error reply as the other endpoints, labelled
                // with this method's name.
                GlobalHelper._Global.AddErrorLog(Utility.IsNullOrEmpty(ex.StackTrace) ? ex.Message : ex.StackTrace,
                    $"------ObmeNiaInstallService.ObmeNiaGetItemBags.Exception------{ex}");
                jsonData = Utility.SetServiceResult(false, Tiger.Utility.Constant.OTHER_ERROR);
            }
            return Utility.OutputObject(jsonData);
        }

        #endregion

        #endregion
    }

   

}
