using System;
using System.Threading;

using Tiger.MiddleWare.Service;

namespace ProxyStart
{
    /// <summary>
    /// 中间件服务宿主：由Windows服务从同一目录启动，打开WCF服务直到被停止（Ctrl+C），再关闭服务。
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            ManualResetEvent stopped = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };

            MiddleWareController.Instance.Open();
            stopped.WaitOne();
            MiddleWareController.Instance.Close();
        }
    }
}
