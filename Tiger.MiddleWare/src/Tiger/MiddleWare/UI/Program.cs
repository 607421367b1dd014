using System;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 管理界面入口：打开主窗口 FrmMain
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Registry folder handed to the Business GlobalHelper. It is the name the service
        /// (MiddleWareController.AppName) reads its settings from, so settings saved here reach it.
        /// </summary>
        public static string AppName = "Tiger.MiddleWare.Service";

        /// <summary>
        /// When true, FrmMain starts and stops the host process instead of the Windows service.
        /// Mono has no Windows service manager to ask (ServiceController.Refresh is not
        /// implemented there), so off Windows the host process is run.
        /// </summary>
        public static bool IsDoubleRun = Environment.OSVersion.Platform == PlatformID.Unix;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
