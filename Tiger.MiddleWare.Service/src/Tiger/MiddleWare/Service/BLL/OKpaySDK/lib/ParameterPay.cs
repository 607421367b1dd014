/*
 * Holds the fields of a direct payment request and turns them into an OKPayData set keyed by
 * property name. Callers fill the string properties, then call ToPayData, which also picks up the
 * fixed service value.
 */
using System.Reflection;
using System.Security.Cryptography;
using Tiger.MiddleWare.Service.BLL.OkPaySDK;

namespace Tiger.MiddleWare.Service.BLL.OKpaySDK.lib
{
    public class ParameterPay : ParameterBase
    {
        /// <summary>
        /// Internal rather than public, yet ToPayData still copies it because its binding flags
        /// include NonPublic. It never returns null, so every payload carries it.
        /// </summary>
        internal string service
        {
            get { return "direct.pay"; }
        }
        /// <summary>
        /// 支付币种
        /// </summary>
        public string payCode { get; set; }
        /// <summary>
        /// 订单创建时间
        /// </summary>
        public string orderTime { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public string totalAmount { get; set; }
        /// <summary>
        /// 币种
        /// </summary>
        public string currency { get; set; }
        /// <summary>
        /// 有效时间单位 ：0按小时 1按天 2按分钟
        /// </summary>
        public string validUnit { get; set; }
        /// <summary>
        /// 有效时间
        /// </summary>
        public string validNum { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string productName { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string productId { get; set; }
        /// <summary>
        /// 商品描述
        /// </summary>
        public string productDesc { get; set; }
        public OKPayData ToPayData()
        {
            OKPayData data = new OKPayData();
            // Reads typeof(ParameterPay), not GetType(), so properties declared only on a subclass
            // are not collected.
            foreach (PropertyInfo info in typeof(ParameterPay).GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public))
            {
                object value = info.GetValue(this, null);
                // Unset properties are left out of the data rather than passed as null.
                if (value != null)
                {
                    data.SetValue(info.Name, value);
                }
            }
            return data;
        }
    }
}
