/*
 * Switches which page is visible inside the host form's "panel_action" panel. On load, and on the
 * first button, the control builds a fresh settings page and passes it to CheckControl.
 * CheckControl shows and fills the child whose name matches, hides and undocks every other child,
 * and adds the page only if no child has that name yet. The description button passes null, so it
 * can only reveal an existing child named after this control. app_address is a plain serializable
 * record of server, agent and notice endpoints with an operation date.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Business;
using System.ServiceModel;

namespace Tiger.MiddleWare.UI.Action.MoblieApp
{
    [Serializable]
    class app_address
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public string serial_no { set; get; }
        /// <summary>
        /// 服务端IP
        /// </summary>
        public string server_host { set; get; }
        /// <summary>
        /// 服务端接口
        /// </summary>
        public int server_port { set; get; }
        /// <summary>
        /// 前置机IP
        /// </summary>
        public string agent_host { set; get; }
        /// <summary>
        /// 前置机端口
        /// </summary>
        public int agent_port { set; get; }
        /// <summary>
        /// 推送IP
        /// </summary>
        public string notice_host { set; get; }
        /// <summary>
        /// 推送端口
        /// </summary>
        public int notice_port { set; get; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime oper_date { set; get; }

        public app_address()
        {
            
        }
    }

    public partial class MoblieAppTab : UserControl
    {
        public MoblieAppTab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btn_base_Click(object sender, EventArgs e)
        {
            string pageName = "MoblieAppSet";
            // A new page is built on every click, but after the first one it is never added; the
            // page already in the panel is shown again instead.
            MoblieAppSet moblieAppSetPage = new MoblieAppSet() { Name = pageName, Dock = DockStyle.Fill };

            CheckControl(pageName, moblieAppSetPage);
        }
        /// <summary>
        /// 检查是否存在控件
        /// </summary>
        /// <param name="name"></param>
        /// <param name="uControl"></param>
        private void CheckControl(string name, Control uControl)
        {
            // ContainsKey looks only at the form's direct children, while Find below searches
            // nested ones, so the panel must sit directly on the form or nothing happens.
            if (this.FindForm().Controls.ContainsKey("panel_action"))
            {
                Panel panel_action = (Panel)this.FindForm().Controls.Find("panel_action", true).First();
                // With no page to add and no existing child of that name, it returns before hiding
                // anything, so the current view stays as it is.
                if (uControl == null && !panel_action.Controls.ContainsKey(name))
                {
                    return;
                }
                foreach (Control ucontrol in panel_action.Controls)
                {
                    if (ucontrol.Name == name)
                    {
                        ucontrol.Dock = DockStyle.Fill;
                        ucontrol.Visible = true;
                    }
                    else
                    {
                        ucontrol.Dock = DockStyle.None;
                        ucontrol.Visible = false;
                    }
                }
                // The add runs only when no child of that name exists, which in practice means the
                // first settings click.
                if (panel_action.Controls.ContainsKey(name) == false)
                    panel_action.Controls.Add(uControl);
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_desc_Click(object sender, EventArgs e)
        {
            CheckControl("MoblieAppTab", null);
        }

        private void MoblieAppTab_Load(object sender, EventArgs e)
        {
            // Passes nulls because the handler never reads its sender or event arguments.
            btn_base_Click(null, null);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
