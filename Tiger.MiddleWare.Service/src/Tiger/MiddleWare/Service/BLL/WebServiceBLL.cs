using Newtonsoft.Json;
using TigerData.ClientModels;
using Tiger.NewHandler.Tools;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 离线版本（设备）服务: the offline-device web service at the address of the system option
    /// device_url, which answers with a ResultInfo.
    /// </summary>
    public static class WebServiceBLL
    {
        /// <summary>
        /// 获取离线版本信息
        /// </summary>
        public static ResultInfo CheckDevice(string prepostArgs, string title)
        {
            return Call("CheckDevice", new { prepostArgs, title });
        }

        /// <summary>
        /// 添加离线版本信息
        /// </summary>
        public static ResultInfo AddDevice(string serialNo, string prepostArgs, string fileName)
        {
            return Call("AddDevice", new { serialNo, prepostArgs, fileName });
        }

        /// <summary>
        /// 修改离线版本信息
        /// </summary>
        public static ResultInfo ModifyDevice(string serialNo, string prepostArgs, string fileName)
        {
            return Call("ModifyDevice", new { serialNo, prepostArgs, fileName });
        }

        private static ResultInfo Call(string action, object request)
        {
            string message = "";
            string reply = HandlerRequest.Post("device_url", action, request, ref message);
            return reply == null ? new ResultInfo(false, message) : JsonConvert.DeserializeObject<ResultInfo>(reply);
        }
    }
}
