using System;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 进销存流水传输模型
    /// </summary>
    [DataContract]
    public class JxcFlow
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
        /// 交易日期
        /// </summary>
        [DataMember]
        public DateTime trans_date { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        [DataMember]
        public string trans_type { get; set; }
        /// <summary>
        /// 供应商/客户编码
        /// </summary>
        [DataMember]
        public string supcust_no { get; set; }
        /// <summary>
        /// 交易数量
        /// </summary>
        [DataMember]
        public decimal trans_qty { get; set; }
        /// <summary>
        /// 交易单价
        /// </summary>
        [DataMember]
        public decimal trans_price { get; set; }
        /// <summary>
        /// 交易金额
        /// </summary>
        [DataMember]
        public decimal trans_amt { get; set; }
        /// <summary>
        /// 当前成本价
        /// </summary>
        [DataMember]
        public decimal current_costpx { get; set; }
        /// <summary>
        /// 当前进价
        /// </summary>
        [DataMember]
        public decimal current_inpx { get; set; }
        /// <summary>
        /// 当前售价
        /// </summary>
        [DataMember]
        public decimal current_salepx { get; set; }
        /// <summary>
        /// 当前库存数量
        /// </summary>
        [DataMember]
        public decimal current_stockqty { get; set; }
        /// <summary>
        /// 原始流水号
        /// </summary>
        [DataMember]
        public decimal original_com_no { get; set; }
    }
}
