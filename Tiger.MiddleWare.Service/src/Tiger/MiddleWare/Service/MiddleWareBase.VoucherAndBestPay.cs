/*
 * Forwards voucher calculations, online-info export, item lookup and payment-order calls on the
 * middleware base class to business-layer handlers, and wraps each outcome in a result object.
 * Exceptions are caught inside the handler-calling methods and returned as result text, not thrown
 * to the caller. The payment methods share one gate sequence before reaching Bast1PayHelper: first
 * the GlobalHelper.MustUpGrade flag, then CheckRegister.UserRights, then GlobalHelper.StopRights,
 * and for order submission a per-terminal registration through ApplyUsersMiddleWare. The
 * parameterless methods only construct and return empty result types.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using ZaldeRix;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Runtime.CompilerServices;

namespace Tiger.MiddleWare.Service
{
    using Ixdenex = global::Tiger;
    using IxdenexData = global::TigerData;
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        #region 代金券操作

        /// <summary>
        /// 已使用代金券回退
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <param name="dzqNo"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg DZQUsedzqCalc(string branchNo, string flowNo, string dzqNo)
        {
            // Any exception from the handler is turned into a returned W82RetMsg, so callers
            // always get an object back and never see the exception itself.
            try
            {
                // Starting from an empty string means Msg is "" rather than null if the handler
                // leaves the ref argument untouched.
                string message = "";
                W82RetMsg result = new W82RetMsg();

                // The handler supplies the state as its return value and the text through the ref
                // argument, so Msg can be copied only after the call has finished.
                result.State = Ixdenex.NewHandler.Handler.DZQHandler.DZQUsedzqCalc(branchNo, flowNo, dzqNo, ref  message);
                result.Msg = message;
                return result;
            }
            catch (Exception ex)
            {
                // Only Msg is filled on failure, carrying the exception message without a stack
                // trace; State keeps whatever default a new W82RetMsg has.
                return new W82RetMsg() { Msg = ex.Message };
            }
        }

        /// <summary>
        /// 代金券生成计算
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="payString"></param>
        /// <param name="saleString"></param>
        /// <param name="vipNo"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82NewRetMsg DZQCreateCalc(string branchNo, string payString, string saleString, string vipNo)
        {
            try
            {
                // Both ref outputs must be definitely assigned before the call, so they start as
                // empty strings that the handler may overwrite.
                string message = "";
                string ret = "";

                W82NewRetMsg result = new W82NewRetMsg();

                // The payment and sale strings are passed through unparsed, so their format is
                // whatever DZQHandler.DZQCreateCalc expects; the handler returns the state and
                // fills both the message and the computed value through ref.
                result.State = Ixdenex.NewHandler.Handler.DZQHandler.DZQCreateCalc(branchNo, payString, saleString, vipNo, ref  message,ref ret);
                result.Message = message;
                result.RetValue = ret;
                return result;
            }
            catch (Exception ex)
            {
                // RetValue is set to "" explicitly on failure, so a caller reading RetValue gets
                // an empty string instead of the constructor default.
                return new W82NewRetMsg(){ Message = ex.Message, RetValue = ""};
            }
        }



        #region 为了兼容老接口才加的虚假方法
        /// <summary>
        /// Each method in this group takes no input and returns a freshly constructed default
        /// instance, doing no work beyond the constructor; unlike the other public members here
        /// they are not virtual.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82NewRetMsg TYFakeGetNewRetMsg()
        {
            return new W82NewRetMsg();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82SaveCardAddMoneyFlow TYFakeGetW82SaveCardAddMoneyFlow()
        {
            return new W82SaveCardAddMoneyFlow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82NewSaveCardSaleFlow TYFakeGetW82NewSaveCardSaleFlow()
        {
            return  new W82NewSaveCardSaleFlow();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82ReplaceCardLog TYFakeGetW82ReplaceCardLog()
        {
            return new W82ReplaceCardLog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public W82SaveCardInfo TYFakeW82SaveCardInfo()
        {
            return new W82SaveCardInfo();
        }
        #endregion
        #endregion

        #region 提供电子市场相关数据
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual byte[] GetOnline()
        {
            try
            {
                // Online information comes from CheckRegister.GetOnLineInfo as a list of
                // OnlineInfo entries.
                System.Collections.Generic.List<Ixdenex.MiddleWare.Models.OnlineInfo> o = Ixdenex.MiddleWare.Service.BLL.CheckRegister.GetOnLineInfo();
                // A null list is passed on as a null return, the same value the catch block
                // returns, so a null result covers both "no data" and "failed".
                if (o == null)
                {
                    return null;
                }
                else
                {
                    // The list is serialized to JSON with ZaldeRix.JsonTools and returned as UTF-8
                    // bytes, so the caller must decode with UTF-8 before parsing.
                    return System.Text.Encoding.UTF8.GetBytes(ZaldeRix.JsonTools.JavaObjectToJson(o));
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes to the global log under
                // the "GetOnline" tag before null is returned.
                GlobalHelper._Global.WriteLog("GetOnline", "运营时间获取："+ex.ToString());
                return null;

            }
                }
        #endregion
        #region 提供线上线下协同相关数据接口     

        /// <summary>
        /// 从G50上获取到销货商品信息
        /// 2012-09-11
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82NewRetMsg GetItemPlu(string guid, string itemNo)
        {

            try
            {
                W82NewRetMsg result = new W82NewRetMsg();
                // Only guid is compared with the empty string; itemNo is not checked here, and a
                // null guid is not equal to "" so it also takes this branch.
                if (guid != "")
                {
                    // The lookup branch builds and returns its own object; the earlier result
                    // instance is used only by the empty-guid branch.
                    W82NewRetMsg retTemp = new W82NewRetMsg();
                    // The lookup result is cast to string, so a non-string value throws
                    // InvalidCastException, which the catch below turns into State false with the
                    // exception message.
                    retTemp.RetValue = (string)GetItemPluInfo(itemNo, 1);
                    retTemp.State = true;
                    retTemp.Message = "";
                    return retTemp;
                }
                else
                {
                    // An empty guid yields State false with a fixed validation message and no
                    // RetValue.
                    result.State = false;
                    result.Message = "商品编号或者guid不能为空！";
                }
                return result;
            }
            catch (System.Exception ex)
            {
                // Failures report only ex.Message, matching the voucher methods rather than the
                // payment methods, which report ex.ToString().
                W82NewRetMsg ret = new W82NewRetMsg();
                ret.State = false;
                ret.Message = ex.Message;
                return ret;
            }
        }


        #endregion

        #region 分享付相关接口

        /// <summary>
        /// 提交订单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="subject"></param>
        /// <param name="amount"></param>
        /// <param name="attachAmount"></param>
        /// <param name="userBarcode"></param>
        /// <param name="cashierNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="terminalID"></param>
        /// <param name="itemString"></param>
        /// <returns></returns>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Ixdenex.Alipay.Trade.W82OrderResult BestPaySubmitOrderAndPay(string sheetNo,
                                                           string subject,
                                                           decimal amount,
                                                           decimal attachAmount,
                                                           string userBarcode,
                                                           string cashierNo,
                                                           string branchNo,
                                                           string terminalID,
                                                           string itemString)
         {
             // This initial instance is replaced on every path before returning, whether by a gate
             // result, the helper's result or the catch block.
             Ixdenex.Alipay.Trade.W82OrderResult result = new Ixdenex.Alipay.Trade.W82OrderResult();
             // When MustUpGrade is true the rights check is skipped and the call stops with
             // OtherError and an empty Desc; only when it is false does UserRights decide whether
             // to continue.
             if (!GlobalHelper.MustUpGrade)
             {
                 if (!CheckRegister.UserRights)
                 {
                     result = new Ixdenex.Alipay.Trade.W82OrderResult();
                     result.State = Alipay.Trade.OrderState.OtherError;
                     result.Desc = ServiceReminds.RemindRightCheckError;
                     return result;
                 }
             }
             else
             {
                 result = new Ixdenex.Alipay.Trade.W82OrderResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = "";
                 return result;
             }
             // StopRights is checked only after the upgrade and rights gates have passed, and it
             // also stops the call with OtherError.
             if (GlobalHelper.StopRights)
             {
                 result = new Ixdenex.Alipay.Trade.W82OrderResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = ServiceReminds.RemindStopRights;
                 return result;
             }
             string strMsg = "";
             // The registration key is "B" followed by the terminal ID, e.g. terminalID "07" gives
             // "B07". This check runs outside the try block, so an exception here, such as a null
             // terminalID, reaches the caller instead of becoming a result.
             if (!Ixdenex.MiddleWare.Service.BLL.CheckRegister.ApplyUsersMiddleWare(branchNo, "B" + terminalID.ToString(), ref strMsg))
             {
                 result = new Ixdenex.Alipay.Trade.W82OrderResult();
                 // A refused registration reports Error rather than OtherError and carries the
                 // registration message from strMsg as Desc.
                 result.State = Alipay.Trade.OrderState.Error;
                 result.Desc = strMsg;
                 return result;
             }

             try
             {
                 // The helper's result is returned unchanged once every gate has passed.
                 result = BLL.BastPay.Bast1PayHelper.SubmitOrderAndPay(sheetNo,
                                                                                 subject,
                                                                                 amount,
                                                                                 attachAmount,
                                                                                 userBarcode,
                                                                                 cashierNo,
                                                                                 branchNo,
                                                                                 terminalID,
                                                                                 itemString);
             }
             catch (Exception ex)
             {
                 result = new Ixdenex.Alipay.Trade.W82OrderResult();
                 result.State = Alipay.Trade.OrderState.Error;
                 // ex.ToString() puts the exception type and stack trace into Desc, not just the
                 // message.
                 result.Desc = ex.ToString();
             }
             return result;
         }


         /// <summary>
         /// 查询订单
         /// </summary>
         /// <param name="sheetNo"></param>
         /// <returns></returns>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual Ixdenex.Alipay.Trade.W82QueryResult BestPayQueryOrder(
                                                               string sheetNo)
         {
             // Querying uses the same upgrade, rights and stop gates as submission, but with no
             // per-terminal registration step, since no branch or terminal is supplied.
             Ixdenex.Alipay.Trade.W82QueryResult result = new Ixdenex.Alipay.Trade.W82QueryResult();
             if (!GlobalHelper.MustUpGrade)
             {
                 if (!CheckRegister.UserRights)
                 {
                     result = new Ixdenex.Alipay.Trade.W82QueryResult();
                     result.State = Alipay.Trade.OrderState.OtherError;
                     result.Desc = ServiceReminds.RemindRightCheckError;
                     return result;
                 }
             }
             else
             {
                 result = new Ixdenex.Alipay.Trade.W82QueryResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = "";
                 return result;
             }
             if (GlobalHelper.StopRights)
             {
                 result = new Ixdenex.Alipay.Trade.W82QueryResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = ServiceReminds.RemindStopRights;
                 return result;
             }

             try
             {
                 // Only the sheet number identifies the order being queried.
                 result = BLL.BastPay.Bast1PayHelper.QueryOrder(sheetNo);
             }
             catch (Exception ex)
             {
                 result = new Ixdenex.Alipay.Trade.W82QueryResult();
                 result.State = Alipay.Trade.OrderState.Error;
                 result.Desc = ex.ToString();
             }
             return result;
         }

         /// <summary>
         /// 退款订单
         /// </summary>
         /// <param name="sheetNo"></param>
         /// <param name="orderAmount"></param>
         /// <returns></returns>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual Ixdenex.Alipay.Trade.W82RefundResult BestPayRefundOrder(
                                                               string sheetNo, decimal orderAmount)
         {
             // Refunds pass through the same three gates as a query, with no terminal registration
             // step.
             Ixdenex.Alipay.Trade.W82RefundResult result = new Ixdenex.Alipay.Trade.W82RefundResult();
             if (!GlobalHelper.MustUpGrade)
             {
                 if (!CheckRegister.UserRights)
                 {
                     result = new Ixdenex.Alipay.Trade.W82RefundResult();
                     result.State = Alipay.Trade.OrderState.OtherError;
                     result.Desc = ServiceReminds.RemindRightCheckError;
                     return result;
                 }
             }
             else
             {
                 result = new Ixdenex.Alipay.Trade.W82RefundResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = "";
                 return result;
             }
             if (GlobalHelper.StopRights)
             {
                 result = new Ixdenex.Alipay.Trade.W82RefundResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = ServiceReminds.RemindStopRights;
                 return result;
             }

             try
             {
                 // Both the sheet number and orderAmount go to the helper; the amount is passed
                 // through without any check in this method.
                 result = BLL.BastPay.Bast1PayHelper.RefundOrder(sheetNo, orderAmount);
             }
             catch (Exception ex)
             {
                 result = new Ixdenex.Alipay.Trade.W82RefundResult();
                 result.State = Alipay.Trade.OrderState.Error;
                 result.Desc = ex.ToString();
             }
             return result;
         }

        /// <summary>
        /// 撤销订单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="orderAmount"></param>
        /// <returns></returns>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Ixdenex.Alipay.Trade.W82RefundResult BestPayReverseOrder(
                                                               string sheetNo, decimal orderAmount)
         {
             // Reversal shares the refund result type and the same gate sequence as the refund
             // method above.
             Ixdenex.Alipay.Trade.W82RefundResult result = new Ixdenex.Alipay.Trade.W82RefundResult();
             if (!GlobalHelper.MustUpGrade)
             {
                 if (!CheckRegister.UserRights)
                 {
                     result = new Ixdenex.Alipay.Trade.W82RefundResult();
                     result.State = Alipay.Trade.OrderState.OtherError;
                     result.Desc = ServiceReminds.RemindRightCheckError;
                     return result;
                 }
             }
             else
             {
                 result = new Ixdenex.Alipay.Trade.W82RefundResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = "";
                 return result;
             }
             if (GlobalHelper.StopRights)
             {
                 result = new Ixdenex.Alipay.Trade.W82RefundResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = ServiceReminds.RemindStopRights;
                 return result;
             }

             try
             {
                 // The helper's ReverseOrder receives the same arguments a refund would; only the
                 // helper call differs from BestPayRefundOrder.
                 result = BLL.BastPay.Bast1PayHelper.ReverseOrder(sheetNo, orderAmount);
             }
             catch (Exception ex)
             {
                 result = new Ixdenex.Alipay.Trade.W82RefundResult();
                 result.State = Alipay.Trade.OrderState.Error;
                 result.Desc = ex.ToString();
             }
             return result;
         }
        #endregion
        #region UMPay分享付接口


        /// <summary>
        /// 提交订单
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <param name="subject"></param>
        /// <param name="amount"></param>
        /// <param name="attachAmount"></param>
        /// <param name="userBarcode"></param>
        /// <param name="cashierNo"></param>
        /// <param name="branchNo"></param>
        /// <param name="terminalID"></param>
        /// <param name="itemString"></param>
        /// <returns></returns>
         [MethodImpl(MethodImplOptions.NoInlining)]
         public virtual Ixdenex.Alipay.Trade.W82OrderResult UMPaySubmitOrderAndPay(string sheetNo,
                                                            string subject,
                                                            decimal amount,
                                                            decimal attachAmount,
                                                            string userBarcode,
                                                            string cashierNo,
                                                            string branchNo,
                                                            string terminalID,
                                                            string itemString)
         {
             // The gates here match BestPaySubmitOrderAndPay step for step: upgrade flag, rights,
             // stop flag, then terminal registration.
             Ixdenex.Alipay.Trade.W82OrderResult result = new Ixdenex.Alipay.Trade.W82OrderResult();
             if (!GlobalHelper.MustUpGrade)
             {
                 if (!CheckRegister.UserRights)
                 {
                     result = new Ixdenex.Alipay.Trade.W82OrderResult();
                     result.State = Alipay.Trade.OrderState.OtherError;
                     result.Desc = ServiceReminds.RemindRightCheckError;
                     return result;
                 }
             }
             else
             {
                 result = new Ixdenex.Alipay.Trade.W82OrderResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = "";
                 return result;
             }
             if (GlobalHelper.StopRights)
             {
                 result = new Ixdenex.Alipay.Trade.W82OrderResult();
                 result.State = Alipay.Trade.OrderState.OtherError;
                 result.Desc = ServiceReminds.RemindStopRights;
                 return result;
             }
             string strMsg = "";
             // As in the other submit method, the terminal key is "B" plus terminalID, and this
             // call sits outside the try block.
             if (!Ixdenex.MiddleWare.Service.BLL.CheckRegister.ApplyUsersMiddleWare(branchNo, "B" + terminalID.ToString(), ref strMsg))
             {
                 result = new Ixdenex.Alipay.Trade.W82OrderResult();
                 result.State = Alipay.Trade.OrderState.Error;
                 result.Desc = strMsg;
                 return result;
             }

             try
             {
                 // The same Bast1PayHelper.SubmitOrderAndPay is called with the same arguments as
                 // in BestPaySubmitOrderAndPay, so both submit methods give the same outcome for
                 // the same input.
                 result = BLL.BastPay.Bast1PayHelper.SubmitOrderAndPay(sheetNo,
                                                                  subject,
                                                                  amount,
                                                                  attachAmount,
                                                                  userBarcode,
                                                                  cashierNo,
                                                                  branchNo,
                                                                  terminalID,
                                                                  itemString);

             }
             catch (Exception ex)
             {
                 // Exceptions from the helper become an Error result whose Desc holds the full
                 // exception text.
                 result = new Ixdenex.Alipay.Trade.W82OrderResult();
                 result.State = Alipay.Trade.OrderState.Error;
                 result.Desc = ex.ToString();
             }
             return result;
         }
        #endregion
    }
}
