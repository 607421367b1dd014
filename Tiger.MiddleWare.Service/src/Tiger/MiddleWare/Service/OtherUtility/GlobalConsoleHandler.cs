using System;
using System.Diagnostics;
using System.IO;

namespace Tiger.MiddleWare.Service.OtherUtility
{
    /// <summary>
    /// 服务的附属控制台程序：从服务程序目录启动 名称.exe（不存在时记日志并跳过）。
    /// </summary>
    public static class GlobalConsoleHandler
    {
        /// <summary>
        /// 启动支付服务控制台 TigerPayService.exe
        /// </summary>
        public static void StartTigerPayServiceConsole()
        {
            Start("TigerPayService", "");
        }

        /// <summary>
        /// 启动扫码购控制台：参数为序列号与扫码购选项
        /// </summary>
        public static void StartScanCodeBuyConsole(string name, string serialNo, string args)
        {
            Start(name, serialNo + " " + args);
        }

        /// <summary>
        /// 启动移动端控制台：参数为序列号与移动端选项
        /// </summary>
        public static void StartMobileConsole(string args, string name, string serialNo)
        {
            Start(name, serialNo + " " + args);
        }

        /// <summary>
        /// 启动全局控制台 GlobalConsole.exe：参数为序列号
        /// </summary>
        public static void StartGlobalConsole(string serialNo)
        {
            Start("GlobalConsole", serialNo);
        }

        /// <summary>
        /// 启动升级监控 UpgradeMonitoer.exe
        /// </summary>
        public static void UpgradeMonitoer()
        {
            Start("UpgradeMonitoer", "");
        }

        private static void Start(string name, string arguments)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name + ".exe");
            if (File.Exists(file) == false)
            {
                GlobalHelper._Global.WriteLog("控制台", "未找到 " + file);
                return;
            }
            Process.Start(new ProcessStartInfo(file, arguments.Trim()) { UseShellExecute = false, WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory });
        }
    }
}
