namespace Tiger.MiddleWare.UI.ServiceReference1
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Client copy of the service's _168 result base (the service assembly is not referenced here);
    /// the contract name and namespace are the service's, so replies deserialize into it.
    /// </summary>
    [DataContract(Name = "_168Result_base_info", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Service.BLL")]
    public class _168Result_base_info
    {
        /// <summary>
        /// 状态
        /// </summary>
        [DataMember]
        public int state { set; get; }

        /// <summary>
        /// 错误代码
        /// </summary>
        [DataMember]
        public string code { set; get; }

        /// <summary>
        /// 错误描述
        /// </summary>
        [DataMember]
        public string msg { set; get; }
    }
}
