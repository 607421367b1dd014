using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and product_info list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfproduct_infoKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfproduct_infoKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public product_info[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
