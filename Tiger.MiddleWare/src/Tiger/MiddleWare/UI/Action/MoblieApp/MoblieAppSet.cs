/*
 * A WinForms user control that saves the mobile connection addresses. Its confirm button reads the
 * product serial number, asks the server for the mobile agent and notice addresses, and stores
 * them as the same two system options that MoblieAppHelper.Close clears. Any failed check or
 * exception shows a message box and leaves the hosting form's dialog result unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using ZaldeRix;

namespace Tiger.MiddleWare.UI.Action.MoblieApp
{
    public class MoblieAppSet : System.Windows.Forms.UserControl
    {
        protected string ip;

        public MoblieAppSet()
        {
            ip = String.Empty;

            InitializeComponent();
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty serial stops the handler before any network request is made.
                String serialNo = Utility.Product.ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);
                if (String.IsNullOrEmpty(serialNo))
                {
                    MessageBox.Show("产品序号验证错误");
                    return;
                }

                // The query URL is the configured base address plus the serial number, fetched
                // with the configured TLS setting.
                string getInfo = HttpHelper.GetHttp(Global.HttpToUrl.baseHttp + "app/agentAddr?serialno=" + serialNo,GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                if(string.IsNullOrEmpty(getInfo))
                {
                    MessageBox.Show("获取移动端工作站返回地址错误");
                    return;
                }
                // An empty response and a body that parses to null show the same error message.
                app_address appAddress = JsonTools.JavaJsonToObject<app_address>(getInfo);
                if (appAddress == null)
                {
                    MessageBox.Show("获取移动端工作站返回地址错误");
                    return;
                }
                // The agent address is stored under TORVALIAMobileLink and the notice address
                // under appLink.
                var agentAddress = new LinkAddrss(appAddress.agent_host, appAddress.agent_port);
                GlobalHelper._Global.SetSysOptionValue("TORVALIAMobileLink", agentAddress.ToString());
                var noticeAddress = new LinkAddrss(appAddress.notice_host, appAddress.notice_port);
                GlobalHelper._Global.SetSysOptionValue("appLink", noticeAddress.ToString());
                // The response is discarded. If this request throws, both options have already
                // been saved, but the catch shows the error and the dialog result is not set.
                HttpHelper.GetHttp(agentAddress.ToString(), GlobalHelper._Global._MiddleWareArgs.HttpsTls);
                // Setting the hosting form's DialogResult to OK is what tells whoever opened it
                // that setup succeeded. For a modal form, this also closes it after the handler
                // returns.
                this.FindForm().DialogResult = DialogResult.OK;
                MessageBox.Show("设置成功");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Dispose of resources being used by the control.
        /// </summary>
        /// <param name="disposing">Whether the method is called from Dispose (if
        /// disposing == true) or from the finalizer (if disposing == false).</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit Dispose, not from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_enter = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // btn_enter
            //
            this.btn_enter.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_enter.Location = new System.Drawing.Point(198, 138);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new System.Drawing.Size(139, 36);
            this.btn_enter.TabIndex = 137;
            this.btn_enter.Text = "确认";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new System.EventHandler(this.btn_enter_Click);
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.Black;
            this.label24.Location = new System.Drawing.Point(90, 40);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(395, 60);
            this.label24.TabIndex = 165;
            this.label24.Text = "扫描移动端上的二维码获取服务器连接地址";
            //
            // MoblieAppSet
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label24);
            this.Controls.Add(this.btn_enter);
            this.Name = "MoblieAppSet";
            this.Size = new System.Drawing.Size(750, 533);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Button btn_enter;
        private Label label24;
        private IContainer components;
    }
}
