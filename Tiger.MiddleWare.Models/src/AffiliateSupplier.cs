using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 供应商传输模型
    /// </summary>
    [DataContract]
    public class AffiliateSupplier
    {
        /// <summary>
        /// 店铺编码
        /// </summary>
        [DataMember]
        public string affiliate_no { get; set; }
        /// <summary>
        /// 供应商编码
        /// </summary>
        [DataMember]
        public string sup_no { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        [DataMember]
        public string sup_name { get; set; }
    }
}
