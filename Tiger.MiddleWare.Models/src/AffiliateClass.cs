using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
    /// <summary>
    /// 类别传输模型
    /// </summary>
    [DataContract]
    public class AffiliateClass
    {
        /// <summary>
        /// 类别编码
        /// </summary>
        [DataMember]
        public string class_no { get; set; }
        /// <summary>
        /// 类别名称
        /// </summary>
        [DataMember]
        public string class_name { get; set; }
    }
}
