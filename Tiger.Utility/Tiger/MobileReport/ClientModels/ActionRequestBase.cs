using System;

namespace Tiger.MobileReport.ClientModels
{
    /// <summary>
    /// 指令的请求部分：要执行的SQL、参数与执行方式
    /// </summary>
    [Serializable]
    public class ActionRequestBase
    {
        /// <summary>
        /// SQL命令
        /// </summary>
        public string Command { get; set; }

        /// <summary>
        /// 不使用事务
        /// </summary>
        public bool DisableTransaction { get; set; }

        /// <summary>
        /// 执行方式
        /// </summary>
        public ExecutionType ExecutionType { get; set; }

        /// <summary>
        /// SQL参数
        /// </summary>
        public SqlParameterBase[] SqlParameters { get; set; }

        /// <summary>
        /// 回应是否压缩
        /// </summary>
        public bool IsCompression { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime { get; set; }
    }
}
