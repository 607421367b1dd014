namespace Tiger.MiddleWare.UI.ServiceReference1
{
    using System.Runtime.Serialization;

    /// <summary>
    /// _168会员授权返回结果 (client copy of the service's data contract)
    /// </summary>
    [DataContract(Name = "_168Result_auth_info", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.MiddleWare.Service.BLL")]
    public class _168Result_auth_info : _168Result_base_info
    {
        /// <summary>
        /// 返回数据
        /// </summary>
        [DataMember]
        public string data { set; get; }
    }
}
