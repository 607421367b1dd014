using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// A system setting of the OCS service. (data contract; no member of it is read here).
    /// </summary>
    [DataContract(Name = "sys_config", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class sys_config
    {
    }
}
