using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and CustomerRegisterDelayQueryRes object.
    /// </summary>
    [DataContract(Name = "CSResponseOfCustomerRegisterDelayQueryResKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfCustomerRegisterDelayQueryResKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public CustomerRegisterDelayQueryRes Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
