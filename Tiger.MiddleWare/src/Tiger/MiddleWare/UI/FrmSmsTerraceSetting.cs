/*
 * A modal settings dialog: a drop-down list picks a text-message provider, and the choice shows
 * one of two overlapping group boxes of extra fields. Pressing save builds an SmsSender from the
 * selected text and every input, stores it in Sender, and closes with DialogResult.OK. Pressing
 * close returns Cancel and leaves Sender as it was. Sender stays null until a save happens, so
 * callers should read it only after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI
{
    /// <summary>
    /// Dialog for choosing a text-message gateway provider and entering its sender settings.
    /// </summary>
    public class FrmSmsTerraceSetting : Form
    {
        private IContainer components;
        private TextBox tb_passWard;
        private TextBox tb_account;
        private TextBox tb_serviceUrl;
        private Label label5;
        private Label label3;
        private Label label4;
        private Label label2;
        private TextBox tb_extendCode;
        private GroupBox groupBox1;
        private Label label1;
        private ComboBox cmb_SmsTerrace;
        private Button bt_close;
        private Button bt_save;
        private GroupBox groupBox2;
        private CheckBox cb_Voice;

        /// <summary>
        /// The settings filled in when the dialog was saved.
        /// </summary>
        public SmsSender Sender { get; private set; }

        public FrmSmsTerraceSetting()
        {
            // Must run first, because the lines below touch controls that it creates.
            InitializeComponent();
            // Both group boxes sit at the same location and size, so at most one may be visible at
            // a time; the selection handler keeps that rule.
            groupBox1.Visible = false;
            groupBox2.Visible = false;
            // With a DropDownList style, setting Text to an existing item selects it and raises
            // SelectedIndexChanged, which hides both groups.
            cmb_SmsTerrace.Text = "无";
            
        }

        /// <summary>
        /// Runs on every selection change, including the one set off from the constructor. The
        /// first item shows the service URL and extend code fields, the second shows the voice
        /// check box, and anything else hides both.
        /// </summary>
        private void cmb_SmsTerrace_SelectedIndexChanged(object sender, EventArgs e)
        {
            var text = cmb_SmsTerrace.Text;
            // Matching is on the displayed item text, so renaming an entry in Items must be
            // repeated here and in bt_save_Click.
            if(text == "蓝天短信")
            {
                groupBox1.Visible = true;
                groupBox2.Visible = false;
            } else if(text == "大汉短信")
            {
                groupBox1.Visible = false;
                groupBox2.Visible = true;
            } else
            {
                groupBox1.Visible = false;
                groupBox2.Visible = false;
            }
        }

        /// <summary>
        /// The provider is found by matching the displayed text to an SmsTerrace member name. For
        /// example, picking the second list item parses "DA", and the check box state is copied
        /// alongside it.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            var smsSender = new SmsSender();
            var selectedText = cmb_SmsTerrace.Text;
            // If no branch matches, SmsTerrace keeps its default value.
            if(selectedText == "蓝天短信")
            {//蓝天
                // Enum.Parse is case-sensitive and throws ArgumentException if SmsTerrace has no
                // member with this exact name.
                smsSender.SmsTerrace = (SmsTerrace)Enum.Parse(typeof(SmsTerrace), "LT");
            } else if(selectedText == "大汉短信")
            {//大汉
                smsSender.SmsTerrace = (SmsTerrace)Enum.Parse(typeof(SmsTerrace), "DA");
            } else if(selectedText == "无")
            {
                smsSender.SmsTerrace = (SmsTerrace)Enum.Parse(typeof(SmsTerrace), "DF");
            } else if( selectedText == "支付宝短信"  )
            {
                smsSender.SmsTerrace = (SmsTerrace)Enum.Parse(typeof(SmsTerrace), "ALI");
            }

            // Fields are read whether or not their group box is visible, so values typed under
            // another provider are still collected.
            smsSender.SenderAccount = tb_account.Text;
            smsSender.SenderPassWord = tb_passWard.Text;
            smsSender.ServiceUrl = tb_serviceUrl.Text;
            smsSender.ExtendCode = tb_extendCode.Text;

            smsSender.IsSendVoiceMessage = cb_Voice.Checked;
            this.Sender = smsSender;
            // On a modal form, setting DialogResult already ends ShowDialog, so the caller can
            // read Sender right after it returns.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bt_close_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmSmsTerraceSetting_Load(object sender, EventArgs e)
        {
            var smsSender = new SmsSender();
        }

        /// <summary>
        /// Components are released only when disposing is true, following the standard pattern that
        /// keeps the finalizer path away from managed objects.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two group boxes share location (1,104) and size 282x91. The account and password
        /// boxes sit directly on the form, so they stay visible for every provider. The suspend and
        /// resume calls batch the layout so it is applied once.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmSmsTerraceSetting));
            this.tb_passWard = new TextBox();
            this.tb_account = new TextBox();
            this.tb_serviceUrl = new TextBox();
            this.label5 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.tb_extendCode = new TextBox();
            this.groupBox1 = new GroupBox();
            this.label1 = new Label();
            this.cmb_SmsTerrace = new ComboBox();
            this.bt_close = new Button();
            this.bt_save = new Button();
            this.groupBox2 = new GroupBox();
            this.cb_Voice = new CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tb_passWard
            // 
            this.tb_passWard.Location = new Point(103, 77);
            this.tb_passWard.Name = "";
            this.tb_passWard.Size = new Size(100, 21);
            this.tb_passWard.TabIndex = 16;
            // 
            // tb_account
            // 
            this.tb_account.Location = new Point(103, 54);
            this.tb_account.Name = "";
            this.tb_account.Size = new Size(100, 21);
            this.tb_account.TabIndex = 24;
            // 
            // tb_serviceUrl
            // 
            this.tb_serviceUrl.Location = new Point(102, 21);
            this.tb_serviceUrl.Name = "";
            this.tb_serviceUrl.Size = new Size(166, 21);
            this.tb_serviceUrl.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(55, 54);
            this.label5.Name = "";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(68, 80);
            this.label3.Name = "";
            this.label3.Size = new Size(29, 12);
            this.label3.TabIndex = 23;
            this.label3.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(31, 24);
            this.label4.Name = "";
            this.label4.Size = new Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(68, 57);
            this.label2.Name = "";
            this.label2.Size = new Size(29, 12);
            this.label2.TabIndex = 22;
            this.label2.Text = "";
            this.label2.TextAlign = ContentAlignment.TopRight;
            // 
            // tb_extendCode
            // 
            this.tb_extendCode.Location = new Point(102, 51);
            this.tb_extendCode.Name = "";
            this.tb_extendCode.Size = new Size(83, 21);
            this.tb_extendCode.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tb_extendCode);
            this.groupBox1.Controls.Add(this.tb_serviceUrl);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new Point(1, 104);
            this.groupBox1.Name = "";
            this.groupBox1.Size = new Size(282, 91);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(44, 34);
            this.label1.Name = "";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 20;
            this.label1.Text = "";
            // 
            // cmb_SmsTerrace
            // 
            this.cmb_SmsTerrace.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_SmsTerrace.FormattingEnabled = true;
            this.cmb_SmsTerrace.Items.AddRange(new object[] {
            "蓝天短信",
            "大汉短信",
            "无"});
            this.cmb_SmsTerrace.Location = new Point(103, 31);
            this.cmb_SmsTerrace.Name = "";
            this.cmb_SmsTerrace.Size = new Size(142, 20);
            this.cmb_SmsTerrace.TabIndex = 19;
            this.cmb_SmsTerrace.SelectedIndexChanged += new EventHandler(this.cmb_SmsTerrace_SelectedIndexChanged);
            // 
            // bt_close
            // 
            this.bt_close.Location = new Point(158, 208);
            this.bt_close.Name = "";
            this.bt_close.Size = new Size(75, 23);
            this.bt_close.TabIndex = 18;
            this.bt_close.Text = "";
            this.bt_close.UseVisualStyleBackColor = true;
            this.bt_close.Click += new EventHandler(this.bt_close_Click);
            // 
            // bt_save
            // 
            this.bt_save.Location = new Point(47, 208);
            this.bt_save.Name = "";
            this.bt_save.Size = new Size(75, 23);
            this.bt_save.TabIndex = 17;
            this.bt_save.Text = "";
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new EventHandler(this.bt_save_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cb_Voice);
            this.groupBox2.Location = new Point(1, 104);
            this.groupBox2.Name = "";
            this.groupBox2.Size = new Size(282, 91);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // cb_Voice
            // 
            this.cb_Voice.AutoSize = true;
            this.cb_Voice.Location = new Point(33, 27);
            this.cb_Voice.Name = "";
            this.cb_Voice.Size = new Size(156, 16);
            this.cb_Voice.TabIndex = 0;
            this.cb_Voice.Text = "";
            this.cb_Voice.UseVisualStyleBackColor = true;
            // 
            // FrmSmsTerraceSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 262);
            this.Controls.Add(this.tb_passWard);
            this.Controls.Add(this.tb_account);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmb_SmsTerrace);
            this.Controls.Add(this.bt_close);
            this.Controls.Add(this.bt_save);
            this.Controls.Add(this.groupBox2);
            this.Icon = (Icon)resources.GetObject("");
            this.Name = "";
            this.Text = "";
            this.Load += new EventHandler(this.FrmSmsTerraceSetting_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
