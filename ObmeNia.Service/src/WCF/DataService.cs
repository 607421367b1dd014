using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using ObmeNia.Service.Models;

namespace ObmeNia.Service.WCF
{
    /// <summary>
    /// The REST face of the mobile-app data service: ServiceController hosts this class as both
    /// service and contract, and each operation hands on to one ClientService.
    /// </summary>
    [ServiceContract]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class DataService
    {
        private readonly ClientService client = new ClientService();

        /// <summary>
        /// Runs the request named name with its JSON.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Get?name={name}&json={json}", ResponseFormat = WebMessageFormat.Json)]
        public string Get(string name, string json)
        {
            return client.Get(name, json);
        }

        /// <summary>
        /// Runs Params.request with Params.param.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "Execute", Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public string Execute(Parameter Params)
        {
            return client.Execute(Params);
        }

        /// <summary>
        /// Runs a byte-replying request.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "ExecuteExtend", Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare)]
        public byte[] ExecuteExtend(Parameter Params)
        {
            return client.ExecuteExtend(Params);
        }

        /// <summary>
        /// Echoes msg.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "Test/{msg}", ResponseFormat = WebMessageFormat.Json)]
        public string Test(string msg)
        {
            return client.Test(msg);
        }
    }
}
