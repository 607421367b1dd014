/*
 * Routes pay, query, refund and reverse calls to one of three helpers, chosen by a pay-type code
 * held in a static field. The static constructor reads that code from the "BestPayType" system
 * option. When the code is "1908" and the main serial number is longer than three characters, it
 * also fetches remote settings and stores each returned pair as a system option. Every public
 * method then branches on the code: "1903" goes to Bast1PayHelper, "1908" to Bast3PayHelper, and
 * any other value to Bast2PayHelper.
 */
using System;
using System.Collections.Generic;

using Tiger.Alipay;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.Service.BLL.BastPay
{
    public class BastPayHelper
    {
        private static BestPaySettingInfo _BastPaySettingInfo;
        /// <summary>
        /// Defaults to "1903" and is assigned only in the static constructor, so later changes to
        /// the option are not seen by this class.
        /// </summary>
        private static string BestPayType;
        static BastPayHelper()
        {

            #region 通付宝支付设置
            _BastPaySettingInfo = null;
            BestPayType = "1903";
            try
            {
                BestPayType = GlobalHelper._Global.GetSysOptionValue("BestPayType", "1903");
                // The length check guards the Substring below, which drops the first three
                // characters; for example, "ABC12345" sends "12345".
                if (BestPayType == "1908" && !string.IsNullOrEmpty(CheckRegister._MainSerialNo) && CheckRegister._MainSerialNo.Length > 3)
                {
                    try
                    {
                        string strJsonResult = GlobalHelper._Global.TigerDataHelper.GetTigerNormalAction(CheckRegister._MainSerialNo.Substring(3, CheckRegister._MainSerialNo.Length - 3), "GetBastPaySetting", GlobalHelper._Global._MiddleWareArgs.HttpsTls, 1);
                        // A null or empty reply leaves the stored options untouched, and
                        // BestPayType stays "1908" from the option read.
                        if (!string.IsNullOrEmpty(strJsonResult))
                        {
                            BestPayType = "1908";
                            Dictionary<string, string> dicXc = ZaldeRix.JsonTools.JavaJsonToObject<Dictionary<string, string>>(strJsonResult);

                            // Each returned pair is written as the system option of the same name.
                            foreach (string dicKey in dicXc.Keys)
                            {
                                GlobalHelper._Global.SetSysOptionValue(dicKey, dicXc[dicKey]);
                            }

                            // This is written after the loop, so a "BestPayType" key in the reply
                            // cannot leave the stored option at another value.
                            GlobalHelper._Global.SetSysOptionValue("BestPayType", "1908");

                        }
                    }
                    catch (Exception ex)
                    {
                        // Failures in the remote call or the JSON parse are logged and swallowed,
                        // and the "1908" routing is kept.
                        GlobalHelper._Global.WriterErrorLogToDataBase("获取支付设置", "读取支付宝配置失败" + ex.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // If the option read itself throws, BestPayType keeps its "1903" default and the
                // type still initializes.
                GlobalHelper._Global.WriterErrorLogToDataBase("获取支付设置", "读取支付类型失败" + ex.ToString());
            }
            #endregion
        }

        #region 交易处理
        /// <summary>
        /// 线上提交订单
        /// </summary>
        /// <param name="sheetNo">订单编号</param>
        /// <param name="subject">订单内容(收款基础)</param>
        /// <param name="amount">实收金额</param>
        /// <param name="attachAmount">补充金额</param>
        /// <param name="userBarcode">用户条码</param>
        /// <param name="cashierNo">收银员编号</param>
        /// <param name="branchNo">门店编号</param>
        /// <param name="terminalID">终端编号</param>
        /// <param name="itemString">消费详情</param>
        /// <returns>输出结果</returns>
        public static Tiger.Alipay.Trade.W82OrderResult SubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            if (BestPayType == "1903")
            {
                //通付宝支付宝支付
                return Bast1PayHelper.SubmitOrderAndPay(sheetNo, subject, amount, attachAmount, userBarcode, cashierNo, branchNo, terminalID, itemString);
            }
            else if (BestPayType == "1908")
            {
                //通付宝官方支付宝
                return Bast3PayHelper.SubmitOrderAndPay(sheetNo, subject, amount, attachAmount, userBarcode, cashierNo, branchNo, terminalID, itemString);
            }
            else
            {
                //官方支付宝支付
                return Bast2PayHelper.SubmitOrderAndPay(sheetNo, subject, amount, attachAmount, userBarcode, cashierNo, branchNo, terminalID, itemString);
            }
        }
        #endregion

        #region 订单查询
        /// <summary>
        /// 查询订单
        /// </summary>
        /// <param name="sheetNo">订单编号</param>
        /// <returns>输出结果</returns>
        public static Tiger.Alipay.Trade.W82QueryResult QueryOrder(string sheetNo)
        {
            if (BestPayType == "1903")
                return Bast1PayHelper.QueryOrder(sheetNo);
            else if (BestPayType == "1908")
                return Bast3PayHelper.QueryOrder(sheetNo);
            else
                return Bast2PayHelper.QueryOrder(sheetNo);
        }
        #endregion

        #region 交易退货
        /// <summary>
        /// 交易退货
        /// </summary>
        /// <param name="sheetNo">订单单号</param>
        /// <param name="orderAmount">退回金额</param>
        /// <returns>输出结果</returns>
        public static Tiger.Alipay.Trade.W82RefundResult RefundOrder(string sheetNo, decimal orderAmount)
        {
            // sheetNo may carry a refund number after '^'. For example, "S100^R7" gives sheetNo
            // "S100" and refundNo "R7", and any text after a second '^' is dropped. Without '^',
            // refundNo stays empty.
            string refundNo = "";
            if (sheetNo.Contains("^"))
            {
                refundNo = sheetNo.Split('^')[1];
                sheetNo = sheetNo.Split('^')[0];
            }
            if (BestPayType == "1903")
            {
                // This path takes no refund number, so any value split off above is not passed on.
                return Bast1PayHelper.RefundOrder(sheetNo, orderAmount);
            }
            else if (BestPayType == "1908")
            {
                return Bast3PayHelper.RefundOrder(sheetNo, refundNo, orderAmount);
            }
            else
            {
                return Bast2PayHelper.RefundOrder(sheetNo, refundNo, orderAmount);
            }
        }
        #endregion

        #region 支付宝交易撤销
        /// <summary>
        /// 支付宝交易撤销
        /// </summary>
        /// <param name="sheetNo">订单单号</param>
        /// <param name="orderAmount">退回金额</param>
        /// <returns>输出结果</returns>
        public static Tiger.Alipay.Trade.W82RefundResult ReverseOrder(string sheetNo, decimal orderAmount)
        {
            // Reversal is offered only on the "1903" path; other types get State -1 and an
            // explanatory Desc without calling any helper.
            if (BestPayType != "1903")
            {
                return new Tiger.Alipay.Trade.W82RefundResult() { State = -1, Desc = "二维码支付不支持此操作" };
            }

            return Bast1PayHelper.ReverseOrder(sheetNo, orderAmount);
        }
        #endregion

    }
}
