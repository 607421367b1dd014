using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and byte list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfbase64Binary", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfbase64Binary
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public byte[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
