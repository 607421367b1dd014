using System.Text;
using Newtonsoft.Json;
using Tiger.MiddleWare.Service;

namespace Tiger.NewHandler.Tools
{
    /// <summary>
    /// 处理器的服务端请求: posts a request as JSON to the address held in a system option, with
    /// the action name as the last path part, and returns the reply text.
    /// </summary>
    public static class HandlerRequest
    {
        /// <summary>
        /// Returns the reply, or null (and a message) when the option holds no address; a failed
        /// call throws.
        /// </summary>
        public static string Post(string addressOption, string action, object request, ref string message)
        {
            string url = GlobalHelper._Global.GetSysOptionValue(addressOption, "");
            if (string.IsNullOrEmpty(url))
            {
                message = "未配置服务地址:" + addressOption;
                return null;
            }
            return ZaldeRix.HttpHelper.JsonPostWebRequest(url.TrimEnd('/') + "/" + action, JsonConvert.SerializeObject(request), Encoding.UTF8, GlobalHelper._Global._MiddleWareArgs.HttpsTls);
        }
    }
}
