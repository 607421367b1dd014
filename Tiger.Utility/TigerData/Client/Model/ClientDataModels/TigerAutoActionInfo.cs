using System;

namespace TigerData.Client.Model.ClientDataModels
{
    /// <summary>
    /// 客户端自动操作: an action the cloud service asks a client to run.
    /// </summary>
    [Serializable]
    public class TigerAutoActionInfo
    {
    }
}
