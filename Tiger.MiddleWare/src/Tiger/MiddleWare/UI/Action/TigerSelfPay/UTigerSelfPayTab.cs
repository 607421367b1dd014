/*
 * Provides a strip of buttons that switch a shared host panel between settings pages. Each page
 * button builds a named page and passes it to CheckControl. CheckControl finds a control named
 * panel1 on the parent form, shows the child whose Name matches and hides the rest, adding the new
 * page only when no child matches. The description button reuses a page already in the panel and
 * points it at a fresh address. On load the bag settings page is opened first.
 */
namespace Tiger.MiddleWare.UI.Action.TigerSelfPay
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public class UTigerSelfPayTab : UserControl
    {
        private IContainer components;
        private Button btn_base;
        private Button btn_desc;
        private Button btn_selfposSet;
        private Button btn_vip_init;
        private Button btn_banner;

        public UTigerSelfPayTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 包袋设置
        /// </summary>
        private void btn_base_Click(object sender, EventArgs e)
        {
            string pageName = "包袋设置"; UBagsSet c = new UBagsSet();
            c.Name = "包袋设置"; c.Dock = DockStyle.Fill;
            CheckControl(pageName, c);
        }
        /// <summary>
        /// 检查控件是不是存在
        /// </summary>
        private Control CheckControl(string name, Control uControl)
        {
            Control _uControl = null;
            Form form = this.FindForm();
            // Only a direct child of the form named panel1 is tested here, but Find then searches
            // recursively, so the first match at any depth is used.
            if (form.Controls.ContainsKey("panel1"))
            {
                Panel pl = (Panel)this.FindForm().Controls.Find("panel1", true).First();
                // With no page supplied, as from the description button, nothing is switched
                // unless a child with that name already exists.
                if (uControl == null && !pl.Controls.ContainsKey(name))
                {
                    return null;
                }
                // Matching is by Name. For example, after opening 包袋设置 and then 餐台设置, clicking
                // 包袋设置 again shows the first page docked Fill and hides and undocks the second.
                foreach (Control u in pl.Controls)
                {
                    if (u.Name == name)
                    {
                        u.Dock = DockStyle.Fill;
                        u.Visible = true; _uControl = u; continue;
                    }
                    u.Dock = DockStyle.None;
                    u.Visible = false;
                }
                // The passed page is added only when no child has that name, so a click handler's
                // new instance is used only on the first open. It stays visible because the hiding
                // loop ran before it was added.
                if (!pl.Controls.ContainsKey(name)) pl.Controls.Add(uControl);
            }
            // Returns the existing matching child, or null when the page was just added or the
            // form has no panel1.
            return _uControl;
        }
        /// <summary>
        /// 说明
        /// </summary>
        private void btn_desc_Click(object sender, EventArgs e)
        {
            // Acts only if a page named UBlank is already in the panel. The Guid makes each
            // requested address unique.
            Control obj = CheckControl("UBlank", null);
            if (obj != null)
            {
                (obj as WebBrowser).Url = new Uri("http://help.example/mz_pos/txtView_pc/?user=PmsService&time=" + Guid.NewGuid());
            }
        }
        /// <summary>
        /// 自助设置
        /// </summary>
        private void btn_selfposSet_Click(object sender, EventArgs e)
        {
            string pageName = "餐台设置"; UBaseSet c = new UBaseSet();
            c.Name = "餐台设置"; c.Dock = DockStyle.Fill;
            CheckControl(pageName, c);
        }
        /// <summary>
        /// 会员初始化设置
        /// </summary>
        private void btn_vip_init_Click(object sender, EventArgs e)
        {
            string pageName = "会员初始化"; UVipInitSet c = new UVipInitSet();
            c.Name = "会员初始化"; c.Dock = DockStyle.Fill;
            CheckControl(pageName, c);
        }
        /// <summary>
        /// 移动端设置说明
        /// </summary>
        private void btn_mobile_desc_Click(object sender, EventArgs e)
        {
            Control obj = CheckControl("UBlank", null);
            if (obj != null)
            {
                (obj as WebBrowser).Url = new Uri("http://help.example/mz_pos/txtView_wechat/?user=PmsService&time=" + Guid.NewGuid());
            }
        }

        private void UTigerSelfPayTab_Load(object sender, EventArgs e)
        {
            // Opens the bag settings page when the tab loads, so it is the first page shown.
            btn_base_Click(null, null);
        }
        /// <summary>
        /// 广告设置
        /// </summary>
        private void btn_banner_Click(object sender, EventArgs e)
        {
            string pageName = "首页banner"; UBanner c = new UBanner();
            c.Name = "首页banner"; c.Dock = DockStyle.Fill;
            CheckControl(pageName, c);
        }
        /// <summary>
        /// 控件释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the managed path and only when it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_base = new System.Windows.Forms.Button();
            this.btn_desc = new System.Windows.Forms.Button();
            this.btn_selfposSet = new System.Windows.Forms.Button();
            this.btn_vip_init = new System.Windows.Forms.Button();
            this.btn_banner = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_base.Location = new System.Drawing.Point(0, 0);
            this.btn_base.Name = "btn_base";
            this.btn_base.Size = new System.Drawing.Size(174, 34); ;
            this.btn_base.TabIndex = 27;
            this.btn_base.Text = "包袋设置";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new System.EventHandler(this.btn_base_Click);
            // 
            // btn_desc
            // 
            this.btn_desc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_desc.Location = new System.Drawing.Point(173, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new System.Drawing.Size(174, 34);
            this.btn_desc.TabIndex = 26;
            this.btn_desc.Text = "pos端设置说明";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new System.EventHandler(this.btn_desc_Click);
            // 
            // btn_selfposSet
            // 
            this.btn_selfposSet.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_selfposSet.Location = new System.Drawing.Point(346, 0);
            this.btn_selfposSet.Name = "btn_selfposSet";
            this.btn_selfposSet.Size = new System.Drawing.Size(174, 34);
            this.btn_selfposSet.TabIndex = 27;
            this.btn_selfposSet.Text = "餐台设置";
            this.btn_selfposSet.UseVisualStyleBackColor = true;
            this.btn_selfposSet.Click += new System.EventHandler(this.btn_selfposSet_Click);
            // 
            // btn_vip_init
            // 
            this.btn_vip_init.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_vip_init.Location = new System.Drawing.Point(519, 0);
            this.btn_vip_init.Name = "btn_vip_init";
            this.btn_vip_init.Size = new System.Drawing.Size(174, 34);
            this.btn_vip_init.TabIndex = 27;
            this.btn_vip_init.Text = "会员初始化";
            this.btn_vip_init.UseVisualStyleBackColor = true;
            this.btn_vip_init.Click += new System.EventHandler(this.btn_vip_init_Click);

            // 
            // btn_banner
            // 
            this.btn_banner.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_banner.Location = new System.Drawing.Point(692, 0);
            this.btn_banner.Name = "btn_banner";
            this.btn_banner.Size = new System.Drawing.Size(174, 34);
            this.btn_banner.TabIndex = 27;
            this.btn_banner.Text = "banner / 融门户设置";
            this.btn_banner.UseVisualStyleBackColor = true;
            this.btn_banner.Click += new System.EventHandler(this.btn_banner_Click);

            // 
            // UTigerSelfPayTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_banner);
            this.Controls.Add(this.btn_vip_init);
            this.Controls.Add(this.btn_selfposSet);
            this.Controls.Add(this.btn_base);
            this.Controls.Add(this.btn_desc);
            this.Name = "UTigerSelfPayTab";
            this.Size = new System.Drawing.Size(947, 34);
            this.Load += new System.EventHandler(this.UTigerSelfPayTab_Load);
            this.ResumeLayout(false);
        }
    }
}
