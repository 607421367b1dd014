using System;

namespace TigerData.Client.Model.ClientDataModels
{
    /// <summary>
    /// 升级包内容: one downloaded part of an upgrade package.
    /// </summary>
    [Serializable]
    public class TigerSoftWareUpgradeContentInfo
    {
        /// <summary>
        /// 内容
        /// </summary>
        public byte[] Content { get; set; }
    }
}
