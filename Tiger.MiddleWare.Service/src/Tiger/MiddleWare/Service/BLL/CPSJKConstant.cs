namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 证书常量: the file names the certificate image maker reads.
    /// </summary>
    public static class CPSJKConstant
    {
        /// <summary>
        /// 证书配置: the certificate settings (CertInfo as JSON), beside the program.
        /// </summary>
        public const string CertConfigFile = "CertConfig.json";
    }
}
