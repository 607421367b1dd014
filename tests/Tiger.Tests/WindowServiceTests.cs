using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare.WindowService, the Windows service, under mono-service: starting it starts ProxyStart.exe from the
    /// service's folder; SIGTERM stops the service. (Its OnStop finds ProxyStart by process name,
    /// which Mono reports as "mono-sgen" for every managed program, so the test ends the stand-in
    /// itself.)
    /// </summary>
    public class WindowServiceTests
    {
        private static bool WaitFor(Func<bool> condition, int milliseconds)
        {
            for (int waited = 0; waited < milliseconds && !condition(); waited += 100)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        private static bool IsAlive(int pid)
        {
            // A zombie (state Z) has ended already, even while nobody has reaped it.
            try
            {
                return File.ReadAllText("/proc/" + pid + "/stat").Split(')')[1].Trim()[0] != 'Z';
            }
            catch (IOException)
            {
                return false;
            }
        }

        [Fact]
        public void ServiceStartsProxyStartBesideItAndStopsOnTerm()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "winservice_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string pidFile = Path.Combine(dir, "proxystart.pid");
            string lockFile = Path.Combine(dir, "service.lock");
            int proxyPid = 0;
            int servicePid = 0;
            try
            {
                File.Copy(Path.Combine(bin, "Tiger.MiddleWare.WindowService.exe"), Path.Combine(dir, "Tiger.MiddleWare.WindowService.exe"));
                UpgradeTests.CompileExe(Path.Combine(dir, "ProxyStart.exe"),
                    "class P { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"proxystart.pid\"), " +
                    "System.Diagnostics.Process.GetCurrentProcess().Id.ToString()); System.Threading.Thread.Sleep(60000); } }");

                var start = new ProcessStartInfo("mono-service", "-l:" + lockFile + " -d:" + dir + " -m:TigerMiddleWareTest Tiger.MiddleWare.WindowService.exe")
                {
                    WorkingDirectory = dir,
                    UseShellExecute = false
                };
                using (Process launcher = Process.Start(start))
                {
                    launcher.WaitForExit(20000);
                }

                Assert.True(WaitFor(() => File.Exists(pidFile) && File.ReadAllText(pidFile).Length > 0, 20000), "ProxyStart.exe was not started");
                proxyPid = int.Parse(File.ReadAllText(pidFile));
                servicePid = int.Parse(File.ReadAllText(lockFile).Trim());
                Assert.True(IsAlive(servicePid));

                using (Process term = Process.Start(new ProcessStartInfo("kill", "-TERM " + servicePid) { UseShellExecute = false }))
                {
                    term.WaitForExit(10000);
                }
                Assert.True(WaitFor(() => !IsAlive(servicePid), 20000), "service did not stop");
            }
            finally
            {
                if (proxyPid > 0 && IsAlive(proxyPid))
                {
                    Process.GetProcessById(proxyPid).Kill();
                }
                if (servicePid > 0 && IsAlive(servicePid))
                {
                    Process.GetProcessById(servicePid).Kill();
                }
                Directory.Delete(dir, true);
            }
        }
    }
}
