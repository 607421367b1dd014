using System;

namespace TigerData.ClientModels
{
    /// <summary>
    /// 云服务返回结果: the reply of the cloud data service (state, message, text result and an
    /// object value).
    /// </summary>
    [Serializable]
    public class ResultInfo
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool State { get; set; }

        /// <summary>
        /// 返回信息
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 返回的文本结果
        /// </summary>
        public string Result { get; set; }

        /// <summary>
        /// 返回的对象
        /// </summary>
        public object Value { get; set; }

        public ResultInfo()
        {
        }

        public ResultInfo(bool state, string message)
        {
            State = state;
            Message = message;
        }

        /// <summary>
        /// 状态与返回的对象
        /// </summary>
        public ResultInfo(bool state, object value)
        {
            State = state;
            Value = value;
        }
    }
}
