namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    /// <summary>
    /// 支付宝帮助类所用的扩展方法
    /// </summary>
    public static class AlipayExtensions
    {
        /// <summary>
        /// The value's text; null stays null.
        /// </summary>
        public static string ToStrOrNull(this object value)
        {
            return value == null ? null : value.ToString();
        }

        /// <summary>
        /// The value's text; null gives "".
        /// </summary>
        public static string TorStr(this object value)
        {
            return value == null ? "" : value.ToString();
        }

        /// <summary>
        /// 应用数据: the value kept under the key (see SetSession), null when none is kept.
        /// </summary>
        public static object GetAppData(this Tiger.MiddleWare.Business.GlobalHelper global, string key)
        {
            return global.GetCache(key);
        }

        /// <summary>
        /// Writes the detail to the log under the code and returns the hint.
        /// </summary>
        public static string Res(this Tiger.MiddleWare.Business.GlobalHelper global, string code, string hint, string detail)
        {
            global.WriteLog(code, detail);
            return hint;
        }

        /// <summary>
        /// Writes the detail to the log under the hint and returns the hint.
        /// </summary>
        public static string FormatedLanguage(this Tiger.MiddleWare.Business.GlobalHelper global, string hint, string detail)
        {
            global.WriteLog(hint, detail);
            return hint;
        }
    }
}
