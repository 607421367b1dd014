namespace Tiger.Utility.Product
{
    /// <summary>
    /// 注册检查结果: whether a product is registered or in trial, and for how many terminals.
    /// </summary>
    public class CheckRegistionResult1
    {
        /// <summary>
        /// 是否已注册
        /// </summary>
        public bool IsRegistion { get; set; }

        /// <summary>
        /// 是否试用
        /// </summary>
        public bool IsSystemTrial { get; set; }

        /// <summary>
        /// 授权数量
        /// </summary>
        public int LicenseCount { get; set; }
    }
}
