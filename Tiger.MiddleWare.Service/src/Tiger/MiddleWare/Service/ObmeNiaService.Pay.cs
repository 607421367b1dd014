/*
 * Takes a JSON payment request from a self-service POS client and charges it through the matching
 * payment channel. The reader parses the body into name/value pairs and checks that the card code
 * in authCode exists. It then sorts the payment code by its two-digit prefix or marker into a
 * subject, payType and label, checks the device or user registration, and builds the line items.
 * Last, it sends the charge to a helper chosen by posType and payType. Every response, success or
 * failure, is UTF-8 JSON returned as a Base64 string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Collections.Specialized;
using System.ServiceModel.Web;
using System.IO;
using System.Text;
using System.Web.Services;
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Web.Services.Protocols;
using System.Security.Cryptography;
using System.IO.Compression;
using ZaldeRix;
using Tiger.MiddleWare;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.NewHandler.Handler;
using Tiger.NewHandler.ModuleHandler;
using System.Web.Util;
using Tiger.MiddleWare.Service.DAL;

namespace Tiger.MiddleWare.Service
{
    public partial class ObmeNiaService
    {
        #region 公用



        /// <summary>
        /// 公用方法
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [OperationContract, WebInvoke(Method = "POST", UriTemplate = "ObmeNiaPay", RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, ResponseFormat = WebMessageFormat.Json)]
        public virtual string ObmeNiaPay(Stream stream)
        {
            // Set only by the success path or the catch block; early rejections return their own
            // encoded JSON directly.
            string strResult = "";
            try
            {
                StreamReader sr = new StreamReader(stream);
                string method = sr.ReadToEnd();
                sr.Close();
                // Flattens the JSON body into a NameValueCollection, so every field below is read
                // by key, and optional fields are detected with AllKeys.Contains.
                NameValueCollection vals = ZaldeRix.JsonTools.JsonMethodPostDataToTable(method);
                string type = vals.VStr("type");
                string payType = vals.VStr("payType");
                string authCode = vals.VStr("authCode");
                string userId = vals.VStr("userId");
                string remark = vals.VStr("remark");
                string payMentPriceEntitys = vals.VStr("payMentPriceEntitys");
                string appCode = vals.VStr("appCode");
                // Long codes with no colon go through UnionPayHelper.ConvertToQrCode before prefix
                // matching. A code containing ":" keeps its raw form.
                if (appCode.Length > 60 && !appCode.Contains(":"))
                {
                    appCode = UnionPayHelper.ConvertToQrCode(appCode);
                }
                string trackingNo = vals.VStr("trackingNo");
                var apiVersion = vals.VStr("token");
                var macNo = vals.VStr("macNo");
                var appUserId = authCode;
                var storeId = userId;
                var isColumnistProfit = false;

                if (vals.AllKeys.Contains("isColumnistProfit"))
                {
                    isColumnistProfit = vals.VBln("isColumnistProfit");
                }
                var authCodeReal = "";
                var bizOrderNo = "";
                decimal rebateFeeAmount = 0;

                // Rejects the request when the Bussiness_Card_Search procedure returns null or an
                // empty value for the authCode card, before any other field is checked.
                var lists = SqlHelper.ExecuteScalar(GlobalHelper._Global.ConnectionString, "Bussiness_Card_Search", new SqlParameter[] { new SqlParameter("CardCode", authCode) });

                if (lists == null || lists.ToString() == "")
                {
                    return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = "未查询到办公卡" + authCode + "！" }.ToJson()));
                }

                // These three values are read only when payResultData is sent. They feed the
                // ChargeCard path, where rebateFeeAmount can also be rewritten by the handler.
                if (vals.AllKeys.Contains("payResultData"))
                {
                    authCodeReal = vals.VStr("payResultData").VStr();
                    bizOrderNo = vals.VStr("bizOrderNo").VStr();
                    rebateFeeAmount = vals.VStr("rebateFeeAmount").VStr().VDec();
                }
                // Overrides both identities passed to ApplyUsersMiddleWare. authCode and userId
                // still go unchanged to the payment helpers.
                if (vals.AllKeys.Contains("commissionHandlingUserId"))
                {
                    appUserId = vals.VStr("commissionHandlingUserId");
                    storeId = vals.VStr("commissionHandlingUserId");
                }

                var buyerUserId = "";
                // decimal Math.Round defaults to banker's rounding, so a price of 12.345 becomes
                // 12.34 and 12.355 becomes 12.36.
                decimal total = Math.Round(vals.VStr("price").VDec(), 2);
                WebOperationContext.Current.OutgoingResponse.Headers.Add("Access-Control-Allow-Origin", "*");
                // The initial value is overwritten or rejected by the chain below, so only the
                // four listed type strings get past this point.
                SelfPosType posType = SelfPosType.Pos;
                if (type == "pos")
                {
                    posType = SelfPosType.Pos;
                }
                else if (type == "alipay")
                {
                    posType = SelfPosType.Alipay;
                }
                else if (type == "wechat")
                {
                    posType = SelfPosType.Wechat;
                }
                else if (type == "bank")
                {
                    posType = SelfPosType.Bank;
                }
                else
                {
                    return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = "不支持" }.ToJson()));
                }
                string subject = "CANDIAN";
                string preStr = "";
                // An empty appCode skips classification entirely and keeps the client-sent
                // payType. This is the only way, besides the ":" code, to reach ChargeCard or
                // alipayZenghua.
                if (!string.IsNullOrEmpty(appCode))
                {
                    // The 12-character minimum also makes the two-character Substring below safe.
                    if (string.IsNullOrEmpty(appCode) || appCode.Length < 12)
                    {
                        return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = "不支持的收款码：" + appCode }.ToJson()));
                    }
                    // The first two digits decide the channel: 25–30 route to alipay, 10–15 to
                    // wechat and 62 to WUYEFEI. Anything else must carry a marker or be exactly
                    // ":".
                    string scheme = appCode.Substring(0, 2);
                    switch (scheme)
                    {
                        case "25":
                        case "26":
                        case "27":
                        case "28":
                        case "29":
                        case "30":
                            subject = "CANDIAN";
                            payType = "alipay";
                            preStr = "刷卡支付";
                            break;
                        case "10":
                        case "11":
                        case "12":
                        case "13":
                        case "14":
                        case "15":
                            subject = "CANDIAN_WX";
                            payType = "wechat";
                            preStr = "微信优惠券";
                            break;
                        case "62":
                            subject = "YL";
                            payType = "WUYEFEI";
                            preStr = "消费支付";
                            break;
                        default:
                            // After the marker is removed, the value is split on a comma, e.g.
                            // "[CARDUSER]u1,abc" gives buyerUserId "u1" and appCode "abc". A value
                            // without a comma makes the [1] index throw, which ends in the catch
                            // block's generic failure.
                            if (appCode.Contains("[CARDUSER]"))
                            {
                                subject = "CANDIAN_WX";
                                payType = "wechatldh";
                                preStr = "刷卡支付";
                                appCode = appCode.Replace("[CARDUSER]", "");
                                buyerUserId = appCode.Split(',')[0];
                                appCode = appCode.Split(',')[1];
                            }
                            else if (appCode.Contains("[CARDCODE]"))
                            {
                                subject = "CANDIAN";
                                payType = "alipayldh";
                                preStr = "微信优惠券";
                                appCode = appCode.Replace("[CARDCODE]", "");
                            }
                            else if (appCode != ":")
                            {
                                return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = "不支持的收款码：" + appCode }.ToJson()));
                            }
                            break;
                    }
                }

                if (GlobalHelper.RunMode == 2)
                {
                    var rd = new Random();
                    if (rd.Next(1, 100) == 7)
                    {
                        total = total / 100 * rd.Next(10, 50);
                    }
                }
                // Runs after prefix classification, so it also overrides a payType derived from
                // the code. Alipay without factoryNo, or wechat without factoryNoWX, is sent to
                // the WUYEFEI channel instead.
                if ((payType == "alipay" && string.IsNullOrEmpty(GlobalHelper._Global.Configuration.ComponentSettings.GetOrDefault("factoryNo", ""))) || (payType == "wechat" && string.IsNullOrEmpty(GlobalHelper._Global.Configuration.ComponentSettings.GetOrDefault("factoryNoWX", ""))))
                {
                    payType = "WUYEFEI";
                    preStr = "消费支付";
                }

                Tiger.Alipay.Trade.W82OrderResult w82res = default(Tiger.Alipay.Trade.W82OrderResult);

                // With an authkey field, the request is refused only when the key is empty and a
                // Serial is registered; otherwise the user registration check is skipped. Without
                // the field, ApplyUsersMiddleWare must approve posType and the two identities, and
                // its message is returned on refusal.
                if (vals.AllKeys.Contains("authkey"))
                {
                    if (string.IsNullOrEmpty(vals.VStr("authkey").VStr()) && !string.IsNullOrEmpty(Tiger.MiddleWare.Service.BLL.CheckSelfPosRegister.Serial))
                    {
                        return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = "设备号错误" }.ToJson()));
                    }
                }
                else
                {
                    string strMessage = "";
                    if (!Tiger.MiddleWare.Service.BLL.CheckSelfPosRegister.ApplyUsersMiddleWare(posType, appUserId, storeId, ref strMessage))
                    {
                        return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = strMessage }.ToJson()));
                    }
                }

                var addKeyValues = new List<object>();
                // The macNo field is read as a JSON list of ItemInfo line items. A null or empty
                // list leaves addKeyValues empty, which still serializes as an empty array for the
                // helpers.
                var lists2 = ZaldeRix.JsonTools.JavaJsonToObject<List<ItemInfo>>(macNo);
                if (lists2 != null && lists2.Count > 0)
                {
                    foreach (var item in lists2)
                    {
                        // Subject can only be one of the three cases here, so each item is added
                        // once. CANDIAN keeps two-decimal amounts. CANDIAN_WX and YL scale by 100
                        // to whole numbers, e.g. 12.34 becomes 1234, and YL sends them as strings.
                        switch (subject)
                        {
                            case "CANDIAN":
                                {
                                    addKeyValues.Add(new { ProductClass = item.CostItemKindCode, ProductName = item.CostItemKindName, Amount = Math.Round(item.RecTotalAmt, 2), Quantity = Math.Round(item.Fee, 2) });
                                }
                                break;
                            case "CANDIAN_WX":
                                {
                                    //需要转化为微信认可的单位
                                    addKeyValues.Add(new { ProductClass = item.CostItemKindCode, ProductName = item.CostItemKindName, Amount = Math.Round(item.RecTotalAmt * 100, 0), Quantity = Math.Round(item.Fee * 100, 0) });
                                }
                                break;
                            case "YL":
                                {
                                    addKeyValues.Add(new { ProductClass = item.CostItemKindCode, ProductName = item.CostItemKindName, Amount = Math.Round(item.RecTotalAmt * 100, 0).ToString(), Quantity = Math.Round(item.Fee * 100, 0).ToString() });
                                }
                                break;
                        }
                    }
                }

                // Only Pos and Bank requests use payType to choose a helper. Alipay and Wechat
                // requests go straight to their helper whatever payType was derived.
                switch (posType)
                {
                    case SelfPosType.Pos:
                    case SelfPosType.Bank:
                        switch (payType)
                        {
                            case "ChargeCard":
                                preStr = "储值卡支付";
                                string resultStr = "";
                                // The timestamp is formatted as yyyyMMddHHmmss. rebateFeeAmount is
                                // passed both as input and by ref, so the handler's updated value
                                // is what the response reports. The ref resultStr becomes the Desc
                                // in both outcomes.
                                if (!ObmeNiaHandler.TigerSelfPosCardPay(authCodeReal, DateTime.Now.ToString("yyyyMMddHHmmss"), remark, authCode, total, rebateFeeAmount, bizOrderNo, ref resultStr, ref rebateFeeAmount))
                                {
                                    // State -1 marks the card payment as failed, but the request
                                    // still reaches the success envelope below; callers must read
                                    // data.State.
                                    w82res = new Tiger.Alipay.Trade.W82OrderResult() { State = -1, Desc = resultStr };
                                }
                                else
                                {
                                    w82res = new Tiger.Alipay.Trade.W82OrderResult() { State = 1, Desc = resultStr, BuyerLogonID = authCodeReal };
                                }
                                break;
                            case "alipayZenghua":
                                preStr = "赠送";
                                // No external call is made for this payType; a successful result
                                // is built directly.
                                w82res = new Tiger.Alipay.Trade.W82OrderResult() { State = 1, Desc = "赠送成功", BuyerLogonID = "" };
                                break;
                            case "wechat":
                                // On this path the isColumnistProfit flag from the request is
                                // passed through. The Wechat posType path below always passes
                                // false.
                                w82res = Tiger.MiddleWare.Service.BLL.Wechat.SubmitOrderAndPayHelper.Wechat1SubmitOrderAndPay(remark, payMentPriceEntitys, total, appCode, authCode, userId, addKeyValues.ToJson(), isColumnistProfit);
                                break;
                            case "alipay":
                                w82res = Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.Alipay2SubmitOrderAndPay(remark, payMentPriceEntitys, total, appCode, "TigerSelfPosHandler_Pay", authCode, userId, addKeyValues.ToJson(), false);
                                break;
                            case "wechatldh":
                                // Only this helper receives the buyerUserId taken from a
                                // [CARDUSER] code; it stays empty for every other payType.
                                w82res = HipayHandler.WechatPay(remark, payMentPriceEntitys, total, appCode, buyerUserId, authCode, userId, addKeyValues.ToJson());
                                break;
                            case "alipayldh":
                                w82res = Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.Alipay2SubmitOrderAndPay(remark, payMentPriceEntitys, total, appCode, "TigerSelfPosHandler_Pay", authCode, userId, addKeyValues.ToJson(), true);
                                break;
                            case "WUYEFEI":
                                // The channel comes from component settings, defaulting to "none",
                                // which leads to the rejection below with the channel name in the
                                // message.
                                var channel = GlobalHelper._Global.Configuration.ComponentSettings.GetOrDefault("unionpayChannel", "none");
                                if (channel == "leshua")
                                {
                                    // LeShua orders get "LS" in front of the remark; the unionpay
                                    // helper receives the remark unchanged.
                                    w82res = Tiger.MiddleWare.Service.BLL.LeShua.SubmitOrderAndPayHelper.Pay("LS" + remark, payMentPriceEntitys, total, appCode, "TigerSelfPosHandler_Pay", authCode, userId, addKeyValues.ToJson(), 1);
                                }
                                else if (channel == "unionpay")
                                {
                                    w82res = UnionPayAppSubmitOrderAndPayHelper.UnionPayAppSubmitOrderAndPay(remark, payMentPriceEntitys, total, appCode, "TigerSelfPosHandler_Pay", authCode, userId, addKeyValues.ToJson());
                                }
                                else
                                {
                                    return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = "不支持的支付方式" + channel }.ToJson()));
                                }
                                break;
                            default:
                                return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = "不支持的支付方式" }.ToJson()));
                        }
                        break;
                    case SelfPosType.Alipay:
                        // Alipay requests always call the helper with the final flag true, the
                        // same as the alipayldh case, while the plain alipay case passes false.
                        w82res = Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.Alipay2SubmitOrderAndPay(remark, payMentPriceEntitys, total, appCode, "TigerSelfPosHandler_Pay", authCode, userId, addKeyValues.ToJson(), true);
                        break;
                    case SelfPosType.Wechat:
                        w82res = Tiger.MiddleWare.Service.BLL.Wechat.SubmitOrderAndPayHelper.Wechat1SubmitOrderAndPay(remark, payMentPriceEntitys, total, appCode, authCode, userId, addKeyValues.ToJson(), false);
                        break;
                    default:
                        return Convert.ToBase64String(Encoding.UTF8.GetBytes(new { success = false, message = "不支持" }.ToJson()));
                }

                // success is true whenever a helper returned, whatever the helper's State. The
                // final payType, preStr and possibly updated rebateFeeAmount are echoed so the
                // client can label the payment.
                strResult = new { success = true, message = "ok", data = w82res, payType = payType, preStr = preStr, rebateFeeAmount = rebateFeeAmount }.ToJson();
            }
            catch (System.Exception ex)
            {
                // Any exception from parsing, lookups, code splitting or helpers is logged in
                // full, and the client gets only a generic failure message.
                WriteErrorLog(GlobalHelper._Global, "错误ABC",
                    "错误信息:" + ex.ToString());
                strResult = new { success = false, message = "服务发送错误" }.ToJson();
            }

            // Both the success and exception results are Base64-encoded here, matching the format
            // of the early returns.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(strResult));
        }
    }
}
#endregion
