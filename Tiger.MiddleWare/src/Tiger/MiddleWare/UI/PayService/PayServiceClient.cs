using System.ServiceModel;

namespace Tiger.MiddleWare.UI.PayService
{
    /// <summary>
    /// WCF client of the PayService contract; WCFClient sets its binding and address.
    /// </summary>
    public class PayServiceClient : ClientBase<PayService>
    {
        public PayServiceClient() : base(new BasicHttpBinding(), new EndpointAddress("http://localhost/"))
        {
        }
    }
}
