namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 日志: one-line error log writes of the stored-value card helpers.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Writes the message to the error log; returns the text written.
        /// </summary>
        public static string WriteLine(Tiger.MiddleWare.Business.GlobalHelper global, string msg)
        {
            return global.WriteLog(msg);
        }
    }
}
