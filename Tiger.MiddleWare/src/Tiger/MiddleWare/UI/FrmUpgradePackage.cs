/*
 * Runs an upgrade of the program from a form. Once loaded, it works on a worker thread to get the
 * upgrader in one of two ways: it reuses a cached copy under the update folder whose size matches
 * NewSoft.DataTotalCount, or it asks TigerDataHelper to download it and report back through
 * Upgrade. Both paths end in Upgrade. At 100% progress, Upgrade stops the service, kills the
 * related host and upgrade processes, starts upgrade.exe from the program folder and exits this
 * process. All status text and progress reach the labels and bar through SetDownLoadMessage, which
 * marshals onto the UI thread.
 */
using System;
using System.Web;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Diagnostics;
using TigerData.Client.Model.ClientDataModels;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI
{
    public partial class FrmUpgradePackage : FrmNewBase
    {
        /// <summary>
        /// 当前服务对象 
        /// </summary>
        TigerSoftWareInfo NewSoft = null;
        /// <summary>
        /// Usb 升级文件
        /// </summary>
        string upgradeExeFile = "";
        /// <summary>
        /// Used by the designer and chained by the titled constructor; used alone it leaves NewSoft
        /// null and upgradeExeFile empty, so DownLoad finds no file and only shows a message box.
        /// </summary>
        public FrmUpgradePackage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Upgrades to newSoft; the downloaded upgrader is the upgrade.exe beside this program.
        /// </summary>
        public FrmUpgradePackage(string title, TigerSoftWareInfo newSoft) : this()
        {
            this.Text = title;
            this.NewSoft = newSoft;
            // The same program-folder path to upgrade.exe is rebuilt in DownLoad and Upgrade, so
            // all three must stay in step.
            this.upgradeExeFile = AppDomain.CurrentDomain.BaseDirectory + "upgrade.exe";
        }
        private void FrmUpgradePackage_Load(object sender, EventArgs e)
        {
            // The work runs off the UI thread so the form can paint while files are copied or
            // downloaded; it is a foreground thread, so it keeps the process alive until it
            // finishes or Environment.Exit ends it.
            Thread thd = new Thread(new ThreadStart(DownLoad));
            thd.Start();
        }
        private void SetDownLoadMessage(string message, string downInfo,int progressVal)
        {
            //设置进度条位子
            if (this.IsHandleCreated)
            {
                // Invoke needs a window handle, so updates sent before the handle exists are
                // dropped; Invoke blocks the calling worker until the labels and bar are set on
                // the UI thread.
                this.Invoke(new MethodInvoker(() =>
                {
                    lb_downInfo.Text = downInfo;
                    lb_message.Text = message;
                    // Value must lie within the bar's range, 0 to 100 by default, or the setter
                    // throws; callers pass 100 for errors and completion.
                    progressBar1.Value = progressVal;
                }));
            }
        }
        private void DownLoad()
        {
            try
            {
                // The whole flow is gated on upgrade.exe already existing beside the program.
                if (File.Exists(upgradeExeFile))
                {
                    // The version goes straight before upgrade.exe, e.g. VersionNo 3.2 gives
                    // update\3.2upgrade.exe under the program folder.
                    string fileName = "update\\" + NewSoft.VersionNo + "upgrade.exe";
                    string tempfileName = AppDomain.CurrentDomain.BaseDirectory + fileName;
                    bool needDown = false;
                    if (File.Exists(tempfileName))
                    {
                        // Counting the bytes equals the file length; a cached copy of 1000 bytes
                        // against 1024 expected is deleted and fetched again, while a matching
                        // size is reused without download.
                        if (System.Linq.Enumerable.Count(File.ReadAllBytes(tempfileName)) != NewSoft.DataTotalCount)
                        {
                            File.Delete(tempfileName);
                            needDown = true;
                        }
                    }
                    else
                    {
                        needDown = true;
                    }

                    if (needDown)
                    {
                        // Subscribed before the request so progress and completion reported by the
                        // helper reach Upgrade; each download adds another subscription to the
                        // shared helper.
                        GlobalHelper._Global.TigerDataHelper._UpgradeInfo += new EventHandler<UpgradeArgs>(Upgrade);
                        GlobalHelper._Global.TigerDataHelper.GetTigerSoftUpgradeContentInfo(NewSoft, "upgrade.exe", GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                    }
                    else
                    {
                        string newFileName = AppDomain.CurrentDomain.BaseDirectory + "upgrade.exe";
                        if (File.Exists(newFileName))
                        {
                            // The old copy is removed first because FileInfo.CopyTo without
                            // overwrite throws when the target exists; the short sleeps give the
                            // file system time before the next step.
                            File.Delete(newFileName);
                            Thread.Sleep(500);
                        }
                        FileInfo fileInfo = new FileInfo(tempfileName);
                        fileInfo.CopyTo(newFileName);
                        Thread.Sleep(200);
                        // A completed result with no error sends the cached path through the same
                        // finishing step as a finished download.
                        UpgradeArgs upgradeArgs = new UpgradeArgs();
                        upgradeArgs.IsDownSoftContentErrorState = false;
                        upgradeArgs.DownLoadSoftContentpProgress = 100;
                        Upgrade(null, upgradeArgs);
                    }
                }
                else
                {
                    MessageBox.Show("未找到升级文件！");
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is shown with the bar set to 100.
                SetDownLoadMessage(ex.ToString(), "",100);
            }

        }
        /// <summary>
        /// 更新状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Upgrade(object sender, UpgradeArgs e)
        {
            try
            {
                // An error reported by the helper ends the flow with its message shown.
                if (e.IsDownSoftContentErrorState)
                {
                    SetDownLoadMessage(e.IsDownSoftContentErrorMessag, "", 100);
                }
                else
                {
                    if (e.DownLoadSoftContentpProgress == 100)
                    {
                        // Completion is acted on only if upgrade.exe is present in the program
                        // folder.
                        if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "upgrade.exe"))
                        {
                            SetDownLoadMessage(e.DownLoadSoftContentpProgressMessage, "", e.DownLoadSoftContentpProgress);
                            // StopService runs on the UI thread and finishes before any process is
                            // killed.
                            this.Invoke(new MethodInvoker(() => GlobalHelper.StopService()));
                            Process[] proc;
                            //停止程序任何运行。
                            proc = Process.GetProcessesByName("Tiger.MiddleWare.Host");
                            // Every running process with each of these four names is killed before
                            // the upgrader is started.
                            if (proc.Length > 0)
                            {
                                foreach (var p in proc)
                                {
                                    p.Kill();
                                }
                            }
                            proc = Process.GetProcessesByName("OCSHost");
                            if (proc.Length > 0)
                            {
                                foreach (var p in proc)
                                {
                                    p.Kill();
                                }
                            }
                            proc = Process.GetProcessesByName("HD.Upgrade");
                            if (proc.Length > 0)
                            {
                                foreach (var p in proc)
                                {
                                    p.Kill();
                                }
                            }
                            proc = Process.GetProcessesByName("Tiger.MiddleWare.Upgrade");
                            if (proc.Length > 0)
                            {
                                foreach (var p in proc)
                                {
                                    p.Kill();
                                }
                            }
                            //启动更新文件。
                            System.Diagnostics.Process pc = new System.Diagnostics.Process();
                            pc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                            pc.StartInfo.FileName = upgradeExeFile;
                            pc.StartInfo.UseShellExecute = false;
                            pc.StartInfo.Verb = "runas";//管理员权限运行
                            pc.StartInfo.RedirectStandardOutput = true;
                            pc.StartInfo.RedirectStandardInput = true;
                            pc.StartInfo.RedirectStandardError = true;
                            // Once the upgrader has started, Environment.Exit ends this process,
                            // the worker and UI threads included.
                            pc.Start();//启动程序
                            //摧毁实例 
                            Environment.Exit(0);
                        }
                        else
                        {
                            SetDownLoadMessage("升级文件不存在：" + e.IsDownSoftContentErrorMessag, "", e.DownLoadSoftContentpProgress);
                        }
                    }
                    else
                    {
                        // Progress below 100 moves the bar and shows the helper's progress text in
                        // the small label.
                        SetDownLoadMessage("获取项目信息失败", e.DownLoadSoftContentpProgressMessage, e.DownLoadSoftContentpProgress);
                    }
                }

            }
            catch (Exception ex)
            {
                // Reports the exception message with the progress value carried by the event
                // arguments.
                SetDownLoadMessage("获取项目信息失败",ex.Message, e.DownLoadSoftContentpProgress);
            }
        }
    }
}
