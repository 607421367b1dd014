namespace Tiger.Utility.Product
{
    /// <summary>
    /// 在线注册检查结果: whether a registration number checks out and for how many terminals.
    /// </summary>
    public class CheckOnlineRegistionResult
    {
        /// <summary>
        /// 是否通过
        /// </summary>
        public bool CheckResult { get; set; }

        /// <summary>
        /// 授权数量
        /// </summary>
        public int LicenseCount { get; set; }
    }
}
