using System;
using Tiger.MiddleWare.Business;

namespace Tiger.Utility
{
    /// <summary>
    /// 日志清理: decides which queued log entries are due to be written out.
    /// </summary>
    public class FileCleaner
    {
        private static readonly FileCleaner instance = new FileCleaner();

        public static FileCleaner Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 支付日志是否到期写出: queued before now.
        /// </summary>
        public bool IsLogExpired(LogEntry log)
        {
            return log != null && log.date <= DateTime.Now;
        }

        /// <summary>
        /// 美团日志是否到期写出: queued before now.
        /// </summary>
        public bool IsLogStale(LogEntry log)
        {
            return log != null && log.date <= DateTime.Now;
        }
    }
}
