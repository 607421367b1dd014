using System;

namespace Tiger.MobileReport.ClientModels
{
    /// <summary>
    /// 移动报表服务 SetAction 的返回结果
    /// </summary>
    [Serializable]
    public class ClientMobileReportResult
    {
    }
}
