using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// A role of the OCS service. (data contract; no member of it is read here).
    /// </summary>
    [DataContract(Name = "sys_role", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class sys_role
    {
    }
}
