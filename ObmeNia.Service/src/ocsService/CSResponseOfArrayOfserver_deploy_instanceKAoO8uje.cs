using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and server_deploy_instance list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfserver_deploy_instanceKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfserver_deploy_instanceKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public server_deploy_instance[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
