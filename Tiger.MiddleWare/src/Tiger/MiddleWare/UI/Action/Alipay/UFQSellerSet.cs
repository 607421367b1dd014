/*
 * Edits the Alipay installment settings that GlobalHelper._Global stores as a string-to-string
 * dictionary. The constructor builds the controls, asks GetAlipayFQSetting to fill a dictionary,
 * and copies each recognised key into a checkbox or numeric box. The save button gathers the same
 * seven keys back and passes them to SaveAlipayFQSetting. Checking the master checkbox enables the
 * seven dependent controls, which start disabled. Load and save failures are shown in a message
 * box instead of propagating.
 */
namespace Tiger.MiddleWare.UI.Action.Alipay
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Tiger.MiddleWare.Models;

    public class UFQSellerSet : UserControl
    {
        private Button btn_enter;
        /// <summary>
        /// Master switch: its CheckedChanged handler keeps the seven dependent controls enabled
        /// only while it is checked.
        /// </summary>
        private CheckBox cb_allow_fq;
        private CheckBox cb_fq_allow_six;
        private CheckBox cb_fq_allow_three;
        private CheckBox cb_fq_allow_twelve;
        private IContainer components;
        private Label label1;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        /// <summary>
        /// Assigning a NumericUpDown Value outside its Minimum–Maximum range throws, so loaded
        /// settings must fall inside these ranges.
        /// </summary>
        private NumericUpDown num_allow_fq_amt;
        private NumericUpDown num_fq_allow_six_ratio;
        private NumericUpDown num_fq_allow_three_ratio;
        private NumericUpDown num_fq_allow_twelve_ratio;

        public UFQSellerSet()
        {
            this.InitializeComponent();
            try
            {
                // GetAlipayFQSetting fills this through the ref parameter. Unrecognised keys are
                // ignored, and a missing key leaves its control at the designer default.
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                W82RetMsg alipayFQSetting = GlobalHelper._Global.GetAlipayFQSetting(ref dictionary);
                if (!alipayFQSetting.State)
                {
                    MessageBox.Show(alipayFQSetting.Msg);
                }
                else
                {
                    foreach (string str in dictionary.Keys)
                    {
                        // A flag counts as checked only for the exact lowercase string "true", so
                        // "True" leaves the box unchecked. Setting Checked to true here fires
                        // cb_allow_fq_CheckedChanged, which enables the dependent controls.
                        if (str == "AllowFQ")
                        {
                            this.cb_allow_fq.Checked = dictionary[str] == "true";
                            continue;
                        }
                        if (str == "AllowFQAmt")
                        {
                            // decimal.Parse uses the current culture and throws on malformed text,
                            // and an out-of-range Value throws too. Either exception reaches the
                            // catch, which ends the loop, so keys enumerated after the failing one
                            // are not applied.
                            this.num_allow_fq_amt.Value = decimal.Parse(dictionary[str]);
                            continue;
                        }
                        if (str == "AllowFQTwelve")
                        {
                            this.cb_fq_allow_twelve.Checked = dictionary[str] == "true";
                            continue;
                        }
                        if (str == "AllowFQTwelveRatio")
                        {
                            this.num_fq_allow_twelve_ratio.Value = decimal.Parse(dictionary[str]);
                            continue;
                        }
                        if (str == "AllowFQThree")
                        {
                            this.cb_fq_allow_three.Checked = dictionary[str] == "true";
                            continue;
                        }
                        if (str == "AllowFQThreeRatio")
                        {
                            this.num_fq_allow_three_ratio.Value = decimal.Parse(dictionary[str]);
                            continue;
                        }
                        if (str == "AllowFQSix")
                        {
                            this.cb_fq_allow_six.Checked = dictionary[str] == "true";
                            continue;
                        }
                        if (str == "AllowFQSixRatio")
                        {
                            this.num_fq_allow_six_ratio.Value = decimal.Parse(dictionary[str]);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                // These keys match the ones read in the constructor, so saved settings load back
                // into the same controls. Flags are written in lowercase to match the "true"
                // comparison, and numbers use the current culture, as decimal.Parse does on load.
                Dictionary<string, string> newConfig = new Dictionary<string, string> {
                    { 
                        "AllowFQ",
                        this.cb_allow_fq.Checked ? "true" : "false"
                    }
                };
                newConfig.Add("AllowFQAmt", this.num_allow_fq_amt.Value.ToString());
                newConfig.Add("AllowFQThree", this.cb_fq_allow_three.Checked ? "true" : "false");
                newConfig.Add("AllowFQThreeRatio", this.num_fq_allow_three_ratio.Value.ToString());
                newConfig.Add("AllowFQSix", this.cb_fq_allow_six.Checked ? "true" : "false");
                newConfig.Add("AllowFQSixRatio", this.num_fq_allow_six_ratio.Value.ToString());
                newConfig.Add("AllowFQTwelve", this.cb_fq_allow_twelve.Checked ? "true" : "false");
                newConfig.Add("AllowFQTwelveRatio", this.num_fq_allow_twelve_ratio.Value.ToString());
                // The returned Msg is shown whether or not the save succeeded.
                MessageBox.Show(GlobalHelper._Global.SaveAlipayFQSetting(newConfig).Msg);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }

        /// <summary>
        /// Unchecking the master switch disables the seven controls but keeps their values, and
        /// btn_enter_Click still saves them.
        /// </summary>
        private void cb_allow_fq_CheckedChanged(object sender, EventArgs e)
        {
            this.cb_fq_allow_three.Enabled = this.cb_allow_fq.Checked;
            this.num_allow_fq_amt.Enabled = this.cb_allow_fq.Checked;
            this.num_fq_allow_three_ratio.Enabled = this.cb_allow_fq.Checked;
            this.num_fq_allow_twelve_ratio.Enabled = this.cb_allow_fq.Checked;
            this.cb_fq_allow_six.Enabled = this.cb_allow_fq.Checked;
            this.cb_fq_allow_twelve.Enabled = this.cb_allow_fq.Checked;
            this.num_fq_allow_six_ratio.Enabled = this.cb_allow_fq.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Apart from the labels, the button and the master checkbox, the controls start with
        /// Enabled false. They become usable only when cb_allow_fq becomes checked, either through
        /// a loaded "true" or a user click.
        /// </summary>
        private void InitializeComponent()
        {
            this.cb_allow_fq = new CheckBox();
            this.num_allow_fq_amt = new NumericUpDown();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.cb_fq_allow_three = new CheckBox();
            this.label5 = new Label();
            this.cb_fq_allow_six = new CheckBox();
            this.cb_fq_allow_twelve = new CheckBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.num_fq_allow_three_ratio = new NumericUpDown();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.num_fq_allow_six_ratio = new NumericUpDown();
            this.label13 = new Label();
            this.label14 = new Label();
            this.label15 = new Label();
            this.num_fq_allow_twelve_ratio = new NumericUpDown();
            this.btn_enter = new Button();
            this.label16 = new Label();
            this.num_allow_fq_amt.BeginInit();
            this.num_fq_allow_three_ratio.BeginInit();
            this.num_fq_allow_six_ratio.BeginInit();
            this.num_fq_allow_twelve_ratio.BeginInit();
            base.SuspendLayout();
            this.cb_allow_fq.AutoSize = true;
            this.cb_allow_fq.ForeColor = Color.Black;
            this.cb_allow_fq.Location = new Point(172, 0x2f);
            this.cb_allow_fq.Name = "cb_allow_fq";
            this.cb_allow_fq.Size = new Size(96, 16);
            this.cb_allow_fq.TabIndex = 0;
            this.cb_allow_fq.Tag = "AllowFQ";
            this.cb_allow_fq.Text = "是否开启分期";
            this.cb_allow_fq.UseVisualStyleBackColor = true;
            this.cb_allow_fq.CheckedChanged += new EventHandler(this.cb_allow_fq_CheckedChanged);
            this.num_allow_fq_amt.Enabled = false;
            this.num_allow_fq_amt.ForeColor = Color.Black;
            this.num_allow_fq_amt.Location = new Point(296, 0x2e);
            this.num_allow_fq_amt.Maximum = new decimal(new int[] { 0x2710, 0, 0, 0 });
            this.num_allow_fq_amt.Name = "num_allow_fq_amt";
            this.num_allow_fq_amt.Size = new Size(120, 0x15);
            this.num_allow_fq_amt.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(423, 51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x7d, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "开启分期最低金额";
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(0x5b, 50);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x35, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "分期选项";
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(91, 89);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x35, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "分期选项";
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(294, 87);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x65, 12);
            this.label4.TabIndex = 5;
            this.label4.Text = "3期是否手续费加收";
            this.cb_fq_allow_three.AutoSize = true;
            this.cb_fq_allow_three.Enabled = false;
            this.cb_fq_allow_three.ForeColor = Color.Black;
            this.cb_fq_allow_three.Location = new Point(172, 0x58);
            this.cb_fq_allow_three.Name = "cb_fq_allow_three";
            this.cb_fq_allow_three.Size = new Size(0x60, 0x10);
            this.cb_fq_allow_three.TabIndex = 0;
            this.cb_fq_allow_three.Text = "3期";
            this.cb_fq_allow_three.UseVisualStyleBackColor = true;
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(0x1d6, 0x58);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x47, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "6期免息期数";
            this.cb_fq_allow_six.AutoSize = true;
            this.cb_fq_allow_six.Enabled = false;
            this.cb_fq_allow_six.ForeColor = Color.Black;
            this.cb_fq_allow_six.Location = new Point(172, 0x7e);
            this.cb_fq_allow_six.Name = "cb_fq_allow_six";
            this.cb_fq_allow_six.Size = new Size(0x60, 0x10);
            this.cb_fq_allow_six.TabIndex = 0;
            this.cb_fq_allow_six.Text = "6期";
            this.cb_fq_allow_six.UseVisualStyleBackColor = true;
            this.cb_fq_allow_twelve.AutoSize = true;
            this.cb_fq_allow_twelve.Enabled = false;
            this.cb_fq_allow_twelve.ForeColor = Color.Black;
            this.cb_fq_allow_twelve.Location = new Point(172, 0xa6);
            this.cb_fq_allow_twelve.Name = "cb_fq_allow_twelve";
            this.cb_fq_allow_twelve.Size = new Size(0x6c, 0x10);
            this.cb_fq_allow_twelve.TabIndex = 0;
            this.cb_fq_allow_twelve.Text = "12期";
            this.cb_fq_allow_twelve.UseVisualStyleBackColor = true;
            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(557, 87);
            this.label6.Name = "label6";
            this.label6.Size = new Size(371, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "6期免息期数";
            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(0x1d6, 0x83);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x47, 12);
            this.label7.TabIndex = 10;
            this.label7.Text = "3期免息期数";
            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(294, 129);
            this.label8.Name = "label8";
            this.label8.Size = new Size(101, 12);
            this.label8.TabIndex = 9;
            this.label8.Text = "6期是否手续费加收";
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(557, 129);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x173, 12);
            this.label9.TabIndex = 8;
            this.label9.Text = "3期是否手续费加收(加收则需商家配置按比例收取手续费，否则无效)";
            this.num_fq_allow_three_ratio.Enabled = false;
            this.num_fq_allow_three_ratio.ForeColor = Color.Black;
            this.num_fq_allow_three_ratio.Location = new Point(400, 83);
            this.num_fq_allow_three_ratio.Name = "num_fq_allow_three_ratio";
            this.num_fq_allow_three_ratio.Size = new Size(0x40, 0x15);
            this.num_fq_allow_three_ratio.TabIndex = 1;
            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(470, 0xab);
            this.label10.Name = "label10";
            this.label10.Size = new Size(0x47, 12);
            this.label10.TabIndex = 14;
            this.label10.Text = "整单手续费比";
            this.label11.AutoSize = true;
            this.label11.ForeColor = Color.Black;
            this.label11.Location = new Point(286, 169);
            this.label11.Name = "label11";
            this.label11.Size = new Size(113, 12);
            this.label11.TabIndex = 13;
            this.label11.Text = "整单手续费比";
            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(557, 169);
            this.label12.Name = "label12";
            this.label12.Size = new Size(0x173, 12);
            this.label12.TabIndex = 12;
            this.label12.Text = "整单手续费比(3期加收特生效，需与渠道约定并在渠道侧设置手续费字段，否则会导致调用失败)";
            this.num_fq_allow_six_ratio.Enabled = false;
            this.num_fq_allow_six_ratio.ForeColor = Color.Black;
            this.num_fq_allow_six_ratio.Location = new Point(400, 125);
            this.num_fq_allow_six_ratio.Name = "num_fq_allow_six_ratio";
            this.num_fq_allow_six_ratio.Size = new Size(0x40, 0x15);
            this.num_fq_allow_six_ratio.TabIndex = 7;
            this.label13.AutoSize = true;
            this.label13.ForeColor = Color.Black;
            this.label13.Location = new Point(557, 51);
            this.label13.Name = "label13";
            this.label13.Size = new Size(0, 12);
            this.label13.TabIndex = 2;
            this.label14.AutoSize = true;
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(230, 302);
            this.label14.Name = "label14";
            this.label14.Size = new Size(0x59, 12);
            this.label14.TabIndex = 12;
            this.label14.Text = "是否关闭了支付";
            this.label15.AutoSize = true;
            this.label15.ForeColor = Color.Black;
            this.label15.Location = new Point(294, 344);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x13d, 12);
            this.label15.TabIndex = 12;
            this.label15.Text = "12期是否手续费加收(加收则需商家配置按比例收取手续费，否则无效)";
            this.num_fq_allow_twelve_ratio.Enabled = false;
            this.num_fq_allow_twelve_ratio.ForeColor = Color.Black;
            this.num_fq_allow_twelve_ratio.Location = new Point(400, 165);
            this.num_fq_allow_twelve_ratio.Name = "num_fq_allow_twelve_ratio";
            this.num_fq_allow_twelve_ratio.Size = new Size(0x40, 0x15);
            this.num_fq_allow_twelve_ratio.TabIndex = 11;
            this.btn_enter.ForeColor = Color.Black;
            this.btn_enter.Location = new Point(0x17f, 0xe8);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(117, 0x29);
            this.btn_enter.TabIndex = 46;
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            this.label16.AutoSize = true;
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(0x126, 380);
            this.label16.Name = "label16";
            this.label16.Size = new Size(209, 12);
            this.label16.TabIndex = 12;
            this.label16.Text = "温馨提示:3/6/12期的手续费只选择一个就行了，如果选择了多个，则支付宝选取手续费最大的一期";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.Controls.Add(this.btn_enter);
            base.Controls.Add(this.label10);
            base.Controls.Add(this.label11);
            base.Controls.Add(this.label14);
            base.Controls.Add(this.label16);
            base.Controls.Add(this.label15);
            base.Controls.Add(this.label12);
            base.Controls.Add(this.num_fq_allow_twelve_ratio);
            base.Controls.Add(this.label7);
            base.Controls.Add(this.label8);
            base.Controls.Add(this.label9);
            base.Controls.Add(this.num_fq_allow_six_ratio);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label13);
            base.Controls.Add(this.label6);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.num_fq_allow_three_ratio);
            base.Controls.Add(this.num_allow_fq_amt);
            base.Controls.Add(this.cb_fq_allow_twelve);
            base.Controls.Add(this.cb_fq_allow_six);
            base.Controls.Add(this.cb_fq_allow_three);
            base.Controls.Add(this.cb_allow_fq);
            base.Name = "UFQSellerSet";
            base.Size = new Size(0x3c4, 559);
            this.num_allow_fq_amt.EndInit();
            this.num_fq_allow_three_ratio.EndInit();
            this.num_fq_allow_six_ratio.EndInit();
            this.num_fq_allow_twelve_ratio.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
