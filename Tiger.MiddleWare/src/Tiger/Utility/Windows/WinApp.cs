using System;
using System.ServiceProcess;

namespace Tiger.Utility.Windows
{
    /// <summary>
    /// Windows 服务启动、停止
    /// </summary>
    public static class WinApp
    {
        /// <summary>
        /// Starts the service and waits up to timeoutSeconds for it to run; msg gets the failure.
        /// </summary>
        public static bool StartWindowsService(string serviceName, int timeoutSeconds, string[] args, out string msg)
        {
            msg = "";
            try
            {
                using (ServiceController service = new ServiceController(serviceName))
                {
                    service.Start(args ?? new string[0]);
                    service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(timeoutSeconds));
                }
                return true;
            }
            catch (Exception ex)
            {
                msg = string.Format("服务[{0}]启动失败：{1}", serviceName, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Stops the service and waits up to timeoutSeconds for it to stop; msg gets the failure.
        /// </summary>
        public static bool StopWindowsService(string serviceName, int timeoutSeconds, out string msg)
        {
            msg = "";
            try
            {
                using (ServiceController service = new ServiceController(serviceName))
                {
                    service.Stop();
                    service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(timeoutSeconds));
                }
                return true;
            }
            catch (Exception ex)
            {
                msg = string.Format("服务[{0}]停止失败：{1}", serviceName, ex.Message);
                return false;
            }
        }
    }
}
