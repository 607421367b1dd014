using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and cus_weixin_account object.
    /// </summary>
    [DataContract(Name = "CSResponseOfcus_weixin_accountKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfcus_weixin_accountKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public cus_weixin_account Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
