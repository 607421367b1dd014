using System;

namespace TigerData.Client.Model.ClientDataModels
{
    /// <summary>
    /// 软件版本信息: a release on the cloud upgrade service and how its package is split into
    /// parts for download.
    /// </summary>
    [Serializable]
    public class TigerSoftWareInfo
    {
        /// <summary>
        /// 软件类型
        /// </summary>
        public TigerSoftWareType SoftWareType { get; set; }

        /// <summary>
        /// 版本号
        /// </summary>
        public string VersionNo { get; set; }

        /// <summary>
        /// 分段数量
        /// </summary>
        public int DataNumber { get; set; }

        /// <summary>
        /// 每段长度
        /// </summary>
        public int DataUnitCount { get; set; }

        /// <summary>
        /// 升级包总长度
        /// </summary>
        public int DataTotalCount { get; set; }

        /// <summary>
        /// 升级包MD5
        /// </summary>
        public string FileMd5 { get; set; }

        /// <summary>
        /// 版本发布时间
        /// </summary>
        public string VersionTime { get; set; }

        /// <summary>
        /// 版本说明
        /// </summary>
        public string VersionSummary { get; set; }
    }
}
