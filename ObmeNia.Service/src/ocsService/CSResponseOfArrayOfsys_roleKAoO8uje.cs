using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and sys_role list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfsys_roleKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfsys_roleKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public sys_role[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
