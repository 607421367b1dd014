using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tiger.Alipay.Trade;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 智能停车支付通道 (通道代码 30): refunds and queries go as JSON to the address of the system
    /// option merryyule_url ("/refund", "/query"); the reply carries the result's own fields
    /// (State, Desc, TradeNO, ...).
    /// </summary>
    public static class MerryyuleHelper
    {
        /// <summary>
        /// 通道代码
        /// </summary>
        public const string ChannelCode = "30";

        /// <summary>
        /// 原单号: the payment was made under the sheet number itself.
        /// </summary>
        public static string OldBillNo(string sheetNo)
        {
            return sheetNo;
        }

        /// <summary>
        /// 退款
        /// </summary>
        public static W82RefundResult Refund(string sheetNo, string code, string desc, decimal amount)
        {
            return Post<W82RefundResult>("/refund", new { sheet_no = sheetNo, code = code, desc = desc, amount = amount });
        }

        /// <summary>
        /// 查询
        /// </summary>
        public static W82QueryResult Query(string sheetNo, string oldBillNo)
        {
            return Post<W82QueryResult>("/query", new { sheet_no = sheetNo, old_bill_no = oldBillNo });
        }

        /// <summary>
        /// Posts the request; State -1 with the reason when no address is set or the call fails.
        /// </summary>
        private static T Post<T>(string action, object request)
        {
            string url = GlobalHelper._Global.GetSysOptionValue("merryyule_url", "");
            if (string.IsNullOrEmpty(url))
            {
                return Fail<T>("未配置智能停车支付地址");
            }
            string data = JsonConvert.SerializeObject(request);
            try
            {
                string res = ZaldeRix.HttpHelper.JsonPostWebRequest(url.TrimEnd('/') + action, data, System.Text.Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                GlobalHelper._Global.WriterPayLogToDataBase("智能停车" + action + ":" + data, res);
                return JsonConvert.DeserializeObject<T>(res);
            }
            catch (Exception ex)
            {
                GlobalHelper._Global.Log("智能停车" + action + ":" + data + "," + ex);
                return Fail<T>(ex.Message);
            }
        }

        private static T Fail<T>(string desc)
        {
            return new JObject { { "State", -1 }, { "Desc", desc } }.ToObject<T>();
        }
    }
}
