using System;
using System.IO;

namespace Tiger.Utility
{
    /// <summary>
    /// 日志工具: appends error and system lines to daily text files in ErrorLogPath (the program
    /// folder while it is not set).
    /// </summary>
    public static class LogUtility
    {
        private static readonly object locker = new object();

        private static StreamWriter writer;

        private static string writerPath;

        /// <summary>
        /// 错误日志目录
        /// </summary>
        public static string ErrorLogPath { get; set; }

        public static void WriteErrorLog(string msg)
        {
            Write(DateTime.Today.ToString("yyyyMMdd") + ".txt", msg);
        }

        public static void WriteSysLog(string msg)
        {
            Write("Sys" + DateTime.Today.ToString("yyyyMMdd") + ".txt", msg);
        }

        /// <summary>
        /// 关闭打开的日志文件
        /// </summary>
        public static void Dispose()
        {
            lock (locker)
            {
                if (writer != null)
                {
                    writer.Dispose();
                    writer = null;
                    writerPath = null;
                }
            }
        }

        private static void Write(string fileName, string msg)
        {
            lock (locker)
            {
                string folder = string.IsNullOrEmpty(ErrorLogPath) ? AppDomain.CurrentDomain.BaseDirectory : ErrorLogPath;
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, fileName);
                if (writer == null || writerPath != path)
                {
                    Dispose();
                    writer = File.AppendText(path);
                    writerPath = path;
                }
                writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ":" + msg);
                writer.Flush();
            }
        }
    }
}
