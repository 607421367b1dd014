using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 商品传输数据格式
    /// </summary>
    [DataContract]
    public class AffiliateItem
    {
        /// <summary>
        /// 店铺编码
        /// </summary>
        [DataMember]
        public string affiliate_no { get; set; }
        /// <summary>
        /// 商品货号
        /// </summary>
        [DataMember]
        public string item_no { get; set; }
        /// <summary>
        /// 条码
        /// </summary>
        [DataMember]
        public string barcode_no { get; set; }
        /// <summary>
        /// 颜色
        /// </summary>
        [DataMember]
        public string unit_no { get; set; }
        /// <summary>
        /// 商品名
        /// </summary>
        [DataMember]
        public string item_name { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        [DataMember]
        public string class_no { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        [DataMember]
        public string sup_no { get; set; }
        /// <summary>
        /// 成本价
        /// </summary>
        [DataMember]
        public decimal in_price { get; set; }
        /// <summary>
        /// 销售价
        /// </summary>
        [DataMember]
        public decimal sale_price { get; set; }
        /// <summary>
        /// VIP销售价
        /// </summary>
        [DataMember]
        public decimal vip_price { get; set; }
    }
}
