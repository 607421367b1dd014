using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Filter of the component-version-package query. (data contract; no member of it is read here).
    /// </summary>
    [DataContract(Name = "ComponentVersionPackageFilter", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class ComponentVersionPackageFilter
    {
    }
}
