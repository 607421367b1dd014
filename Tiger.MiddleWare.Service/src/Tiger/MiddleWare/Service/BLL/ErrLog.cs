using System;
using System.IO;

namespace Tiger.MiddleWare.Service.BLL
{
    /// <summary>
    /// 错误日志: writes a helper's errors to a daily file in a folder of its own.
    /// </summary>
    public static class ErrLog
    {
        /// <summary>
        /// Appends text, time-stamped, to yyyyMMdd.log in the folder path (relative to the
        /// program's folder).
        /// </summary>
        public static void Write(Tiger.MiddleWare.Business.GlobalHelper global, string text, string path)
        {
            try
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Replace('\\', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, DateTime.Today.ToString("yyyyMMdd") + ".log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
