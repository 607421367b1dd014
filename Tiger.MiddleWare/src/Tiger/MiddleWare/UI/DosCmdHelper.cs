using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 命令行
    /// </summary>
    public static class DosCmdHelper
    {
        /// <summary>
        /// Command line that cancels the Alipay transfer task, from the program settings
        /// (appSettings key "TaskCancelTransAliPay"); null when not set.
        /// </summary>
        public static string TaskCancelTransAliPay
        {
            get { return ConfigurationManager.AppSettings["TaskCancelTransAliPay"]; }
        }

        /// <summary>
        /// Command line that ends the Alipay subscribe task, from the program settings
        /// (appSettings key "TaskKillAlipaySubScribe"); null when not set.
        /// </summary>
        public static string TaskKillAlipaySubScribe
        {
            get { return ConfigurationManager.AppSettings["TaskKillAlipaySubScribe"]; }
        }

        /// <summary>
        /// Writes the command lines to a batch file in the temp folder and runs it with cmd,
        /// waiting until it ends.
        /// </summary>
        public static void Dos(string commands)
        {
            string file = Path.Combine(Path.GetTempPath(), "TigerDos.bat");
            File.WriteAllText(file, commands, Encoding.Default);
            ProcessStartInfo info = new ProcessStartInfo("cmd.exe", "/c \"" + file + "\"");
            info.UseShellExecute = false;
            info.CreateNoWindow = true;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
            }
        }
    }
}
