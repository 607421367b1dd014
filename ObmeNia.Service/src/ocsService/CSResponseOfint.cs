using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and int object.
    /// </summary>
    [DataContract(Name = "CSResponseOfint", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfint
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public int Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
