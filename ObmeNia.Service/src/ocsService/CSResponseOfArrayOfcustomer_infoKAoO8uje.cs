using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and customer_info list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfcustomer_infoKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfcustomer_infoKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public customer_info[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
