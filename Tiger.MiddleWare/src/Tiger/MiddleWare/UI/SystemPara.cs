namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 系统参数
    /// </summary>
    public class SystemPara
    {
        /// <summary>
        /// 部署参数名
        /// </summary>
        public enum EnumSystemPara
        {
            /// <summary>
            /// 关闭
            /// </summary>
            CLOSER,

            /// <summary>
            /// 充值
            /// </summary>
            RECHARGE
        }
    }
}
