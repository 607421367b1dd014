using Tiger.Utility;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 服务运行日志（写入程序目录下的系统日志文件）
    /// </summary>
    public sealed class Log
    {
        private static readonly Log instance = new Log();

        private Log()
        {
        }

        /// <summary>
        /// 日志实例
        /// </summary>
        public static Log Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 写一条运行信息
        /// </summary>
        public void WriteInfo(string msg)
        {
            LogUtility.WriteSysLog(msg);
        }
    }
}
