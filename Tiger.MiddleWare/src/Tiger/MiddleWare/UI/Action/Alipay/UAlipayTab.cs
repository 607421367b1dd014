/*
 * Shows a one-row strip of buttons that swaps settings pages into a panel named pan_right on the
 * host form, and saves settings through AlipayHelper. On Load, a FrmCheckAlipayType dialog picks
 * which of two button panels appears and which base page opens first; any other result closes the
 * host form. Each page button builds a fresh control with a fixed Name and passes it to
 * CheckControl, which shows the pan_right child with that name, hides the others, and adds the
 * control only if that name is new.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.UI.Action.Alipay;
using Tiger.MiddleWare.Business;
using System.Linq;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public class UAlipayTab : UserControl
    {
        private IContainer components;
        private Button btn_desc;
        private Button btn_base;
        private Button btn_quryShop;
        private Button btn_new_base_Click;
        /// <summary>
        /// Shown by Load only when the dialog reports isCheckKouBeiPay; otherwise pan_alipay is
        /// shown instead.
        /// </summary>
        private Panel pan_koubei;
        private Panel pan_alipay;
        private Button btn_fq_seller;
        private Button btn_fq_seller2;
        private Button button1;

        public UAlipayTab()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 点击基本配置
        /// </summary>
        private void btn_base_Click(object sender, EventArgs e)
        {
            var uBaseSet = new UBaseSet() { Name = "uBaseSet" };
            uBaseSet.Dock = DockStyle.Fill;
            uBaseSet.NextAction = btn_quryShop_Click;

            CheckControl(nameof(uBaseSet), uBaseSet);
        }
        private void btn_uploadImage_Click(object sender, EventArgs e)
        {
            var uUpLoadImage = new UUpLoadImage() { Name = "uUpLoadImage" };
            uUpLoadImage.Dock = DockStyle.Fill;
            uUpLoadImage.NextAction = btn_uploadImage_Click;

            CheckControl(nameof(uUpLoadImage), uUpLoadImage);
        }
        private void btn_createShop_Click(object sender, EventArgs e)
        {
            var uCreateShop = new UCreateShop() { Name = "uCreateShop" };
            uCreateShop.Dock = DockStyle.Fill;
            CheckControl(nameof(uCreateShop), uCreateShop);
        }
        private void btn_save_Click(object sender,EventArgs e)
        {
            var error = "";
            // Cache data is set before the save call; on failure the save leaves its message in
            // error for the message box.
            AlipayHelper._AlipayHelper.SetAlipayCacheData();
            if (AlipayHelper._AlipayHelper.SaveAlipaySetting(ref error))
            {
                MessageBox.Show("支付宝设置保存成功");
                // Setting DialogResult on the host form closes it when that form was opened with
                // ShowDialog.
                this.FindForm().DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(error);
            }
        }
        private void btn_queryOption_Click(object sender, EventArgs e)
        {
            var uQueryOption = new UQueryOption() { Name = "uQueryOption" };
            uQueryOption.Dock = DockStyle.Fill;
            CheckControl(nameof(uQueryOption), uQueryOption);
        }

        private void btn_quryShop_Click(object sender, EventArgs e)
        {
            var uQueryShop = new UQueryShop() { Name = "uQueryShop" };
            uQueryShop.Dock = DockStyle.Fill;
            CheckControl(nameof(uQueryShop), uQueryShop);
        }

        private void CheckControl(string name, Control uControl)
        {
            var form = this.FindForm();
            //查询空间是否已创建
            if (!form.Controls.ContainsKey("pan_right"))
            {
                // ContainsKey checks only the form's direct children, so a pan_right nested inside
                // another container makes this method do nothing, even though Find below searches
                // nested levels.
                return;
            }
            var find = (Panel)form.Controls.Find("pan_right", true).First();
            // A null control with no matching child returns before anything is hidden, so the
            // current page stays on screen.
            if (uControl == null && !find.Controls.ContainsKey(name))
            {
                return;
            }

            // Example: with uBaseSet and uQueryShop already in pan_right, passing "uQueryShop"
            // shows and fills with uQueryShop, while uBaseSet is hidden and its Dock is reset to
            // None.
            foreach (Control item in find.Controls)
            {
                if (item.Name == name)
                {
                    //已经存在，显示即可
                    item.Dock = DockStyle.Fill;
                    item.Visible = true;
                }
                else
                {
                    item.Dock = DockStyle.None;
                    item.Visible = false;
                }
            }
            // If a page with this name already exists, the new control is not added, so the
            // earlier instance is shown with its current state.
            if (!find.Controls.ContainsKey(name))
            {
                //如果不存在
                find.Controls.Add(uControl);
            }
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // A null control is never added, because "pan_koubei" lives on this tab, not in
            // pan_right. The call leaves pan_right as it is.
            CheckControl("pan_koubei", null);
        }

        private void btn_new_base_Click_Click(object sender, EventArgs e)
        {
            var uBaseSet2 = new UBaseSet2() { Name = "uBaseSet2Right" };
            uBaseSet2.Dock = DockStyle.Fill;

            uBaseSet2.NextAction = null; 

            // This literal must match the Name set above, or later clicks would not find the
            // existing page.
            CheckControl("uBaseSet2Right", uBaseSet2);
        }

        private void UAlipayTab_Load(object sender, EventArgs e)
        {
            //查询是否有签约了快乐付费优享服务
            FrmCheckAlipayType frmTB = new FrmCheckAlipayType();

            // The dialog runs on every Load.
            if (frmTB.ShowDialog() == DialogResult.OK)
            {
                if (frmTB.isCheckKouBeiPay)
                {
                    pan_koubei.Visible = true;
                    // The panel moves to x 0 because pan_alipay is placed at x 701 in
                    // InitializeComponent.
                    pan_koubei.Location = new Point(0, 0);
                    pan_alipay.Visible = false;

                    // The handler is called directly with null sender and args to open the default
                    // page.
                    btn_base_Click(null, null);
                }
                else
                {
                    pan_alipay.Visible = true;
                    pan_alipay.Location = new Point(0, 0);
                    pan_koubei.Visible = false;

                    btn_new_base_Click_Click(null, null);
                }
            }
            else
            {
                MessageBox.Show("只有签约了快乐付费优享服务的商家才可以使用掌通平台在线发货服务");
                this.FindForm().Close();
            }
        }


        /// <summary>
        /// button1 starts hidden and does the same as btn_desc_Click.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            CheckControl("pan_koubei", null);
        }

        private void btn_fq_seller_Click(object sender, EventArgs e)
        {
            var uFQSellerSet = new UFQSellerSet() { Name = "uFQSellerSet" };
            uFQSellerSet.Dock = DockStyle.Fill;

            CheckControl(nameof(uFQSellerSet), uFQSellerSet);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pan_koubei holds btn_base, btn_quryShop, btn_fq_seller2 and btn_desc at x 0, 173, 346
        /// and 520. pan_alipay holds btn_new_base_Click, btn_fq_seller and hidden button1.
        /// btn_fq_seller and btn_fq_seller2 share one Click handler, and all button texts are empty
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_desc = new Button();
            this.btn_base = new Button();
            this.btn_quryShop = new Button();
            this.btn_new_base_Click = new Button();
            this.pan_koubei = new Panel();
            this.btn_fq_seller2 = new Button();
            this.pan_alipay = new Panel();
            this.btn_fq_seller = new Button();
            this.button1 = new Button();
            this.pan_koubei.SuspendLayout();
            this.pan_alipay.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_desc
            // 
            this.btn_desc.ForeColor = SystemColors.WindowText;
            this.btn_desc.Location = new Point(520, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new Size(174, 34);
            this.btn_desc.TabIndex = 1;
            this.btn_desc.Text = "";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new EventHandler(this.btn_desc_Click);
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = SystemColors.WindowText;
            this.btn_base.Location = new Point(0, 0);
            this.btn_base.Name = "btn_base";
            this.btn_base.Size = new Size(174, 34);
            this.btn_base.TabIndex = 19;
            this.btn_base.Text = "";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new EventHandler(this.btn_base_Click);
            // 
            // btn_quryShop
            // 
            this.btn_quryShop.ForeColor = SystemColors.WindowText;
            this.btn_quryShop.Location = new Point(173, 0);
            this.btn_quryShop.Name = "btn_quryShop";
            this.btn_quryShop.Size = new Size(174, 34);
            this.btn_quryShop.TabIndex = 24;
            this.btn_quryShop.Text = "";
            this.btn_quryShop.UseVisualStyleBackColor = true;
            this.btn_quryShop.Click += new EventHandler(this.btn_quryShop_Click);
            // 
            // btn_new_base_Click
            // 
            this.btn_new_base_Click.ForeColor = SystemColors.WindowText;
            this.btn_new_base_Click.Location = new Point(0, 0);
            this.btn_new_base_Click.Name = "btn_new_base_Click";
            this.btn_new_base_Click.Size = new Size(174, 34);
            this.btn_new_base_Click.TabIndex = 29;
            this.btn_new_base_Click.Text = "";
            this.btn_new_base_Click.UseVisualStyleBackColor = true;
            this.btn_new_base_Click.Click += new EventHandler(this.btn_new_base_Click_Click);
            // 
            // pan_koubei
            // 
            this.pan_koubei.Controls.Add(this.btn_fq_seller2);
            this.pan_koubei.Controls.Add(this.btn_desc);
            this.pan_koubei.Controls.Add(this.btn_base);
            this.pan_koubei.Controls.Add(this.btn_quryShop);
            this.pan_koubei.Location = new Point(0, 0);
            this.pan_koubei.Name = "pan_koubei";
            this.pan_koubei.Size = new Size(695, 34);
            this.pan_koubei.TabIndex = 28;
            // 
            // btn_fq_seller2
            // 
            this.btn_fq_seller2.ForeColor = SystemColors.WindowText;
            this.btn_fq_seller2.Location = new Point(346, 0);
            this.btn_fq_seller2.Name = "btn_fq_seller2";
            this.btn_fq_seller2.Size = new Size(174, 34);
            this.btn_fq_seller2.TabIndex = 29;
            this.btn_fq_seller2.Text = "";
            this.btn_fq_seller2.UseVisualStyleBackColor = true;
            this.btn_fq_seller2.Click += new EventHandler(this.btn_fq_seller_Click);
            // 
            // pan_alipay
            // 
            this.pan_alipay.Controls.Add(this.btn_fq_seller);
            this.pan_alipay.Controls.Add(this.button1);
            this.pan_alipay.Controls.Add(this.btn_new_base_Click);
            this.pan_alipay.Location = new Point(701, 0);
            this.pan_alipay.Name = "pan_alipay";
            this.pan_alipay.Size = new Size(531, 34);
            this.pan_alipay.TabIndex = 29;
            // 
            // btn_fq_seller
            // 
            this.btn_fq_seller.ForeColor = SystemColors.WindowText;
            this.btn_fq_seller.Location = new Point(173, 0);
            this.btn_fq_seller.Name = "btn_fq_seller";
            this.btn_fq_seller.Size = new Size(174, 34);
            this.btn_fq_seller.TabIndex = 28;
            this.btn_fq_seller.Text = "";
            this.btn_fq_seller.UseVisualStyleBackColor = true;
            this.btn_fq_seller.Click += new EventHandler(this.btn_fq_seller_Click);
            // 
            // button1
            // 
            this.button1.ForeColor = SystemColors.WindowText;
            this.button1.Location = new Point(352, 0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(174, 34);
            this.button1.TabIndex = 28;
            this.button1.Text = "";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // UAlipayTab
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.pan_alipay);
            this.Controls.Add(this.pan_koubei);
            this.Name = "UAlipayTab";
            this.Size = new Size(1236, 34);
            this.Load += new EventHandler(this.UAlipayTab_Load);
            this.pan_koubei.ResumeLayout(false);
            this.pan_alipay.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
