using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and current_purchased_product object.
    /// </summary>
    [DataContract(Name = "CSResponseOfcurrent_purchased_productKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfcurrent_purchased_productKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public current_purchased_product Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
