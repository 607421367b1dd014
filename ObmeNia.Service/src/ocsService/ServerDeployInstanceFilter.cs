using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// Filter of the server-deploy-instance query. (data contract; no member of it is read here).
    /// </summary>
    [DataContract(Name = "ServerDeployInstanceFilter", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class ServerDeployInstanceFilter
    {
    }
}
