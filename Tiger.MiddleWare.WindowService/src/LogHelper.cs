/*
 * Appends timestamped messages to Log\Log.txt beside the entry executable, creating the folder
 * when missing.
 */
using System;
using System.IO;

namespace Tiger.MiddleWare.WinService
{
    public class LogHelper
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteLog(string str)
        {
            string path = string.Empty;
            //获取应用程序启动的路径
            path = System.Reflection.Assembly.GetEntryAssembly().GetName().CodeBase;
            //去掉文件名称，获取路径
            path = Path.GetDirectoryName(path).Replace(@"file:\", "");
            path = path + @"\Log";
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // AppendText creates the file if absent and otherwise appends to it.
            using (StreamWriter sw = System.IO.File.AppendText(path + "\\Log.txt"))
            {
                sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " *** " + str);
                sw.Flush();
            }
        }
    }
}
