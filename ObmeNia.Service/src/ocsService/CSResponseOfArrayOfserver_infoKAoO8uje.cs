using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and server_info list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfserver_infoKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfserver_infoKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public server_info[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
