using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and bool object.
    /// </summary>
    [DataContract(Name = "CSResponseOfboolean", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfboolean
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public bool Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
