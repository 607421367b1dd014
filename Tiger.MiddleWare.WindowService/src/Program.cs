/*
 * Entry point that, when run from a console, installs or uninstalls this executable as a Windows
 * service through the .NET installer utility, and otherwise hands a Service1 instance to the
 * service control manager.
 */
using System;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Reflection;

namespace Tiger.MiddleWare.WinService
{
    static class Program
    {
        /// <summary>
        /// 服务应用程序的主入口点。
        /// 功能订制：
        /// 1、服务安装；
        /// 2、服务卸载；
        /// </summary>
        /// <param name="args">命令行参数</param>

        static void Main(string[] args)
        {
            // Arguments are joined with no separator, so the whole command line must be exactly
            // "-install" or "-uninstall"; any other text is echoed and nothing is done.
            string cmdLine = string.Concat(args);
            // UserInteractive is false when the service control manager starts the process.
            if (Environment.UserInteractive)
            {
                System.Console.WriteLine(cmdLine);
                if (cmdLine == "-install")
                {//安装服务  
                    System.Console.WriteLine("服务安装成功！");
                    ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
                }
                else if (cmdLine == "-uninstall")
                {//卸载服务   
                    System.Console.WriteLine("服务卸载成功！");
                    // The "/u" switch tells InstallHelper to run the assembly's installers in
                    // uninstall mode.
                    ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
                }
            }
            else
            {
                ServiceBase.Run(new ServiceBase[] { new Service1() });
            }
        }
    }
}
