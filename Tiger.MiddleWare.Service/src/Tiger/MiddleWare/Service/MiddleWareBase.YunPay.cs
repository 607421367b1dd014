/*
 * Exposes the default middleware's payment, approval, member, invoice and utility entry points,
 * and most of them simply forward their arguments to BLL or helper classes and return that result
 * unchanged. Parameters such as otherParameters, par1 and par2 are often accepted and then
 * ignored. The barcode payment is the main exception: it runs a fixed chain of checks and stops at
 * the first one that fails, returning a result object that carries a message. That chain includes
 * rewriting the order number through CheckAlipayWechatSheetNo before the helper sees it. Order
 * approval reads a service URL from the database, posts to it, and reads the reply text to decide
 * success.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using Tiger.Alipay.Trade;
using ObmeNia.Service;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Service.BLL;
using Tiger.MobileReport.ClientModels;
using Tiger.Utility;
using TigerData.Client.Model;
using System.IO.Compression;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using System.ServiceModel.Web;
using Newtonsoft.Json.Converters;
using System.Data.SqlClient;
using System.Text;
using Tiger.NewHandler;
using System.Security.Cryptography.X509Certificates;

namespace Tiger.MiddleWare.Service
{
    using Ixdenex = global::Tiger;
    using IxdenexData = global::TigerData;
    /// <summary>
    /// 缺省实现的中间件（给没有独立中间件的客户提供）
    /// AbstractMiddleWare
    /// </summary>
    public abstract partial class MiddleWareBase : IMiddleWare
    {
        #region 扫码/被扫支付/查询/撤销/退货

        #region 扫码/被扫支付

        /// <summary>
        /// 扫码/被扫支付(YunPay)
        /// </summary>
        /// <param name="sheetNO">订单号</param>
        /// <param name="subject">商品名称</param>
        /// <param name="sheetAmt">金额</param>
        /// <param name="userBarCode">付款码</param>
        /// <param name="branchNo">机构号</param>
        /// <param name="terminalID">终端号</param>
        /// <param name="payTime">支付时间</param>
        /// <param name="otherParameters">扩展参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82OrderResult YunPaySubmitOrderAndPay(string sheetNO, string subject, decimal sheetAmt, string userBarCode, string branchNo, string terminalID, string payTime, string[] otherParameters)
        {

            #region [ 判断 ]

            // The checks below run in a fixed order: barcode prefix, system registration,
            // order-number rewrite, then branch and terminal registration. Each failure returns a
            // fresh result straight away, so later checks only run when earlier ones pass. A code
            // of two characters or fewer skips the prefix test entirely, and a null code throws.
            string message = "", registerMessage = "";
            W82OrderResult result;

            //条码格式固定28开头
            if (userBarCode.Length > 2 && !userBarCode.Substring(0, 2).Contains("28"))
            {
                result = new W82OrderResult();
                result.Desc = "付款码格式错误!";
                return result;
            }

            // UserRights is converted with Convert.ToBoolean, so a value that does not parse as a
            // boolean throws here instead of returning a result. Failure uses State 99, the same
            // state used for the branch and terminal registration failure.
            if (!Convert.ToBoolean(BLL.CheckRegister.UserRights))
            {
                result = new W82OrderResult();
                result.State = 99;
                result.Desc = "系统未注册!";
                return result;
            }

            //微信、支付宝订单号处理
            if (!CheckAlipayWechatSheetNo(true, sheetNO, ref sheetNO, ref message))
            {
                // The sheet-number check failed. Its message, either a length error or a generic
                // failure text, is passed through with State 0.
                result = new W82OrderResult();
                result.State = 0;
                result.Desc = message;
                return result;
            }

            //服务商机构用户校验
            if (!BLL.CheckRegister.ApplyUsersMiddleWare(branchNo, terminalID.ToString().Trim(), ref registerMessage))
            {
                // registerMessage is filled by ApplyUsersMiddleWare through ref and becomes the
                // returned description. terminalID must not be null, because ToString is called on
                // it.
                result = new W82OrderResult();
                result.State = 99;
                result.Desc = registerMessage;
                return result;
            }

            #endregion [ 判断 ]

            // sheetNO was passed by ref to CheckAlipayWechatSheetNo, so in most cases it now lacks
            // its first character. For example, "A2024001" arrives here as "2024001". The helper
            // receives this rewritten number, while otherParameters is not forwarded.
            return BLL.YunPay.YunPayHelper.SubmitOrderAndPay(sheetNO, subject, sheetAmt, userBarCode, branchNo, terminalID, payTime);

        }

        #endregion

        #region 订单查询接口

        /// <summary>
        /// 订单查询接口
        /// </summary>
        /// <param name="sheetNo">订单号</param>
        /// <param name="payTime">交易时间</param>
        /// <param name="otherParameters">扩展参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82QueryResult YunPayQueryOrder(string sheetNo, string payTime, string[] otherParameters)
        {
            // Pure pass-through, and otherParameters is dropped.
            return BLL.YunPay.YunPayHelper.QueryOrder(sheetNo, payTime);
        }

        #endregion

        #region 订单撤销接口

        /// <summary>
        /// 订单撤销接口
        /// </summary>
        /// <param name="trandNo">交易号</param>
        /// <param name="sheetNo">订单号</param>
        /// <param name="payTime">交易时间</param>
        /// <param name="amount">交易金额</param>
        /// <param name="otherParameters">扩展参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82CancelResult YunPayCancelOrder(string trandNo, string sheetNo, string payTime, decimal amount, string[] otherParameters)
        {
            // Forwards trade number, order number, time and amount unchanged, and otherParameters
            // is dropped.
            return BLL.YunPay.YunPayHelper.CancelOrder(trandNo, sheetNo, payTime, amount);
        }

        #endregion

        #region 订单退款接口

        /// <summary>
        /// 订单退款接口
        /// </summary>
        /// <param name="trandNo">交易号</param>
        /// <param name="sheetNo">订单号</param>
        /// <param name="payTime">交易时间</param>
        /// <param name="amount">交易金额</param>
        /// <param name="otherParameters">扩展参数</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RefundResult YunPayRefundOrder(string trandNo, string sheetNo, string payTime, decimal amount, string[] otherParameters)
        {
            // Same shape as the cancel call, but routed to the helper's refund operation.
            return BLL.YunPay.YunPayHelper.RefundOrder(trandNo, sheetNo, payTime, amount);
        }
        #endregion
        #endregion

        /// <summary>
        /// 生成软加密狗
        /// </summary>
        /// <param name="codeLength">生成位数</param>
        /// <param name="codes">以逗号分隔的密码数值</param>
        /// <returns>以逗号分隔的软加密狗数值</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string TigerSoftdog(int codeLength, string codes)
        {
            // Each comma-separated item in codes must parse as a decimal byte from 0 to 255.
            // Convert.ToByte throws FormatException on text such as "a" or an empty item, and
            // OverflowException on values such as "300". These exceptions are not caught here.
            List<byte> mm = new List<byte>();
            byte[] country_byte;
            string[] numbers = codes.Split(',');
            for (int i = 0; i < numbers.Length; i++)
            {
                string number = numbers[i];
                mm.Add(Convert.ToByte(number));
            }

            // The byte array and the requested length go to the global dog helper. Its output is
            // turned back into the same comma-separated decimal form as the input.
            country_byte = GlobalHelper._Global.TigerYunDogHelper.TigerSoftdog(codeLength, mm.ToArray());

            if (country_byte != null)
            {
                // codes is reused as the output buffer. A comma is added only before the second
                // and later values, so [7,12,255] becomes "7,12,255". An empty returned array
                // yields "".
                codes = "";
                for (int k = 0; k < country_byte.Length; k++)
                {
                    if (codes.Length > 0)
                    {
                        codes = codes + ",";
                    }
                    codes = codes + country_byte[k];  //将byte值转换为string型值
                }
                return codes;
            }

            // A null result from the helper is reported as an empty string, which is
            // indistinguishable from an empty array.
            return "";
        }
        #region [ 转化支付宝微信格式 ]
        /// <summary>
        /// 转化支付宝微信格式
        /// </summary>
        /// <param name="is_order"></param>
        /// <param name="oldSheetNo"></param>
        /// <param name="newSheetNo"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckAlipayWechatSheetNo(bool is_order, string oldSheetNo, ref string newSheetNo, ref string message)
        {
            // The method returns true when the number may be used and places the possibly
            // rewritten number in newSheetNo. It returns false with a user-facing message
            // otherwise. is_order selects the order rules and the failure wording, while any other
            // value applies the query rules.
            DateTime dt;
            try
            {
                #region [ 获取订单号处理，@^*符号处理 ]
                // A number in which '@', '^' or '*' appears more than 20 times is accepted as is,
                // with no prefix removal and no length check. For example, a string with 21 '@'
                // characters passes unchanged.
                if (oldSheetNo.Contains("@") && oldSheetNo.Count(x => x == '@') > 20)
                {
                    newSheetNo = oldSheetNo;
                    return true;
                }
                if (oldSheetNo.Contains("^") && oldSheetNo.Count(x => x == '^') > 20)
                {
                    newSheetNo = oldSheetNo;
                    return true;
                }
                if (oldSheetNo.Contains("*") && oldSheetNo.Count(x => x == '*') > 20)
                {
                    newSheetNo = oldSheetNo;
                    return true;
                }
                #endregion

                // The first character is dropped for every other number. An empty oldSheetNo makes
                // Substring throw, which lands in the catch and fails with the generic message. A
                // one-character number leaves an empty string and fails in the next branch.
                newSheetNo = oldSheetNo.Substring(1);
                dt = DateTime.Now;
                if (dt.ToString("yyyyMMdd") == "20200322")
                {
                    GlobalHelper._Global.WriteLog("B2 CheckAlipayWechatSheetNo start", oldSheetNo);
                    GlobalHelper._Global.WriteLog("B2 CheckAlipayWechatSheetNo", newSheetNo);
                }

                if (string.IsNullOrEmpty(newSheetNo))
                {
                    dt = DateTime.Now;
                    if (dt.ToString("yyyyMMdd") == "20200322")
                    {
                        GlobalHelper._Global.WriteLog("B2 CheckAlipayWechatSheetNo start", oldSheetNo);
                    }
                    if (is_order)
                    {
                        message = "交易失败!";
                    }
                    else
                    {
                        message = "获取失败!";
                    }
                    return false;
                }

                if (is_order)
                {
                    // For orders, the stripped number may be at most 35 characters. For example, a
                    // 37-character input becomes 36 after stripping and is rejected.
                    if (newSheetNo.Length > 35)
                    {
                        GlobalHelper._Global.WriteLog("B2 CheckAlipayWechatSheetNo order", newSheetNo);
                        message = "订单号长度不能超过35位!";
                        return false;
                    }
                    return true;
                }

                // For queries, the number passes if it is at most 25 characters or contains '^',
                // '*', ',' or '@'. A longer plain number falls through to the upgrade message
                // below.
                if (newSheetNo.Length <= 25 || newSheetNo.Contains("^") || newSheetNo.Contains("*") || newSheetNo.Contains(",") || newSheetNo.Contains("@"))
                {
                    return true;
                }

                GlobalHelper._Global.WriteLog("B2 CheckAlipayWechatSheetNo query", newSheetNo);
                message = "系统需要升级，请联系管理员!";
                return false;
            }
            catch (Exception ex)
            {
                // Any exception, including a null oldSheetNo, is logged with its full text and
                // reported with the same wording as an empty number.
                GlobalHelper._Global.WriteLog("B2 CheckAlipayWechatSheetNo error", "Exception:" + ex.ToString());
                if (is_order)
                {
                    message = "交易失败!";
                }
                else
                {
                    message = "获取失败!";
                }
                return false;
            }
        }
        #endregion


        /// <summary>
        /// 获取货品简单信息
        /// </summary>
        /// <param name="itemno">货品编码</param>
        /// <param name="parameter"></param>
        /// <param name="itemsubno">明细号(_废弃-以后不需要了)</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetItemPluInfo(string itemno, string parameter, string itemsubno)
        {
            // Returns fixed text instead of item data, and every argument is ignored.
            return "缺省实现的中间件";
        }
        /// <summary>
        /// 保存货品简单信息
        /// </summary>
        /// <param name="itemno">货品编码</param>
        /// <param name="parameter"></param>
        /// <param name="itemsubno">明细号(_废弃-以后不需要了)</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string SetItemPluInfo(string itemno, string parameter, string itemsubno)
        {
            // Accepts the arguments and reports nothing, returning an empty string.
            return "";
        }

        /// <summary>
        /// 订单转发服务端审核
        /// </summary>
        /// <param name="branchNo">机构号</param>
        /// <param name="orderNo">单号</param>
        /// <param name="other">保留</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg OrderApprove(string branchNo, string orderNo, string other)
        {
            try
            {
                object ret;
                string msg;
                W82RetMsg result;

                // Only State is left unset here, while the other exits set it explicitly.
                if (string.IsNullOrEmpty(orderNo))
                {
                    result = new W82RetMsg();
                    result.Msg = "单号不能为空!";
                    return result;
                }

                // The already-approved lookup runs only when orderNo contains "M"; other numbers
                // always go on to the approval service. Single quotes are doubled so the value
                // stays inside the SQL string literal. A count above zero means the sheet is
                // reported as approved without contacting the service.
                if (orderNo.Contains("M") && Convert.ToInt32(GlobalHelper._Global.CreateDBHelper().ExecuteScalar("select count(1) from t_sheet_approve where sheet_no = '" + orderNo.Replace("'", "''") + "'", new IDbDataParameter[0])) > 0)
                {
                    result = new W82RetMsg();
                    result.State = true;
                    result.Msg = "单据已审核!";
                    return result;
                }

                //获取审核服务地址
                ret = GlobalHelper._Global.CreateDBHelper().ExecuteScalar("select approve_url from t_sys_config", new IDbDataParameter[0]);
                // ExecuteScalar yields the first column of the first row. A missing row, a null
                // value or an empty string all stop here.
                if (ret == null || ret.ToString() == "")
                {
                    result = new W82RetMsg();
                    result.State = false;
                    result.Msg = "未配置审核服务地址!";
                    return result;
                }

                // The order number and branch number are appended as query-string values to the
                // configured URL, and the middleware arguments are sent as a UTF-8 JSON body.
                // HttpsTls comes from those same arguments.
                msg = HttpHelper.JsonPostWebRequest(ret.ToString().Trim() + string.Format("?sheet_no={0}&branch_no={1}", orderNo, branchNo), GlobalHelper._Global._MiddleWareArgs.ToJson(), Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                // Success is decided by a plain substring test, so any reply text containing
                // "true" counts as approved. Any other reply is echoed back after the failure
                // prefix.
                if (msg.Contains("true"))
                {
                    result = new W82RetMsg();
                    result.State = true;
                    result.Msg = "审核成功!";
                    return result;
                }
                else
                {
                    result = new W82RetMsg();
                    result.State = false;
                    result.Msg = "审核失败:" + msg;
                    return result;
                }
            }
            catch (System.Exception e)
            {
                // Only the exception message is logged, not the stack, and the caller gets a fixed
                // failure text.
                GlobalHelper._Global.WriteLog("OrderApproveException", "Exception:" + e.Message);
                W82RetMsg result = new W82RetMsg();
                result.State = false;
                result.Msg = "订单转发审核服务器处理出错!";
                return result;
            }
        }

        /// <summary>
        /// 检查处方信息
        /// </summary>
        /// <param name="content">订单号</param>
        /// <param name="par1">扩展字段1</param>
        /// <param name="par2">参数2</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string CheckFilesInfo(string content, string par1, string par2)
        {
            try
            {
                // Arguments are forwarded unchanged, and any exception from ImportFiles becomes
                // the fixed import-error text.
                return ImportFiles(content, par1, par2);
            }
            catch (Exception)
            {
                return "导入文件出错!";
            }
        }

        /// <summary>
        /// 获取促销活动自定义信息(非活动接口)
        /// </summary>
        /// <param name="content">订单号</param>
        /// <param name="par1">扩展字段1</param>
        /// <param name="par2">参数2</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetOtherAction(string content, string par1, string par2)
        {
            try
            {
                // content is not forwarded; only par1 and par2 reach GetAction. A failure returns
                // the same import-error text used by CheckFilesInfo.
                return GetAction(par1, par2);
            }
            catch (Exception)
            {
                return "导入文件出错!";
            }
        }
        /// <summary>
        /// 审方图片获取
        /// </summary>
        /// <param name="type">传图 上传图片的方式： 1通过URL  2通过图片base64字节码  3通过文件上传(webservice不支持)</param>
        /// <param name="key"></param>
        /// <param name="par1"></param>
        /// <param name="par2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetItemImageMsg GetImage(string type, string key, string par1, string par2)
        {
            // Only the exact string "1" takes the URL route through TestGetImage. Every other
            // value, including "2", "3" and null, goes to TestReadXML with the same key, and par1
            // and par2 are unused.
            if (type == "1")
                return TestGetImage(key);
            else
                return TestReadXML(key);
        }

        #region [ 会员接口方法 ]
        /// <summary>
        /// 收银员登录接口
        /// </summary>
        /// <param name="store_no">药品门店代码</param>
        /// <param name="sercet">密钥</param>
        /// <param name="par1">扩展参数1</param>
        /// <param name="par2">其它参数2</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual _168Result_auth_info _168CashierLogin(string store_no, string sercet, string par1, string par2)
        {
            // par1 and par2 are ignored, and the store number and secret go straight to the auth
            // helper.
            return _168shlPayHelper.Auth(store_no, sercet);
        }
        /// <summary>
        /// 获取会员信息
        /// </summary>
        /// <param name="branch_no">门店号</param>
        /// <param name="auth_code">登录凭证</param>
        /// <param name="barcode">付款码字符串</param>
        /// <param name="par1">参数1</param>
        /// <param name="par2">参数2</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual _168Result_getvip_info _168GetVip(string branch_no, string auth_code, string barcode, string par1, string par2)
        {
            // The constant 1 is passed as the helper's last argument, and par1 and par2 are
            // ignored.
            return _168shlPayHelper.GetVipInfo(branch_no, auth_code, barcode, 1);
        }
        /// <summary>
        /// 会员支付
        /// </summary>
        /// <param name="branch_no">机构号</param>
        /// <param name="auth_code">登录凭证</param>
        /// <param name="barcode">付款码字符串</param>
        /// <param name="amt">支付金额</param>
        /// <param name="order_no">流水号(必须是数字，最长32位)</param>
        /// <param name="par1">参数1</param>
        /// <param name="par2">参数2</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual _168Result_vippay_info _168VipPay(string branch_no, string auth_code, string barcode, decimal amt, string order_no, string par1, string par2)
        {
            // As with the member lookup, the helper's last argument is fixed at 1. order_no is
            // forwarded without local validation.
            return _168shlPayHelper.VipPay(branch_no, auth_code, barcode, amt, order_no, 1);
        }
        #endregion


        #region [ 发票相关 ]
        /// <summary>
        /// 电子发票开具
        /// </summary>
        /// <param name="branch_no">机构号</param>
        /// <param name="flow_no">流水号</param>
        /// <param name="amount">消费金额</param>
        /// <param name="body">消费商品描述</param>
        /// <param name="par1"></param>
        /// <param name="par2"></param>
        /// <param name="par3"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetInvoic SendInvoic(string branch_no, string flow_no, decimal amount, string body, string par1, string par2, string par3)
        {
            // All seven arguments, including the three unnamed extras, are forwarded unchanged to
            // the invoice controller.
            return BLL.Invoice.InvoiceController.SendInvoic(branch_no, flow_no, amount, body, par1, par2, par3);
        }
        #endregion
        #region [ 掌贝联支付相关 ]
        #region [ 会员相关接口 ]

        /// <summary>
        /// 保存会员信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82RetMsg MINOTOSaveVipInfo(
            string cardNumber,
            string typeId,
            string typeName,
            string vipName,
            int vipSex,
            string vipBirthday,
            string mobileNo,
            string vipTel,
            string vipEmail,
            int grade,
            string vipZip,
            string vipAddress,
            string vipStartDate,
            string vipEndDate,
            int shopId,
            string branchNo,
            string branchName,
            string operId,
            string operName,
            string operDate)
        {
            // Packs the twenty separate fields, in the same order as the parameter list, into one
            // MINOTOVipInfo. It then calls the overload that takes that object and returns its
            // result.
            return MINOTOSaveVipInfo(new MINOTOVipInfo(
                cardNumber,
                typeId,
                typeName,
                vipName,
                vipSex,
                vipBirthday,
                mobileNo,
                vipTel,
                vipEmail,
                grade,
                vipZip,
                vipAddress,
                vipStartDate,
                vipEndDate,
                shopId,
                branchNo,
                branchName,
                operId,
                operName,
                operDate));
        }

        #endregion

        #region [ 订单相关接口 ]
        /// <summary>
        /// 保存订单
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual W82MINOTOSavOrderInfo MINOTOSaveOrderInfo(string branch_no, string flow_no)
        {
            // Forwards the branch number and flow number unchanged to the order-saving helper.
            return BLL.MINOTOHelper.SaveOrder(branch_no, flow_no);
        }
        #endregion
        #endregion
    }
}
