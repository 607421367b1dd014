using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;

using Newtonsoft.Json;
using Tiger.MiddleWare.Service.OtherUtility;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 文件升级服务：把 IUpgraded 的请求交给 GlobalHelper.fileSvc（static\H5App 下的文件）。
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class UpgradeService : IUpgraded
    {
        public Stream GetFileDescriptions(int category)
        {
            return Json(GlobalHelper.fileSvc.GetFileDescriptions(category));
        }

        public Stream StartGetFile(string fName, long time)
        {
            return Json(GlobalHelper.fileSvc.StartGetFile(fName, time));
        }

        public Stream GetFile(string fName, long time, int startPos)
        {
            PackageResult result = GlobalHelper.fileSvc.GetFile(fName, time, startPos);
            if (result.Success == false)
            {
                return Json(result);
            }
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/octet-stream";
            return new MemoryStream(result.Content);
        }

        /// <summary>
        /// 按模型上的 JsonProperty 名称输出JSON
        /// </summary>
        private static Stream Json(object value)
        {
            WebOperationContext.Current.OutgoingResponse.ContentType = "application/json; charset=utf-8";
            return new MemoryStream(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));
        }
    }
}
