using Newtonsoft.Json;
using System.Collections.Generic;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 资管零售消费流水
    /// </summary>
    public class W82MINOTOPayFlow:W82MINOTOPayBase
    {
        /// <summary>
        /// 当前会员的总积分（除开本次结算获得积分）
        /// </summary>
        public decimal vipTotalIntegral { get; set; }

        /// <summary>
        /// 未支付金额
        /// </summary>
        public decimal residualAmt { get; set; }

        /// <summary>
        /// 小程序支付 1:是 0或null:否
        /// </summary>
        public int miniProgramPay { get; set; }
       
        /// <summary>
        /// The sold items list stays null when the payload omits it, so check it before iterating.
        /// The change given reuses the base payment-line shape.
        /// </summary>
        public List<W82MINOTOSaleFlow> details { get; set; }
        /// <summary>
        /// 找零
        /// </summary>
        public W82MINOTOPayBase giveChange { get; set; }
    }
}
