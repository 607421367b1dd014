namespace Tiger.MiddleWare.Models.OpenToolInfo
{
    public enum SendDataSendDataLevel
    {
        /// <summary>
        /// Zero is the default value, so an unset level means not used.
        /// </summary>
        暂不采用 = 0,
        正常发送 = 1,
        强制发送 = 2,
        上级方式失败时发送=3,
        // Priority names the callers use: the first, second and third level.
        First = 正常发送,
        Second = 强制发送,
        Three = 上级方式失败时发送
    }
}
