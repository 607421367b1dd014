using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and ProductEditonInfo list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfProductEditonInfoKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfProductEditonInfoKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public ProductEditonInfo[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
