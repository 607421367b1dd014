using System;

namespace Tiger.MobileReport.ClientModels
{
    /// <summary>
    /// 一次远程执行的指令：请求与回应（代理访问数据时在客户端与服务端之间传递）
    /// </summary>
    [Serializable]
    public class ActionBase
    {
        /// <summary>
        /// 指令标识
        /// </summary>
        public string Guid { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNo { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// 请求
        /// </summary>
        public ActionRequestBase Request { get; set; }

        /// <summary>
        /// 回应
        /// </summary>
        public ActionResultBase Response { get; set; }
    }
}
