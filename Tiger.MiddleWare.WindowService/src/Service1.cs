/*
 * Windows service that, on start, kills every running process named ProxyStart and then launches
 * ProxyStart.exe from the service's base directory, and on stop kills ProxyStart processes again
 * in repeated passes. Exceptions in the constructor, start and stop are written through LogHelper
 * instead of being thrown, and a failed start also stops the service. Static helpers read string
 * values from HKEY_LOCAL_MACHINE\SOFTWARE\<name> and create that key when it is missing. These
 * helpers share only the path format field and take no part in the start and stop path.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;
using Microsoft.Win32;


namespace Tiger.MiddleWare.WinService
{
    public class Service1 : ServiceBase
    {
        /// <summary>
        /// 服务名称
        /// </summary>
        public static string AppName = "TigerMiddleWare";

        private bool isRun;

        /// <summary>
        /// Path format below HKEY_LOCAL_MACHINE: {0} receives the application name, so
        /// "TigerMiddleWare" gives SOFTWARE\TigerMiddleWare.
        /// </summary>
        private static string _RegisterKey_AppFolder = "SOFTWARE\\{0}";

        private static string _AppName = string.Empty;

        /// <summary>
        /// Container created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public Service1()
        {
            // A failure during initialization is logged rather than thrown, so construction still
            // completes and Main can pass the instance to ServiceBase.Run.
            try
            {
                InitializeComponent();
            }
            catch (System.Exception exp)
            {
                LogHelper.WriteLog(exp.ToString());
            }
        }

        /// <summary>
        /// 启动服务
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            try
            {
                //获取所有提协同端进程
                Process[] LocalProgram = Process.GetProcessesByName("ProxyStart");

                // Killing existing instances first means the launch below leaves only the newly
                // started helper running.
                if (LocalProgram.Length > 0)
                {
                    foreach (var Program in LocalProgram)
                    {
                        Program.Kill();
                    }
                }
                //启动代理服务端软件
                Process device = new Process();
                // Path.Combine adds the separator that BaseDirectory lacks under mono-service; the
                // helper must sit beside the service executable.
                device.StartInfo.FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProxyStart.exe");
                // Start uses the default StartInfo settings; a missing executable raises an
                // exception that the catch below handles.
                device.Start();
            }
            catch (System.Exception exp)
            {
                LogHelper.WriteLog(exp.ToString());
                // Stopping from inside OnStart ends the service once the error is logged, instead
                // of leaving it running without its helper.
                this.Stop();
            }
        }

        #region 注册表操作

        /// <summary>  
        /// 工具方法：得到注册表的指定项："HKEY_LOCAL_MACHINE/SOFTWARE/MyApp"  
        /// </summary>  
        private static RegistryKey GetRegistryKey(object appName)
        {
            // Any registry error, such as lacking permission to open the key for writing, is
            // logged and gives null, which the public readers turn into an empty string.
            try
            {
                // 取得当前应用程序的注册表名  
                string _RegisterKey =
                    string.Format(_RegisterKey_AppFolder, appName);

                RegistryKey key;

                //判断注册表是否已经存在  
                key = Registry.LocalMachine.OpenSubKey(_RegisterKey, true);
                // OpenSubKey returns null when the key does not exist; the key is then created and
                // reopened for reading, which is all the callers do with it.
                if (key == null)
                {
                    //不存在就先创建这个项  
                    Registry.LocalMachine.CreateSubKey(_RegisterKey);
                    key =
                        Registry.LocalMachine.OpenSubKey(_RegisterKey);
                }

                return key;
            }
            catch (Exception error)
            {
                LogHelper.WriteLog("GetRegistryKey:" + error.ToString());
                return null;
            }
        }

        /// <summary>  
        /// 得到当前注册表 "HKEY_LOCAL_MACHINE /SOFTWARE/MyApp/"  
        /// </summary>  
        public static string GetRegisterValue(string key)
        {
            // Reads from the key named by AppName, for example HKLM\SOFTWARE\TigerMiddleWare.
            return GetRegisterValue(AppName, key);
        }

        /// <summary>  
        /// 得到注册表中的指定值：指定应用程序的字符串表示  
        /// </summary>  
        /// <param name="path">指定应用程序 例如:HKEY_LOCAL_MACHINE/SOFTWARE/MyApp</param>  
        /// <param name="key">键值名称</param>  
        public static string GetSoftwareRegisterValue(string path, string key)
        {
            // path is inserted into SOFTWARE\{0} under HKEY_LOCAL_MACHINE, so "MyApp" reads
            // HKLM\SOFTWARE\MyApp.
            RegistryKey appkey = GetRegistryKey(path);
            if (appkey == null)
            {
                return string.Empty;
            }

            // A missing value name returns the string.Empty default, so callers get "" both for a
            // missing value and for a key that could not be opened.
            string value = appkey.GetValue(key, string.Empty).ToString();
            appkey.Close();

            return value;
        }
        /// <summary>  
        /// 得到注册表中的指定值：指定应用程序的字符串表示  
        /// </summary>  
        /// <param name="appName">指定应用程序</param>  
        /// <param name="key">键值名称</param>  
        public static string GetRegisterValue(string appName, string key)
        {
            // Same lookup as GetSoftwareRegisterValue; appName goes into the same SOFTWARE\{0}
            // format.
            RegistryKey appkey = GetRegistryKey(appName);
            if (appkey == null)
            {
                return string.Empty;
            }

            string value = appkey.GetValue(key, string.Empty).ToString();
            appkey.Close();

            return value;
        }
        #endregion

        protected override void OnStop()
        {
            try
            {
                // Each of the four passes takes a fresh process snapshot, so ProxyStart processes
                // that survive or appear between passes are targeted again.
                Process[] Local_Program = Process.GetProcessesByName("ProxyStart");

                if (Local_Program.Length > 0)
                {
                    foreach (var Program in Local_Program)
                    {
                        Program.Kill();
                    }
                }

                Local_Program = Process.GetProcessesByName("ProxyStart");

                if (Local_Program.Length > 0)
                {
                    foreach (var Program in Local_Program)
                    {
                        Program.Kill();
                    }
                }

                Local_Program = Process.GetProcessesByName("ProxyStart");

                if (Local_Program.Length > 0)
                {
                    foreach (var Program in Local_Program)
                    {
                        Program.Kill();
                    }
                }

                Local_Program = Process.GetProcessesByName("ProxyStart");

                if (Local_Program.Length > 0)
                {
                    foreach (var Program in Local_Program)
                    {
                        Program.Kill();
                    }
                }

                //垃圾回收
                GC.Collect();
            }
            catch (System.Exception exp)
            {
                // Errors are only logged; the service still reports itself stopped.
                LogHelper.WriteLog(exp.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from a finalizer, and the
            // base class is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
        #endregion
    }
}
