using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// A dealer of the OCS service. (data contract; no member of it is read here).
    /// </summary>
    [DataContract(Name = "ba_dls_info", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class ba_dls_info
    {
    }
}
