/*
 * Exposes payment operations for two providers, UMPay and NaHuaSuan, plus data-exchange uploads,
 * as overridable members of MiddleWareBase. Each payment method runs the same three gates in fixed
 * order: forced upgrade, user rights, then stopped rights. A failed gate returns State 99 with a
 * fixed message. Otherwise the method hands its arguments to a BLL helper and returns that
 * helper's result, and any exception the helper throws becomes a result with OrderState.Error.
 * NaHuaSuanSubmitOrder adds a fourth, per-branch and per-terminal registration check. The upload
 * methods skip all gating and exception handling and forward straight to JMDUploadDataHelper.
 */
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Web.Services.Protocols;
using Tiger.Alipay.Trade;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MobileReport.ClientModels;
using Tiger.NewHandler;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service
{
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        /// <summary>
        /// 查询订单状态
        /// </summary>
        public virtual W82QueryResult UMPayQueryOrder(string sheetNo)
        {
            // This instance is returned only from the gate branches, after State and Desc are set
            // on it; on the normal path it is replaced by the helper's result.
            W82QueryResult w82r = new W82QueryResult();
            // The gates run in this order and the first failure decides the message, so a caller
            // with no rights and a forced upgrade pending sees only the upgrade message.
            if (GlobalHelper.MustUpGrade)
            {
                // 99 is the gate-refusal code shared by every payment method here, kept apart from
                // OrderState.Error, which marks a thrown exception, so callers can tell a refusal
                // from a failure.
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            // The gate conversions run outside the try, so anything they throw reaches the caller
            // instead of becoming an Error result.
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }
            // The polarity is reversed from the rights check: true here means the feature is
            // stopped, while true for UserRights means it is allowed.
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            try
            {
                // The helper's object replaces the one built above entirely, so the result's State
                // and Desc come only from the helper.
                w82r = BLL.UMPay.UMPayHelper.QueryOrder(sheetNo);

            }
            catch (Exception ex)
            {
                // Desc gets ex.ToString(), which holds the exception type, the message and the
                // stack trace, not just the message.
                w82r = new W82QueryResult
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        /// <summary>
        /// 退款
        /// </summary>
        public virtual W82RefundResult UMPayRefundOrder(string sheetNo, decimal orderAmount)
        {
            // Same gates and error shape as UMPayQueryOrder; only the helper call and the result
            // type differ.
            W82RefundResult w82r = new W82RefundResult();
            if (GlobalHelper.MustUpGrade)
            {
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            try
            {
                // sheetNo and orderAmount are forwarded as given; this method does not check the
                // amount for zero, a negative sign or the sheet's total.
                w82r = BLL.UMPay.UMPayHelper.RefundOrder(sheetNo, orderAmount);

            }
            catch (Exception ex)
            {
                w82r = new W82RefundResult
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        /// <summary>
        /// 撤销订单
        /// </summary>
        public virtual W82RefundResult UMPayReverseOrder(string sheetNo, decimal orderAmount)
        {
            // Reversal reports through W82RefundResult, the same type as refund, so callers read
            // both through the same fields.
            W82RefundResult w82r = new W82RefundResult();
            if (GlobalHelper.MustUpGrade)
            {
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            try
            {
                // Same argument pair as RefundOrder, but routed to the helper's ReverseOrder.
                w82r = BLL.UMPay.UMPayHelper.ReverseOrder(sheetNo, orderAmount);

            }
            catch (Exception ex)
            {
                w82r = new W82RefundResult
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        /// <summary>
        /// 查询订单统计
        /// </summary>
        public virtual W82RefundResult UMPayGetOrderDetail(string orderDate)
        {
            // The statistics query also returns W82RefundResult, and orderDate goes to the helper
            // as an unparsed string, so its format is whatever the helper expects.
            W82RefundResult w82r = new W82RefundResult();
            if (GlobalHelper.MustUpGrade)
            {
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            try
            {
                // An exception here, for example from a date string the helper cannot parse, comes
                // back as an Error result with the full exception text.
                w82r = BLL.UMPay.UMPayHelper.UMPayGetOrderDetail(orderDate);

            }
            catch (Exception ex)
            {
                w82r = new W82RefundResult
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        /// <summary>
        /// The only method here with a fourth gate, a registration check for the branch and
        /// terminal, placed after the three shared gates and before any call to the provider.
        /// </summary>
        public virtual W82OrderResult NaHuaSuanSubmitOrder(string sheetNo, string subject, decimal amount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            W82OrderResult w82r = new W82OrderResult();
            if (GlobalHelper.MustUpGrade)
            {
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            // Receives the refusal reason from ApplyUsersMiddleWare through its ref parameter.
            string remark = "";
            // Runs outside the try. terminalID is already a string, so ToString returns the same
            // text, but a null terminalID throws NullReferenceException here before the helper is
            // reached.
            if (!CheckRegister.ApplyUsersMiddleWare(branchNo, terminalID.ToString(), ref remark))
            {
                // -1 separates a registration refusal from the 99 gate refusal, and Desc carries
                // the reason the registration check reported.
                w82r.State = -1;
                w82r.Desc = remark;
                return w82r;
            }
            try
            {
                // All eight arguments, including the raw itemString, are forwarded in declaration
                // order to a single helper call that both submits and pays.
                w82r = BLL.NaHuaSuan.NaHuaSuanPayHelper.SubmitOrderAndPay(sheetNo, subject, amount, userBarcode, cashierNo, branchNo, terminalID, itemString);
            }
            catch (Exception ex)
            {
                w82r = new W82OrderResult()
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        /// <summary>
        /// Mirrors UMPayQueryOrder for NaHuaSuan; unlike submission it makes no terminal
        /// registration check.
        /// </summary>
        public virtual W82QueryResult NaHuaSuanQueryOrder(string sheetNo)
        {
            W82QueryResult w82r = new W82QueryResult();
            if (GlobalHelper.MustUpGrade)
            {
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            try
            {
                w82r = BLL.NaHuaSuan.NaHuaSuanPayHelper.QueryOrder(sheetNo);
            }
            catch (Exception ex)
            {
                w82r = new W82QueryResult()
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        /// <summary>
        /// Same gates and error handling as UMPayRefundOrder, routed to the NaHuaSuan helper.
        /// </summary>
        public virtual W82RefundResult NaHuaSuanRefundOrder(string sheetNo, decimal orderAmount)
        {
            W82RefundResult w82r = new W82RefundResult();
            if (GlobalHelper.MustUpGrade)
            {
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            try
            {
                w82r = BLL.NaHuaSuan.NaHuaSuanPayHelper.RefundOrder(sheetNo, orderAmount);

            }
            catch (Exception ex)
            {
                w82r = new W82RefundResult
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        /// <summary>
        /// Cancellation takes only sheetNo, with no amount, and reports through its own
        /// W82CancelResult type.
        /// </summary>
        public virtual W82CancelResult NaHuaSuanCancelOrder(string sheetNo)
        {
            W82CancelResult w82r = new W82CancelResult();
            if (GlobalHelper.MustUpGrade)
            {
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }
            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            try
            {
                w82r = BLL.NaHuaSuan.NaHuaSuanPayHelper.CancelOrder(sheetNo);

            }
            catch (Exception ex)
            {
                w82r = new W82CancelResult
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        /// <summary>
        /// Sync forwards the four decimal amounts and the string timestamps unchanged; no relation
        /// between otherAmount, nahuasuanAmount, totalAmount and payAmount is checked here, and
        /// there is no terminal registration check.
        /// </summary>
        public virtual W82OrderResult NaHuaSuanSyncOrder(string sheetNo, string vipMobile, string createTime, string payTime, decimal otherAmount, decimal nahuasuanAmount, decimal totalAmount, decimal payAmount, string itemString)
        {
            W82OrderResult w82r = new W82OrderResult();
            if (GlobalHelper.MustUpGrade)
            {
                w82r.State = 99;
                w82r.Desc = "强制升级，请通过客服进行系统升级";
                return w82r;
            }
            if (!Convert.ToBoolean(CheckRegister.UserRights))
            {
                w82r.State = 99;
                w82r.Desc = "当前版本不支持该功能,请联系客服购买相应服务功能";
                return w82r;
            }

            if (Convert.ToBoolean(GlobalHelper.StopRights))
            {
                w82r.State = 99;
                w82r.Desc = "该功能已被停用,请联系客服处理";
                return w82r;
            }
            try
            {
                // Returns W82OrderResult, the same type as submission, so callers read sync and
                // submit results the same way.
                w82r = BLL.NaHuaSuan.NaHuaSuanPayHelper.NaHuaSuanSyncOrder(sheetNo, vipMobile, createTime, payTime, otherAmount, nahuasuanAmount, totalAmount, payAmount, itemString);
            }
            catch (Exception ex)
            {
                w82r = new W82OrderResult()
                {
                    State = OrderState.Error,
                    Desc = ex.ToString()
                };
            }
            return w82r;
        }

        #region 数据交换

        /// <summary>
        /// 数据交换上传班号
        /// </summary>
        public virtual DCResult UploadClasses(ClassRequest request)
        {
            // None of the upload methods applies the upgrade or rights gates or catches
            // exceptions, so whatever the helper returns or throws reaches the caller directly.
            return JMDUploadDataHelper.UploadClasses(request);
        }
        /// <summary>
        /// 数据交换上传供应商信息
        /// </summary>
        public virtual DCResult UploadSuppliers(SupplierRequest request)
        {
            return JMDUploadDataHelper.UploadSuppliers(request);
        }
        /// <summary>
        /// 数据交换上传商品信息表
        /// </summary>
        public virtual DCResult UploadItems(ItemRequest request)
        {
            // Items go up through their own request type; this method adds no batching or
            // validation of its own.
            return JMDUploadDataHelper.UploadItems(request);
        }
        /// <summary>
        /// 数据交换上传JXCFlow
        /// </summary>
        public virtual DCResult UploadJxcflows(JxcflowRequest request)
        {
            // Approved flow records go through UploadJxcflows, while unapproved ones have a
            // separate request type and helper entry point.
            return JMDUploadDataHelper.UploadJxcflows(request);
        }
        /// <summary>
        /// 数据交换上传未审核的JXCFlow
        /// </summary>
        public virtual DCResult UploadUnapprovedJxcflows(JxcflowUnapproveRequest request)
        {
            // Kept apart from UploadJxcflows, so callers pick the method by whether the flow
            // records are approved.
            return JMDUploadDataHelper.UploadUnapprovedJxcflows(request);
        }
        #endregion
    }
}
