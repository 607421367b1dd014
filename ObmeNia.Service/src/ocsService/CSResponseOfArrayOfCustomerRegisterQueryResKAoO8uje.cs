using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and CustomerRegisterQueryRes list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfCustomerRegisterQueryResKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfCustomerRegisterQueryResKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public CustomerRegisterQueryRes[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
