using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Filter of the customer-register query: the dongle's serial number.
    /// </summary>
    [DataContract(Name = "CustomerRegisterFilter", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class CustomerRegisterFilter
    {
        [DataMember]
        public string serial_no { get; set; }
    }
}
