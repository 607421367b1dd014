using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// A product edition listing of the OCS service. (data contract; no member of it is read here).
    /// </summary>
    [DataContract(Name = "ProductEditonInfo", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class ProductEditonInfo
    {
    }
}
