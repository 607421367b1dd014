/*
 * Switches which page fills the host form's "Dialog" panel. Each tab button hands CheckControl a
 * name and, optionally, a new control. CheckControl shows the panel child with that name and hides
 * the rest, adding the control if the panel lacks it. On load the tab checks licence options, then
 * opens the base settings page.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.IntegralPay
{
    /// <summary>
    /// 积分兑换
    /// </summary>
    public partial class UIntegralPayTab : UserControl
    {
        public UIntegralPayTab()
        {
            InitializeComponent();
        }

        #region 按钮事件
        /// <summary>
        /// 按钮事件
        /// </summary>
        private void btn_base_Click(object sender, EventArgs e)
        {
            string tigerPassword = "";
            try
            {
                // The password check only blocks the action while IsDebug reads "1" (also the
                // default); any other value opens the base settings without the password.
                string isDebug = GlobalHelper._Global.GetSysOptionValue(AccParamIdEnum.IsDebug, "1");
                tigerPassword = GlobalHelper._Global.GetSysOptionValue(AccParamIdEnum.TigerPassword, "");
                if (string.IsNullOrEmpty(tigerPassword) || tigerPassword != "<SPECIAL_PASSWORD>")
                {
                    if (isDebug == "1")
                    {
                        MessageBox.Show("执行此功能必须输入特殊密码");
                        return;
                    }
                }
                string name = "UBaseSet";
                // A new UBaseSet is built on every click, but CheckControl adds it only when the
                // panel has no "UBaseSet" yet; otherwise the existing one is just shown.
                UBaseSet form = new UBaseSet();
                form.Name = "UBaseSet";
                form.Dock = DockStyle.Fill;
                CheckControl(name, form);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void CheckControl(string name, Control uControl)
        {
            Panel panel = null;
            // ContainsKey checks only the form's direct children, while Find below also searches
            // nested ones and First takes the first match.
            if (!FindForm().Controls.ContainsKey("Dialog"))
            {
                return;
            }
            panel = (Panel)FindForm().Controls.Find("Dialog", true).First();
            // With no control to add and no existing match, it returns before touching visibility.
            if (uControl == null && !panel.Controls.ContainsKey(name))
            {
                return;
            }
            foreach (Control item in panel.Controls)
            {
                if (item.Name == name)
                {
                    item.Dock = DockStyle.Fill;
                    item.Visible = true;
                }
                else
                {
                    item.Dock = DockStyle.None;
                    item.Visible = false;
                }
            }
            // Adding after the loop keeps the new control from being hidden; it keeps the Dock set
            // by the caller.
            if (!panel.Controls.ContainsKey(name))
            {
                panel.Controls.Add(uControl);
            }
        }
        /// <summary>
        /// 功能说明事件
        /// </summary>
        private void btn_desc_Click(object sender, EventArgs e)
        {
            string name = "UTigerDesc";
            // Passing null means this only shows an existing UTigerDesc and never creates one.
            CheckControl(name, null);
        }
        #endregion
        /// <summary>
        /// 界面加载事件
        /// </summary>
        private void UIntegralPayTab_Load(object sender, EventArgs e)
        {
            try
            {
                string productID = GlobalHelper._Global.GetSysOptionValue(AccParamIdEnum.ProductID, "");
                if (string.IsNullOrEmpty(productID))
                {
                    // With ProductID empty, the service counts as missing only when both es and
                    // IntegralService are empty too.
                    if (string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(AccParamIdEnum.es, ""))
                        && string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(AccParamIdEnum.IntegralService, "")))
                    {
                        MessageBox.Show("软件授权没有购买兑换服务，请联系我们购买兑换服务");
                        FindForm().Close();
                    }
                }
                // The handler ignores sender and args, so passing nulls is enough to open the base
                // settings on load.
                btn_base_Click(null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                FindForm().Close();
            }
        }
    }
}
