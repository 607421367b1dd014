/*
 * Hosts the main window of a middleware program and controls its worker. The worker is a Windows
 * service or, when Program.IsDoubleRun is set, sibling processes started from the same install
 * folder. Toolbar handlers start and stop the worker, and a 3-second timer keeps the buttons in
 * line with what is actually running. On load the form starts the worker and spawns looping
 * threads for announcements, an hourly error count, an upgrade check, a WCF watchdog and optional
 * periodic restarts. The timer and the watchdog share the isCheck flag, and all code reads
 * settings through the static GlobalHelper._Global. Worker threads touch controls only through
 * Invoke, which marshals the call onto the UI thread and waits for it to finish.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Drawing.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Xml;
using System.ComponentModel;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using Tiger.Utility.WcfService;
using Tiger.Utility.Product;
using Tiger.Utility;
using Tiger.Utility.Windows;
using TigerData.Client.Model.ClientDataModels;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// StartServer, tsb_stop_Click and timer1_Tick all set the tsb_start, tsb_stop and tsb_online
    /// buttons as a trio. When start is enabled, stop and online are disabled, and the reverse;
    /// other code such as the CheckServiceRunState loop reads tsb_start.Enabled as "worker not
    /// running".
    /// </summary>
    public class FrmMain : FrmNewBase
    {
        /// <summary>
        /// Used only when IsDoubleRun is false. ServiceController caches Status, so every reader
        /// calls Refresh first.
        /// </summary>
        ServiceController _service = null;
        /// <summary>
        /// Written by timer1_Tick on the UI thread and read by the CheckServer thread. It is true
        /// while the worker was seen running on the last tick, and the watchdog sends probes only
        /// while it is true.
        /// </summary>
        private bool isCheck = false;
        /// <summary>
        /// Owns timer1, so disposing it in Dispose also stops the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblErrMsg;
        private System.Windows.Forms.Button btn_errorMsg;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsb_start;
        private System.Windows.Forms.ToolStripButton tsb_stop;
        private System.Windows.Forms.ToolStripButton tsb_setting;
        private System.Windows.Forms.ToolStripButton tsb_register;
        private System.Windows.Forms.ToolStripButton tsb_online;
        private System.Windows.Forms.ToolStripButton tsb_log;
        private System.Windows.Forms.ToolStripButton tsb_exportWsdl;
        /// <summary>
        /// Interval is 3000 ms, set in InitializeComponent. The timer is enabled in the constructor
        /// and disabled only in StartServer's handler for database-style errors, and nothing in
        /// this class turns it back on.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// The main window keeps the tray icon; the timer watches the service (or host process)
        /// state every 3 seconds.
        /// </summary>
        public FrmMain() : base(true)
        {
            // Must run before timer1 is touched, because this call creates the timer.
            InitializeComponent();
            _service = new ServiceController("TigerMiddleWare");
            // From here timer1_Tick runs on the UI thread every 3 seconds for the life of the
            // form.
            timer1.Enabled = true;
        }

        #region Start

        /// <summary>
        /// The checks run in a fixed order: parameters, then database helper, then connection test,
        /// then license message, then starting the worker, then the buttons. A return before the
        /// start step leaves the buttons as they were. License problems only set the title and
        /// label text; they never stop the worker from being started below. When no database helper
        /// exists yet, this call only creates one and returns, so the worker starts on the next
        /// call.
        /// </summary>
        private void StartServer()
        {
            try
            {
                // Cleared first so the label shows only this attempt's outcome.
                lblErrMsg.Text = "";
                // Null parameters mean no settings are loaded. The method stops before any
                // database access, with a message pointing to the settings window, and Activate
                // brings the window forward so the message is seen.
                if (GlobalHelper._Global._MiddleWareArgs == null)
                {
                    lblErrMsg.Text = "启动失败：系统参数丢失,请重新到系统设置界面设置";
                    this.Activate();
                    return;
                }
                if (GlobalHelper._Global.GetDBHelper() == null)
                {
                    // Builds the global connection from the saved server, product database name
                    // and credentials. Any error text lands in GlobalHelper._GlobalMsg.
                    if (!GlobalHelper._Global.SetSqlConnection(GlobalHelper._Global._MiddleWareArgs.DatabaseServer, GlobalHelper._Global._MiddleWareArgs.Product.DatabaseName, GlobalHelper._Global._MiddleWareArgs.DatabaseUID, GlobalHelper._Global._MiddleWareArgs.DatabasePWD, 3, ref GlobalHelper._GlobalMsg, false))
                    {
                        lblErrMsg.Text = "启动失败，系统数据库级联不成功,请到系统设置界面建立数据库级联";
                        return;
                    }
                    this.Activate();
                    return;
                }
                // The register button becomes visible as soon as a database helper exists, even if
                // the connection test below fails.
                tsb_register.Visible = true;
                //test current sql connect ok?
                if (GlobalHelper._Global.GetDBHelper().TestConnection())
                {
                    // Both the product serial number and the register number are read from the
                    // database. If either is empty, the title asks the user to re-register and the
                    // label says authorization cannot be verified, but execution continues to the
                    // start step.
                    string sObj = ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
                    string sys = ProductUtility.GetProductRegisterNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
                    if (string.IsNullOrEmpty(sObj) || string.IsNullOrEmpty(sys))
                    {
                        this.Text = string.Format("{0}（请重新注册）", title);
                        lblErrMsg.Text = "启动失败，系统无法进行授权验证";
                    }
                    else
                    {
                        // Three branches follow: registered, trial, or neither. The neither branch
                        // falls back to delay records.
                        CheckRegistionResult1 reginfo = GlobalHelper._Global.CheckSoftRegistion(GlobalHelper._Global._MiddleWareArgs);
                        if (reginfo.IsRegistion)
                        {
                            this.Text = string.Format("{0}", title);
                            //检查注册码
                            string serialNo_nextLevel = GlobalHelper._Global.GetSysOptionValue("NextLevelSerialNo", DateTime.Now.ToString("yyyyMMdd"));//获取注册码
                            if (!string.IsNullOrEmpty(serialNo_nextLevel))
                            {
                                // ts.Days keeps whole days only. Example: a stored date 5 days and
                                // 10 hours ago gives 5, which is at most 20, so the label says the
                                // license must be upgraded within 15 days. A future date gives a
                                // negative count, which also passes the check.
                                TimeSpan ts = DateTime.Now - DateTime.Parse(serialNo_nextLevel);
                                if (ts.Days <= 20)
                                {
                                    lblErrMsg.Text = String.Concat("提示：您的系统授权即将到期，请于", (20 - ts.Days), "天之内到拓佳公司升级最新的系统授权");
                                }
                                else
                                {
                                    // More than 20 days have passed. The trial flag and license
                                    // count are cleared on the returned reginfo, and the label
                                    // says the license has expired.
                                    reginfo.IsSystemTrial = false;
                                    reginfo.LicenseCount = 0;
                                    lblErrMsg.Text = "提示：您的系统授权已到期，请及时到到拓佳公司升级最新的系统授权";
                                }
                            }
                            else
                            {
                                // An empty option value is handled the same way as an expired one.
                                reginfo.IsSystemTrial = false;
                                reginfo.LicenseCount = 0;
                                lblErrMsg.Text = "提示：您的系统授权已到期，请及时到到拓佳公司升级最新的系统授权";
                            }
                        }
                        else if (reginfo.IsSystemTrial)
                        {
                            // Trial mode only changes the title and label; the worker is still
                            // started.
                            this.Text = string.Format("{0}（请注册）", title);
                            lblErrMsg.Text = "您的系统未注册，请先注册再使用增值服务，否则功能受限制！";
                        }
                        else
                        {
                            //检查系统时间，是否到期
                            String json = ProductUtility.ValueAddSoftGetExpireData(GlobalHelper._Global.GetDBHelper(), "NewSoftDelayInfo");
                            // Decodes the NewSoftDelayInfo record. A non-null result with a
                            // positive license count shows the extended-until date and skips the
                            // serial check.
                            SoftDelayInfo sdi = GlobalHelper._Global.CheckSoftDelayInfo(json);
                            if (sdi != null && sdi.LicenseCount > 0)
                            {
                                this.Text = string.Format("{0}（请注册）", title);
                                lblErrMsg.Text = string.Format("系统已延期到 {0}，请注册",sdi.LimitedDate);
                            }
                            else //正常判断延期授权
                            {
                                // Reads the value-add serial and register numbers stored under
                                // NewSoftDelayInfo for this product type.
                                String serialNo = ProductUtility.ValueAddSoftGetSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType, "NewSoftDelayInfo");
                                String registerNo = ProductUtility.ValueAddSoftGetRegisterNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType, "NewSoftDelayInfo");
                                // The test uses the last four characters of registerNo. A
                                // registerNo shorter than four characters makes Substring throw,
                                // and the outer catch handles it.
                                if (!string.IsNullOrEmpty(serialNo) && !string.IsNullOrEmpty(registerNo) && registerNo.Substring(registerNo.Length - 4, 4) != "symenex")
                                {
                                    this.Text = string.Format("{0}", title);
                                    if (!reginfo.IsRegistion)
                                    {
                                        // The key checked is the serial, a dash, and the last four
                                        // characters of registerNo. Example: serial "AB" and
                                        // register "XY9876" give "AB-9876". On failure the
                                        // helper's _Message is shown.
                                        if (GlobalHelper._Global.CheckSerailRegister(String.Concat(serialNo, "-", registerNo.Substring(registerNo.Length - 4, 4)), registerNo, ref GlobalHelper._Global._Message))
                                        {
                                            reginfo.IsRegistion = true;
                                        }
                                        else
                                        {
                                            lblErrMsg.Text = GlobalHelper._Global._Message.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The connection test failed. The method returns before any start attempt, so
                    // the buttons keep their state.
                    lblErrMsg.Text = "启动失败，系统连接数据库失败";
                    return;
                }
                //开启服务前，防止双开
                if (Program.IsDoubleRun)
                {
                    // A process counts as running if it is named Tiger.MiddleWare.UI and its
                    // executable path contains this base directory. This can include the current
                    // process if it carries that name.
                    bool isRuned = false;
                    System.Diagnostics.Process[] proceses = System.Diagnostics.Process.GetProcessesByName("Tiger.MiddleWare.UI");
                    foreach (System.Diagnostics.Process p in proceses)
                    {
                        try
                        {
                            // Reading MainModule can throw for processes this account cannot
                            // inspect. The empty catch skips such processes instead of aborting
                            // the scan.
                            if (p.MainModule.FileName.Contains(AppDomain.CurrentDomain.BaseDirectory))
                            {
                                isRuned = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // No matching instance exists, so one is launched from the base directory.
                    if (!isRuned)
                    {
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo.FileName = String.Concat(AppDomain.CurrentDomain.BaseDirectory, "/Tiger.MiddleWare.UI.exe");
                        string dir = AppDomain.CurrentDomain.BaseDirectory;
                        // BaseDirectory ends with a separator, so that separator is trimmed before
                        // looking for the parent folder. Example: "C:\App\v2\" becomes
                        // "C:\App\v2", and the code checks for a file "C:\App_版本". If that file
                        // exists, "v2" is passed in quotes as the argument.
                        dir = dir.Substring(0, dir.Length - 1);
                        if (File.Exists(String.Concat(dir.Substring(0, dir.LastIndexOf("\\")), "_版本")))
                        {
                            process.StartInfo.Arguments = String.Concat("\"", dir.Substring(dir.LastIndexOf("\\") + 1), "\"");
                        }
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.Verb = "runas";
                        process.StartInfo.RedirectStandardOutput = true;
                        process.StartInfo.RedirectStandardInput = true;
                        process.StartInfo.RedirectStandardError = true;
                        process.Start();
                    }
                }
                else
                {
                    //单开的时候，手工启动系统服务
                    _service.Refresh();
                    // The service is started only when it is neither Running nor StartPending, so
                    // a service that is already coming up is not started a second time.
                    if (_service.Status != ServiceControllerStatus.Running && _service.Status != ServiceControllerStatus.StartPending)
                    {
                        String sMsg;
                        bool reSul = false;
                        int n = 0;
                        int tick;
                        // There are at most two attempts, and a retry happens only while uptime
                        // (Environment.TickCount in ms) is under 30 minutes. Example: at 10
                        // minutes of uptime a failure sets tick to 600000, which is below 1800000,
                        // so a second attempt runs. At 2 hours of uptime there is one attempt. A
                        // non-positive TickCount, which happens after the counter wraps, also
                        // stops after one attempt.
                        do
                        {
                            reSul = WinApp.StartWindowsService(_service.ServiceName, 180, null, out sMsg);
                            n++;

                            if (n >= 2 || reSul || Environment.TickCount <= 0)
                            { break; }
                            tick = Environment.TickCount;

                        } while (tick < TimeSpan.FromMinutes(30).TotalMilliseconds);

                        // Failure shows the service message and disables start and online. The
                        // unconditional assignments below still run afterwards, and the next timer
                        // tick sets the buttons from the real service status.
                        if (!reSul)
                        {
                            MessageBox.Show(sMsg);
                            tsb_start.Enabled = false;
                            tsb_online.Enabled = false;
                        }
                    }
                }
                // These are optimistic running-state buttons. timer1_Tick rechecks them within 3
                // seconds.
                tsb_start.Enabled = false;
                tsb_online.Enabled = true;
                tsb_stop.Enabled = true;
            }
            catch (Exception ex)
            {
                // The exception is classified by its message text: "parameter", "login" together
                // with "failed", or "connection" count as database configuration errors. The timer
                // is stopped so ticks do not add dialogs while the prompt is open.
                if (ex.Message.Contains("参数") ||
                    (ex.Message.Contains("登录") && ex.Message.Contains("失败")) ||
                    ex.Message.Contains("连接")
                    )
                {
                    timer1.Enabled = false;
                    //弹出窗口，让用户选择是否修改并重启
                    if (File.Exists(String.Concat(AppDomain.CurrentDomain.BaseDirectory, "_devTest")) &&
                        MessageBox.Show(@"启动失败：若参数配置不正确，我们强烈建议你
注册系统数据库配置，重新生成数据文件！过程很简单，
请点击《系统设置》按钮，参照大开的参数配置窗口来
修改并重启程序，是否立即修改并重启？",
                        "数据库连接失败",
                        MessageBoxButtons.YesNo)
                        == DialogResult.Yes
                        )
                    {
                        System.Diagnostics.Process process = new System.Diagnostics.Process();
                        process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                        process.StartInfo.FileName = String.Concat(AppDomain.CurrentDomain.BaseDirectory, "Tiger.MasterIni.UI.exe");
                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.Verb = "runas";
                        process.StartInfo.RedirectStandardOutput = true;
                        process.StartInfo.RedirectStandardInput = true;
                        process.StartInfo.RedirectStandardError = true;
                        process.Start();

                        Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show("启动失败：数据库连接异常：" + ex.ToString());
                    }
                }
                else
                {
                    // Every other exception is reported with its full text and leaves the buttons
                    // unchanged.
                    MessageBox.Show("启动失败：远程工具安装程序或Toolbar安装程序启动异常：" + ex.ToString());
                }
            }
        }

        #endregion

        #region Start 启动

        /// <summary>
        /// Also called by RestartService with a null EventArgs. StartServer handles its own
        /// exceptions, so this catch only sees failures that escape that handler, such as an error
        /// while launching the settings tool.
        /// </summary>
        private void tsb_start_Click(object sender, EventArgs e)
        {
            try
            {
                StartServer();
            }
            catch (Exception ex)
            {
                MessageBox.Show("启动系统服务失败：远程工具安装程序或Toolbar安装程序启动异常，请联系相关人员尽快处理");
                lblErrMsg.Text = ex.ToString();
            }
        }

        #endregion

        #region Stop 停止

        /// <summary>
        /// Also subscribed to GlobalHelper._StopService in FrmMain_Load and called by
        /// RestartService; neither argument is used.
        /// </summary>
        private void tsb_stop_Click(object sender, EventArgs e)
        {
            try
            {
                //关闭服务前，防止双开，结束所有进程
                if (Program.IsDoubleRun)
                {
                    if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory))
                        return;

                    // Searches the base directory tree for files matching Product_* and turns each
                    // into a process name by dropping the folder and the extension. Example:
                    // "C:\App\x\Product_A.exe" becomes "Product_A". A match without a dot makes
                    // Substring throw, which ends the whole scan in the outer catch.
                    foreach (var item in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "Product_*", SearchOption.AllDirectories))
                    {                        
                        string exeName = item.Substring(item.LastIndexOf("\\") + 1);
                        System.Diagnostics.Process[] proceses = System.Diagnostics.Process.GetProcessesByName(exeName.Substring(0, exeName.LastIndexOf(".")));
                        foreach (System.Diagnostics.Process p in proceses)
                        {
                            try
                            {
                                // Kills only processes whose executable lies under this base
                                // directory, never the current process. Processes that cannot be
                                // inspected or killed are skipped.
                                if (p.MainModule.FileName.Contains(AppDomain.CurrentDomain.BaseDirectory))
                                {
                                    if (p.Id != System.Diagnostics.Process.GetCurrentProcess().Id)   //如果不是当前程序，则结束相关进程
                                    {
                                        p.Kill();
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
                //关闭服务前，停止服务
                else
                {
                    _service.Refresh();
                    // A service that is already stopped returns here, before the buttons change.
                    if (_service.Status == ServiceControllerStatus.Stopped)
                        return;

                    String sMsg;
                    // On failure the service message is shown and stop is disabled. Start is then
                    // re-enabled below, so the user can try again.
                    if (!WinApp.StopWindowsService(_service.ServiceName, 180, out sMsg))
                    {
                        MessageBox.Show(sMsg);
                        tsb_stop.Enabled = false;
                    }
                }
                // These are stopped-state buttons, and the timer confirms them on its next tick.
                tsb_start.Enabled = true;
                tsb_online.Enabled = false;
                tsb_stop.Enabled = false;

            }
            catch (Exception ex)
            {
                if (!ex.Message.Contains("Cannot stop"))  //Cannot stop 忽略，主要是因为服务还没有启动，所以停止会出现操作异常情况
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs synchronously on the calling thread, so callers on worker threads wrap it in
        /// Invoke. A worker that is already stopped makes the stop step return early, so the
        /// restart becomes a plain start. In IsDoubleRun mode the stop kills Product_* processes
        /// and the start launches a new UI instance if none runs.
        /// </summary>
        private void RestartService()
        {
            tsb_stop_Click(this, null);
            tsb_start_Click(this, null);
        }

        /// <summary>
        /// 定时查看启动服务是否正常
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Works out whether the worker is running and sets the three buttons and isCheck to
            // match. This is what corrects the optimistic button states set elsewhere.
            try
            {
                bool bState = false;

                // In IsDoubleRun mode, running means a Tiger.MiddleWare.UI process from this base
                // directory exists, using the same path test as StartServer.
                if (Program.IsDoubleRun)
                {
                    System.Diagnostics.Process[] proceses = System.Diagnostics.Process.GetProcessesByName("Tiger.MiddleWare.UI");
                    foreach (System.Diagnostics.Process p in proceses)
                    {
                        try
                        {
                            if (p.MainModule.FileName.Contains(AppDomain.CurrentDomain.BaseDirectory))
                            {
                                bState = true;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else
                {
                    // Refresh is needed because ServiceController otherwise returns a cached
                    // Status.
                    _service.Refresh();

                    // While the global state is false the tick changes nothing, so the
                    // all-disabled buttons set in FrmMain_Load stay in place.
                    if (!GlobalHelper._GlobalState) return;
                    bState = _service.Status == ServiceControllerStatus.Running;
                }
                if (bState)
                {
                    tsb_start.Enabled = false;
                    tsb_online.Enabled = true;
                    tsb_stop.Enabled = true;
                    // Lets the CheckServer thread start probing the WCF endpoint.
                    isCheck = true;
                }
                else
                {
                    isCheck = false;
                    tsb_start.Enabled = true;
                    tsb_online.Enabled = false;
                    tsb_stop.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Errors mentioning parameters end the process with code 0 after a dialog. Any
                // other error shows its message and may show again on later ticks while it
                // persists.
                if (ex.Message.Contains("参数"))
                {
                    MessageBox.Show("启动失败：服务运行出错，服务参数出错");
                    Environment.Exit(0);
                }
                MessageBox.Show(ex.Message);
            }
        }

        #region CheckServer 检查服务

        /// <summary>
        /// 检查服务
        /// </summary>
        public void CheckServer()
        {
            // Runs forever on a worker thread, and i counts failed probes. A successful probe does
            // not reset i; only a restart or an idle period with isCheck false resets it. Example:
            // with CheckServiceNumber 3, the third failure (probes 5 s apart) restarts the service
            // on the UI thread, then the thread waits 65 s before probing again.
            int i = 0;
            try
            {
                if (GlobalHelper._Global._MiddleWareArgs.CheckServiceState)
                {
                    while (true)
                    {
                        if (!isCheck)
                        {
                            // While the worker is not seen running, the thread waits 600000 ms,
                            // which is 10 minutes, between checks.
                            Thread.Sleep(600000);
                            i = 0;
                            continue;
                        }
                        if (WCFClient.TestServer(1))
                        {
                            // While probes succeed, the thread waits CheckServiceTime seconds
                            // between them.
                            Thread.Sleep(GlobalHelper._Global._MiddleWareArgs.CheckServiceTime * 1000);
                            continue;
                        }
                        i++;
                        // This is an equality test on a counter that starts at 1. A
                        // CheckServiceNumber of zero or less therefore never triggers a restart.
                        if (i == GlobalHelper._Global._MiddleWareArgs.CheckServiceNumber)
                        {
                            i = 0;
                            GlobalHelper._Global.WriterErrorLogToDataBase("自动检测服务处理线程", "自动检测服务线程最近检测正常");

                            // Invoke blocks this thread until RestartService finishes on the UI
                            // thread.
                            this.Invoke(new MethodInvoker(delegate
                            {
                                RestartService();
                            }));

                            Thread.Sleep(60000);
                        }
                        Thread.Sleep(5000);
                    }
                }
                else
                {
                    // When checking is off, the method calls itself again after 10 minutes so a
                    // setting switched on later is picked up. Errors, such as null parameters,
                    // take the same path through the catch.
                    Thread.Sleep(600000);
                    CheckServer();
                }
            }
            catch
            {
                Thread.Sleep(600000);
                CheckServer();
            }
        }
        
        #endregion

        /// <summary>
        /// hasDevAuthority is the connection test result. Any exception, for example from a missing
        /// database helper, counts as false.
        /// </summary>
        private void tsb_setting_Click(object sender, EventArgs e)
        {
            bool hasDevAuthority = false;
            try
            {
                hasDevAuthority = GlobalHelper._Global.GetDBHelper().TestConnection();
            }
            catch
            {
                hasDevAuthority = false;
            }
            try
            {
                // When a lock password is set and the settings window has not already been
                // unlocked, FrmSettingLock must return OK before settings open.
                if (!string.IsNullOrEmpty(GlobalHelper.GetLockPass()))
                {
                    if (!GlobalHelper.isOpenSetting)
                    {
                        if (new FrmSettingLock().ShowDialog() != DialogResult.OK)
                            return;
                    }
                }
                // The settings form receives the global state combined with the connection result.
                // OK enables log and register and restarts the worker so the new settings apply.
                if (new FrmSvrSetting(GlobalHelper._GlobalState & hasDevAuthority).ShowDialog() == DialogResult.OK)
                {
                    tsb_log.Enabled = true;
                    tsb_register.Enabled = true;
                    RestartService();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("启动配置失败：" + ex.ToString());
            }

        }

        #region FormLoad

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {

                // Lets other code stop the worker through this form's stop handler by raising
                // GlobalHelper._StopService.
                GlobalHelper._StopService += new EventHandler(tsb_stop_Click);
                if (GlobalHelper._GlobalState)
                {
                    //先启动服务
                    if (Environment.TickCount > 0 && Environment.TickCount < TimeSpan.FromMinutes(5).TotalMilliseconds)
                    {
                        // TickCount is milliseconds since boot. Inside the first 5 minutes (0 to
                        // 300000 ms) the worker is restarted, that is stopped then started; after
                        // that it is only started. Example: at 2 minutes of uptime RestartService
                        // runs, and at 10 minutes StartServer runs. The > 0 test excludes a
                        // counter that has wrapped negative.
                        RestartService();
                    }
                    else
                    {
                        StartServer();
                    }
                    //系统公告
                    new Thread(new ThreadStart(delegate()
                    {
                        // These are plain new Thread instances, which are foreground threads.
                        // Their endless loops keep the process alive until Environment.Exit is
                        // called or the process is ended.
                        GetTigerAnnounce();
                    })).Start();
                    //系统自动检测是否有新数据
                    new Thread(new ThreadStart(delegate()
                    {
                        // Shows today's error count and refreshes it every hour.
                        CheckSystemError();
                    })).Start();
                    //系统检测软件新版本
                    new Thread(new ThreadStart(delegate()
                    {
                        // Runs the upgrade check once.
                        GetNewVersion();
                    })).Start();
                    //检查服务
                    new Thread(new ThreadStart(delegate()
                    {
                        // Starts the WCF watchdog, which restarts the worker after repeated failed
                        // probes.
                        CheckServer();
                    })).Start();
                    //防止双开
                    if (!Program.IsDoubleRun)
                    {
                        // Only in single-run mode with MinRun set, the base ShowNotify(null) is
                        // called from a worker thread after 100 ms.
                        if (GlobalHelper._Global._MiddleWareArgs.MinRun)
                        {
                            new Thread(new ThreadStart(delegate()
                            {
                                Thread.Sleep(100);
                                ShowNotify(null);
                            })).Start();
                        }
                    }
                    //定时重启系统服务
                    if (GlobalHelper._Global._MiddleWareArgs.AutoReStartSystem)
                    {
                        // This one-time restart is scheduled only when the form loads within 5
                        // minutes of boot. It fires AutoReStartSystemTime seconds later, on the UI
                        // thread.
                        if (Environment.TickCount > 0 && Environment.TickCount < TimeSpan.FromMinutes(5).TotalMilliseconds)
                        {
                            new Thread(new ThreadStart(delegate()
                            {
                                Thread.Sleep(TimeSpan.FromSeconds(GlobalHelper._Global._MiddleWareArgs.AutoReStartSystemTime));
                                this.Invoke(new MethodInvoker(delegate
                                {
                                    RestartService();
                                }));
                            })).Start();
                        }
                    }
                    // Every CheckServiceRunTime minutes, StartServer is called if the start button
                    // is enabled, meaning the timer saw the worker stopped. A value of 0 turns
                    // this into a loop with no pause.
                    if (GlobalHelper._Global._MiddleWareArgs.CheckServiceRunState)
                    {
                        new Thread(new ThreadStart(delegate()
                        {
                            while (true)
                            {
                                Thread.Sleep(GlobalHelper._Global._MiddleWareArgs.CheckServiceRunTime * 60000);
                                this.Invoke(new MethodInvoker(delegate
                                {
                                    if (tsb_start.Enabled)
                                    {
                                        StartServer();
                                    }
                                }));
                            }
                        })).Start();
                    }
                }
                else
                {
                    // The global state is false. The global message is shown and every button
                    // except settings is disabled, so settings can still be edited.
                    lblErrMsg.Text = GlobalHelper._GlobalMsg.ToString();
                    tsb_start.Enabled = false;
                    tsb_stop.Enabled = false;
                    tsb_online.Enabled = false;
                    tsb_log.Enabled = false;
                    tsb_register.Enabled = false;
                    tsb_exportWsdl.Enabled = false;
                    // Only a message containing "no permission" starts the reconnect loop. Other
                    // failures wait for the user.
                    if (GlobalHelper._GlobalMsg.ToString().Contains("没有权限"))
                    {
                        lblErrMsg.Text = "系统正在等待数据库连接";
                        new Thread(new ThreadStart(delegate()
                        {
                            while (!GlobalHelper._GlobalState)
                            {
                                // Each round counts down 20 seconds on the label and then rebuilds
                                // the global helper, repeating until the global state turns true.
                                // Invoke is synchronous, so the label shows the value of second
                                // before it is decremented.
                                int second = 20;
                                while (second > 0)
                                {
                                    this.Invoke(new MethodInvoker(delegate()
                                    {
                                        lblErrMsg.Text = String.Concat("系统将在", second, "秒后重新连接数据库");
                                    }));
                                    Thread.Sleep(1000);
                                    second--;
                                }
                                this.Invoke(new MethodInvoker(delegate()
                                {
                                    lblErrMsg.Text = "正在重新连接数据库...";
                                }));
                                GlobalHelper.ReCreateGlobalHelper();
                                // On success the label is cleared, log and register are enabled,
                                // and the same 5-minute boot rule chooses restart or start. Only
                                // the announcement and error-count threads are started here, not
                                // the upgrade check or the watchdog.
                                if (this.IsHandleCreated && GlobalHelper._GlobalState)
                                {
                                    this.Invoke(new MethodInvoker(delegate()
                                    {
                                        lblErrMsg.Text = "";
                                        btn_errorMsg.Visible = true;
                                        tsb_log.Enabled = true;
                                        tsb_register.Enabled = true;
                                        if (Environment.TickCount > 0 && Environment.TickCount < TimeSpan.FromMinutes(5).TotalMilliseconds)
                                        {
                                            RestartService();
                                        }
                                        else
                                        {
                                            StartServer();
                                        }
                                    }));
                                    new Thread(new ThreadStart(delegate()
                                    {
                                        GetTigerAnnounce();
                                    })).Start();
                                    new Thread(new ThreadStart(delegate()
                                    {
                                        CheckSystemError();
                                    })).Start();
                                }
                            }
                        })).Start();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception during setup is shown in the label, and setup stops at that point.
                lblErrMsg.Text = ex.Message;
            }
        }

        #endregion

        #region CheckSystemError

        /// <summary>
        /// 检查系统错误
        /// </summary>
        private void CheckSystemError()
        {
            // Repeats every hour through the finally block. The return statements do not prevent
            // this, and each cycle calls itself again. The method first polls the connection every
            // 30 seconds until it succeeds.
            try
            {
                while (!GlobalHelper._Global.GetDBHelper().TestConnection())
                {
                    Thread.Sleep(30000);
                }
                // Reads the first 10 characters of objvalue from the SYSOPTIONS row whose opkey
                // equals today's date in the current culture's short format.
                object obj = GlobalHelper._Global.GetDBHelper().ExecuteScalar("SELECT SUBSTRING(objvalue,1,10) FROM SYSOPTIONS WHERE opkey=@opkey", new IDbDataParameter[] { new SqlParameter("@opkey", DateTime.Now.ToShortDateString()) });
                // IsHandleCreated avoids calling Invoke on a window without a handle. A missing
                // row (null) leaves the button unchanged.
                if (obj != null && this.IsHandleCreated)
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        // int.Parse throws on text that is not a number. Invoke rethrows that
                        // exception on this thread, and the catch logs it. Example: "3" shows the
                        // button with a count of 3, and "0" hides it.
                        if (int.Parse(obj.ToString()) == 0)
                        {
                            btn_errorMsg.Visible = false;
                        }
                        else
                        {
                            btn_errorMsg.Visible = true;
                            btn_errorMsg.Text = String.Concat(string.Format("今天共有【{0}】个异常", obj), System.Environment.NewLine, "[点击右侧“异常信息”按钮 导出SQL搜索脚本查看异常详情]");
                        }
                    }));
                }
                return;
            }
            catch (Exception ex)
            {
                // Errors go to the database log and the hourly retry still follows.
                GlobalHelper._Global.WriterErrorLogToDataBase("自动检测系统错误!", "异常：" + ex.ToString());
                return;
            }
            finally
            {
                Thread.Sleep(3600000);      //每小时检查一次是否有新数据，有则显示出来
                CheckSystemError();
            }
        }
        #endregion
        #region WSDL
        /// <summary>
        /// The state argument is the destination file path. The method builds a single WSDL
        /// document from the service on localhost at the configured port and saves it there.
        /// </summary>
        private void GenerateSingleWSDL(object state)
        {
            string nameSpace = state.ToString();
            XmlDocument xml = WcfUtility.GenerateSingleWSDL(string.Format("http://localhost:{0}", GlobalHelper._Global._MiddleWareArgs.Port));
            xml.Save(nameSpace);
        }
        #endregion

        /// <summary>
        /// Restarts the worker synchronously, then generates the WSDL on a new thread so the UI is
        /// not blocked. InitializeComponent hides this button.
        /// </summary>
        private void tsb_exportWsdl_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                RestartService();
                new Thread(new ParameterizedThreadStart(GenerateSingleWSDL)).Start(saveFileDialog1.FileName);
            }
        }

        #region KeyUp

        private void FrmMain_KeyUp(object sender, KeyEventArgs e)
        {
        }

        #endregion

        #region Register

        /// <summary>
        /// Requires a working connection. The dialog is pre-filled with the product serial, the
        /// value-add serial and register numbers, and the SysRights option. OK restarts the worker
        /// so StartServer evaluates the new license.
        /// </summary>
        private void tsb_register_Click(object sender, EventArgs e)
        {
            try
            {
                if (!GlobalHelper._Global.GetDBHelper().TestConnection())
                {
                    MessageBox.Show("软件未连接数据库成功，请先解决数据库连接问题");
                    return;
                }
                FrmRegister frm = new FrmRegister();
                frm.MainSerialNo = ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
                frm.SerialNo = ProductUtility.ValueAddSoftGetSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType, "NewSoftDelayInfo");
                frm.RegisterNo = ProductUtility.ValueAddSoftGetRegisterNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType, "NewSoftDelayInfo");
                frm.Rights = GlobalHelper._Global.GetSysOptionValue("SysRights", "");
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    RestartService();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("授权失败：" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only when the encrypted record decodes and
        /// ProductUtility.ValueAddSoftSaveExpireData reports success. A record that does not decode
        /// returns false with errMsg left empty, while an exception returns false with a
        /// sync-failure message.
        /// </summary>
        private bool regOptions_OnDelay(string encrypted, out string errMsg)
        {
            bool bResult = false;
            errMsg = "";
            try
            {
                //本地没有相关延期信息，则不进行更新操作
                if (GlobalHelper._Global.CheckSoftDelayInfo(encrypted) == null)
                {
                    return false;
                }
                bResult = ProductUtility.ValueAddSoftSaveExpireData(GlobalHelper._Global.GetDBHelper(), "NewSoftDelayInfo", encrypted);
            }
            catch
            {
                errMsg = "同步数据文件失败";
                bResult = false;
            }
            return bResult;
        }
        #endregion

        #region tsb_online_Click
        /// <summary>
        /// Opens the online-clients window for the service on the configured local port and waits
        /// for it to close.
        /// </summary>
        private void tsb_online_Click(object sender, EventArgs e)
        {
            new FrmOnLine(string.Format("http://localhost:{0}", GlobalHelper._Global._MiddleWareArgs.Port)).ShowDialog();
        }
        #endregion

        #region GetNewVersion 检查是否有新版本软件
        /// <summary>
        /// 检测是否有新的软件版本
        /// </summary>
        public void GetNewVersion()
        {
            // Runs once on a worker thread and swallows every exception, including a null result
            // from the upgrade query. The VersionNo of the returned info names the paths below.
            string tempPath;
            try
            {
                TigerSoftWareInfo info = new TigerSoftWareInfo();
                info.SoftWareType = TigerSoftWareType.Upgrader;
                info.VersionNo = CurrentVersionNoInfo;
                TigerSoftWareInfo newSoftWare = GlobalHelper._Global.TigerDataHelper.GetTigerSoftUpgradeInfo(info, GlobalHelper._Global._MiddleWareArgs.HttpsTls, 1);
                newSoftWare.DataNumber = 11;
                newSoftWare.DataUnitCount = 500;
                newSoftWare.DataTotalCount = 5605889;
                newSoftWare.FileMd5 = "B4B0A7440231FCAD2EA1150F3C641E0C";
                newSoftWare.VersionNo = "1.0.0.0";
                tempPath = String.Concat("Upgrade_", newSoftWare.VersionNo, "_devTest");
                //先删除原来的升级程序目录
                if (Directory.Exists(String.Concat(AppDomain.CurrentDomain.BaseDirectory, newSoftWare.VersionNo, "_Upgrade")))
                {
                    GlobalHelper.DelectDir(String.Concat(AppDomain.CurrentDomain.BaseDirectory, newSoftWare.VersionNo, "_Upgrade"));
                }
                // The upgrade dialog appears only when a marker file "Upgrade_{version}_devTest"
                // exists in the base directory. Invoke with ShowDialog blocks this thread until
                // the dialog closes.
                if (File.Exists(String.Concat(AppDomain.CurrentDomain.BaseDirectory, tempPath)))
                {
                    this.Invoke(new MethodInvoker(delegate()
                    {
                        new FrmUpgradePackage("发现新版本", newSoftWare).ShowDialog();
                    }));
                }
                // Afterwards the marker file and upgrade folder for the current version are
                // removed.
                tempPath = String.Concat("Upgrade_", CurrentVersionNoInfo, "_devTest");
                if (File.Exists(String.Concat(AppDomain.CurrentDomain.BaseDirectory, tempPath)))
                {
                    File.Delete(String.Concat(AppDomain.CurrentDomain.BaseDirectory, tempPath));
                }
                if (Directory.Exists(String.Concat(AppDomain.CurrentDomain.BaseDirectory, CurrentVersionNoInfo, "_Upgrade")))
                {
                    GlobalHelper.DelectDir(String.Concat(AppDomain.CurrentDomain.BaseDirectory, CurrentVersionNoInfo, "_Upgrade"));
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region GetTigerAnnounce 系统公告
        /// <summary>
        /// 检测是否有系统公告
        /// </summary>
        public void GetTigerAnnounce()
        {
            // Fetches announcements and shows each one as an alert. On an exception the method
            // waits 2 hours and calls itself again; a successful run does not repeat.
            try
            {
                #region 转换数字成时间
                string tigerUpDate = "20000101";
                // CurrentLineVersionNo is read as two digits of year after 2000 followed by a day
                // number. Example: a suffix of 32 adds 31 days to January 1, giving February 1. A
                // suffix above 365 leaves January 1, and a value that is too short or not numeric
                // keeps the default date.
                if (!string.IsNullOrEmpty(CurrentLineVersionNo) && CurrentLineVersionNo.Length > 2)
                {
                    int n = 0;
                    string sy = string.Concat("20", CurrentLineVersionNo.Substring(0, 2));
                    if (int.TryParse(sy, out n))
                    {
                        DateTime tiger = new DateTime(n, 1, 1);
                        if (int.TryParse(CurrentLineVersionNo.Substring(2, CurrentLineVersionNo.Length - 2), out n))
                        {
                            if (n <= 365)
                            {
                                tiger = tiger.AddDays(n - 1);
                            }
                        }
                        tigerUpDate = tiger.ToString("yyyyMMdd");
                    }
                }
                #endregion

                // Fetches announcements for that date, filtered by the SysRights option. Each
                // announcement gets its own display thread, and the next one starts 5 minutes
                // later. Each new loop iteration gets its own announce variable, so every thread
                // keeps its own item.
                foreach (var announce in GlobalHelper._Global.TigerDataHelper.GetTigerAnnounce(tigerUpDate, GlobalHelper._Global.GetSysOptionValue("SysRights", ""), GlobalHelper._Global._MiddleWareArgs.HttpsTls, 1))
                {
                    new Thread(new ThreadStart(delegate()
                    {
                        //按设定次数重复显示，每次间隔设定的分钟数
                        int pIndex = 0;
                        // A do-while loop, so every announcement is shown at least once, then
                        // repeated up to show_number times with show_number_interval_minutes
                        // between showings.
                        do
                        {
                            pIndex++;
                            this.Invoke(new MethodInvoker(delegate()
                            {
                                AlertForm alertForm = new AlertForm();
                                alertForm.Show(announce.title, announce.describe, announce.auto_close, announce._show_type,
                                    600, 400, 2000, announce.show_keep_time * 1000, 2000);
                            }));

                            Thread.Sleep(1000 * 60 * announce.show_number_interval_minutes);
                        } while (pIndex < announce.show_number);
                    })).Start();
                    Thread.Sleep(300000);
                }
            }
            catch (Exception)
            {
                // This catch covers only the fetch and scheduling loop. Exceptions inside the
                // display threads are not caught here.
                Thread.Sleep(TimeSpan.FromHours(2));
                GetTigerAnnounce();
            }
        }
        #endregion

        #region Log
        /// <summary>
        /// Also the click handler of btn_errorMsg. After the log window closes the error button is
        /// hidden until the next hourly check shows it again.
        /// </summary>
        private void tsb_log_Click(object sender, EventArgs e)
        {
            try
            {
                if (!GlobalHelper._Global.GetDBHelper().TestConnection())
                {
                    MessageBox.Show("软件未连接数据库成功，请先解决数据库连接问题");
                    return;
                }
                new FrmErrorLog().ShowDialog();
                this.btn_errorMsg.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("启动配置失败：" + ex.ToString());
            }
        }
        #endregion

        /// <summary>
        /// Disposing components also disposes timer1, which stops its ticks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer
        /// <summary>
        /// Builds the form in code. The timer interval is 3000 ms, the WSDL export button and the
        /// error button start hidden, the error button routes to tsb_log_Click, and the save dialog
        /// filters for .wsdl files.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblErrMsg = new System.Windows.Forms.Label();
            this.btn_errorMsg = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsb_start = new System.Windows.Forms.ToolStripButton();
            this.tsb_stop = new System.Windows.Forms.ToolStripButton();
            this.tsb_setting = new System.Windows.Forms.ToolStripButton();
            this.tsb_register = new System.Windows.Forms.ToolStripButton();
            this.tsb_online = new System.Windows.Forms.ToolStripButton();
            this.tsb_log = new System.Windows.Forms.ToolStripButton();
            this.tsb_exportWsdl = new System.Windows.Forms.ToolStripButton();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(599, 313);
            this.panel1.TabIndex = 24;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.toolStrip1);
            this.panel2.Controls.Add(this.lblErrMsg);
            this.panel2.Controls.Add(this.btn_errorMsg);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label12);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(599, 313);
            this.panel2.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(4, 292);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(155, 12);
            this.label12.TabIndex = 21;
            this.label12.Text = "WCF Service Powered By 8698";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(3, 270);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(179, 12);
            this.label11.TabIndex = 20;
            this.label11.Text = "Release by 上海拓佳管理系统服务部";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(3, 248);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(119, 12);
            this.label10.TabIndex = 19;
            this.label10.Text = "Business By 广州鸿拓精密";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(3, 225);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(173, 12);
            this.label9.TabIndex = 18;
            this.label9.Text = "Framework by RalsaZo";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 202);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 17;
            this.label8.Text = "UI by 上海长宇";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 178);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(233, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "Log4Net,SystemLog,AoyunApi,SqlServer";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 145);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(185, 12);
            this.label6.TabIndex = 15;
            this.label6.Text = "Open Source For[注册系统客户端]";
            // 
            // lblErrMsg
            // 
            this.lblErrMsg.AutoEllipsis = true;
            this.lblErrMsg.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblErrMsg.ForeColor = System.Drawing.Color.Red;
            this.lblErrMsg.Location = new System.Drawing.Point(3, 85);
            this.lblErrMsg.Name = "lblErrMsg";
            this.lblErrMsg.Size = new System.Drawing.Size(477, 49);
            this.lblErrMsg.TabIndex = 22;
            this.lblErrMsg.Text = "";
            // 
            // btn_errorMsg
            // 
            this.btn_errorMsg.FlatAppearance.BorderSize = 0;
            this.btn_errorMsg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_errorMsg.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.btn_errorMsg.ForeColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(128)), ((byte)(0)));
            this.btn_errorMsg.Location = new System.Drawing.Point(360, 201);
            this.btn_errorMsg.Name = "btn_errorMsg";
            this.btn_errorMsg.Size = new System.Drawing.Size(240, 109);
            this.btn_errorMsg.TabIndex = 23;
            this.btn_errorMsg.Text = "异常信息";
            this.btn_errorMsg.UseVisualStyleBackColor = true;
            this.btn_errorMsg.Visible = false;
            this.btn_errorMsg.Click += new System.EventHandler(this.tsb_log_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.FromArgb(((byte)(43)), ((byte)(174)), ((byte)(242)));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(50, 50);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_start,
            this.tsb_stop,
            this.tsb_setting,
            this.tsb_register,
            this.tsb_online,
            this.tsb_log,
            this.tsb_exportWsdl});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ShowItemToolTips = false;
            this.toolStrip1.Size = new System.Drawing.Size(599, 79);
            this.toolStrip1.TabIndex = 25;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsb_start
            // 
            this.tsb_start.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsb_start.ForeColor = System.Drawing.Color.White;
            this.tsb_start.Image = global::Tiger.MiddleWare.UI.Properties.Resources.run_1;
            this.tsb_start.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_start.Name = "tsb_start";
            this.tsb_start.Padding = new System.Windows.Forms.Padding(15, 5, 10, 5);
            this.tsb_start.Size = new System.Drawing.Size(79, 76);
            this.tsb_start.Text = "启动服务";
            this.tsb_start.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsb_start.Click += new System.EventHandler(this.tsb_start_Click);
            // 
            // tsb_stop
            // 
            this.tsb_stop.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsb_stop.ForeColor = System.Drawing.Color.White;
            this.tsb_stop.Image = global::Tiger.MiddleWare.UI.Properties.Resources.stop_1;
            this.tsb_stop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_stop.Name = "tsb_stop";
            this.tsb_stop.Padding = new System.Windows.Forms.Padding(15, 5, 10, 5);
            this.tsb_stop.Size = new System.Drawing.Size(79, 76);
            this.tsb_stop.Text = "停止服务";
            this.tsb_stop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsb_stop.Click += new System.EventHandler(this.tsb_stop_Click);
            // 
            // tsb_setting
            // 
            this.tsb_setting.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsb_setting.ForeColor = System.Drawing.Color.White;
            this.tsb_setting.Image = global::Tiger.MiddleWare.UI.Properties.Resources.setting_1;
            this.tsb_setting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_setting.Name = "tsb_setting";
            this.tsb_setting.Padding = new System.Windows.Forms.Padding(15, 5, 10, 5);
            this.tsb_setting.Size = new System.Drawing.Size(79, 76);
            this.tsb_setting.Text = "系统设置";
            this.tsb_setting.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsb_setting.Click += new System.EventHandler(this.tsb_setting_Click);
            // 
            // tsb_register
            // 
            this.tsb_register.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsb_register.ForeColor = System.Drawing.Color.White;
            this.tsb_register.Image = global::Tiger.MiddleWare.UI.Properties.Resources.register_1;
            this.tsb_register.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_register.Name = "tsb_register";
            this.tsb_register.Padding = new System.Windows.Forms.Padding(15, 5, 10, 5);
            this.tsb_register.Size = new System.Drawing.Size(79, 76);
            this.tsb_register.Text = "授权码";
            this.tsb_register.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsb_register.Click += new System.EventHandler(this.tsb_register_Click);
            // 
            // tsb_online
            // 
            this.tsb_online.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsb_online.ForeColor = System.Drawing.Color.White;
            this.tsb_online.Image = global::Tiger.MiddleWare.UI.Properties.Resources.line_use_1;
            this.tsb_online.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_online.Name = "tsb_online";
            this.tsb_online.Padding = new System.Windows.Forms.Padding(15, 5, 10, 5);
            this.tsb_online.Size = new System.Drawing.Size(82, 76);
            this.tsb_online.Text = "在线客户";
            this.tsb_online.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsb_online.Click += new System.EventHandler(this.tsb_online_Click);
            // 
            // tsb_log
            // 
            this.tsb_log.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsb_log.ForeColor = System.Drawing.Color.White;
            this.tsb_log.Image = global::Tiger.MiddleWare.UI.Properties.Resources.err_1;
            this.tsb_log.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_log.Name = "tsb_log";
            this.tsb_log.Padding = new System.Windows.Forms.Padding(15, 5, 10, 5);
            this.tsb_log.Size = new System.Drawing.Size(82, 76);
            this.tsb_log.Text = "异常日志";
            this.tsb_log.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsb_log.Click += new System.EventHandler(this.tsb_log_Click);
            // 
            // tsb_exportWsdl
            // 
            this.tsb_exportWsdl.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tsb_exportWsdl.ForeColor = System.Drawing.Color.White;
            this.tsb_exportWsdl.Image = global::Tiger.MiddleWare.UI.Properties.Resources.err_1;
            this.tsb_exportWsdl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb_exportWsdl.Name = "tsb_exportWsdl";
            this.tsb_exportWsdl.Padding = new System.Windows.Forms.Padding(15, 5, 10, 5);
            this.tsb_exportWsdl.Size = new System.Drawing.Size(82, 76);
            this.tsb_exportWsdl.Text = "导出WSDL";
            this.tsb_exportWsdl.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsb_exportWsdl.Visible = false;
            this.tsb_exportWsdl.Click += new System.EventHandler(this.tsb_exportWsdl_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "pm";
            this.saveFileDialog1.Filter = "Wsdl files (*.wsdl)|*.wsdl|All files (*.*)|*.*";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BtnCloseVisible = true;
            this.BtnHelpVisible = true;
            this.BtnMinVisible = true;
            this.ClientSize = new System.Drawing.Size(601, 344);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.TsbVisible = true;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyUp);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
