using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and product_package object.
    /// </summary>
    [DataContract(Name = "CSResponseOfproduct_packageKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfproduct_packageKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public product_package Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
