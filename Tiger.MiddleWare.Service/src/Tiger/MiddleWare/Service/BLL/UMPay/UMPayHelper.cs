/*
 * Sends each payment operation (pay, query, refund, reverse, order detail) to one of two
 * implementations, chosen by Config._UMPaySettingInfo.Type. An empty or null Type selects
 * OtherUMPayHelper and any other value selects NormalUMPayHelper. Arguments go through unchanged
 * and results come back as they are. The class holds no state, so each call reads the setting
 * again. Payment alone first checks a date stored in GlobalHandler.Func_date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using Tiger.Alipay.Trade;
using Tiger.NewHandler;
using System.Data;
using System.Xml;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.Service.BLL.UMPay
{
    /// <summary>
    /// 银盛微信、支付宝支付类
    /// </summary>
    public class UMPayHelper
    {
        public static Tiger.Alipay.Trade.W82OrderResult SubmitOrderAndPay(string sheetNo, string subject, decimal amount, decimal attachAmount, string userBarcode, string cashierNo, string branchNo, string terminalID, string itemString)
        {
            // The date check runs only when the key exists in one of these two casings; otherwise
            // payment goes straight to dispatch.
            if (Tiger.NewHandler.GlobalHandler.Func_date.ContainsKey("Company_id") || Tiger.NewHandler.GlobalHandler.Func_date.ContainsKey("company_id"))
            {
                KeyValuePair<string, string> item = Tiger.NewHandler.GlobalHandler.Func_date.Where((KeyValuePair<string, string> p) => p.Key == "Company_id" || p.Key == "company_id").First();
                string Company_id = item.Value;
                // DateTime.Parse throws if the stored value is not a date. Once the current local
                // time is later than it, payment is refused before either implementation is
                // called.
                if (DateTime.Now > DateTime.Parse(Company_id))
                {
                    // State -1 marks failure for the caller, and Desc carries the message shown to
                    // the user.
                    Tiger.Alipay.Trade.W82OrderResult result2 = new Tiger.Alipay.Trade.W82OrderResult();
                    result2.State = -1;
                    result2.Desc = "当前版本升级暂不支持此功能";
                    return result2;
                }
            }
            // The same empty-or-null test on Type picks the implementation in every method below.
            if (string.IsNullOrEmpty(Config._UMPaySettingInfo.Type))
            {
                return OtherUMPayHelper.SubmitOrderAndPay(sheetNo, subject, amount, attachAmount, userBarcode, cashierNo, branchNo, terminalID, itemString);
            }
            return NormalUMPayHelper.SubmitOrderAndPay(sheetNo, subject, amount, attachAmount, userBarcode, cashierNo, branchNo, terminalID, itemString);
        }

        private static string GetXmlNodeValue(object nodeName, object node)
        {
            try
            {
                return ((XmlNode)node).SelectSingleNode((string)nodeName).InnerXml;
            }
            catch (Exception ex)
            {
                return ex.ToString();
            }
        }

        public static Tiger.Alipay.Trade.W82QueryResult QueryOrder(string sheetNo)
        {
            if (string.IsNullOrEmpty(Config._UMPaySettingInfo.Type)) { return OtherUMPayHelper.QueryOrder(sheetNo); }
            return NormalUMPayHelper.QueryOrder(sheetNo);
        }

        public static Tiger.Alipay.Trade.W82RefundResult RefundOrder(string sheetNo, decimal orderAmount)
        {
            if (string.IsNullOrEmpty(Config._UMPaySettingInfo.Type))
            {
                return OtherUMPayHelper.RefundOrder(sheetNo, orderAmount);
            }
            return NormalUMPayHelper.RefundOrder(sheetNo, orderAmount);
        }
        
        /// <summary>
        /// A reversal returns the same result type as a refund and takes the same arguments.
        /// </summary>
        public static Tiger.Alipay.Trade.W82RefundResult ReverseOrder(string sheetNo, decimal orderAmount)
        {
            if (string.IsNullOrEmpty(Config._UMPaySettingInfo.Type))
            {
                return OtherUMPayHelper.ReverseOrder(sheetNo, orderAmount);
            }
            return NormalUMPayHelper.ReverseOrder(sheetNo, orderAmount);
        }

        /// <summary>
        /// orderDate is passed on as a string, and the chosen implementation decides how to read
        /// it.
        /// </summary>
        public static Tiger.Alipay.Trade.W82RefundResult UMPayGetOrderDetail(string orderDate)
        {
            if (string.IsNullOrEmpty(Config._UMPaySettingInfo.Type))
            {
                return OtherUMPayHelper.UMPayGetOrderDetail(orderDate);
            }
            return NormalUMPayHelper.UMPayGetOrderDetail(orderDate);
        }
    }
}
