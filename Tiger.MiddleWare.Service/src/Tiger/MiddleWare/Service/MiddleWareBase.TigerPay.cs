/*
 * Routes payment-plugin calls for the middleware service to the right payment back end, forwards
 * member notices to WeChat, and submits partial YunPay orders. The three TigerPay methods read the
 * branch number from the local settings, split the trade number on '_' and choose a handler from
 * one section of it. Branch 011002 follows its own rules in each of them. A missing or too-short
 * trade number returns State -1 with a message naming the sheet number. SendVipNotice1 packs its
 * loose fields into the array form that SendVipNotice takes, and the partial-order method runs
 * permission and sheet-number checks before it submits.
 */
using System;
using System.Linq;
using Tiger.Utility;
using Tiger.MiddleWare.Business;
using System.ServiceModel.Description;
using ZaldeRix;
using System.ServiceModel;
using System.Web.Services.Protocols;
using System.Data.SqlClient;
using Tiger.Alipay.Trade;
using System.ServiceModel.Channels;
using System.Security.Cryptography;
using TigerData.Client.Model;
using System.Runtime.CompilerServices;
using ObmeNia.Service;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 中间件服务
    /// </summary>
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        #region 支付插件相关

        /// <summary>
        /// Queries a payment by the type code held in the trade number. The type is the second '_'
        /// section when the number contains TigerPlatTradeNo.PrintNo, and otherwise the first three
        /// characters of the third section; for "a_b_XYZ9" without that marker the type is "XYZ". A
        /// type that matches neither channel returns an empty result whose State was never set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82QueryResult TigerPayQueryOrder(string tradeNo, string sheetNo, string[] otherParameters)
        {
            string branchNo = GlobalHelper._Global.GetValue("BranchNo", "本地参数");

            string sTradeNo = string.Empty;

            W82QueryResult retValue = new W82QueryResult();

            if (string.IsNullOrEmpty(tradeNo))
            {
                retValue.State = -1;
                retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                return retValue;
            }
            // Branch 011002 may send trade numbers with a "019&" prefix. The cut starts past the
            // whole "019&" marker, so the value split below starts at the first section.
            if (branchNo == "011002")
            {
                if (tradeNo.Contains("019&") == true)
                {
                    tradeNo = tradeNo.Substring(tradeNo.IndexOf("019&") + "019&".Length);
                }
            }
            string[] tradeNoSection = tradeNo.Split('_');

            // With fewer than three sections neither way of reading the type is possible, so the
            // not-found result is returned.
            if (tradeNoSection.Length < 3)
            {
                retValue.State = -1;
                retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                return retValue;
            }

            sTradeNo = tradeNoSection[2];

            string type = string.Empty;

            if (tradeNo.Contains(TigerPlatTradeNo.PrintNo) == true)
                type = tradeNoSection[1];
            else
                type = sTradeNo.Substring(0, 3);


            #region FK_支付宝

            if (type == TigerData.ServerData.AlipayTradeNo.FKAlipayNo)
            {
                // The Alipay query is keyed by sheet number alone; the trade number only chooses
                // the channel.
                return BLL.Alipay.SubmitOrderAndPayHelper.QueryOrder(sheetNo);

            }
            #endregion
            #region 智能停车

            else if (type == TigerData.ServerData.AlipayTradeNo.TigerAlipayNo)
            {
                // LeShua gets the trade number, which for branch 011002 has already had any "019&"
                // prefix removed, together with the sheet number.
                return Tiger.MiddleWare.Service.BLL.LeShua.SubmitOrderAndPayHelper.Query(tradeNo, sheetNo, 1);

            }
            #endregion

            return retValue;
        }

        /// <summary>
        /// Refunds the given amount through the channel named in the trade number. Branch 011002
        /// chooses Alipay or LeShua by the second section and falls back to the Alipay refund for
        /// any other code. All other branches need three sections and refund through
        /// MerryyuleHelper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RefundResult TigerPayRefundOrder(string trandNo, string sheetNo, decimal amount, string[] otherParameters)
        {
            string branchNo = GlobalHelper._Global.GetValue("BranchNo", "本地参数");

            W82RefundResult retValue = new W82RefundResult();

            if (string.IsNullOrEmpty(trandNo))//没有交易号的情况下
            {
                retValue.State = -1;
                retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                return retValue;
            }

            // For branch 011002 only the second section is read, so one '_' is enough there; a
            // trade number with no '_' and no "019&" finds no payment.
            string[] tradeNoSection = trandNo.Split('_');

            if (branchNo == "011002")
            {
                if (trandNo.Contains("019&") == true)
                {
                    // "019&" trade numbers go straight to the Alipay refund and are refunded by sheet
                    // number alone.
                    return BLL.Alipay.SubmitOrderAndPayHelper.ReFundOrder(null, sheetNo, amount);
                }

                if (tradeNoSection.Length < 2)
                {
                    retValue.State = -1;
                    retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                    return retValue;
                }

                #region 现役
                #region FK_支付宝
                if (tradeNoSection[1] == TigerData.ServerData.AlipayTradeNo.FKAlipayNo)
                {
                    return BLL.Alipay.SubmitOrderAndPayHelper.ReFundOrder(null, sheetNo, amount);
                }
                #endregion

                #region 智能停车
                if (tradeNoSection[1] == TigerData.ServerData.AlipayTradeNo.TigerAlipayNo)
                {
                    return Tiger.MiddleWare.Service.BLL.LeShua.SubmitOrderAndPayHelper.RefundOrder(sheetNo, amount);
                }
                #endregion


                // Unknown codes still go to Alipay, so once two sections exist branch 011002 never
                // returns the not-found result.
                return BLL.Alipay.SubmitOrderAndPayHelper.ReFundOrder(null, sheetNo, amount);
                #endregion
            }

            if (tradeNoSection.Length < 3)
            {
                retValue.State = -1;
                retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                return retValue;
            }
            // Here no channel code is compared; for "p_q_r" the second argument is "q", and the
            // refund description is built from the sheet number.
            return MerryyuleHelper.Refund(sheetNo, tradeNoSection[1], "智能停车退款:" + sheetNo, amount);
        }

        /// <summary>
        /// Reads the state of a refund by channel. Branch 011002 compares the second section
        /// against three channel codes and returns an empty result when none match. Other branches
        /// pick MerryyuleHelper when its channel code appears in the trade number and the Alipay
        /// order query otherwise, and each needs at least three sections.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82QueryResult TigerPayQueryRefundOrder(string trandNo, string sheetNo, string[] otherParameters)
        {
            string branchNo = GlobalHelper._Global.GetValue("BranchNo", "本地参数");

            W82QueryResult retValue = new W82QueryResult();

            if (string.IsNullOrEmpty(trandNo))//没有交易号的情况下
            {
                retValue.State = -1;
                retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                return retValue;
            }

            if (branchNo == "011002")
            {
                // Only the second section is read, so a trade number without '_' finds no payment.
                string[] tradeNoParts = trandNo.Split('_');

                if (tradeNoParts.Length < 2)
                {
                    retValue.State = -1;
                    retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                    return retValue;
                }

                string eType = tradeNoParts[1];

                if (eType == TigerData.ServerData.AlipayTradeNo.FKAlipayNo)
                    return BLL.Alipay.SubmitOrderAndPayHelper.QueryOrder(sheetNo);

                if (eType == MerryyuleHelper.ChannelCode)
                    return MerryyuleHelper.Query(sheetNo, MerryyuleHelper.OldBillNo(sheetNo));

                // This compares against TigerPlatTradeNo.TigerAlipayNo, not the
                // TigerData.ServerData constant that the other two methods use.
                if (eType == TigerPlatTradeNo.TigerAlipayNo)
                    return BLL.LeShua.SubmitOrderAndPayHelper.QueryRefundOrder(sheetNo);

                return retValue;
            }

            string[] tradeNoSection = trandNo.Split('_');

            // Contains matches the channel code anywhere in the string, not only as a whole
            // section.
            if (trandNo.Contains(MerryyuleHelper.ChannelCode) == true)
            {
                if (tradeNoSection.Length < 3)
                {
                    retValue.State = -1;
                    retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                    return retValue;
                }
                return MerryyuleHelper.Query(sheetNo, MerryyuleHelper.OldBillNo(sheetNo));
            }

            if (tradeNoSection.Length < 3)
            {
                retValue.State = -1;
                retValue.Desc = "找不到支付单,票据号:" + sheetNo;

                return retValue;
            }
            // Outside branch 011002 and Merryyule, the refund state is read through the Alipay
            // order query by sheet number.
            return BLL.Alipay.SubmitOrderAndPayHelper.QueryOrder(sheetNo);
        }


        #endregion
        #region 推送消息到微信

        /// <summary>
        /// Takes the extra values as separate arguments and always passes a four-element array, so
        /// SendVipNotice takes its long StartNotice path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg SendVipNotice1(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string other1, string other2, string other3, string otherParameters)
        {
            return this.SendVipNotice(sendType, branchNo, vipNo, flowNo, amount, integral, time, new string[] { other1, other2, other3, otherParameters });
        }

        /// <summary>
        /// Sends a member notice to WeChat only when the online setting IsSendToWeChat has a value.
        /// A null array uses the short StartNotice overload, an array of exactly four uses the long
        /// one, and any other length only logs the core fields as JSON. Exceptions are logged and
        /// not rethrown, so every path returns State true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg SendVipNotice(string sendType, string branchNo, string vipNo, string flowNo, decimal amount, decimal integral, string time, string[] parameters)
        {
            W82RetMsg? msg = null;
            try
            {
                if (!GlobalHelper._Global.HasValue("IsSendToWeChat", "在线参数"))
                {
                    msg = new W82RetMsg
                    {
                        State = true
                    };
                    return msg.Value;
                }

                if (parameters == null)
                {
                    VipNoticeHelper.StartNotice(sendType, branchNo, vipNo, flowNo, amount, integral, time);
                }
                else if (parameters.Length == 4)
                {
                    VipNoticeHelper.StartNotice(sendType, branchNo, vipNo, flowNo, amount, integral, time, parameters[0], parameters[1], parameters[2], parameters[3]);
                }
                else
                {
                    GlobalHelper._Global.Log(Newtonsoft.Json.JsonConvert.SerializeObject(new { sendType, branchNo, vipNo, flowNo, amount, integral, time }));
                }
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.Log(ex.ToString());
            }
            // msg is still null after a send, a log or an exception, so all of those paths report
            // State true with the message 缺少数据. Only the disabled-setting path returns without it.
            msg = msg ?? new W82RetMsg
            {
                State = true,
                Msg = "缺少数据"
            };
            return msg.Value;
        }

        #endregion
        /// <summary>
        /// Submits a partial YunPay order after three checks, each of which fails with State 99:
        /// the registered user rights, the sheet number, and the middleware user for the branch and
        /// terminal.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82PartialOrderResult YunPaySubmitPartialOrdery(string sheetNo, string subject, decimal amount,
            string branchNo, string terminalID, string payTime, string[] otherParameters)
        {
            W82PartialOrderResult retValue;

            if (!Tiger.MiddleWare.Service.BLL.CheckRegister.UserRights)
            {
                retValue = new W82PartialOrderResult();
                retValue.State = 99;
                retValue.Desc = "权限检测失败,支付平台权限未启用";
                return retValue;
            }

            string desc = string.Empty;

            // CheckAlipayWechatSheetNo may rewrite sheetNo through its ref argument, and the
            // rewritten value is the one submitted below. On failure desc carries its message.
            if (!CheckAlipayWechatSheetNo(true, sheetNo, ref sheetNo, ref desc))
            {
                retValue = new W82PartialOrderResult();
                retValue.State = 99;
                retValue.Desc = desc;
                return retValue;
            }

            string UserID = "";
            if (!Tiger.MiddleWare.Service.BLL.CheckRegister.ApplyUsersMiddleWare(branchNo, terminalID.ToString(), ref UserID))
            {
                retValue = new W82PartialOrderResult();
                retValue.State = 99;
                retValue.Desc = "权限检测失败,支付平台权限未启用";
                return retValue;
            }

            retValue = BLL.YunPay.YunPayHelper.SubmitPartialOrder(sheetNo, subject, amount, branchNo, terminalID, payTime);

            return retValue;
        }

    }
}
