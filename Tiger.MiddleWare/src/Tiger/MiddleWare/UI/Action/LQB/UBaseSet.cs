/*
 * Loads, edits and saves a group of amount, payment and branch settings in a WinForms user
 * control. The constructor reads the stored settings through LQBHelper into the controls.
 * btn_enter_Click reads the controls back, takes both middleware addresses from a system option,
 * asks the user to confirm when an address differs from the displayed text, and saves through
 * LQBHelper. Checkbox handlers keep dependent controls (the max pay amount and the branch button)
 * in step with their boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models.OpenToolInfo;

namespace Tiger.MiddleWare.UI.Action.LQB
{
	public class UBaseSet : UserControl
	{
		private System.ComponentModel.IContainer components;
		private Label label20;
		private CheckBox cb_allowRepeatReward;
		private Label label19;
		private NumericUpDown num_allowRewardAmount;
		private Label label2;
		private Label label18;
		private NumericUpDown num_StartReward;
		private GroupBox groupBox1;
		private Label label22;
		private Button btn_selectBranch;
		private CheckBox cb_OpenBranch;
		private Label label9;
		private Button btn_enter;
		private Label label12;
		private Label label11;
		private NumericUpDown num_maxpayamount;
		private CheckBox cb_paymode;
		private Label label10;
		private Label label5;
		private Label label6;
		private NumericUpDown num_initamount;
		private Label label4;
		private Label label3;
		private NumericUpDown num_lessamount;
		private Label label21;
		private GroupBox groupBox2;
		private Label label23;
		private Label label24;
		private MaskedTextBox tb_MiddleWareUrl;
		private Label label1;
		private Label label7;
		private Label label8;
		private Label label13;
		private MaskedTextBox tb_BranchMidderWareUrl;
		/// <summary>
		/// InitializeComponent must run first because the control fields are null until it creates
		/// them. A stored amount outside a NumericUpDown's range (0 to its Maximum) makes the Value
		/// setter throw, so the catch shows the error and the remaining fields keep their designer
		/// defaults.
		/// </summary>
		public UBaseSet()
		{
			InitializeComponent();
			try
			{
				LQBSettingInfo lQBSetting;
				string error = "";
				if (LQBHelper._LqbHelper.GetDatabaseLQBInfo(out lQBSetting, ref error))
				{
					// An empty MiddleWareUrl is treated as "nothing saved yet", so the designer
					// defaults stay.
					if (!string.IsNullOrEmpty(lQBSetting.MiddleWareUrl))
					{
						num_lessamount.Value = lQBSetting.LessAmount;
						num_initamount.Value = lQBSetting.InitAmount;
						num_maxpayamount.Value = lQBSetting.MaxPayAmount;
						cb_paymode.Checked = lQBSetting.PayMode;
						cb_OpenBranch.Checked = lQBSetting.IsOpenBranch;
						cb_allowRepeatReward.Checked = lQBSetting.AllowRepeatReward;
						num_allowRewardAmount.Value = lQBSetting.AllowRewardAmount;
						num_StartReward.Value = lQBSetting.StartRewardAmount;
						tb_MiddleWareUrl.Text = lQBSetting.MiddleWareUrl;
						if (!string.IsNullOrEmpty(lQBSetting.BranchMiddleWareUrl))
						{
							tb_BranchMidderWareUrl.Text = lQBSetting.BranchMiddleWareUrl;
						}
					}
					cb_OpenBranch.Checked = lQBSetting.IsOpenBranch;
					btn_selectBranch.Enabled = lQBSetting.IsOpenBranch;
				}
				else
				{
					MessageBox.Show(error);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("μ²αΕζΈε€±θ΄₯οΌ»" + e);
			}
		}
		/// <summary>
		/// Ends either on a validation return or with the save result shown. On success it also
		/// sets the parent form's DialogResult to OK.
		/// </summary>
		private void btn_enter_Click(object sender, EventArgs e)
		{
			try
			{
				string error = "";
				// Both addresses come from the stored option, not from the disabled text boxes.
				string middleWareUrl = GlobalHelper._Global.GetSysOptionValue("IsTMFmodel", "");
				string branchMiddleWareUrl = GlobalHelper._Global.GetSysOptionValue("IsTMFmodel", "");
				if (string.IsNullOrEmpty(middleWareUrl))
				{
					MessageBox.Show("δΈδΈΏθ¦δΈηθΊ«δ»½θ―ιͺδΈ­εΏζοΌ");
					return;
				}
				// Contains is a substring test against the stored option value. Answering No
				// aborts the save, while Yes keeps the stored value, because the info object below
				// takes middleWareUrl, not the text box.
				if (!middleWareUrl.Contains(tb_MiddleWareUrl.Text) && MessageBox.Show("\n δΈδΈͺδΈε­ε¨οΌζ―ε¦θ¦δ»₯ " + middleWareUrl + " δ½δΈΊιε·ε¨οΌ", "o(οΌΎβ½ΒΕ οΌΎ)o                                               ", MessageBoxButtons.YesNo) == DialogResult.No)
				{
					return;
				}
				// The branch address is only checked when branching is on, but branchMiddleWareUrl is
				// saved either way.
				if (cb_OpenBranch.Checked)
				{
					if (string.IsNullOrEmpty(branchMiddleWareUrl))
					{
						MessageBox.Show("δΈδΈΏθ¦δΈηθΊ«δ»½θ―ιͺδΈ­εΏζοΌ");
						return;
					}
					if (!branchMiddleWareUrl.Contains(tb_BranchMidderWareUrl.Text) && MessageBox.Show("\n δΈδΈͺδΈε­ε¨οΌζ―ε¦θ¦δ»₯ " + branchMiddleWareUrl + " δ½δΈΊιε·ε¨οΌ", "o(οΌΎβ½ΒΕ οΌΎ)o                                               ", MessageBoxButtons.YesNo) == DialogResult.No)
					{
						return;
					}
				}
				LQBSettingInfo info = new LQBSettingInfo
				{
					BranchMiddleWareUrl = branchMiddleWareUrl,
					MiddleWareUrl = middleWareUrl,
					IsOpenBranch = cb_OpenBranch.Checked,
					InitAmount = num_initamount.Value,
					LessAmount = num_lessamount.Value,
					MaxPayAmount = num_maxpayamount.Value,
					PayMode = cb_paymode.Checked,
					AllowRepeatReward = cb_allowRepeatReward.Checked,
					AllowRewardAmount = num_allowRewardAmount.Value,
					StartRewardAmount = num_StartReward.Value
				};
				if (LQBHelper._LqbHelper.SaveLQBSetting(info, ref error))
				{
					FindForm().DialogResult = DialogResult.OK;
				}
				// Shown on success and on failure, since SaveLQBSetting reports through error
				// either way.
				MessageBox.Show(error);
			}
			catch (Exception ex)
			{
				MessageBox.Show("η«ζ΅θ―θ―εΈοΌ»" + ex.ToString());
			}
		}
		/// <summary>
		/// num_maxpayamount starts ReadOnly, so it becomes editable only while pay mode is checked.
		/// </summary>
		private void cb_paymode_CheckedChanged(object sender, EventArgs e)
		{
			num_maxpayamount.ReadOnly = !cb_paymode.Checked;
		}
		private void cb_OpenBranch_CheckedChanged(object sender, EventArgs e)
		{
			btn_selectBranch.Enabled = cb_OpenBranch.Checked;
		}
		/// <summary>
		/// The Checked test mirrors the button's Enabled state. It opens the branch data form
		/// modally for this tool type.
		/// </summary>
		private void btn_selectBranch_Click(object sender, EventArgs e)
		{
			if (cb_OpenBranch.Checked)
			{
				FrmBranchDownData frmBranchDownData = new FrmBranchDownData(OpenToolType.零钱包);
				frmBranchDownData.StartPosition = FormStartPosition.CenterScreen;
				frmBranchDownData.ShowDialog();
			}
		}
		private void num_StartReward_ValueChanged(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// Runs after focus leaves the field, not on each ValueChanged. The checkbox Tag holds a
		/// format string, and this method fills it with the current start reward.
		/// </summary>
		private void num_StartReward_Validated(object sender, EventArgs e)
		{
			cb_allowRepeatReward.Text = string.Format(cb_allowRepeatReward.Tag.ToString(), num_StartReward.Value.ToString());
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Decimals built from int[] keep the scale in bits 16–23 of the last element. For example,
		/// {5,0,0,65536} has scale 1, which gives 0.5 for the increment and value of max pay
		/// amount.
		/// </summary>
		private void InitializeComponent()
		{
			this.label20 = new Label();
			this.cb_allowRepeatReward = new CheckBox();
			this.label19 = new Label();
			this.num_allowRewardAmount = new NumericUpDown();
			this.label2 = new Label();
			this.label18 = new Label();
			this.num_StartReward = new NumericUpDown();
			this.groupBox1 = new GroupBox();
			this.label22 = new Label();
			this.btn_selectBranch = new Button();
			this.cb_OpenBranch = new CheckBox();
			this.label9 = new Label();
			this.btn_enter = new Button();
			this.label12 = new Label();
			this.label11 = new Label();
			this.num_maxpayamount = new NumericUpDown();
			this.cb_paymode = new CheckBox();
			this.label10 = new Label();
			this.label5 = new Label();
			this.label6 = new Label();
			this.num_initamount = new NumericUpDown();
			this.label4 = new Label();
			this.label3 = new Label();
			this.num_lessamount = new NumericUpDown();
			this.label21 = new Label();
			this.groupBox2 = new GroupBox();
			this.label23 = new Label();
			this.label24 = new Label();
			this.tb_MiddleWareUrl = new MaskedTextBox();
			this.label1 = new Label();
			this.label7 = new Label();
			this.label8 = new Label();
			this.label13 = new Label();
			this.tb_BranchMidderWareUrl = new MaskedTextBox();
			((ISupportInitialize)this.num_allowRewardAmount).BeginInit();
			((ISupportInitialize)this.num_StartReward).BeginInit();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)this.num_maxpayamount).BeginInit();
			((ISupportInitialize)this.num_initamount).BeginInit();
			((ISupportInitialize)this.num_lessamount).BeginInit();
			this.groupBox2.SuspendLayout();
			base.SuspendLayout();
			this.label20.AutoSize = true;
			this.label20.ForeColor = Color.Black;
			this.label20.Location = new Point(558, 302);
			this.label20.Name = "label20";
			this.label20.Size = new Size(0, 12);
			this.label20.TabIndex = 118;
			this.cb_allowRepeatReward.AutoSize = true;
			this.cb_allowRepeatReward.ForeColor = Color.Black;
			this.cb_allowRepeatReward.Location = new Point(180, 344);
			this.cb_allowRepeatReward.Name = "cb_allowRepeatReward";
			this.cb_allowRepeatReward.Size = new Size(246, 16);
			this.cb_allowRepeatReward.TabIndex = 117;
			this.cb_allowRepeatReward.Tag = "ειεθ{θ§εζΉεεζζζ¦η£ε²οΌθ?Ύη½?δΌ’δΏδΊε{{0}}ίε ";
			this.cb_allowRepeatReward.Text = "εζι²ζ§εη’ζΎζ§";
			this.cb_allowRepeatReward.UseVisualStyleBackColor = true;
			this.label19.AutoSize = true;
			this.label19.ForeColor = Color.Black;
			this.label19.Location = new Point(512, 320);
			this.label19.Name = "label19";
			this.label19.Size = new Size(17, 12);
			this.label19.TabIndex = 116;
			this.label19.Text = "ω";
			this.num_allowRewardAmount.DecimalPlaces = 4;
			this.num_allowRewardAmount.ForeColor = Color.Black;
			this.num_allowRewardAmount.Location = new Point(437, 316);
			this.num_allowRewardAmount.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.num_allowRewardAmount.Name = "num_allowRewardAmount";
			this.num_allowRewardAmount.Size = new Size(67, 21);
			this.num_allowRewardAmount.TabIndex = 115;
			this.num_allowRewardAmount.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.label2.AutoSize = true;
			this.label2.ForeColor = Color.Black;
			this.label2.Location = new Point(330, 320);
			this.label2.Name = "label2";
			this.label2.Size = new Size(101, 12);
			this.label2.TabIndex = 114;
			this.label2.Text = "εΏ";
			this.label18.AutoSize = true;
			this.label18.Location = new Point(98, 320);
			this.label18.Name = "label18";
			this.label18.Size = new Size(77, 12);
			this.label18.TabIndex = 113;
			this.label18.Text = "II.οΌζΆθ΄Ήηεζ΅ιηζ³θ΄Ή∩οΌζΆδΌ―γεζΆθ΄ΉηοΌεη°θͺ?η½?ε·₯θδ ";
			this.num_StartReward.DecimalPlaces = 4;
			this.num_StartReward.Location = new Point(180, 316);
			this.num_StartReward.Maximum = new decimal(new int[]
			{
				999999,
				0,
				0,
				0
			});
			this.num_StartReward.Name = "num_StartReward";
			this.num_StartReward.Size = new Size(143, 21);
			this.num_StartReward.TabIndex = 112;
			this.num_StartReward.Value = new decimal(new int[]
			{
				10,
				0,
				0,
				0
			});
			this.num_StartReward.ValueChanged += new EventHandler(this.num_StartReward_ValueChanged);
			this.num_StartReward.Validated += new EventHandler(this.num_StartReward_Validated);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.tb_BranchMidderWareUrl);
			this.groupBox1.Controls.Add(this.label22);
			this.groupBox1.Controls.Add(this.btn_selectBranch);
			this.groupBox1.Controls.Add(this.cb_OpenBranch);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.ForeColor = Color.Black;
			this.groupBox1.Location = new Point(56, 48);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(854, 116);
			this.groupBox1.TabIndex = 111;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "εθ΅ηδΈδΈ";
			this.label22.ForeColor = Color.Black;
			this.label22.Location = new Point(273, 88);
			this.label22.Name = "label22";
			this.label22.Size = new Size(210, 17);
			this.label22.TabIndex = 37;
			this.label22.Text = "μ³ε δΊε«θΊ«δ»½θ―ιͺγζΘζ₯θζι";
			this.btn_selectBranch.Enabled = false;
			this.btn_selectBranch.Location = new Point(122, 83);
			this.btn_selectBranch.Name = "btn_selectBranch";
			this.btn_selectBranch.Size = new Size(145, 23);
			this.btn_selectBranch.TabIndex = 36;
			this.btn_selectBranch.Text = "Beanζ¬εΊζ°ζ?δΈθ½½";
			this.btn_selectBranch.UseVisualStyleBackColor = true;
			this.btn_selectBranch.Click += new EventHandler(this.btn_selectBranch_Click);
			this.cb_OpenBranch.AutoSize = true;
			this.cb_OpenBranch.ForeColor = Color.Black;
			this.cb_OpenBranch.Location = new Point(123, 27);
			this.cb_OpenBranch.Name = "cb_OpenBranch";
			this.cb_OpenBranch.Size = new Size(216, 16);
			this.cb_OpenBranch.TabIndex = 2;
			this.cb_OpenBranch.Text = "εΌε―εεΊ";
			this.cb_OpenBranch.UseVisualStyleBackColor = true;
			this.cb_OpenBranch.CheckedChanged += new EventHandler(this.cb_OpenBranch_CheckedChanged);
			this.label9.ForeColor = Color.Black;
			this.label9.Location = new Point(332, 28);
			this.label9.Name = "label9";
			this.label9.Size = new Size(210, 17);
			this.label9.TabIndex = 12;
			this.label9.Text = "εΌε―εεΊ ειεδΈΊθͺ±εδ»₯εOFF εΊθγδΎηΆε¯Όθͺ₯界面βεεβ,εζ΅ι界面βζ΅ιβεζ΄εΏ­ε±οΌεΌε―εεΊεεͺιζ‘θΎδΈθ―ζΎεΊ";
			this.btn_enter.ForeColor = SystemColors.WindowText;
			this.btn_enter.Location = new Point(301, 374);
			this.btn_enter.Name = "btn_enter";
			this.btn_enter.Size = new Size(118, 40);
			this.btn_enter.TabIndex = 110;
			this.btn_enter.Text = "θ?Ύη½?";
			this.btn_enter.UseVisualStyleBackColor = true;
			this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
			this.label12.AutoSize = true;
			this.label12.ForeColor = Color.Black;
			this.label12.Location = new Point(345, 46);
			this.label12.Name = "label12";
			this.label12.Size = new Size(119, 12);
			this.label12.TabIndex = 109;
			this.label12.Text = "(εΏιοΌη»θ½¦εΊηδ»»ζ²ιδθι)";
			this.label11.AutoSize = true;
			this.label11.Location = new Point(274, 46);
			this.label11.Name = "label11";
			this.label11.Size = new Size(65, 12);
			this.label11.TabIndex = 108;
			this.label11.Text = "(εΏιοΌ)";
			this.num_maxpayamount.DecimalPlaces = 4;
			this.num_maxpayamount.Increment = new decimal(new int[]
			{
				5,
				0,
				0,
				65536
			});
			this.num_maxpayamount.Location = new Point(123, 42);
			this.num_maxpayamount.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.num_maxpayamount.Name = "num_maxpayamount";
			this.num_maxpayamount.ReadOnly = true;
			this.num_maxpayamount.Size = new Size(144, 21);
			this.num_maxpayamount.TabIndex = 107;
			this.num_maxpayamount.Value = new decimal(new int[]
			{
				5,
				0,
				0,
				65536
			});
			this.cb_paymode.AutoSize = true;
			this.cb_paymode.Location = new Point(123, 20);
			this.cb_paymode.Name = "cb_paymode";
			this.cb_paymode.Size = new Size(156, 16);
			this.cb_paymode.TabIndex = 106;
			this.cb_paymode.Text = "ε’ζ₯εδ»δΉ(ε₯εζζΆθ΄Ή)";
			this.cb_paymode.UseVisualStyleBackColor = true;
			this.cb_paymode.CheckedChanged += new EventHandler(this.cb_paymode_CheckedChanged);
			this.label10.AutoSize = true;
			this.label10.ForeColor = Color.Black;
			this.label10.Location = new Point(353, 211);
			this.label10.Name = "label10";
			this.label10.Size = new Size(137, 12);
			this.label10.TabIndex = 105;
			this.label10.Text = "εζΆθ΄Ή>1εδΉε";
			this.label5.AutoSize = true;
			this.label5.ForeColor = Color.Black;
			this.label5.Location = new Point(330, 211);
			this.label5.Name = "label5";
			this.label5.Size = new Size(17, 12);
			this.label5.TabIndex = 104;
			this.label5.Text = "οΌ";
			this.label6.AutoSize = true;
			this.label6.Location = new Point(85, 211);
			this.label6.Name = "label6";
			this.label6.Size = new Size(89, 12);
			this.label6.TabIndex = 103;
			this.label6.Text = "1.εζ΅ιγ¨οΌ";
			this.num_initamount.DecimalPlaces = 4;
			this.num_initamount.Location = new Point(179, 207);
			this.num_initamount.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.num_initamount.Name = "num_initamount";
			this.num_initamount.Size = new Size(145, 21);
			this.num_initamount.TabIndex = 102;
			this.label4.AutoSize = true;
			this.label4.ForeColor = Color.Black;
			this.label4.Location = new Point(330, 180);
			this.label4.Name = "label4";
			this.label4.Size = new Size(113, 12);
			this.label4.TabIndex = 101;
			this.label4.Text = "εε§θ΄’ζ»ιοΌ";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(122, 180);
			this.label3.Name = "label3";
			this.label3.Size = new Size(53, 12);
			this.label3.TabIndex = 100;
			this.label3.Text = "ι¨οΌ";
			this.num_lessamount.DecimalPlaces = 4;
			this.num_lessamount.Location = new Point(179, 176);
			this.num_lessamount.Maximum = new decimal(new int[]
			{
				10000,
				0,
				0,
				0
			});
			this.num_lessamount.Name = "num_lessamount";
			this.num_lessamount.Size = new Size(144, 21);
			this.num_lessamount.TabIndex = 99;
			this.num_lessamount.Value = new decimal(new int[]
			{
				1,
				0,
				0,
				0
			});
			this.label21.AutoSize = true;
			this.label21.Location = new Point(17, 46);
			this.label21.Name = "label21";
			this.label21.Size = new Size(101, 12);
			this.label21.TabIndex = 119;
			this.label21.Text = "ιζ³ζΆθ΄ΉιοΌ";
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.num_maxpayamount);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.cb_paymode);
			this.groupBox2.ForeColor = Color.Black;
			this.groupBox2.Location = new Point(56, 233);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(854, 76);
			this.groupBox2.TabIndex = 120;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "ζδ½";
			this.label23.AutoSize = true;
			this.label23.ForeColor = Color.Black;
			this.label23.Location = new Point(285, 21);
			this.label23.Name = "label23";
			this.label23.Size = new Size(137, 12);
			this.label23.TabIndex = 120;
			this.label23.Text = "οΌΊοΌ­οΌ¦ο½ηδΈΏθ¦γζΆζΏ";
			this.label24.AutoSize = true;
			this.label24.ForeColor = Color.Black;
			this.label24.Location = new Point(535, 320);
			this.label24.Name = "label24";
			this.label24.Size = new Size(155, 12);
			this.label24.TabIndex = 121;
			this.label24.Text = "III.οΌζ―ειοΌεζΆθ΄Ή";
			this.tb_MiddleWareUrl.Enabled = false;
			this.tb_MiddleWareUrl.Location = new Point(179, 16);
			this.tb_MiddleWareUrl.Name = "tb_MiddleWareUrl";
			this.tb_MiddleWareUrl.Size = new Size(196, 21);
			this.tb_MiddleWareUrl.TabIndex = 171;
			this.tb_MiddleWareUrl.Text = "############";
			this.label1.AutoSize = true;
			this.label1.Location = new Point(109, 19);
			this.label1.Name = "label1";
			this.label1.Size = new Size(65, 12);
			this.label1.TabIndex = 169;
			this.label1.Text = "θͺε¨ιε·ε¨οΌ";
			this.label7.AutoSize = true;
			this.label7.ForeColor = Color.Black;
			this.label7.Location = new Point(381, 20);
			this.label7.Name = "label7";
			this.label7.Size = new Size(383, 12);
			this.label7.TabIndex = 170;
			this.label7.Text = "μ³ε δΊε«εεΊθΊ«δ»½θ―ιͺγ";
			this.label8.AutoSize = true;
			this.label8.ForeColor = Color.Black;
			this.label8.Location = new Point(323, 56);
			this.label8.Name = "label8";
			this.label8.Size = new Size(407, 12);
			this.label8.TabIndex = 103;
			this.label8.Text = "ιε·ε¨οΌδ»₯εΏ«ι ιεεη½;ε¨";
			this.label13.AutoSize = true;
			this.label13.Location = new Point(28, 56);
			this.label13.Name = "label13";
			this.label13.Size = new Size(89, 12);
			this.label13.TabIndex = 101;
			this.label13.Text = "(εΏιοΌδΈι θ¦ζιθεδΉι΄η»θ½¦)";
			this.tb_BranchMidderWareUrl.Enabled = false;
			this.tb_BranchMidderWareUrl.Location = new Point(123, 53);
			this.tb_BranchMidderWareUrl.Name = "tb_BranchMidderWareUrl";
			this.tb_BranchMidderWareUrl.Size = new Size(194, 21);
			this.tb_BranchMidderWareUrl.TabIndex = 102;
			this.tb_BranchMidderWareUrl.Text = "############";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			base.Controls.Add(this.tb_MiddleWareUrl);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.label7);
			base.Controls.Add(this.label24);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.label20);
			base.Controls.Add(this.cb_allowRepeatReward);
			base.Controls.Add(this.label19);
			base.Controls.Add(this.num_allowRewardAmount);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label18);
			base.Controls.Add(this.num_StartReward);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.btn_enter);
			base.Controls.Add(this.label10);
			base.Controls.Add(this.label5);
			base.Controls.Add(this.label6);
			base.Controls.Add(this.num_initamount);
			base.Controls.Add(this.label4);
			base.Controls.Add(this.label3);
			base.Controls.Add(this.num_lessamount);
			base.Name = "UBaseSet";
			base.Size = new Size(946, 489);
			((ISupportInitialize)this.num_allowRewardAmount).EndInit();
			((ISupportInitialize)this.num_StartReward).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)this.num_maxpayamount).EndInit();
			((ISupportInitialize)this.num_initamount).EndInit();
			((ISupportInitialize)this.num_lessamount).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
