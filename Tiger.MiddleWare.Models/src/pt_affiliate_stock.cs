using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 商品库存传输模型
    /// </summary>
    [DataContract]
    public class pt_affiliate_stock
    {
        /// <summary>
        /// 门店编码
        /// </summary>
        [DataMember]
        public string branch_no { get; set; }
        /// <summary>
        /// 商品编码
        /// </summary>
        [DataMember]
        public string item_no { get; set; }
        /// <summary>
        /// 库存数量
        /// </summary>
        [DataMember]
        public decimal stock_qty { get; set; }
    }
}
