namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 中间件WebService服务类（根地址 / 上的 IMiddleWare 服务），操作由 MiddleWareBase 实现，短信由 SmsSendService 按设置的通道发送。
    /// </summary>
    public class TigerWebService : SmsService.SmsSendService
    {
    }
}
