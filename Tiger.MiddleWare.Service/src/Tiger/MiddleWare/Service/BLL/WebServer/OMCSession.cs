using System;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.Service.BLL.WebServer
{
    /// <summary>
    /// 在线点餐客户端会话 
    /// </summary>
    public class OMCSession
    {
        /// <summary>
        /// 立即打印客户端唯一标识 
        /// </summary>
        public string Identity
        {
            get;
            set;
        }
        /// <summary>
        /// 立即打印客户端类型 
        /// </summary>
        public SelfPosType SelfPosType
        {
            get;
            set;
        }
        /// <summary>
        /// 客户端最后活跃时间 
        /// </summary>
        public DateTime LastActiveTime
        {
            get;
            set;
        }

        /// <summary>
        /// 验证状态
        /// </summary>
        public bool Verify
        {
            get;
            set;
        }
    }
}
