using System;

namespace RalriTix.Client.Model
{
    /// <summary>
    /// 分段传输数据: one segment of a payload sent in parts under one guid.
    /// </summary>
    [Serializable]
    public class ClientDataInteractionInfo
    {
        /// <summary>
        /// 传输的唯一标识
        /// </summary>
        public string ActionGuid { get; set; }

        /// <summary>
        /// 分段索引
        /// </summary>
        public int CurrentIndex { get; set; }

        /// <summary>
        /// 分段数据
        /// </summary>
        public byte[] CurrentData { get; set; }

        /// <summary>
        /// 每段长度
        /// </summary>
        public int UnitLength { get; set; }

        /// <summary>
        /// 数据总长度
        /// </summary>
        public int DataTotalCount { get; set; }
    }
}
