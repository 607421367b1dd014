using System;
using System.Collections.Generic;

namespace Tiger.MobileReport.ClientModels
{
    /// <summary>
    /// 指令的回应部分：执行结果（序列化后的字节）、输出参数与状态
    /// </summary>
    [Serializable]
    public class ActionResultBase
    {
        /// <summary>
        /// 执行结果
        /// </summary>
        public List<byte> Result { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool ResultState { get; set; }

        /// <summary>
        /// 执行后的参数（含输出参数）
        /// </summary>
        public SqlParameterBase[] ResultSqlParameters { get; set; }

        /// <summary>
        /// 结果长度
        /// </summary>
        public int ResultTotalLength { get; set; }

        /// <summary>
        /// 失败信息
        /// </summary>
        public string Message { get; set; }
    }
}
