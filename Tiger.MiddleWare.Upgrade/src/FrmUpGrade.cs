/*
 * Runs a borderless WinForms upgrade window that replaces the application's files from a
 * downloaded archive and then restarts the main executable. On load, a worker thread runs Updates:
 * it kills related processes, extracts temp\Update.zip into temp\, lets DelOldApp delete installed
 * items whose names match the extracted ones, and lets CreateNewApp move the extracted items into
 * the base folder. Progress lives in shared fields (progMaxnum, progMinnum, progVal, Message) that
 * the worker writes and SetControlValue pushes to the controls through Invoke. If the upgrade
 * throws, a countdown thread retries it after about fifteen seconds unless the retry button is
 * clicked first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Configuration.Install;
using System.Threading;
using System.ServiceProcess;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Tiger.MiddleWare.Upgrade
{
    public class FrmUpGrade : Form
    {
        #region 变量
        /// <summary>
        /// Together these let the form be dragged by its tool strip: SC_MOVE + HTCAPTION sends
        /// 0xF012 as the WM_SYSCOMMAND parameter.
        /// </summary>
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;

        [DllImport("User32.dll", CharSet = CharSet.Auto)]  
        public static extern bool ReleaseCapture(); 
         
        //导入SendMessage方法  
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);


        /// <summary>
        /// Base folder of the running executable; every path below is built from it.
        /// </summary>
        static readonly string execFolder = AppDomain.CurrentDomain.BaseDirectory ;
        /// <summary>
        /// Folder the archive is extracted into; DelOldApp and CreateNewApp both read its top-level
        /// entries.
        /// </summary>
        private string updateFile;
        private string mainExeFile;

        /// <summary>
        /// Installed location that gets overwritten; it holds the same value as execFolder.
        /// </summary>
        private string currentFile;
        /// <summary>
        /// Set when Updates fails and cleared by a retry; it shows the retry button and keeps the
        /// countdown running.
        /// </summary>
        private bool isError;

        //定义一个代理
        private DeSetControlValue setvalue;
        //定义进度条最大值
        private int progMaxnum;
        //定义进度条最小值
        private int progMinnum;
        //定义进度条当前值
        private int progVal;
        //定义要为进度条旁label赋值的值
        private string Message;

        /// <summary>
        /// Designer-generated container and controls; the form has no border, so toolStrip2 acts as
        /// the title bar and tsb_close as the close button.
        /// </summary>
        private IContainer components = null;
        private ToolStrip toolStrip2;
        private ToolStripLabel tsb_title;
        private ProgressBar progressBar1;
        private Label lb_Message;
        private Button btn_reUpgrade;
        private ToolStripButton tsb_close;
        private Label lb_reStart_msg;

        #endregion

        #region 构造函数
        /// <summary>
        /// Fixes the paths before InitializeComponent; no work starts until the Load event.
        /// </summary>
        public FrmUpGrade()
        {
            //设置进度条最大值为100
            progMaxnum = 100;
            mainExeFile = execFolder + @"Tiger.MiddleWare.exe";

            updateFile = execFolder + @"temp\";

            currentFile = AppDomain.CurrentDomain.BaseDirectory;
            InitializeComponent();
        }
        #endregion

        #region 通用方法
        /// <summary>
        /// The form has no border, so this takes the place of a title bar: releasing capture and
        /// posting a move command lets Windows drag the window while the button is held.
        /// </summary>
        private void toolStrip2_MouseDown(object sender, MouseEventArgs e)  
        {    
            //释放鼠标捕获，这样Windows才能接收到其它消息  
            ReleaseCapture();  
            //构造用户"标题栏"点击消息(不是真正的)  
            //向Windows传送"由标题栏点击产生"的消息  
            SendMessage(this.Handle, FrmUpGrade.WM_SYSCOMMAND, FrmUpGrade.SC_MOVE + FrmUpGrade.HTCAPTION, 0);   
        }  
        #endregion

        #region 窗体级公共方法
        /// <summary>
        /// 判断某服务是否已经安装方法
        /// </summary>
        /// <param name="NameService">服务名</param>
        /// <returns></returns>
        public bool isServiceIsExisted(String NameService)
        {
            // Compares ServiceName after lowering both sides, so the match ignores case; an empty
            // service list returns false.
            ServiceController[] services = ServiceController.GetServices();
            for (int i = 0; i < services.Length; i++)
            {
                if (services[i].ServiceName.ToLower() == NameService.ToLower())
                {
                    //存在
                    return true;
                }
            }
            //不存在
            return false;
        }

        /// <summary>
        /// 安装服务
        /// </summary>
        private void InstallMiddleWareService()//安装服务。 
        {
            // Installs the service executable from the base folder only when no service of that
            // name is registered, running Install then Commit with no saved state.
            string path;
            try
            {
                //如果没有安装此项服务，则安装
                if (!isServiceIsExisted("MiddleWareService"))
                {
                    path = AppDomain.CurrentDomain.BaseDirectory + @"Tiger.MiddleWare.WindowService.exe";

                    AssemblyInstaller installer = new AssemblyInstaller();
                    installer.UseNewContext = true;
                    installer.Path = path;
                    installer.Install(null);
                    installer.Commit(null);
                    installer.Dispose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 卸载服务
        /// </summary>
        private void UnInstallMiddleWareService()//卸载服务。 
        {

            // Stops the service if it is running, then runs the service executable with "/u" and
            // waits for it to exit before killing leftover processes; any exception is rethrown to
            // the caller.
            try
            {
                //如果安装了此项服务，则卸载
                if (isServiceIsExisted("MiddleWareService"))
                {
                    //中止服务
                    ServiceController service = new ServiceController("MiddleWareService");
                    if (service.Status.Equals(ServiceControllerStatus.Stopped))
                    {
                        //如果服务已经是停止状态，则直接卸载
                        ;
                    }
                    else
                    {
                        //否则先停止服务，再卸载
                        service.Stop();
                        service.Dispose();
                    }
                    Process p = new Process();
                    p.StartInfo.FileName = AppDomain.CurrentDomain.BaseDirectory + @"Tiger.MiddleWare.WindowService.exe";
                    p.StartInfo.Arguments = "/u";
                    p.Start();
                    p.WaitForExit();

                    //关闭残留的监控程序
                    Process[] P3 = Process.GetProcessesByName("Tiger.Server.WindowService");
                    for (int i = 0; i < P3.Length; i++)
                    {
                        P3[i].Kill();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 更新文件
        /// </summary>
        private void Updates()
        {
            // Runs on a worker thread; each Invoke(setvalue) blocks until the UI thread has copied
            // the shared fields into the controls.
            try
            {
                Message = "正在关闭程序......";
                //调用代理
                Invoke(setvalue);

                //关闭所有相关的进程
                string[] procNames = new string[]
                {
                    "Tiger.MiddleWare",
                    "Tiger.MiddleWare.WindowService",
                    "CenterWinP",
                    "Tiger.Server.WindowService",
                    "Tiger.MiddleWare.vshost",
                    "Tiger.MiddleWare.WindowService.vshost"
                };
                // Kills every running instance of each listed name so their files are not locked
                // when they are deleted or replaced.
                foreach (string procName in procNames)
                {
                    Process[] processes = Process.GetProcessesByName(procName);
                    for (int i = 0; i < processes.Length; i++)
                    {
                        processes[i].Kill();
                    }
                }

                // The pauses before extraction give the killed processes time to exit and let the
                // status message be seen.
                Thread.Sleep(2000);
                progVal += 10;
                Message = "正在升级......";
                Invoke(setvalue);
                Thread.Sleep(2000);

                FastZip f = new FastZip();
                if (!Directory.Exists(execFolder + @"temp\"))
                {
                    //新建目录
                    Directory.CreateDirectory(execFolder + @"temp\");
                }

                // Update.zip sits in the temp root as well, so later steps count and move it like
                // any extracted file.
                f.ExtractZip(execFolder + @"temp\Update.zip", execFolder + @"temp\", null);//执行解压操作

                // DelOldApp returns true or throws, so in practice the throw is what skips
                // CreateNewApp and the restart.
                if (DelOldApp())
                {
                    //完成升级操作
                    CreateNewApp();
                    // CreateNewApp adds nothing for skipped files, so progVal can end below the
                    // maximum; forcing it to the maximum fills the bar.
                    progVal = progMaxnum;
                    Message = "正在启动：" + mainExeFile;
                    Invoke(setvalue);

                    // Rescales the bar to 0..20 and sets the value to 20, so it still shows as
                    // full while the final message appears.
                    progMaxnum = 20;
                    progMinnum = 0;
                    progVal = 0;
                    progVal += 20;
                    Message = "升级完成，正在启动主程序......";
                    Invoke(setvalue);

                    Process.Start(mainExeFile, "");//运行主程序
                }

                //关闭升级程序
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                // Setting progVal equal to progMaxnum with isError true is the condition
                // SetControlValue checks before showing the retry button.
                isError = true;
                progVal = progMaxnum;
                Message = "升级失败！" + ex.ToString();
                //调用代理
                Invoke(setvalue);
                // The countdown runs on its own thread so the worker can end without blocking the
                // UI.
                Thread thread = new Thread(new ThreadStart(CountdownThenRetry));
                thread.Start();// 启动线程
            }
        }

        /// <summary>
        /// 删除升级目录中已有同名的旧目录和旧文件
        /// </summary>
        /// <returns></returns>
        private bool DelOldApp()
        {
            // Only top-level entries are compared; the contents of a matched folder are dealt with
            // by deleting the old folder as a whole.
            try
            {
                if (Directory.Exists(updateFile))
                {
                    string[] oldDirs = Directory.GetDirectories(currentFile);
                    string[] newDirs = Directory.GetDirectories(updateFile);
                    string[] oldFiles = Directory.GetFiles(currentFile);
                    string[] newFiles = Directory.GetFiles(updateFile);

                    // Ten steps per extracted entry, so for example 2 folders and 5 files give a
                    // maximum of 70, which progVal reaches after all seven entries.
                    progMaxnum = newDirs.Length * 10 + newFiles.Length * 10;
                    progMinnum = 0;
                    progVal = 0;

                    //删除同名的旧目录
                    foreach (string newDir in newDirs)
                    {
                        progVal += 10;
                        foreach (string oldDir in oldDirs)
                        {
                            FileInfo newInfo = new FileInfo(newDir);
                            FileInfo oldInfo = new FileInfo(oldDir);
                            // Folder names are matched exactly after trimming; each installed
                            // folder whose name matches is deleted recursively.
                            if (newInfo.Name.Trim() == oldInfo.Name.Trim())
                            {
                                Message = "删除目录：" + oldInfo.Name.Trim();
                                //设置控件的值
                                Invoke(setvalue);
                                DeleteDirectory(oldDir);
                            }
                        }
                    }

                    //删除同名的旧文件
                    foreach (string newFile in newFiles)
                    {
                        progVal += 10;
                        foreach (string oldFile in oldFiles)
                        {
                            FileInfo newInfo = new FileInfo(newFile);
                            FileInfo oldInfo = new FileInfo(oldFile);
                            // Base names must match exactly while extensions ignore case, so
                            // "App.CONFIG" in the archive matches an installed "App.config".
                            if (newInfo.Name.Remove(newInfo.Name.Length - newInfo.Extension.Length) == oldInfo.Name.Remove(oldInfo.Name.Length - oldInfo.Extension.Length)
                                && newInfo.Extension.ToLower() == oldInfo.Extension.ToLower())
                            {
                                //升级程序自身、解压组件和服务程序不删除
                                if (oldInfo.Name == "Tiger.MiddleWare.Upgrade.exe"
                                    || oldInfo.Name == "ICSharpCode.SharpZipLib.dll"
                                    || oldInfo.Name == "Tiger.MiddleWare.WindowService.exe")
                                {
                                    // These three files stay in place because CreateNewApp does
                                    // not replace them either.
                                    continue;
                                }
                                Message = "删除文件：" + oldInfo.Name.Trim();
                                Invoke(setvalue);
                                // Resetting the attributes clears read-only, which would otherwise
                                // make Delete fail.
                                oldInfo.Attributes = FileAttributes.Normal;
                                oldInfo.Delete();
                            }
                            //设置控件的值
                            Invoke(setvalue);
                        }
                    }
                }

                // Also returns true when the temp folder is missing, in which case nothing is
                // deleted.
                return true;
            }
            catch (Exception ex)
            {
                // Wraps the failure with the method name so the message Updates shows identifies
                // the failing step.
                throw new Exception("DelOldApp方法出错" + ex.ToString());
            }
        }

        /// <summary>
        /// 创建新内容
        /// </summary>
        private void CreateNewApp()
        {
            // Relies on DelOldApp having removed same-named targets, since MoveTo fails when the
            // destination already exists.
            try
            {
                #region 创建主要的目录和文件
                if (Directory.Exists(updateFile))
                {
                    DirectoryInfo updateInfo = new DirectoryInfo(updateFile);
                    //取得这个临时目录下有哪些目录
                    DirectoryInfo[] dirs = updateInfo.GetDirectories();
                    // Uses the same ten-per-entry scale as DelOldApp, counting protected files
                    // that are later skipped.
                    progMaxnum = dirs.Length * 10 + updateInfo.GetFiles().Length * 10;
                    progMinnum = 0;
                    progVal = 0;

                    foreach (DirectoryInfo d in dirs)
                    {
                        string currentPath = currentFile + @"\" + d.Name;
                        progVal += 10;
                        Message = "正在进行文件更新......" + d.Name.Trim();

                        //设置控件的值
                        Invoke(setvalue);
                        // Moves the whole extracted folder in one step instead of copying its
                        // files one by one.
                        d.MoveTo(currentPath);    //将新目录移到原来位置
                    }

                    foreach (var item in updateInfo.GetFiles())
                    {
                        //升级程序自身、解压组件和服务程序不替换
                        if (item.Name == "Tiger.MiddleWare.Upgrade.exe"
                            || item.Name == "ICSharpCode.SharpZipLib.dll"
                            || item.Name == "Tiger.MiddleWare.WindowService.exe")
                        {
                            // Skipped files are not moved and are removed along with the temp
                            // folder at the end.
                            continue;
                        }
                        string NewPath = currentFile + @"\" + item.Name;
                        progVal += 10;
                        Message = "正在进行文件更新......" + item.Name.Trim();

                        //设置控件的值
                        Invoke(setvalue);

                        item.MoveTo(NewPath);    //将新文件移到原来位置
                    }
                    // Deletes the temp folder recursively, taking any entries that were not moved
                    // with it.
                    updateInfo.Delete(true);//删除这个temp目录
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw new Exception("CreateNewApp方法出错" + ex.ToString());
            }
        }

        /// <summary>
        /// 递归删除文件夹目录及文件--Delete directory and file include sub folder.
        /// </summary>
        /// <param name="target_dir">指定的路径-specify path</param>
        private static void DeleteDirectory(object target_dir)
        {
            // Takes an object and uses ToString, so a path string passed in is used unchanged.
            string[] files = Directory.GetFiles(target_dir.ToString());
            string[] dirs = Directory.GetDirectories(target_dir.ToString());

            //删除文件
            for (int i = 0; i < files.Length; i++)
            {
                // Files go first and subfolders are handled recursively, so the final
                // non-recursive Directory.Delete only runs on an empty folder.
                File.Delete(files[i]);
            }
            //删除文件夹
            for (int i = 0; i < dirs.Length; i++)
            {
                DeleteDirectory(dirs[i]);
            }
            //删除当前文件夹
            Directory.Delete(target_dir.ToString(), false);
        }
        #endregion

        #region 控件级方法
        /// <summary>
        /// 使用一个方法设置控件
        /// </summary>
        private void SetControlValue()
        {
            // Must run on the UI thread; every caller reaches it through Invoke.
            if (progVal < this.progressBar1.Value)
            {
                this.progressBar1.Update();
            }
            // The retry button appears only after a failure has filled the bar, which is what the
            // catch in Updates sets up.
            if (isError && progMaxnum == progVal)
            {
                btn_reUpgrade.Visible = true;
            }
            // Maximum and Minimum are assigned before Value so the new value is set against the
            // new range.
            this.progressBar1.Maximum = progMaxnum;
            this.progressBar1.Minimum = progMinnum;
            this.progressBar1.Value = progVal;

            this.lb_Message.Text = Message;
        }
        #endregion

        #region 事件
        /// <summary>
        /// Also called by RetryUpgrade with null arguments; it resets the error state and progress,
        /// then starts a fresh worker thread running Updates.
        /// </summary>
        private void btn_reUpgrade_Click(object sender, EventArgs e)
        {
            isError = false;
            //设置进度条最大值为1000
            progMaxnum = 1000;
            //启动后将进度条置零
            progVal = 0;
            //为代理绑定设置控件的方法
            setvalue = new DeSetControlValue(SetControlValue);

            Thread thread = new Thread(new ThreadStart(Updates));
            thread.Start();// 启动线程
            btn_reUpgrade.Visible = false;
        }

        /// <summary>
        /// Binds the delegate before starting the worker, because Updates invokes setvalue as its
        /// first step.
        /// </summary>
        private void FrmUpGrade_Load(object sender, EventArgs e)
        {
            //为代理绑定设置控件的方法
            setvalue = new DeSetControlValue(SetControlValue);
            // Blocks the UI thread for two seconds before the worker starts.
            Thread.Sleep(2000);
            Thread thread = new Thread(new ThreadStart(Updates));
            thread.Start();// 启动线程
        }
        private void tsb_close_Click(object sender, EventArgs e)
        {
            // Ends the process at once, including any worker or countdown thread still running.
            Environment.Exit(0);
        }
        #endregion

        #region 委托
        /// <summary>
        /// Parameterless so it can be passed straight to Control.Invoke.
        /// </summary>
        private delegate void DeSetControlValue();
        #endregion

        #region 跨线程
        /// <summary>
        /// Counts down from 15 and sleeps a second per tick only while isError is set, so clearing
        /// it through the retry button ends the loop at once without retrying again.
        /// </summary>
        private void CountdownThenRetry()
        {
            int i = 15;
            while (i > 0)
            {
                //如果异常，显示倒计时
                if (isError)
                {
                    // The label belongs to the UI thread, so each tick updates it through Invoke.
                    this.Invoke(new MethodInvoker(delegate
                    {
                        lb_reStart_msg.Text = string.Format("现在升级失败程序即将关闭,请重新启动程序！-.{0}", i);
                    }));
                    Thread.Sleep(1000);
                }
                i--;
            }
            //倒计时结束后仍然异常，则重新升级
            if (isError)
            {
                // Marshals the retry onto the UI thread because btn_reUpgrade_Click changes the
                // button's visibility.
                this.Invoke(new MethodInvoker(RetryUpgrade));
            }
        }
        /// <summary>
        /// 重新升级
        /// </summary>
        private void RetryUpgrade()
        {
            btn_reUpgrade_Click(null,null);
        }
        #endregion

        /// <summary>
        /// Releases the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 548x257 borderless form with the title strip, progress bar, status
        /// label, and a hidden retry button with its countdown label beside it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpGrade));
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsb_title = new System.Windows.Forms.ToolStripLabel();
            this.tsb_close = new System.Windows.Forms.ToolStripButton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lb_Message = new System.Windows.Forms.Label();
            this.btn_reUpgrade = new System.Windows.Forms.Button();
            this.lb_reStart_msg = new System.Windows.Forms.Label();
            this.toolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip2
            // 
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.BackColor = System.Drawing.Color.FromArgb(43, 174, 242);
            this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_title,
            this.tsb_close});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(3);
            this.toolStrip2.Size = new System.Drawing.Size(548, 30);
            this.toolStrip2.TabIndex = 2;
            this.toolStrip2.Text = "toolStrip2";
            this.toolStrip2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.toolStrip2_MouseDown);
            // 
            // tsb_title
            // 
            this.tsb_title.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.tsb_title.ForeColor = System.Drawing.Color.White;
            this.tsb_title.Image = ((System.Drawing.Image)(resources.GetObject("tsb_title.Image")));
            this.tsb_title.Name = "tsb_title";
            this.tsb_title.Size = new System.Drawing.Size(188, 21);
            this.tsb_title.Text = "中间件升级程序";
            // 
            // tsb_close
            // 
            this.tsb_close.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsb_close.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsb_close.ForeColor = System.Drawing.Color.White;
            this.tsb_close.Image = ((System.Drawing.Image)(resources.GetObject("tsb_close.Image")));
            this.tsb_close.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_close.Name = "tsb_close";
            this.tsb_close.Size = new System.Drawing.Size(23, 17);
            this.tsb_close.Text = "X";
            this.tsb_close.ToolTipText = "关闭";
            this.tsb_close.Click += new System.EventHandler(this.tsb_close_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressBar1.Location = new System.Drawing.Point(0, 30);
            this.progressBar1.Maximum = 1000;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(548, 35);
            this.progressBar1.TabIndex = 3;
            // 
            // lb_Message
            // 
            this.lb_Message.ForeColor = System.Drawing.Color.Blue;
            this.lb_Message.Location = new System.Drawing.Point(3, 67);
            this.lb_Message.Name = "lb_Message";
            this.lb_Message.Size = new System.Drawing.Size(545, 152);
            this.lb_Message.TabIndex = 4;
            this.lb_Message.Text = "lb_Message";
            // 
            // btn_reUpgrade
            // 
            this.btn_reUpgrade.Location = new System.Drawing.Point(209, 221);
            this.btn_reUpgrade.Name = "btn_reUpgrade";
            this.btn_reUpgrade.Size = new System.Drawing.Size(75, 30);
            this.btn_reUpgrade.TabIndex = 5;
            this.btn_reUpgrade.Text = "重试";
            this.btn_reUpgrade.UseVisualStyleBackColor = true;
            this.btn_reUpgrade.Visible = false;
            this.btn_reUpgrade.Click += new System.EventHandler(this.btn_reUpgrade_Click);
            // 
            // lb_reStart_msg
            // 
            this.lb_reStart_msg.Location = new System.Drawing.Point(291, 225);
            this.lb_reStart_msg.Name = "lb_reStart_msg";
            this.lb_reStart_msg.Size = new System.Drawing.Size(245, 23);
            this.lb_reStart_msg.TabIndex = 6;
            this.lb_reStart_msg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmUpGrade
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(548, 257);
            this.Controls.Add(this.lb_reStart_msg);
            this.Controls.Add(this.btn_reUpgrade);
            this.Controls.Add(this.lb_Message);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.toolStrip2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmUpGrade";
            this.Text = "中间件升级";
            this.Load += new System.EventHandler(this.FrmUpGrade_Load);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
