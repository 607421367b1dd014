using System.Text;
using Newtonsoft.Json;
using Tiger.Alipay.Trade;
using Tiger.Utility;

namespace Tiger.MiddleWare.Service.BLL.Wechat
{
    partial class SubmitOrderAndPayHelper
    {
        /// <summary>
        /// W82退款查询: posted to the address in the W82 setting (ObmeNiaRefundQuery uses W82 only
        /// when that setting is filled), which answers with the query result.
        /// </summary>
        public static W82QueryResult W82QueryRefundOrder(string sign, string orderNo, string refundOrderNo, string deviceId)
        {
            string url = GlobalHelper._Global.GetValue(Constant.W82_CONFIG_KEY, "");
            string body = JsonConvert.SerializeObject(new { sign, orderNo, refundOrderNo, deviceId });
            return JsonConvert.DeserializeObject<W82QueryResult>(ZaldeRix.HttpHelper.JsonPostWebRequest(url.TrimEnd('/') + "/QueryRefundOrder", body, Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls));
        }

        /// <summary>
        /// 支付宝门店模式退款查询: the device's refund, as the trade mode passes the device id as
        /// the refund sheet number.
        /// </summary>
        public static W82QueryResult AlipayQueryRefundOrderByDevice(string deviceId)
        {
            return Alipay.SubmitOrderAndPayHelper.QueryReFundOrder("", "", deviceId);
        }
    }
}
