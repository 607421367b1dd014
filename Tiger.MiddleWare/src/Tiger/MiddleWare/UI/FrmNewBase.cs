/*
 * Builds a borderless WinForms base window with its own blue title bar, tray icon, help menu and
 * background-work helper. The title bar is drawn by panels whose mouse-down hands dragging to
 * Windows, and its close button and the FormClosing handler send the window to the tray unless
 * canExit is set. ShowNotify and HideNotify swap between the visible form and the tray icon, with
 * Program.IsDoubleRun changing that path. CreateThreadByBusiness shows a child progress form, runs
 * the business delegate on a new thread, then marshals the UI delegate and the progress-bar close
 * back to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Threading;
using TigerData.Client.Model;


namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// 自定义主窗口样式
    /// </summary>
    public class FrmNewBase : Form
    {

        /// <summary>
        /// Full file version string read from the assembly attribute; stays null when the attribute
        /// is absent or the parameterless constructor is used.
        /// </summary>
        public string CurrentVersionNoInfo = null;

        public string CurrentMainVersionNo = null;

        public string CurrentLineVersionNo = null;

        public string CurrentBuildNumber = null;

        /// <summary>
        /// Shown in the title label and tray tooltip; the version constructor replaces it with " v"
        /// plus the rebuilt version.
        /// </summary>
        public string title = "中间件服务";

        /// <summary>
        /// When false, closing while visible hides the window to the tray instead of closing it;
        /// QuitApp, message 0x0011 and the parameterless constructor set it true.
        /// </summary>
        private bool canExit;

        /// <summary>
        /// Name of the open progress-bar child form; finding it in Controls is the busy check in
        /// CreateThreadByBusiness.
        /// </summary>
        private string ProcessBarName = "";


        #region 属性

        /// <summary>
        /// 标题栏是否可见
        /// </summary>
        public bool TsbVisible
        {
            // Hides or shows the whole custom title bar, including its buttons and drag areas.
            get { return this.pan_frm_main_tab.Visible; }
            set { this.pan_frm_main_tab.Visible = value; }
        }

        /// <summary>
        /// Read by the close button and FormClosing to choose between closing and hiding to the
        /// tray.
        /// </summary>
        [Description("关闭按钮是否直接退出")]
        public bool BtnCloseIsExit
        {
            get
            {
                return this.canExit;
            }
            set
            {
                this.canExit = value;
            }
        }

        [Description("是否显示关闭按钮")]
        public bool BtnCloseVisible
        {
            get
            {
                return this.pic_frm_close.Visible;
            }
            set
            {
                this.pic_frm_close.Visible = value;
            }
        }

        [Description("是否显示最小化按钮")]
        public bool BtnMinVisible
        {
            get
            {
                return this.pic_frm_min.Visible;
            }
            set
            {
                this.pic_frm_min.Visible = value;
            }
        }

        [Description("是否显示帮助按钮")]
        public bool BtnHelpVisible
        {
            get
            {
                return this.pic_frm_help.Visible;
            }
            set
            {
                this.pic_frm_help.Visible = value;
            }
        }
        /// <summary>
        /// Keeps the custom title label in step with the form text, since the borderless form has
        /// no system caption to show it.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                this.lb_frm_title.Text = value;
                base.Text = value;
            }
        }
        #endregion
        #region MarginalFunctions
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_MOVE = 0xF010;
        public const int HTCAPTION = 0x0002;
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();
        [System.Runtime.InteropServices.DllImportAttribute("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int lParam);
        #endregion

        #region 构造函数

        public FrmNewBase(bool isShowNotifyIcon)
        {
            try
            {
                InitializeComponent();
                if (Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false).Length > 0)
                {
                    // Example "1.2.34567.89": the second dot is at index 3, so the main part is
                    // "1.2"; the next five characters from index 4 give "34567"; the rest from
                    // index 3+5+2=10 gives "89".
                    AssemblyFileVersionAttribute av = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false)[0] as AssemblyFileVersionAttribute;
                    CurrentVersionNoInfo = av.Version;
                    CurrentMainVersionNo = CurrentVersionNoInfo.Substring(0, CurrentVersionNoInfo.IndexOf('.', CurrentVersionNoInfo.IndexOf('.') + 1));
                    // The middle part is always taken as exactly five characters; a shorter string
                    // throws here and is reported by the catch below.
                    CurrentLineVersionNo = CurrentVersionNoInfo.Substring(CurrentMainVersionNo.Length + 1, 5);
                    CurrentBuildNumber = CurrentVersionNoInfo.Substring(CurrentMainVersionNo.Length + 5 + 2);
                    title = " v" + CurrentMainVersionNo + "." + CurrentLineVersionNo + "." + CurrentBuildNumber;
                }
                else
                {
                    MessageBox.Show("请将[AssemblyFileVersion]删除,重新添加");
                }
                // Overrides the designer default of a visible icon, so callers choose whether the
                // tray icon appears at start.
                this.notifyIcon1.Visible = isShowNotifyIcon;
                this.notifyIcon1.Text = title;
                lb_frm_title.Text = title;
                this.TopMost = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("FrmNewBase中 错误提示：" + ex.ToString());
            }
        }

        /// <summary>
        /// This constructor skips version parsing, so the title keeps its default text. Dialogs
        /// are built through it: they show no tray icon, as base(false) gives, and closing one
        /// closes it (keeping its DialogResult) instead of hiding it to the tray.
        /// </summary>
        public FrmNewBase()
        {
            InitializeComponent();
            this.notifyIcon1.Visible = false;
            this.canExit = true;
        }

        #endregion
        public void pic_frm_min_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }
        private void pic_frm_close_Click(object sender, EventArgs e)
        {
            // With canExit false and the form visible, the form is hidden to the tray directly
            // rather than going through FormClosing.
            if (canExit)
                this.Close();
            else if (this.Visible == true)
            {
                ShowNotify(null);
                return;
            }
            else
                this.Close();
        }
        private void pan_frm_tab_MouseDown(object sender, MouseEventArgs e)
        {
            FrmNewBase.ReleaseCapture();
            // Adding HTCAPTION to SC_MOVE makes Windows run its own move loop as if the caption
            // were dragged, which is how the borderless form is moved.
            FrmNewBase.SendMessage(this.Handle, FrmNewBase.WM_SYSCOMMAND, FrmNewBase.SC_MOVE + FrmNewBase.HTCAPTION, 0);
        }

        private void FrmLineBase_Paint(object sender, PaintEventArgs e)
        {
            Pen dline;
            // Draws a one-pixel border in the title bar colour; the right and bottom lines sit at
            // Width-1 and Height-1 so they fall inside the form, and the form padding leaves room
            // for them.
            dline = new Pen(new SolidBrush(Color.FromArgb(43, 174, 242)));     //设置画笔
            dline.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            e.Graphics.DrawLine(dline, 0, 0, 0, this.Height);//左线
            e.Graphics.DrawLine(dline, 0, 0, this.Width, 0);//上线
            e.Graphics.DrawLine(dline, this.Width - 1, 0, this.Width - 1, this.Height - 1);//右线
            e.Graphics.DrawLine(dline, 0, this.Height - 1, this.Width, this.Height - 1);//下线
        }

        protected override void WndProc(ref Message m)
        {
            // On message 0x0011 canExit is set before the base handling, so a close that follows
            // is not cancelled by FormClosing and sent to the tray.
            if (m.Msg == 0x0011)
            {

                canExit = true;

            }
            base.WndProc(ref m);
        }
        public void ShowNotify(string tooltip)
        {
            this.Hide();
            // In IsDoubleRun mode no tray icon is shown: if the icon is already visible the whole
            // process ends, otherwise the form just stays hidden.
            if (Program.IsDoubleRun)
            {
                if (this.notifyIcon1.Visible)
                {
                    Environment.Exit(0);
                }
                return;
            }
            this.notifyIcon1.Text = this.title;
            this.Hide();
            this.notifyIcon1.Visible = true;//显示系统托盘图标
        }

        /// <summary>
        /// Reverse of ShowNotify; in IsDoubleRun mode the icon visibility is left as it is.
        /// </summary>
        public void HideNotify()
        {
            this.Show();
            if (Program.IsDoubleRun)
            {
                return;
            }
            this.notifyIcon1.Visible = false;//隐藏系统托盘图标
        }
        #region 信息栏控制菜单服务列表菜单事件
        /// <summary>
        /// Single clicks hide the form to the tray; a double click also raises the single-click
        /// events first, so the form is hidden and then shown again by the double-click handlers.
        /// </summary>
        private void notifyIcon1_Click(object sender, EventArgs e)
        {
            ShowNotify(null);// 鼠标单击显示窗体
        }
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
            ShowNotify(null);// 鼠标单击显示窗体
        }
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            HideNotify();
        }
        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            HideNotify();
        }
        /// <summary>
        /// canExit is set and the icon hidden before Environment.Exit so no close is diverted to
        /// the tray and the icon does not linger in the notification area.
        /// </summary>
        private void QuitApp()
        {
            canExit = true;
            this.notifyIcon1.Visible = false;
            Environment.Exit(0);//退出所有窗体程序
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a visible, non-exiting form is kept alive; a hidden form or canExit true lets
            // the close go ahead.
            if (this.Visible == true && canExit == false)
            {
                e.Cancel = true;
                ShowNotify(null);
                return;
            }
        }

        private void miOpenFrm_Click(object sender, EventArgs e)
        {
            HideNotify();
        }

        private void miQuit_Click(object sender, EventArgs e)
        {
            // The default button is the second one, so pressing Enter answers No.
            DialogResult result = MessageBox.Show("确定退出吗?", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                this.QuitApp();
            }
        }
        #endregion
        private void OpenProcessBar()
        {
            ProcessBar processBar = new ProcessBar();
            // As a non-top-level form it can be added to Controls and centred over this window's
            // area, e.g. a 516-wide form and 200-wide bar give X = 158.
            processBar.TopLevel = false;
            processBar.TopMost = true;
            this.ProcessBarName = processBar.Name;
            processBar.Location = new Point((this.Size.Width - processBar.Width) / 2, (this.Size.Height - processBar.Height) / 2);
            this.Controls.Add(processBar);
            processBar.Show();
            processBar.Focus();
            processBar.BringToFront();
        }
        private void CloseProcessBar()
        {
            // Closes the progress form found by its stored name; used from DelegateOfGetData's
            // finally block via Invoke.
            if (this.Controls.ContainsKey(ProcessBarName))
            {
                (this.Controls[ProcessBarName] as Form).Close();
            }
        }
        /// <summary>
        /// 创建线程
        /// </summary>
        /// <param name="businessEvent">业务处理</param>
        /// <param name="uiEvent">UI处理</param>
        public void CreateThreadByBusiness(EventHandler businessEvent, EventHandler uiEvent)
        {
            // A progress bar still present means an earlier job is running, so a second one is
            // refused.
            if (this.Controls.ContainsKey(ProcessBarName))
            {
                MessageBox.Show("正在处理中，请稍后再试");
                return;
            }
            OpenProcessBar();             //打开旋转光速图片
            // Runs on a plain new thread; the progress bar is already open so the user sees
            // activity until the finally block in DelegateOfGetData.
            var ts = new Thread(() => DelegateOfGetData(businessEvent, uiEvent));
            ts.Start();
        }
        /// <summary>
        /// 传递的委托 执行相关业务逻辑
        /// </summary>
        /// <param name="businessEvent">业务处理</param>
        /// <param name="uiEvent">UI处理</param>
        private void DelegateOfGetData(EventHandler businessEvent, EventHandler uiEvent)
        {
            try
            {
                // Runs on the worker thread; when the global state is false the business delegate
                // is skipped, yet the finally block still closes the progress bar.
                if (!GlobalHelper._GlobalState)
                {
                    MessageBox.Show("请求失败：" + GlobalHelper._GlobalMsg);
                    return;
                }
                //获取数据
                if (businessEvent != null)
                    businessEvent(null, null);
                //通知界面刷新
                if (uiEvent != null && this.IsHandleCreated)
                    this.Invoke(new MethodInvoker(() => uiEvent(null, null)));
            }
            catch (Exception ex)
            {
                MessageBox.Show("DelegateOfGetData中 错误提示：" + ex.ToString());
            }
            finally
            {
                // Invoke needs a window handle, so the progress bar is closed only while the
                // handle exists; the UI delegate above follows the same check.
                if (this.IsHandleCreated)//发布信息可能窗口关闭
                    this.Invoke(new MethodInvoker(() => { this.CloseProcessBar(); }));
            }
        }
        /// <summary>
        /// 当前版本状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsb_CurrentVersion_Click(object sender, EventArgs e)
        {
            // Passes the menu item text to the dialog and centres it over this form before showing
            // it modally.
            FrmCurrentVersionInfo FrmCurrentVersion = new FrmCurrentVersionInfo(this.tsb_current_version_info.Text);
            FrmCurrentVersion.Left = this.Left + (this.Width - FrmCurrentVersion.Width) / 2; ;
            FrmCurrentVersion.Top = this.Top + (this.Height - FrmCurrentVersion.Height) / 2;
            FrmCurrentVersion.ShowDialog();


        }


        /// <summary>
        /// 新版本状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsb_newVersion_Click(object sender, EventArgs e)
        {
            FrmNewVersionInfo FrmNewVersion = new FrmNewVersionInfo(this.tsb_newVersion.Text);
            FrmNewVersion.Left = this.Left + (this.Width - FrmNewVersion.Width) / 2; ;
            FrmNewVersion.Top = this.Top + (this.Height - FrmNewVersion.Height) / 2;
            FrmNewVersion.ShowDialog();
        }

        private void pic_frm_help_Click(object sender, EventArgs e)
        {
            Point location = pic_frm_help.Location;
            location = pic_frm_help.PointToScreen(location);

            // Drops the menu by one 27-pixel button height and moves it left by one button width
            // for each hidden min or max button.
            location.Y += 27;
            if (this.pic_frm_min.Visible == false)
            {
                location.X -= 27;
            }
            if (this.pic_frm_max.Visible == false)
            {
                location.X -= 27;
            }


            this.help_menu.Show(location);

        }

        private void tsp_download_file_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the web address through the shell; any failure, such as no handler for the
                // address, is shown as a message.
                Process.Start("https://192.calsatro.100.26/TigerPlatformWebBinZipPackages/");
            }
            catch (Exception ex)
            {
                MessageBox.Show("错误提示:" + ex.Message);
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// Holds the tray icon and both context menus, so Dispose releases them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pan_frm_main_tab;
        private System.Windows.Forms.Panel pan_frm_pan_right;
        private System.Windows.Forms.PictureBox pic_frm_close;
        private System.Windows.Forms.PictureBox pic_frm_max;
        private System.Windows.Forms.PictureBox pic_frm_min;
        private System.Windows.Forms.PictureBox pic_frm_help;
        private System.Windows.Forms.Label lb_frm_title;
        private System.Windows.Forms.Panel pan_frm_pan_left;
        private System.Windows.Forms.ContextMenuStrip cmsNotify;
        private System.Windows.Forms.ToolStripMenuItem miOpenFrm;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem miQuit;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip help_menu;
        private System.Windows.Forms.ToolStripMenuItem tsb_current_version_info;
        private System.Windows.Forms.ToolStripMenuItem tsb_newVersion;
        private System.Windows.Forms.ToolStripMenuItem tsp_download_file;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the title bar as a top-docked panel with logo on the left, title label filling
        /// the middle and buttons on the right, wires drag to all three, and builds the tray icon
        /// with its open and quit menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNewBase));
            this.pan_frm_main_tab = new System.Windows.Forms.Panel();
            this.lb_frm_title = new System.Windows.Forms.Label();
            this.pan_frm_pan_left = new System.Windows.Forms.Panel();
            this.pan_frm_pan_right = new System.Windows.Forms.Panel();
            this.pic_frm_help = new System.Windows.Forms.PictureBox();
            this.help_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsb_current_version_info = new System.Windows.Forms.ToolStripMenuItem();
            this.tsb_newVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.pic_frm_min = new System.Windows.Forms.PictureBox();
            this.pic_frm_max = new System.Windows.Forms.PictureBox();
            this.pic_frm_close = new System.Windows.Forms.PictureBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNotify = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miOpenFrm = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.miQuit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsp_download_file = new System.Windows.Forms.ToolStripMenuItem();
            this.pan_frm_main_tab.SuspendLayout();
            this.pan_frm_pan_right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_frm_help)).BeginInit();
            this.help_menu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_frm_min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_frm_max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_frm_close)).BeginInit();
            this.cmsNotify.SuspendLayout();
            this.SuspendLayout();
            // 
            // pan_frm_main_tab
            // 
            this.pan_frm_main_tab.BackColor = System.Drawing.Color.FromArgb(43, 174, 242);
            this.pan_frm_main_tab.Controls.Add(this.lb_frm_title);
            this.pan_frm_main_tab.Controls.Add(this.pan_frm_pan_left);
            this.pan_frm_main_tab.Controls.Add(this.pan_frm_pan_right);
            this.pan_frm_main_tab.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan_frm_main_tab.ForeColor = System.Drawing.Color.FromArgb(43, 174, 242);
            this.pan_frm_main_tab.Location = new System.Drawing.Point(1, 0);
            this.pan_frm_main_tab.Name = "pan_frm_main_tab";
            this.pan_frm_main_tab.Padding = new System.Windows.Forms.Padding(2);
            this.pan_frm_main_tab.Size = new System.Drawing.Size(514, 30);
            this.pan_frm_main_tab.TabIndex = 0;
            // 
            // lb_frm_title
            // 
            this.lb_frm_title.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_frm_title.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb_frm_title.ForeColor = System.Drawing.Color.White;
            this.lb_frm_title.Location = new System.Drawing.Point(27, 2);
            this.lb_frm_title.Name = "lb_frm_title";
            this.lb_frm_title.Size = new System.Drawing.Size(374, 26);
            this.lb_frm_title.TabIndex = 3;
            this.lb_frm_title.Text = "中间件服务";
            this.lb_frm_title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lb_frm_title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pan_frm_tab_MouseDown);
            // 
            // pan_frm_pan_left
            // 
            this.pan_frm_pan_left.BackgroundImage = global::Tiger.MiddleWare.UI.Properties.Resources.TigerSvr;
            this.pan_frm_pan_left.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pan_frm_pan_left.Dock = System.Windows.Forms.DockStyle.Left;
            this.pan_frm_pan_left.Location = new System.Drawing.Point(2, 2);
            this.pan_frm_pan_left.Margin = new System.Windows.Forms.Padding(5);
            this.pan_frm_pan_left.Name = "pan_frm_pan_left";
            this.pan_frm_pan_left.Padding = new System.Windows.Forms.Padding(5);
            this.pan_frm_pan_left.Size = new System.Drawing.Size(25, 26);
            this.pan_frm_pan_left.TabIndex = 2;
            this.pan_frm_pan_left.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pan_frm_tab_MouseDown);
            // 
            // pan_frm_pan_right
            // 
            this.pan_frm_pan_right.Controls.Add(this.pic_frm_help);
            this.pan_frm_pan_right.Controls.Add(this.pic_frm_min);
            this.pan_frm_pan_right.Controls.Add(this.pic_frm_max);
            this.pan_frm_pan_right.Controls.Add(this.pic_frm_close);
            this.pan_frm_pan_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.pan_frm_pan_right.Location = new System.Drawing.Point(401, 2);
            this.pan_frm_pan_right.Name = "pan_frm_pan_right";
            this.pan_frm_pan_right.Size = new System.Drawing.Size(111, 26);
            this.pan_frm_pan_right.TabIndex = 1;
            this.pan_frm_pan_right.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pan_frm_tab_MouseDown);
            // 
            // pic_frm_help
            // 
            this.pic_frm_help.ContextMenuStrip = this.help_menu;
            this.pic_frm_help.Dock = System.Windows.Forms.DockStyle.Right;
            this.pic_frm_help.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pic_frm_help.ErrorImage")));
            this.pic_frm_help.Image = global::Tiger.MiddleWare.UI.Properties.Resources.帮_助;
            this.pic_frm_help.Location = new System.Drawing.Point(3, 0);
            this.pic_frm_help.Name = "pic_frm_help";
            this.pic_frm_help.Size = new System.Drawing.Size(27, 26);
            this.pic_frm_help.TabIndex = 2;
            this.pic_frm_help.TabStop = false;
            this.pic_frm_help.Click += new System.EventHandler(this.pic_frm_help_Click);
            // 
            // help_menu
            // 
            this.help_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_current_version_info,
            this.tsb_newVersion,
            this.tsp_download_file});
            this.help_menu.Name = "help_menu";
            this.help_menu.Size = new System.Drawing.Size(181, 92);
            // 
            // tsb_current_version_info
            // 
            this.tsb_current_version_info.Name = "tsb_current_version_info";
            this.tsb_current_version_info.Size = new System.Drawing.Size(180, 22);
            this.tsb_current_version_info.Text = "当前版本";
            this.tsb_current_version_info.Click += new System.EventHandler(this.tsb_CurrentVersion_Click);
            // 
            // tsb_newVersion
            // 
            this.tsb_newVersion.Name = "tsb_newVersion";
            this.tsb_newVersion.Size = new System.Drawing.Size(180, 22);
            this.tsb_newVersion.Text = "最新版本";
            this.tsb_newVersion.Click += new System.EventHandler(this.tsb_newVersion_Click);
            // 
            // pic_frm_min
            // 
            this.pic_frm_min.Dock = System.Windows.Forms.DockStyle.Right;
            this.pic_frm_min.ErrorImage = global::Tiger.MiddleWare.UI.Properties.Resources.最小化;
            this.pic_frm_min.Image = global::Tiger.MiddleWare.UI.Properties.Resources.最小化;
            this.pic_frm_min.Location = new System.Drawing.Point(30, 0);
            this.pic_frm_min.Name = "pic_frm_min";
            this.pic_frm_min.Size = new System.Drawing.Size(27, 26);
            this.pic_frm_min.TabIndex = 1;
            this.pic_frm_min.TabStop = false;
            this.pic_frm_min.Click += new System.EventHandler(this.pic_frm_min_Click);
            // 
            // pic_frm_max
            // 
            this.pic_frm_max.Dock = System.Windows.Forms.DockStyle.Right;
            this.pic_frm_max.ErrorImage = global::Tiger.MiddleWare.UI.Properties.Resources.最大化;
            this.pic_frm_max.Image = ((System.Drawing.Image)(resources.GetObject("pic_frm_max.Image")));
            this.pic_frm_max.Location = new System.Drawing.Point(57, 0);
            this.pic_frm_max.Name = "pic_frm_max";
            this.pic_frm_max.Size = new System.Drawing.Size(27, 26);
            this.pic_frm_max.TabIndex = 1;
            this.pic_frm_max.TabStop = false;
            this.pic_frm_max.Visible = false;
            // 
            // pic_frm_close
            // 
            this.pic_frm_close.Dock = System.Windows.Forms.DockStyle.Right;
            this.pic_frm_close.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pic_frm_close.ErrorImage")));
            this.pic_frm_close.Image = ((System.Drawing.Image)(resources.GetObject("pic_frm_close.Image")));
            this.pic_frm_close.Location = new System.Drawing.Point(84, 0);
            this.pic_frm_close.Name = "pic_frm_close";
            this.pic_frm_close.Size = new System.Drawing.Size(27, 26);
            this.pic_frm_close.TabIndex = 0;
            this.pic_frm_close.TabStop = false;
            this.pic_frm_close.Click += new System.EventHandler(this.pic_frm_close_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.cmsNotify;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "中间件服务";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            this.notifyIcon1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            this.notifyIcon1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            // 
            // cmsNotify
            // 
            this.cmsNotify.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miOpenFrm,
            this.toolStripMenuItem2,
            this.miQuit});
            this.cmsNotify.Name = "cmsNotify";
            this.cmsNotify.Size = new System.Drawing.Size(155, 54);
            // 
            // miOpenFrm
            // 
            this.miOpenFrm.Name = "miOpenFrm";
            this.miOpenFrm.Size = new System.Drawing.Size(154, 22);
            this.miOpenFrm.Text = "打开主界面";
            this.miOpenFrm.Click += new System.EventHandler(this.miOpenFrm_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(151, 6);
            // 
            // miQuit
            // 
            this.miQuit.Name = "miQuit";
            this.miQuit.Size = new System.Drawing.Size(154, 22);
            this.miQuit.Text = "退出程序";
            this.miQuit.Click += new System.EventHandler(this.miQuit_Click);
            // 
            // tsp_download_file
            // 
            this.tsp_download_file.Name = "tsp_download_file";
            this.tsp_download_file.Size = new System.Drawing.Size(180, 22);
            this.tsp_download_file.Text = "下载安装包";
            this.tsp_download_file.Click += new System.EventHandler(this.tsp_download_file_Click);
            // 
            // FrmNewBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(516, 287);
            this.Controls.Add(this.pan_frm_main_tab);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmNewBase";
            this.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "中间件服务";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmLineBase_Paint);
            this.pan_frm_main_tab.ResumeLayout(false);
            this.pan_frm_pan_right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_frm_help)).EndInit();
            this.help_menu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_frm_min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_frm_max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_frm_close)).EndInit();
            this.cmsNotify.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
