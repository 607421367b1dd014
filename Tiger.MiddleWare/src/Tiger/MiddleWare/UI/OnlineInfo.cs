using System;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 在线信息
    /// </summary>
    public class OnlineInfo
    {
        /// <summary>
        /// 机构号
        /// </summary>
        public string BranchNo { get; set; }
        /// <summary>
        /// 设备终端号
        /// </summary>
        public string TerminalNo { get; set; }
        /// <summary>
        /// 最后心跳请求时间
        /// </summary>
        public DateTime EndUserDate { get; set; }
    }
}
