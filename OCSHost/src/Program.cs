using System;
using System.Configuration;
using System.Threading;

using ObmeNia.Service;
using ObmeNia.Service.Utility;

namespace OCSHost
{
    /// <summary>
    /// 移动端数据服务宿主：从配置文件读取在线数据库连接，打开REST服务直到被停止（Ctrl+C），再关闭服务。
    /// </summary>
    internal static class Program
    {
        private static int Main()
        {
            ManualResetEvent stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };

            ConnectionSetting.OnlineConnctionString = ConfigurationManager.AppSettings["OnlineConnctionString"];
            SessionManager.Instance.Init();
            if (!ServiceController.Instance.Open())
            {
                return 1;
            }
            stopped.WaitOne();
            ServiceController.Instance.Close();
            return 0;
        }
    }
}
