using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and DateTime object.
    /// </summary>
    [DataContract(Name = "CSResponseOfdateTime", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfdateTime
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public System.DateTime Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
