namespace Tiger.MiddleWare.Service.BLL.Alipay
{
    /// <summary>
    /// 前台提示信息
    /// </summary>
    public static class PosServiceEx
    {
        /// <summary>
        /// Writes the detail to the log under the hint and returns the hint shown to the cashier.
        /// </summary>
        public static string GetLocalHintMessage(string hint, string detail)
        {
            GlobalHelper._Global.WriteLog(hint, detail);
            return hint;
        }
    }
}
