using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and Orgnization list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfOrgnizationKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfOrgnizationKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public Orgnization[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
