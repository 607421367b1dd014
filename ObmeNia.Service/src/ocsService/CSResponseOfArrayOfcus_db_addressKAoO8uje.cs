using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and cus_db_address list object.
    /// </summary>
    [DataContract(Name = "CSResponseOfArrayOfcus_db_addressKAoO8uje", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfArrayOfcus_db_addressKAoO8uje
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public cus_db_address[] Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
