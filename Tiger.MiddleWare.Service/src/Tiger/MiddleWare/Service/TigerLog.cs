using System;
using System.IO;
using System.Text;

namespace Tiger.MiddleWare.Service
{
    /// <summary>
    /// 文本日志：按文件追加带时间的行
    /// </summary>
    public static class TigerLog
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// 在日志文件中写入一次请求的开始行
        /// </summary>
        public static void WriteLogBegin(string file)
        {
            TigerPrint(file, "---- begin ----");
        }

        /// <summary>
        /// 追加一行日志；写入失败不影响调用方
        /// </summary>
        public static void TigerPrint(string file, string text)
        {
            try
            {
                lock (_lock)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(file));
                    File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + text + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
