using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action
{
    /// <summary>
    /// 会员初始设置：新会员的默认等级、积分区域和开卡人。The lists and the saved values come from
    /// the helper of the page's function; the values are kept under the keys VipType, VipRegion
    /// and VipUser.
    /// </summary>
    public abstract class UVipInitSetBase : UserControl
    {
        private const string KeyType = "VipType";
        private const string KeyRegion = "VipRegion";
        private const string KeyUser = "VipUser";

        private Label label1;
        private ComboBox cmb_vip_type;
        private Label label2;
        private ComboBox cmb_vip_region;
        private Label label3;
        private ComboBox cmb_vip_user;
        private Button btn_enter;

        protected UVipInitSetBase()
        {
            InitializeComponent();
        }

        protected abstract List<ListSource> GetVipType();

        protected abstract List<ListSource> GetVipRegion();

        protected abstract List<ListSource> GetVipUser();

        protected abstract Dictionary<string, string> GetVipInitSetting(List<string> keys);

        protected abstract bool SetVipInitSetting(Dictionary<string, string> vals, ref string msg);

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode)
            {
                return;
            }
            try
            {
                Fill(cmb_vip_type, GetVipType());
                Fill(cmb_vip_region, GetVipRegion());
                Fill(cmb_vip_user, GetVipUser());
                Dictionary<string, string> vals = GetVipInitSetting(new List<string> { KeyType, KeyRegion, KeyUser });
                Select(cmb_vip_type, vals, KeyType);
                Select(cmb_vip_region, vals, KeyRegion);
                Select(cmb_vip_user, vals, KeyUser);
            }
            catch (Exception ex)
            {
                MessageBox.Show("读取会员初始设置失败：" + ex.Message);
            }
        }

        private static void Fill(ComboBox cmb, List<ListSource> items)
        {
            cmb.DisplayMember = "Name";
            cmb.ValueMember = "Value";
            cmb.DataSource = items;
        }

        private static void Select(ComboBox cmb, Dictionary<string, string> vals, string key)
        {
            if (vals.ContainsKey(key))
            {
                cmb.SelectedValue = vals[key];
            }
        }

        private void btn_enter_Click(object sender, EventArgs e)
        {
            Dictionary<string, string> vals = new Dictionary<string, string>();
            vals[KeyType] = Convert.ToString(cmb_vip_type.SelectedValue);
            vals[KeyRegion] = Convert.ToString(cmb_vip_region.SelectedValue);
            vals[KeyUser] = Convert.ToString(cmb_vip_user.SelectedValue);
            string msg = "";
            SetVipInitSetting(vals, ref msg);
            MessageBox.Show(msg);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cmb_vip_type = new ComboBox();
            this.label2 = new Label();
            this.cmb_vip_region = new ComboBox();
            this.label3 = new Label();
            this.cmb_vip_user = new ComboBox();
            this.btn_enter = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 23);
            this.label1.Text = "会员等级：";
            this.cmb_vip_type.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_vip_type.Location = new Point(105, 20);
            this.cmb_vip_type.Name = "cmb_vip_type";
            this.cmb_vip_type.Size = new Size(200, 20);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 53);
            this.label2.Text = "积分区域：";
            this.cmb_vip_region.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_vip_region.Location = new Point(105, 50);
            this.cmb_vip_region.Name = "cmb_vip_region";
            this.cmb_vip_region.Size = new Size(200, 20);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(20, 83);
            this.label3.Text = "开卡人：";
            this.cmb_vip_user.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_vip_user.Location = new Point(105, 80);
            this.cmb_vip_user.Name = "cmb_vip_user";
            this.cmb_vip_user.Size = new Size(200, 20);
            this.btn_enter.Location = new Point(230, 115);
            this.btn_enter.Name = "btn_enter";
            this.btn_enter.Size = new Size(75, 23);
            this.btn_enter.Text = "保存";
            this.btn_enter.UseVisualStyleBackColor = true;
            this.btn_enter.Click += new EventHandler(this.btn_enter_Click);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmb_vip_type);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmb_vip_region);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmb_vip_user);
            this.Controls.Add(this.btn_enter);
            this.Name = "UVipInitSet";
            this.Size = new Size(400, 160);
            this.ResumeLayout(false);
        }
    }
}
