using System;

namespace TigerData.Client.Model.ClientDataModels
{
    /// <summary>
    /// 禁用功能: a function the cloud service switches off for a client.
    /// </summary>
    [Serializable]
    public class TigerStopFunctionInfo
    {
    }
}
