namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 日志管理: titled error log writes of the stored-value card helpers.
    /// </summary>
    public static class WriteLogMananger
    {
        /// <summary>
        /// Writes the message to the error log under the title; returns the text written.
        /// </summary>
        public static string WriteLog(Tiger.MiddleWare.Business.GlobalHelper global, string title, string msg)
        {
            return global.WriteLog(title, msg);
        }
    }
}
