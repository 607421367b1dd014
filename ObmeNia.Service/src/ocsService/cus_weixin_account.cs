using System.Runtime.Serialization;

namespace ObmeNia.Service.ocsService
{
    /// <summary>
    /// A customer's WeChat account on the OCS service. (data contract; no member of it is read here).
    /// </summary>
    [DataContract(Name = "cus_weixin_account", Namespace = "http://schemas.datacontract.org/2004/07/Tiger.OCS.Models")]
    public class cus_weixin_account
    {
    }
}
