using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// An organization of the OCS service. (data contract; no member of it is read here).
    /// </summary>
    [DataContract(Name = "Orgnization", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class Orgnization
    {
    }
}
