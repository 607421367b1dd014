using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 内部订单信息
    /// </summary>
    [DataContract]
    public struct W82InOrderInfo
    {
        /// <summary>
        /// 订单主信息
        /// </summary>
        [DataMember]
        public W82InOrderMaster OrderMaster { get; set; }
        /// <summary>
        /// 订单详情
        /// </summary>
        [DataMember]
        public W82InOrderDetail[] OrderDetails { get; set; }
    }
}
