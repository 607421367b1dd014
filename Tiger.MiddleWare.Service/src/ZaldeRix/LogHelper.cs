namespace ZaldeRix
{
    /// <summary>
    /// 日志帮助: the service's log calls that name the business GlobalHelper they write through
    /// (here because ZaldeRix itself does not reach the business layer).
    /// </summary>
    public static class LogHelper
    {
        /// <summary>
        /// Writes the message to the error log under the user's id as title; returns the text
        /// written.
        /// </summary>
        public static string WriteLogEx(Tiger.MiddleWare.Business.GlobalHelper global, object userId, string msg)
        {
            return global.WriterErrorLogToDataBase(userId == null ? "" : userId.ToString(), msg);
        }

        /// <summary>
        /// Writes the exception text to the error log under the title; returns the text written.
        /// </summary>
        public static string WriteExceptionLog(Tiger.MiddleWare.Business.GlobalHelper global, string title, string msg)
        {
            return global.WriteExceptionLog(title, msg);
        }
    }
}
