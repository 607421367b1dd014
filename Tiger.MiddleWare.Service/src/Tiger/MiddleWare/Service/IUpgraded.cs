using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 文件升级服务契约（/Upgraded/）：客户端先取文件清单，再取文件校验信息，最后分段下载文件。
    /// </summary>
    [ServiceContract]
    public interface IUpgraded
    {
        /// <summary>
        /// 按分类（位掩码）返回文件清单（JSON）
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetFileDescriptions?category={category}")]
        Stream GetFileDescriptions(int category);

        /// <summary>
        /// 开始下载前取文件大小与MD5（JSON）
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "StartGetFile?name={fName}&time={time}")]
        Stream StartGetFile(string fName, long time);

        /// <summary>
        /// 从 startPos 起取一段文件内容（6字节头+数据）；失败时返回结果JSON
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "GetFile?name={fName}&time={time}&startPos={startPos}")]
        Stream GetFile(string fName, long time, int startPos);
    }
}
