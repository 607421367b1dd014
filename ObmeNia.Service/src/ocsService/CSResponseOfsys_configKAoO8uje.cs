using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and sys_config object.
    /// </summary>
    [DataContract(Name = "CSResponseOfsys_configKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfsys_configKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public sys_config Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
