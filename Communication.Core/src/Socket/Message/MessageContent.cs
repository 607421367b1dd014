using Communication.Core.Socket.Enums;
using System;

namespace Communication.Core.Socket.Message
{
    /// <summary>
    /// 消息体基类
    /// </summary>
    [Serializable()]
    public class MessageContent
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public SocketMassageType SocketMassageType { get; set; }

        /// <summary>
        /// 主体内容
        /// </summary>
        public string Content { get; set; }
    }

    /// <summary>
    /// 消息体基类
    /// </summary>
    /// <typeparam name="T">数据类型</typeparam>
    [Serializable()]
    public class MessageContent<T>
    {
        /// <summary>
        /// 消息类型
        /// </summary>
        public SocketMassageType SocketMassageType { get; set; }

        /// <summary>
        /// 主体内容
        /// </summary>
        public T Content { get; set; }
    }
}
