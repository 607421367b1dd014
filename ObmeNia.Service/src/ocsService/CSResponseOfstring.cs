using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and string object.
    /// </summary>
    [DataContract(Name = "CSResponseOfstring", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfstring
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public string Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
