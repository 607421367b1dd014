/*
 * A settings panel for scheduled backups and restarts. When it loads, it reads the stored settings
 * through BakDataHelper._BakDataHelper.GetDatabaseSettingInfo and copies them into its controls.
 * The enter button does the reverse: it collects every control value into a BakDataInfo and hands
 * it to SaveSetting. The two directions must stay in step, so any new field has to be added both
 * when loading and when saving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.DaysumBak
{
    public class UBaseSet : UserControl
    {
        /// <summary>
        /// The designer's container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox tb_passWord;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tb_account;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tb_path;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btn_selectpath;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown num_bakNumber;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DateTimePicker dt_time;
        private System.Windows.Forms.CheckBox cb_timeDaysum;
        private System.Windows.Forms.CheckBox cb_timeBak;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_enter;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DateTimePicker dt_restart_time;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cb_week5;
        private System.Windows.Forms.CheckBox cb_week7;
        private System.Windows.Forms.CheckBox cb_week6;
        private System.Windows.Forms.CheckBox cb_week3;
        private System.Windows.Forms.CheckBox cb_week4;
        private System.Windows.Forms.CheckBox cb_week1;
        private System.Windows.Forms.CheckBox cb_week2;
        private System.Windows.Forms.RadioButton rb_restartpc;
        private System.Windows.Forms.RadioButton rb_restartsoft;
        private System.Windows.Forms.CheckBox cb_closeSystem;
        private System.Windows.Forms.Label lb_open_state;
        private System.Windows.Forms.RadioButton rb_noreset;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cb_zip_bak;
        private System.Windows.Forms.TextBox tb_zip_bak_path;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btn_select_zip_bak_path;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox cb_remove_suffix;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBox1;

        /// <summary>
        /// InitializeComponent builds the controls and wires up the Load handler, so it has to run
        /// before the control is shown.
        /// </summary>
        public UBaseSet()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Wired to btn_enter. It rebuilds the whole settings object from the current control state
        /// rather than patching the stored one.
        /// </summary>
        private void btn_OpenFunction_Click(object sender, EventArgs e)
        {
            BakDataInfo info = new BakDataInfo();
            // Times are stored as 24-hour "HH:mm:ss" strings, so 11 PM becomes "23:00:00". The
            // load handler parses them back with Convert.ToDateTime.
            info.Time = dt_time.Value.ToString("HH:mm:ss");
            info.TimeBak = cb_timeBak.Checked;
            info.TimeDaysum = cb_timeDaysum.Checked;
            info.BakPath = tb_path.Text;
            info.BakZip = cb_zip_bak.Checked;
            info.BakZipPath = tb_zip_bak_path.Text;
            // The decimal value always fits in an int because the control's range is 1 to 10000.
            info.BakNumber = (int)num_bakNumber.Value;
            info.CloseSystem = cb_closeSystem.Checked;
            info.Account = tb_account.Text;
            info.PassWord = tb_passWord.Text;
            // rb_noreset is never saved. "No restart" is stored as both Restart_PC and
            // Restart_Soft being false.
            info.Restart_PC = rb_restartpc.Checked;
            info.Restart_Soft = rb_restartsoft.Checked;
            info.Restart_Time = dt_restart_time.Value.ToString("HH:mm:ss");
            info.Restart_Week1 = cb_week1.Checked;
            info.Restart_Week2 = cb_week2.Checked;
            info.Restart_Week3 = cb_week3.Checked;
            info.Restart_Week4 = cb_week4.Checked;
            info.Restart_Week5 = cb_week5.Checked;
            info.Restart_Week6 = cb_week6.Checked;
            info.Restart_Week7 = cb_week7.Checked;
            info.Remove_Ruffix = cb_remove_suffix.Checked;

            string result = "";
            // SaveSetting reports success through its return value and fills result with a message
            // in either case.
            if (BakDataHelper._BakDataHelper.SaveSetting(info, ref result))
            {
                // Setting DialogResult closes the hosting form when it was opened with ShowDialog,
                // and lets the caller see that the save succeeded.
                FindForm().DialogResult = DialogResult.OK;
            }
            // The message appears whether the save succeeded or failed.
            MessageBox.Show(result);
        }
        //加载通用数据
        private void FrmBakDataMainager_Load(object sender, EventArgs e)
        {
            // info is only used when the helper returns true; on failure only resultInfo is read.
            BakDataInfo info = null;
            string resultInfo = "";
            if (BakDataHelper._BakDataHelper.GetDatabaseSettingInfo(out info, ref resultInfo))
            {
                // The status label text depends only on whether the stored Time is empty.
                lb_open_state.Text = string.IsNullOrEmpty(info.Time) ? "开机重启电脑" : "开机状态软件已关闭";
                // An empty stored time falls back to 23:00, matching the designer default.
                // Convert.ToDateTime attaches today's date, which the picker ignores in Time
                // format.
                dt_time.Value = string.IsNullOrEmpty(info.Time) ? Convert.ToDateTime("23:00") : Convert.ToDateTime(info.Time);
                cb_timeBak.Checked = info.TimeBak;
                cb_timeDaysum.Checked = info.TimeDaysum;
                tb_path.Text = info.BakPath;
                cb_closeSystem.Checked = info.CloseSystem;
                // Stored counts below 1 are raised to 1, because the control's Minimum is 1 and a
                // lower Value would throw.
                num_bakNumber.Value = info.BakNumber < 1 ? 1 : info.BakNumber;
                tb_account.Text = info.Account;
                tb_passWord.Text = info.PassWord;
                // Checking one radio button unchecks its siblings in groupBox1. If both flags are
                // false, the designer default rb_noreset stays checked.
                rb_restartpc.Checked = info.Restart_PC;
                rb_restartsoft.Checked = info.Restart_Soft;
                dt_restart_time.Value = string.IsNullOrEmpty(info.Restart_Time) ? Convert.ToDateTime("23:00") : Convert.ToDateTime(info.Restart_Time);
                cb_week1.Checked = info.Restart_Week1;
                cb_week2.Checked = info.Restart_Week2;
                cb_week3.Checked = info.Restart_Week3;
                cb_week4.Checked = info.Restart_Week4;
                cb_week5.Checked = info.Restart_Week5;
                cb_week6.Checked = info.Restart_Week6;
                cb_week7.Checked = info.Restart_Week7;
                cb_zip_bak.Checked = info.BakZip;
                tb_zip_bak_path.Text = info.BakZipPath;
                cb_remove_suffix.Checked = info.Remove_Ruffix;
            }
            else
            {
                MessageBox.Show(resultInfo);
            }
        }
        /// <summary>
        /// If the dialog is cancelled, the existing path text is left unchanged.
        /// </summary>
        private void btn_selectpath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                tb_path.Text = fbd.SelectedPath;
            }
        }
        /// <summary>
        /// Same pattern as the backup path picker, but fills the zip backup path.
        /// </summary>
        private void btn_select_zip_bak_path_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                tb_zip_bak_path.Text = fbd.SelectedPath;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It sets the time defaults to 23:00, the backup count range to
        /// 1–10000, rb_noreset and cb_remove_suffix to checked, and checkBox1 to checked but
        /// disabled; the save handler never reads checkBox1.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tb_passWord = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tb_account = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tb_zip_bak_path = new System.Windows.Forms.TextBox();
            this.tb_path = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.btn_select_zip_bak_path = new System.Windows.Forms.Button();
            this.cb_remove_suffix = new System.Windows.Forms.CheckBox();
            this.cb_zip_bak = new System.Windows.Forms.CheckBox();
            this.btn_selectpath = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.num_bakNumber = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dt_time = new System.Windows.Forms.DateTimePicker();
            this.cb_timeDaysum = new System.Windows.Forms.CheckBox();
            this.cb_closeSystem = new System.Windows.Forms.CheckBox();
            this.cb_timeBak = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btn_enter = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rb_noreset = new System.Windows.Forms.RadioButton();
            this.rb_restartpc = new System.Windows.Forms.RadioButton();
            this.rb_restartsoft = new System.Windows.Forms.RadioButton();
            this.cb_week5 = new System.Windows.Forms.CheckBox();
            this.cb_week7 = new System.Windows.Forms.CheckBox();
            this.cb_week6 = new System.Windows.Forms.CheckBox();
            this.cb_week3 = new System.Windows.Forms.CheckBox();
            this.cb_week4 = new System.Windows.Forms.CheckBox();
            this.cb_week1 = new System.Windows.Forms.CheckBox();
            this.cb_week2 = new System.Windows.Forms.CheckBox();
            this.dt_restart_time = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.lb_open_state = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_bakNumber)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.tb_passWord);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.tb_account);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.tb_zip_bak_path);
            this.groupBox3.Controls.Add(this.tb_path);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.btn_select_zip_bak_path);
            this.groupBox3.Controls.Add(this.cb_remove_suffix);
            this.groupBox3.Controls.Add(this.checkBox1);
            this.groupBox3.Controls.Add(this.cb_zip_bak);
            this.groupBox3.Controls.Add(this.btn_selectpath);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.num_bakNumber);
            this.groupBox3.Location = new System.Drawing.Point(61, 88);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(943, 304);
            this.groupBox3.TabIndex = 11;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.ForeColor = System.Drawing.Color.Red;
            this.label14.Location = new System.Drawing.Point(438, 141);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(389, 12);
            this.label14.TabIndex = 11;
            this.label14.Text = "";
            // 
            // tb_passWord
            // 
            this.tb_passWord.Location = new System.Drawing.Point(107, 75);
            this.tb_passWord.Name = "tb_passWord";
            this.tb_passWord.PasswordChar = '*';
            this.tb_passWord.Size = new System.Drawing.Size(143, 21);
            this.tb_passWord.TabIndex = 10;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(72, 78);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 9;
            this.label10.Text = "";
            // 
            // tb_account
            // 
            this.tb_account.Location = new System.Drawing.Point(107, 47);
            this.tb_account.Name = "tb_account";
            this.tb_account.Size = new System.Drawing.Size(143, 21);
            this.tb_account.TabIndex = 8;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(60, 50);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 7;
            this.label9.Text = "";
            // 
            // tb_zip_bak_path
            // 
            this.tb_zip_bak_path.Location = new System.Drawing.Point(106, 137);
            this.tb_zip_bak_path.Name = "tb_zip_bak_path";
            this.tb_zip_bak_path.Size = new System.Drawing.Size(281, 21);
            this.tb_zip_bak_path.TabIndex = 1;
            // 
            // tb_path
            // 
            this.tb_path.Location = new System.Drawing.Point(106, 20);
            this.tb_path.Name = "tb_path";
            this.tb_path.Size = new System.Drawing.Size(251, 21);
            this.tb_path.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(256, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(275, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(47, 140);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Red;
            this.label12.Location = new System.Drawing.Point(256, 52);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(479, 12);
            this.label12.TabIndex = 6;
            this.label12.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(555, 24);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(377, 12);
            this.label8.TabIndex = 6;
            this.label8.Text = "";
            // 
            // btn_select_zip_bak_path
            // 
            this.btn_select_zip_bak_path.Location = new System.Drawing.Point(393, 136);
            this.btn_select_zip_bak_path.Name = "btn_select_zip_bak_path";
            this.btn_select_zip_bak_path.Size = new System.Drawing.Size(31, 23);
            this.btn_select_zip_bak_path.TabIndex = 2;
            this.btn_select_zip_bak_path.Text = "";
            this.btn_select_zip_bak_path.UseVisualStyleBackColor = true;
            this.btn_select_zip_bak_path.Click += new System.EventHandler(this.btn_select_zip_bak_path_Click);
            // 
            // cb_remove_suffix
            // 
            this.cb_remove_suffix.AutoSize = true;
            this.cb_remove_suffix.Checked = true;
            this.cb_remove_suffix.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_remove_suffix.Location = new System.Drawing.Point(106, 169);
            this.cb_remove_suffix.Name = "cb_remove_suffix";
            this.cb_remove_suffix.Size = new System.Drawing.Size(306, 16);
            this.cb_remove_suffix.TabIndex = 7;
            this.cb_remove_suffix.Text = "";
            this.cb_remove_suffix.UseVisualStyleBackColor = true;
            // 
            // cb_zip_bak
            // 
            this.cb_zip_bak.AutoSize = true;
            this.cb_zip_bak.Location = new System.Drawing.Point(318, 113);
            this.cb_zip_bak.Name = "cb_zip_bak";
            this.cb_zip_bak.Size = new System.Drawing.Size(168, 16);
            this.cb_zip_bak.TabIndex = 7;
            this.cb_zip_bak.Text = "";
            this.cb_zip_bak.UseVisualStyleBackColor = true;
            // 
            // btn_selectpath
            // 
            this.btn_selectpath.Location = new System.Drawing.Point(360, 19);
            this.btn_selectpath.Name = "btn_selectpath";
            this.btn_selectpath.Size = new System.Drawing.Size(31, 23);
            this.btn_selectpath.TabIndex = 2;
            this.btn_selectpath.Text = "";
            this.btn_selectpath.UseVisualStyleBackColor = true;
            this.btn_selectpath.Click += new System.EventHandler(this.btn_selectpath_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(485, 23);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 5;
            this.label7.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(397, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "";
            // 
            // num_bakNumber
            // 
            this.num_bakNumber.Location = new System.Drawing.Point(432, 19);
            this.num_bakNumber.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.num_bakNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.num_bakNumber.Name = "num_bakNumber";
            this.num_bakNumber.Size = new System.Drawing.Size(50, 21);
            this.num_bakNumber.TabIndex = 4;
            this.num_bakNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dt_time);
            this.groupBox2.Controls.Add(this.cb_timeDaysum);
            this.groupBox2.Controls.Add(this.cb_closeSystem);
            this.groupBox2.Controls.Add(this.cb_timeBak);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Location = new System.Drawing.Point(61, 26);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(943, 56);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // dt_time
            // 
            this.dt_time.CustomFormat = "";
            this.dt_time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dt_time.Location = new System.Drawing.Point(106, 20);
            this.dt_time.Name = "dt_time";
            this.dt_time.ShowUpDown = true;
            this.dt_time.Size = new System.Drawing.Size(72, 21);
            this.dt_time.TabIndex = 4;
            this.dt_time.Value = new System.DateTime(2017, 4, 25, 23, 0, 0, 0);
            // 
            // cb_timeDaysum
            // 
            this.cb_timeDaysum.AutoSize = true;
            this.cb_timeDaysum.Location = new System.Drawing.Point(285, 24);
            this.cb_timeDaysum.Name = "cb_timeDaysum";
            this.cb_timeDaysum.Size = new System.Drawing.Size(72, 16);
            this.cb_timeDaysum.TabIndex = 5;
            this.cb_timeDaysum.Text = "";
            this.cb_timeDaysum.UseVisualStyleBackColor = true;
            // 
            // cb_closeSystem
            // 
            this.cb_closeSystem.AutoSize = true;
            this.cb_closeSystem.Location = new System.Drawing.Point(457, 25);
            this.cb_closeSystem.Name = "cb_closeSystem";
            this.cb_closeSystem.Size = new System.Drawing.Size(48, 16);
            this.cb_closeSystem.TabIndex = 4;
            this.cb_closeSystem.Text = "";
            this.cb_closeSystem.UseVisualStyleBackColor = true;
            // 
            // cb_timeBak
            // 
            this.cb_timeBak.AutoSize = true;
            this.cb_timeBak.Location = new System.Drawing.Point(361, 24);
            this.cb_timeBak.Name = "cb_timeBak";
            this.cb_timeBak.Size = new System.Drawing.Size(84, 16);
            this.cb_timeBak.TabIndex = 4;
            this.cb_timeBak.Text = "";
            this.cb_timeBak.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(184, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(71, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "";
            // 
            // btn_enter
            // 
            this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_enter.Location = new System.Drawing.Point(266, 549);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(118, 40);
            this.btn_enter.TabIndex = 111;
            this.btn_enter.Text = "";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_OpenFunction_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rb_noreset);
            this.groupBox1.Controls.Add(this.rb_restartpc);
            this.groupBox1.Controls.Add(this.rb_restartsoft);
            this.groupBox1.Controls.Add(this.cb_week5);
            this.groupBox1.Controls.Add(this.cb_week7);
            this.groupBox1.Controls.Add(this.cb_week6);
            this.groupBox1.Controls.Add(this.cb_week3);
            this.groupBox1.Controls.Add(this.cb_week4);
            this.groupBox1.Controls.Add(this.cb_week1);
            this.groupBox1.Controls.Add(this.cb_week2);
            this.groupBox1.Controls.Add(this.dt_restart_time);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(61, 398);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(943, 144);
            this.groupBox1.TabIndex = 112;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // rb_noreset
            // 
            this.rb_noreset.AutoSize = true;
            this.rb_noreset.Checked = true;
            this.rb_noreset.Location = new System.Drawing.Point(347, 30);
            this.rb_noreset.Name = "rb_noreset";
            this.rb_noreset.Size = new System.Drawing.Size(119, 16);
            this.rb_noreset.TabIndex = 8;
            this.rb_noreset.TabStop = true;
            this.rb_noreset.Text = "";
            this.rb_noreset.UseVisualStyleBackColor = true;
            // 
            // rb_restartpc
            // 
            this.rb_restartpc.AutoSize = true;
            this.rb_restartpc.Location = new System.Drawing.Point(228, 30);
            this.rb_restartpc.Name = "rb_restartpc";
            this.rb_restartpc.Size = new System.Drawing.Size(95, 16);
            this.rb_restartpc.TabIndex = 8;
            this.rb_restartpc.Text = "";
            this.rb_restartpc.UseVisualStyleBackColor = true;
            // 
            // rb_restartsoft
            // 
            this.rb_restartsoft.AutoSize = true;
            this.rb_restartsoft.Location = new System.Drawing.Point(106, 30);
            this.rb_restartsoft.Name = "rb_restartsoft";
            this.rb_restartsoft.Size = new System.Drawing.Size(83, 16);
            this.rb_restartsoft.TabIndex = 8;
            this.rb_restartsoft.Text = "";
            this.rb_restartsoft.UseVisualStyleBackColor = true;
            // 
            // cb_week5
            // 
            this.cb_week5.AutoSize = true;
            this.cb_week5.Location = new System.Drawing.Point(347, 65);
            this.cb_week5.Name = "cb_week5";
            this.cb_week5.Size = new System.Drawing.Size(48, 16);
            this.cb_week5.TabIndex = 7;
            this.cb_week5.Text = "";
            this.cb_week5.UseVisualStyleBackColor = true;
            // 
            // cb_week7
            // 
            this.cb_week7.AutoSize = true;
            this.cb_week7.Location = new System.Drawing.Point(468, 65);
            this.cb_week7.Name = "cb_week7";
            this.cb_week7.Size = new System.Drawing.Size(48, 16);
            this.cb_week7.TabIndex = 7;
            this.cb_week7.Text = "";
            this.cb_week7.UseVisualStyleBackColor = true;
            // 
            // cb_week6
            // 
            this.cb_week6.AutoSize = true;
            this.cb_week6.Location = new System.Drawing.Point(408, 65);
            this.cb_week6.Name = "cb_week6";
            this.cb_week6.Size = new System.Drawing.Size(48, 16);
            this.cb_week6.TabIndex = 7;
            this.cb_week6.Text = "";
            this.cb_week6.UseVisualStyleBackColor = true;
            // 
            // cb_week3
            // 
            this.cb_week3.AutoSize = true;
            this.cb_week3.Location = new System.Drawing.Point(228, 65);
            this.cb_week3.Name = "cb_week3";
            this.cb_week3.Size = new System.Drawing.Size(48, 16);
            this.cb_week3.TabIndex = 7;
            this.cb_week3.Text = "";
            this.cb_week3.UseVisualStyleBackColor = true;
            // 
            // cb_week4
            // 
            this.cb_week4.AutoSize = true;
            this.cb_week4.Location = new System.Drawing.Point(290, 65);
            this.cb_week4.Name = "cb_week4";
            this.cb_week4.Size = new System.Drawing.Size(48, 16);
            this.cb_week4.TabIndex = 7;
            this.cb_week4.Text = "";
            this.cb_week4.UseVisualStyleBackColor = true;
            // 
            // cb_week1
            // 
            this.cb_week1.AutoSize = true;
            this.cb_week1.Location = new System.Drawing.Point(106, 65);
            this.cb_week1.Name = "cb_week1";
            this.cb_week1.Size = new System.Drawing.Size(48, 16);
            this.cb_week1.TabIndex = 7;
            this.cb_week1.Text = "";
            this.cb_week1.UseVisualStyleBackColor = true;
            // 
            // cb_week2
            // 
            this.cb_week2.AutoSize = true;
            this.cb_week2.Location = new System.Drawing.Point(169, 65);
            this.cb_week2.Name = "cb_week2";
            this.cb_week2.Size = new System.Drawing.Size(48, 16);
            this.cb_week2.TabIndex = 7;
            this.cb_week2.Text = "";
            this.cb_week2.UseVisualStyleBackColor = true;
            // 
            // dt_restart_time
            // 
            this.dt_restart_time.CustomFormat = "";
            this.dt_restart_time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dt_restart_time.Location = new System.Drawing.Point(106, 101);
            this.dt_restart_time.Name = "dt_restart_time";
            this.dt_restart_time.ShowUpDown = true;
            this.dt_restart_time.Size = new System.Drawing.Size(72, 21);
            this.dt_restart_time.TabIndex = 4;
            this.dt_restart_time.Value = new System.DateTime(2017, 4, 25, 23, 0, 0, 0);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "";
            // 
            // lb_open_state
            // 
            this.lb_open_state.AutoSize = true;
            this.lb_open_state.Font = new System.Drawing.Font("", 9F);
            this.lb_open_state.Location = new System.Drawing.Point(408, 561);
            this.lb_open_state.Name = "lb_open_state";
            this.lb_open_state.Size = new System.Drawing.Size(65, 12);
            this.lb_open_state.TabIndex = 113;
            this.lb_open_state.Text = "开机重启电脑";
            // 
            // label13
            // 
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Location = new System.Drawing.Point(105, 188);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(618, 100);
            this.label13.TabIndex = 6;
            this.label13.Text = "";
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Enabled = false;
            this.checkBox1.Location = new System.Drawing.Point(106, 113);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(204, 16);
            this.checkBox1.TabIndex = 7;
            this.checkBox1.Text = "";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 24);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 7;
            this.label6.Text = "";
            // 
            // UBaseSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lb_open_state);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_enter);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Name = "UBaseSet";
            this.Size = new System.Drawing.Size(1060, 594);
            this.Load += new System.EventHandler(this.FrmBakDataMainager_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_bakNumber)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
