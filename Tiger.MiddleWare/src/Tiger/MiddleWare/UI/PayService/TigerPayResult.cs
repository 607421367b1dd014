using System.Runtime.Serialization;

namespace Tiger.MiddleWare.UI.PayService
{
    /// <summary>
    /// Reply type of the PayService contract (client side); no caller reads its members.
    /// </summary>
    [DataContract]
    public class TigerPayResult
    {
    }
}
