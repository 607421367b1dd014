using System.Drawing;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    partial class FrmCheckAlipayType
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCheckAlipayType));
            this.rbtn_checkkoubei = new System.Windows.Forms.RadioButton();
            this.rbn_alipay = new System.Windows.Forms.RadioButton();
            this.btn_enter = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rbtn_checkkoubei
            // 
            this.rbtn_checkkoubei.AutoSize = true;
            this.rbtn_checkkoubei.Location = new System.Drawing.Point(123, 109);
            this.rbtn_checkkoubei.Name = "rbtn_checkkoubei";
            this.rbtn_checkkoubei.Size = new System.Drawing.Size(191, 16);
            this.rbtn_checkkoubei.TabIndex = 2;
            this.rbtn_checkkoubei.Text = "是否在就医宝中使用支付宝/微信";
            this.rbtn_checkkoubei.UseVisualStyleBackColor = true;
            // 
            // rbn_alipay
            // 
            this.rbn_alipay.AutoSize = true;
            this.rbn_alipay.Checked = true;
            this.rbn_alipay.Location = new System.Drawing.Point(123, 76);
            this.rbn_alipay.Name = "rbn_alipay";
            this.rbn_alipay.Size = new System.Drawing.Size(137, 16);
            this.rbn_alipay.TabIndex = 3;
            this.rbn_alipay.TabStop = true;
            this.rbn_alipay.Text = "支付宝/微信接口(专版)";
            this.rbn_alipay.UseVisualStyleBackColor = true;
            this.rbn_alipay.CheckedChanged += new System.EventHandler(this.rbn_alipay_CheckedChanged);
            // 
            // btn_enter
            // 
            this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_enter.Location = new System.Drawing.Point(246, 144);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(117, 41);
            this.btn_enter.TabIndex = 46;
            this.btn_enter.Text = "确认";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(29, 213);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(566, 42);
            this.label3.TabIndex = 48;
            this.label3.Text = "选择远帆或者支付宝开发的支付宝接口，如果是通过远帆开发则选择\"支付宝、微信接口(专版)\"，如果通过支付宝开发则";
            // 
            // FrmCheckAlipayType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BtnCloseVisible = true;
            this.BtnHelpVisible = true;
            this.BtnMinVisible = true;
            this.ClientSize = new System.Drawing.Size(607, 304);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_enter);
            this.Controls.Add(this.rbn_alipay);
            this.Controls.Add(this.rbtn_checkkoubei);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCheckAlipayType";
            this.Text = "FrmCheckAlipayType";
            this.TsbVisible = true;
            this.Load += new System.EventHandler(this.FrmCheckAlipayType_Load);
            this.Controls.SetChildIndex(this.rbtn_checkkoubei, 0);
            this.Controls.SetChildIndex(this.rbn_alipay, 0);
            this.Controls.SetChildIndex(this.btn_enter, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private RadioButton rbtn_checkkoubei;
        private Button btn_enter;
        private RadioButton rbn_alipay;
        private Label label3;
    }
}
