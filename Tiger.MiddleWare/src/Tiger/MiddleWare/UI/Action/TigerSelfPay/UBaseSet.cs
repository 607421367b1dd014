/*
 * A settings panel that, when constructed, asks the shared TigerSelfPayHelper._scbHelper to load
 * the stored self-pay settings and shows any error message it returns. Its save button passes an
 * empty string to the same helper's save method. On success it sets the hosting form's
 * DialogResult to OK, and the helper's message is shown either way. Exceptions from either call
 * are caught and shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    public class UBaseSet : UserControl
    {
        private IContainer components;
        private Button btn_enter;
        private Label label9;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        public UBaseSet()
        {
            this.InitializeComponent();
            try
            {
                string message = "";
                string tsp = "";
                if (!TigerSelfPayHelper._scbHelper.GetDatabaseTigerSelfPayInfo(ref tsp, ref message))
                {
                    MessageBox.Show(message);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show("UAlipaySet 007:" + exception.ToString());
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                string fault = "";
                if (TigerSelfPayHelper._scbHelper.SaveTigerSelfPaySetting("", ref fault))
                {
                    // If the control is not placed on a form, FindForm returns null, and the
                    // resulting exception is reported by the catch block below.
                    this.FindForm().DialogResult = DialogResult.OK;
                }
                MessageBox.Show(fault);
            }
            catch (Exception exception)
            {
                MessageBox.Show("保存支付设置失败：" + exception.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose call, not from a finalizer.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn_enter = new Button();
            this.label9 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.SuspendLayout();
            this.btn_enter.ForeColor = SystemColors.WindowText;
            this.btn_enter.Location = new Point(0x124, 0x171);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(150, 0x31);
            this.btn_enter.TabIndex = 110;
            this.btn_enter.Text = "保 存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(0x6b, 70);
            this.label9.Name = "label9";
            this.label9.Size = new Size(0x7d, 12);
            this.label9.TabIndex = 145;
            this.label9.Text = "支付结果实时通知地址支持http/https。";
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(0x8b, 100);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xe9, 12);
            this.label1.TabIndex = 145;
            this.label1.Text = "电话/邮箱/会员名/手机号";
            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(0x8b, 0x88);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x1cd, 12);
            this.label2.TabIndex = 145;
            this.label2.Text = "SECRET_KEY_PLACEHOLDER";
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(0x8b, 0xb2);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x1b5, 12);
            this.label3.TabIndex = 145;
            this.label3.Text = "";
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(0x8b, 0xd7);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x13d, 12);
            this.label4.TabIndex = 145;
            this.label4.Text = "http://notify.example/WebAPI/PayNotify.aspx";
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(0x8b, 0x113);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0xdd, 12);
            this.label5.TabIndex = 145;
            this.label5.Text = "";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.btn_enter);
            this.Name = "UBaseSet";
            this.Size = new Size(0x2f7, 0x251);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
