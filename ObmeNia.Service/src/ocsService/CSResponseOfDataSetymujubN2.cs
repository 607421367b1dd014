using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Reply of the OCS customer service: its code, message and Data.DataSet object.
    /// </summary>
    [DataContract(Name = "CSResponseOfDataSetymujubN2", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Functions")]
    public class CSResponseOfDataSetymujubN2
    {
        [DataMember]
        public string Msg { get; set; }

        [DataMember]
        public System.Data.DataSet Object { get; set; }

        [DataMember]
        public ResponseCode RespCode { get; set; }
    }
}
