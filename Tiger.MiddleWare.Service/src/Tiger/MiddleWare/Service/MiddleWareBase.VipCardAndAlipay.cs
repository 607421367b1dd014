/*
 * Member-card and Alipay calls of the middleware service: each public method checks a few global
 * flags or inputs, then hands the work to a helper (VipCardHelper, BLL.ElementaryHelper or
 * SubmitOrderAndPayHelper). On a failed check it returns a result object whose message comes from
 * GetLanguageMessageByID. The member-card methods with guards check three flags in a fixed order:
 * upgrade required, registration rights, then stop rights. The Alipay multi-item methods check
 * only the upgrade flag and pass order and barcode values through CheckAlipayWechatSheetNo first.
 * The single-trade Alipay methods return a fixed State of -1 without calling any helper.
 */
using System;
using Tiger.MiddleWare.Models;
using RalriTix.Client.Model;
using System.ServiceModel;
using System.ServiceModel.Web;
using Newtonsoft.Json;
using Tiger.Utility;
using LitJson;
using Tiger.MiddleWare.Service.Service.BLL;
using Tiger.MobileReport.ClientModels;
using System.Drawing.Imaging;
using Tiger.MobileReport;
using Tiger.Alipay.Trade;


namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        #region 小票机相关
        /// <summary>
        /// 小票机会员卡登记
        /// </summary>
        /// <param name="cardID">会员卡号</param>
        /// <param name="typeID">卡类型</param>
        /// <param name="vipName">会员姓名</param>
        /// <param name="sex">性别</param>
        /// <param name="birthday">生日</param>
        /// <param name="vip_idno">身份证号码</param>
        /// <param name="mobileNo">手机号码</param>
        /// <param name="startDate">开卡日期</param>
        /// <param name="endDate">截止日期</param>
        /// <returns></returns>
        public virtual W82RetMsg TYDatetimeInsertIntoVipCardInfo(string cardID, string typeID, string vipName,
                                                                string sex, string birthday, string vip_idno,
                                                                string mobileNo, string startDate, string endDate)
        {
            // This object is returned on every early exit and from the catch block; on success the
            // helper's own result is returned instead.
            W82RetMsg retMsg = new W82RetMsg();

            // Both dates are required because each goes through DateTime.Parse below; an empty
            // start date or end date gives the same message, 15226. The checks run in order, so
            // the first missing field decides which message the caller sees.
            if (string.IsNullOrEmpty(startDate))
            {
                retMsg.Msg = GetLanguageMessageByID(15226);
                retMsg.State = false;
                return retMsg;
            }
            if (string.IsNullOrEmpty(endDate))
            {
                retMsg.Msg = GetLanguageMessageByID(15226);
                retMsg.State = false;
                return retMsg;
            }
            // cardID, vipName and mobileNo share message 15256. typeID, sex, birthday and vip_idno
            // are not checked and may reach the helper as null or empty.
            if (string.IsNullOrEmpty(cardID))
            {
                retMsg.Msg = GetLanguageMessageByID(15256);
                retMsg.State = false;
                return retMsg;
            }
            if (string.IsNullOrEmpty(vipName))
            {
                retMsg.Msg = GetLanguageMessageByID(15256);
                retMsg.State = false;
                return retMsg;
            }
            if (string.IsNullOrEmpty(mobileNo))
            {
                retMsg.Msg = GetLanguageMessageByID(15256);
                retMsg.State = false;
                return retMsg;
            }

            // The try block mainly catches DateTime.Parse failures: a non-empty but unparseable
            // date such as "abc" throws FormatException and ends in the catch below.
            try
            {
                W82PublicVipInfo cardInfo = new W82PublicVipInfo();
                // DateTime.Parse uses the current culture. The start date is parsed before the end
                // date, so a bad start date throws first.
                cardInfo.vip_start_date = DateTime.Parse(startDate);
                // The birthday is stored as text without being parsed, so any string passes
                // through unchanged.
                cardInfo.vip_birthday = birthday;
            
                cardInfo.card_id = cardID;
                cardInfo.type_id = typeID;
                cardInfo.vip_name = vipName;
                cardInfo.vip_sex = sex;
                cardInfo.vip_idno = vip_idno;
                cardInfo.mobile_no = mobileNo;
                cardInfo.vip_end_date = DateTime.Parse(endDate);

                // The helper's result is returned as is, including any failure it reports itself;
                // only thrown exceptions reach the catch.
                return BLL.ElementaryHelper.TYInsertIntoVipCardInfo(cardInfo);
            }
            catch (Exception ex)
            {
                retMsg.State = false;
                // The full exception text goes only to the run log, while the caller gets just the
                // generic message 15322.
                GlobalHelper._Global.WriteMethodRunInfo(GetLanguageMessageByID(11696), GetLanguageMessageByID(15288) + ex.ToString());
                retMsg.Msg = GetLanguageMessageByID(15322);
            }
            return retMsg;
        }
        #endregion

        #region 会员卡相关

        /// <summary>
        /// 修改会员资料
        /// </summary>
        /// <param name="editColumns">想要修改的字段</param>
        /// <param name="newCardInfo">新资料</param>
        /// <returns></returns>
        public virtual W82RetMsg EditVipCardInfo(string[] editColumns, W82PublicVipInfo newCardInfo)
        {
            // Plain pass-through with no flag checks and no try/catch, so helper exceptions reach
            // the caller.
            return VipCardHelper.EditVipCardInfo(editColumns, newCardInfo);
        }

        /// <summary>
        /// 会员登入
        /// </summary>
        /// <param name="cardId">会员卡号</param>
        /// <param name="passWord">会员登入密码</param>
        /// <param name="pwdType">密码类型0-用户输入密码 1-短信密码</param>
        /// <returns></returns>
        public virtual W82RetMsg VipLogin(string cardId, string passWord, int pwdType)
        {
            W82RetMsg retMsg = new W82RetMsg();
            // Guard order is upgrade, then registration, then stop rights. The registration check
            // fails only when UserRights and allow_noregedit_use are both false; with UserRights
            // false and allow_noregedit_use true the call goes on.
            if (GlobalHelper.MustUpGrade)
            {
                retMsg.State = false;
                retMsg.Msg = GetLanguageMessageByID(14858);
                return retMsg;
            }
            if (!BLL.CheckRegister.UserRights && !GlobalHelper.allow_noregedit_use)
            {
                retMsg.State = false;
                retMsg.Msg = GetLanguageMessageByID(14890);
                return retMsg;
            }
            if (GlobalHelper.StopRights)
            {
                retMsg.State = false;
                retMsg.Msg = GetLanguageMessageByID(14978);
                return retMsg;
            }
            // The helper call is wrapped in VipLogin2, which turns exceptions into a failed
            // result.
            return VipLogin2(cardId, passWord, pwdType);
        }

        /// <summary>
        /// 会员登入
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="passWord"></param>
        /// <param name="pwdType">密码类型0-用户输入密码 1-短信密码</param>
        /// <returns></returns>
        private W82RetMsg VipLogin2(string cardId, string passWord, int pwdType)
        {
            W82RetMsg RetMsg = new W82RetMsg();
            try
            {
                // pwdType is passed unchanged; no range check against 0 and 1 is made here.
                return VipCardHelper.VipLogin(cardId, passWord, pwdType);
            }
            catch (Exception ex)
            {
                // Any exception becomes message 14890, the same ID the registration guard uses.
                // The exception is neither logged nor rethrown.
                RetMsg.State = false;
                RetMsg.Msg =GetLanguageMessageByID(14890);
            }
            return RetMsg;
        }

        /// <summary>
        /// 会员积分支付
        /// </summary>
        /// <param name="cardID">会员卡号</param>
        /// <param name="voucherNo">凭证号</param>
        /// <param name="payDate">交易时间</param>
        /// <param name="branchNo">柜台号</param>
        /// <param name="posID">终端号</param>
        /// <param name="payAmount">支付金额</param>
        /// <returns></returns>
        public virtual W82RetMsg VipIntegralPay(string accountID, string cardID, string voucherNo, DateTime payDate,
                                               string branchNo, string posID, decimal payInt, decimal payAmount)
        {
            W82RetMsg RetMsg = new W82RetMsg();
            // Same three guards as VipLogin, with the same order and message IDs.
            if (GlobalHelper.MustUpGrade)
            {
                RetMsg.State = false;
                RetMsg.Msg = GetLanguageMessageByID(14858);
                return RetMsg;
            }
            if (!BLL.CheckRegister.UserRights && !GlobalHelper.allow_noregedit_use)
            {
                RetMsg.State = false;
                RetMsg.Msg = GetLanguageMessageByID(14890);
                return RetMsg;
            }
            if (GlobalHelper.StopRights)
            {
                RetMsg.State = false;
                RetMsg.Msg = GetLanguageMessageByID(14978);
                return RetMsg;
            }
            // The last argument is the localized text 15354, in the position where VipIntegralPay2
            // passes its caller-supplied operID. payInt and payAmount are not validated here, and
            // there is no try/catch, so helper exceptions reach the caller.
            return VipCardHelper.VipIntegralPay(accountID, cardID, voucherNo, payDate, branchNo, posID, payInt, payAmount, GetLanguageMessageByID(15354));
        }

        /// <summary>
        /// Same as VipIntegralPay except that the caller's operID is passed as the helper's last
        /// argument in place of the localized text.
        /// </summary>
        public virtual W82RetMsg VipIntegralPay2(string accountID, string cardID, string voucherNo, DateTime payDate,
                                               string branchNo, string posID, decimal payInt, decimal payAmount,string operID)
        {
            W82RetMsg RetMsg = new W82RetMsg();
            if (GlobalHelper.MustUpGrade)
            {
                RetMsg.State = false;
                RetMsg.Msg = GetLanguageMessageByID(14858);
                return RetMsg;
            }
            if (!BLL.CheckRegister.UserRights && !GlobalHelper.allow_noregedit_use)
            {
                RetMsg.State = false;
                RetMsg.Msg = GetLanguageMessageByID(14890);
                return RetMsg;
            }
            if (GlobalHelper.StopRights)
            {
                RetMsg.State = false;
                RetMsg.Msg = GetLanguageMessageByID(14978);
                return RetMsg;
            }
            return VipCardHelper.VipIntegralPay(accountID, cardID, voucherNo, payDate, branchNo, posID, payInt, payAmount, operID);
        }

        /// <summary>
        /// 获取会员卡积分支付流水
        /// </summary>
        /// <param name="payflows">返回流水信息</param>
        /// <param name="cardID">会员卡号</param>
        /// <returns></returns>
        public virtual W82RetMsg GetVipCardPayFlow(out W82VipCardPayFlow[] payflows, string cardID)
        {
            // payflows is assigned by the helper; no flag checks are made before the call.
            return VipCardHelper.GetVipCardPayFlow(out payflows, cardID);
        }
        #endregion

        /// <summary>
        /// 获得选项值
        /// </summary>
        /// <returns></returns>
        public virtual string GetOptionInfo(string systemId)
        {
            // Passes the systemId together with an empty string as the second argument and returns
            // whatever string comes back.
            return GlobalHelper._Global.GetDebugString(systemId, "");
        }

        #region 支付宝单笔交易

        /// <summary>
        /// 提交单笔订单 
        /// </summary>
        /// <param name="title">产品名称</param>
        /// <param name="amount">交易金额</param>
        /// <param name="orderDesc">订单描述</param>
        /// <returns>支付返回结果</returns>
        public W82OrderResult SubmitOrderAndPay(string orderID, string title, decimal amount, string orderDesc,
                                                int payType, string userBarcode, string branchNo, string terminalID)
        {
            // Returns at once with State -1 and Desc 15366, whatever the arguments.
            // SubmitPartialOrder, QueryOrder, CancelOrder and RefundOrder below behave the same
            // way, each with its own result type.
            W82OrderResult rlt = new W82OrderResult();
            rlt.Desc = GetLanguageMessageByID(15366);
            rlt.State = -1;
            return rlt;
        }

        /// <summary>
        /// 提交部分订单，中途设备出错需要退款
        /// </summary>
        /// <param name="title">产品名称</param>
        /// <param name="amount">交易金额</param>
        /// <param name="orderDesc">订单描述</param>
        /// <returns>支付返回结果</returns>
        public W82PartialOrderResult SubmitPartialOrder(string orderID, string title, decimal amount, string orderDesc,string branchNo, string terminalID)
        {
            // Same fixed State -1 and message 15366; no helper is called.
            W82PartialOrderResult rlt = new W82PartialOrderResult();
            rlt.Desc = GetLanguageMessageByID(15366);
            rlt.State = -1;
            return rlt;
        }

        /// <summary>
        /// 查询支付宝订单是否已经正确完成付款
        /// </summary>
        /// <param name="orderid">订单号</param>
        /// <returns>查询返回结果</returns>
        public W82QueryResult QueryOrder(string orderid)
        {
            // orderid is not used; the result is always State -1 with message 15366.
            W82QueryResult rlt = new W82QueryResult();
            rlt.Desc = GetLanguageMessageByID(15366);
            rlt.State = -1;
            return rlt;
        }


        /// <summary>
        /// 撤销订单
        /// </summary>
        /// <param name="orderid">订单号</param>
        /// <returns>撤销返回结果</returns>
        public W82CancelResult CancelOrder(string orderid)
        {
            // orderid is not used; the result is always State -1 with message 15366.
            W82CancelResult rlt = new W82CancelResult();
            rlt.Desc = GetLanguageMessageByID(15366);
            rlt.State = -1;
            return rlt;
        }

        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="amount">退款金额。该退款金额应小于等于原支付单金额，如果大于原支付单金额系统会报错</param>
        /// <param name="refundReason">退款原因。限制长度为50字节</param>
        /// <returns>退款结果</returns>
        public W82RefundResult RefundOrder(string srcOrderid, decimal amount, string refundReason)
        {
            // None of the arguments are used, and no amount check is made here; the result is
            // always State -1 with message 15366.
            W82RefundResult rlt = new W82RefundResult();
            rlt.Desc = GetLanguageMessageByID(15366);
            rlt.State = -1;
            return rlt;
        }

        #endregion

        #region 支付宝多笔项目交易

        /// <summary>
        /// 提交单笔订单 
        /// </summary>
        /// <param name="title">产品名称</param>
        /// <param name="amount">交易金额</param>
        /// <param name="orderDesc">订单描述</param>
        /// <returns>支付返回结果</returns>
        public virtual W82OrderResult Alipay2SubmitOrderAndPay(string sheetNo, string subject, decimal amount,
                                                       string userBarcode, string cashierNo, string branchNo,
                                                       string terminalID, string itemString)
        {
            // Filled in by CheckAlipayWechatSheetNo when a check fails, then copied into Desc.
            string _err = "";
            W82OrderResult rlt = new W82OrderResult();
            // The State codes differ by cause: 99 for the upgrade block, 0 for a rejected sheet
            // number or barcode. Unlike the member-card methods, the registration and stop-rights
            // flags are not checked.
            if (GlobalHelper.MustUpGrade)
            {
                rlt = new W82OrderResult();
                rlt.Desc = GetLanguageMessageByID(14858);
                rlt.State = 99;
                return rlt;
            }

            // The first argument is true for the sheet number and false for the barcode. Because
            // the value is also passed by ref, the check can replace it, and the helper receives
            // the value as it stands after the check.
            if (!CheckAlipayWechatSheetNo(true, sheetNo, ref sheetNo, ref _err))
            {
                rlt = new W82OrderResult();
                rlt.Desc = _err;
                rlt.State = 0;
                return rlt;
            }

            // The barcode is checked only after the sheet number has passed, so a bad sheet number
            // is the error the caller sees.
            if (!CheckAlipayWechatSheetNo(false, userBarcode, ref userBarcode, ref _err))
            {
                rlt = new W82OrderResult();
                rlt.Desc = _err;
                rlt.State = 0;
                return rlt;
            }

            // Both values passed here are the ones returned by the checks above. The helper's
            // result, including its State, is returned unchanged.
            return Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.Alipay2SubmitOrderAndPay(
                sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, itemString, false);
        }
       

        /// <summary>
        /// 提交部分订单，中途设备出错需要退款
        /// </summary>
        /// <param name="title">产品名称</param>
        /// <param name="amount">交易金额</param>
        /// <param name="orderDesc">订单描述</param>
        /// <returns>支付返回结果</returns>
        public W82PartialOrderResult Alipay2SubmitPartialOrder(string sheetNo, string subject, decimal amount,
                                                               string cashierNo, string branchNo,
                                                               string terminalID, string itemString)
        {
            // Same error-handling pattern as Alipay2SubmitOrderAndPay: State 99 for the upgrade
            // block, 0 with _err for a rejected sheet number.
            string _err = "";
            W82PartialOrderResult rlt = new W82PartialOrderResult();
            if (GlobalHelper.MustUpGrade)
            {
                rlt = new W82PartialOrderResult();
                rlt.Desc = GetLanguageMessageByID(14858);
                rlt.State = 99;
                return rlt;
            }
            // There is no user barcode in this call, so only the sheet number is checked.
            if (!CheckAlipayWechatSheetNo(true, sheetNo, ref sheetNo, ref _err))
            {
                rlt = new W82PartialOrderResult();
                rlt.Desc = _err;
                rlt.State = 0;
                return rlt;
            }

            // itemString and amount are passed through unvalidated; the helper's result is
            // returned as is.
            return Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.Alipay2SubmitPartialOrder(
                sheetNo, subject, amount, cashierNo, branchNo, terminalID, itemString);

        }

        /// <summary>
        /// 查询支付宝订单是否已经正确完成付款
        /// </summary>
        /// <param name="orderid">订单号</param>
        /// <returns>查询返回结果</returns>
        public virtual W82QueryResult Alipay2QueryOrder(string sheet_no)
        {
            W82QueryResult rlt = new W82QueryResult();
            // Only the upgrade flag is checked before the query.
            if (GlobalHelper.MustUpGrade)
            {
                rlt = new W82QueryResult();
                rlt.Desc = GetLanguageMessageByID(14858);
                rlt.State = 99;
                return rlt;
            }

            // sheet_no goes to the helper without CheckAlipayWechatSheetNo, so it is not rewritten
            // the way the submit methods' sheet numbers can be.
            return Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.QueryOrder(sheet_no);

        }

        /// <summary>
        /// 撤销订单
        /// </summary>
        /// <param name="orderid">订单号</param>
        /// <returns>撤销返回结果</returns>
        public virtual W82CancelResult Alipay2CancelOrder(string orderid)
        {
            W82CancelResult rlt = new W82CancelResult();
            // Only the upgrade flag is checked, and it gives State 99 as in the other Alipay
            // multi-item methods.
            if (GlobalHelper.MustUpGrade)
            {
                rlt = new W82CancelResult();
                rlt.Desc = GetLanguageMessageByID(14858);
                rlt.State = 99;
                return rlt;
            }
            // orderid is passed straight to the helper with no sheet-number check, and the
            // helper's result is returned unchanged.
            return Tiger.MiddleWare.Service.BLL.Alipay.SubmitOrderAndPayHelper.CancelOrder(orderid);

        }
        #endregion
    }
}
