using System;

namespace RalriTix.ClientModels
{
    /// <summary>
    /// 操作结果: a value with a success flag and a message.
    /// </summary>
    [Serializable]
    public class ClientMobileReportResult<T>
    {
        public ClientMobileReportResult(T result, bool state, string message)
        {
            Result = result;
            State = state;
            Message = message;
        }

        /// <summary>
        /// 结果值
        /// </summary>
        public T Result { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool State { get; set; }

        /// <summary>
        /// 信息
        /// </summary>
        public string Message { get; set; }
    }
}
