using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// A product edition of the OCS service; edition_flag names the app edition.
    /// </summary>
    [DataContract(Name = "product_edtion_info", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class product_edtion_info
    {
        [DataMember]
        public string edition_flag { get; set; }
    }
}
