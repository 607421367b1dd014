/*
 * Embeds a payment web page inside the host form and pre-fills its login fields. On construction
 * it writes a browser-emulation registry value for this executable. On Load it wires the
 * page-loaded handler, loads or creates a stored GUID, reads the product serial number, and
 * navigates. When a page finishes loading, the handler either redirects matching pages to another
 * host or fills the guid and serial_no inputs and clicks the "years" element.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Web;
using Microsoft.Win32;
using System.Diagnostics;
using System.IO;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility.DbAccess;
using Tiger.Utility.Product;

namespace Tiger.MiddleWare.UI.Action.PayService
{
    public class UpayTab : UserControl
    {
        /// <summary>
        /// Never added to this control's own Controls: CheckControl places it in the host form's
        /// "form" panel, and its Dock Fill makes it fill that panel.
        /// </summary>
        WebBrowser web = new WebBrowser() { Name = "web", Dock = DockStyle.Fill };
        /// <summary>
        /// Both are set in Load and read by Web_DocumentCompleted on every page load.
        /// </summary>
        private string guid = string.Empty;
        private string serial_no = string.Empty;

        public UpayTab()
        {
            // Passing 11 stores mode 11000, before Load first navigates.
            SetWebBrowserFeatures(11);
            InitializeComponent();
        }

        #region START===修改WebBrowser版本为IE11
        /// <summary>
        /// WebBrowser控件默认以IE7版本内核渲染脚本，控件的版本是由注册表值决定的
        /// </summary>
        /// <remarks>
        ///FEATURE_BROWSER_EMULATION  注册表项  
        ///目的：为应用程序启用浏览器模式更改
        /// HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION
        /// HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\FEATURE_BROWSER_EMULATION
        /// </remarks>
        /// <param name="ieVersion">欲采用的指定IE版本</param>
        private static void SetWebBrowserFeatures(int ieVersion)
        {
            // In the designer the method returns without touching the registry.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

            // The registry value name is the executable's file name without its directory, so the
            // setting applies per executable.
            var appName = System.IO.Path.GetFileName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName);
            var featureControlRegKey = @"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Internet Explorer\MAIN\FeatureControl\";

            uint BrowserEmulationVersion = GeoEmulationModee(ieVersion);

            Registry.SetValue(featureControlRegKey + "FEATURE_BROWSER_EMULATION", appName, BrowserEmulationVersion, RegistryValueKind.DWord);
        }

        /// <summary>
        /// 获取浏览器内核版本
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.ApplicationException">IE版本未找到</exception>
        private static int GetBrowserVersion()
        {
            int browserVersion;
            // The major version comes from svcVersion, or from Version when svcVersion is absent.
            // For example, "11.0.9600" splits to "11".
            using (var ieKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Internet Explorer", RegistryKeyPermissionCheck.ReadSubTree, System.Security.AccessControl.RegistryRights.QueryValues))
            {
                var version = ieKey.GetValue("svcVersion");
                if (null == version)
                {
                    version = ieKey.GetValue("Version");
                    if (null == version)
                        throw new ApplicationException("检测不到浏览器版本");
                }
                // If parsing fails, browserVersion stays 0, and the check below then throws "too
                // low".
                int.TryParse(version.ToString().Split('.')[0], out browserVersion);
            }

            if (browserVersion < 7)
            {
                throw new ApplicationException("浏览器版本过低");
            }
            return browserVersion;
        }

        /// <summary>
        /// 取得特定的浏览器版本的模拟值
        /// </summary>
        /// <param name="browserVersion"></param>
        /// <returns></returns>
        private static uint GeoEmulationModee(int browserVersion)
        {
            uint mode;
            // Versions 7 to 11 map to version × 1000. Any other value, such as 6 or 12, falls to
            // the default of 11000.
            switch (browserVersion)
            {
                case 7:
                    mode = 7000; // Windows Internet Explorer 7. Webpages containing standards-based !DOCTYPE directives are displayed in IE7 Standards mode. 
                    break;

                case 8:
                    mode = 8000; // Windows Internet Explorer 8. Webpages containing standards-based !DOCTYPE directives are displayed in IE8 mode.
                    break;

                case 9:
                    mode = 9000; // Windows Internet Explorer 9. Webpages containing standards-based !DOCTYPE directives are displayed in IE9 mode.
                    break;

                case 10:
                    mode = 10000; // Windows Internet Explorer 10.
                    break;

                case 11:
                    mode = 11000; // Windows Internet Explorer 11
                    break;

                default:
                    // use IE11 mode by default
                    mode = 11000;
                    break;
            }
            return mode;
        }

        #endregion END===修改WebBrowser版本为IE11

        private void btn_base_Click(object sender, EventArgs e)
        {
            // The web browser is only given a URL when CheckControl returns it, meaning the host
            // panel exists and the browser is now the visible child.
            var control = CheckControl("web", this.web);
            if (control != null)
                (control as WebBrowser).Url = new Uri(@"http://localhost/");
        }

        private void Web_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                if (web.Document.Title.Contains("禁止") || web.Document.Title.Contains("GUID") || web.Document.Title.Contains("契约银行通"))
                {
                    // Assigning Url starts a new navigation, so this handler runs again for the
                    // rewritten address.
                    if (web.Url.Host.Contains("portal.paygate.example:10188"))
                    {
                        web.Url = new Uri(web.Url.ToString().Replace(@"portal.paygate.example:10188", @"agent.paygate.example"));
                    }
                }
                else
                {
                    // Any exception here, such as a missing element making GetElementById return
                    // null, is caught and ignored below.
                    web.Document.GetElementById("guid").SetAttribute("value", guid);
                    web.Document.GetElementById("serial_no").SetAttribute("value", serial_no);
                    web.Document.GetElementById("years").InvokeMember("click");
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Shows the child named name in the host panel, hides and undocks every other child, and
        /// adds uControl if no child matches. It returns the shown control, or null when the form
        /// has no direct child "form", or when uControl is null and name is absent. Example: on the
        /// first call with "web", all existing children are hidden, web is added, and web is
        /// returned.
        /// </summary>
        private Control CheckControl(string name, Control uControl)
        {
            var form = this.FindForm();
            if (!form.Controls.ContainsKey("form"))
                return null;
            var panel = (Panel)form.Controls.Find("form", true).First();
            if (uControl == null && !panel.Controls.ContainsKey(name))
            {
                return null;
            }
            foreach (Control control in panel.Controls)
            {
                if (control.Name == name)
                {
                    control.Dock = DockStyle.Fill;
                    control.Visible = true;
                    return control;
                }
                else
                {
                    control.Dock = DockStyle.None;
                    control.Visible = false;
                }
            }
            // ContainsKey ignores case while the loop compares exactly, so a child whose name
            // differs only in case leads to null and nothing is added.
            if (panel.Controls.ContainsKey(name))
                return null;
            panel.Controls.Add(uControl);
            return uControl;
        }

        private void btn_desc_Click(object sender, EventArgs e)
        {
            // With a null control, this only switches to an existing "desc" child. Otherwise the
            // panel stays as is.
            CheckControl("desc", null);
        }

        private void UUMpayTab_Load(object sender, EventArgs e)
        {
            try
            {
                web.DocumentCompleted += Web_DocumentCompleted;
                guid = GlobalHelper._Global.GetMiddleSysOptionValue("UPAYGUID", "");
                if (string.IsNullOrEmpty(guid))
                {
                    // Format "N" gives 32 hex digits with no hyphens. The value is saved so later
                    // sessions reuse it.
                    guid = Guid.NewGuid().ToString("N");
                    GlobalHelper._Global.SetMiddleSysOptionValue("UPAY", "UPAYGUID", "UPAYGUID", guid);
                }
                serial_no = ProductUtility.GetProductSerialNo(GlobalHelper._Global.GetDBHelper(), GlobalHelper._Global._MiddleWareArgs.Product.ProductType);

                // Shows the browser and starts the first navigation only after guid and serial_no
                // are ready, because the completion handler fills them in.
                btn_base_Click(null, null);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_sync_Click(object sender, EventArgs e)
        {
            string url = web.Url.ToString();
            // Opening the page externally is refused while the current address still uses the host
            // that Web_DocumentCompleted rewrites.
            if (url.Contains("portal.paygate.example:10188"))
            {
                MessageBox.Show("请先更改云证通域名！");
                return;
            }
            // Process.Start with a URL opens it in the system default browser.
            Process.Start(url);
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never assigns it, so only base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the three buttons in one row 34 pixels high. The browser is not part of this
        /// layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.btn_desc = new System.Windows.Forms.Button();
            this.btn_base = new System.Windows.Forms.Button();
            this.btn_sync = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_desc
            // 
            this.btn_desc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_desc.Location = new System.Drawing.Point(173, 0);
            this.btn_desc.Name = "btn_desc";
            this.btn_desc.Size = new System.Drawing.Size(174, 34);
            this.btn_desc.TabIndex = 26;
            this.btn_desc.Text = "客户端无法显示html？ 请先访问该网址";
            this.btn_desc.UseVisualStyleBackColor = true;
            this.btn_desc.Click += new System.EventHandler(this.btn_desc_Click);
            // 
            // btn_base
            // 
            this.btn_base.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_base.Location = new System.Drawing.Point(0, 0);
            this.btn_base.Name = "btn_base";
            this.btn_base.Size = new System.Drawing.Size(174, 34);
            this.btn_base.TabIndex = 27;
            this.btn_base.Text = "会员登陆 & 查询";
            this.btn_base.UseVisualStyleBackColor = true;
            this.btn_base.Click += new System.EventHandler(this.btn_base_Click);
            // 
            // btn_sync
            // 
            this.btn_sync.ForeColor = System.Drawing.SystemColors.WindowText;
            this.btn_sync.Location = new System.Drawing.Point(346, 0);
            this.btn_sync.Name = "btn_sync";
            this.btn_sync.Size = new System.Drawing.Size(174, 34);
            this.btn_sync.TabIndex = 26;
            this.btn_sync.Text = "更改域名";
            this.btn_sync.UseVisualStyleBackColor = true;
            this.btn_sync.Click += new System.EventHandler(this.btn_sync_Click);
            // 
            // UpayTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.btn_base);
            this.Controls.Add(this.btn_sync);
            this.Controls.Add(this.btn_desc);
            this.Name = "UpayTab";
            this.Size = new System.Drawing.Size(598, 34);
            this.Load += new System.EventHandler(this.UUMpayTab_Load);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btn_desc;
        internal System.Windows.Forms.Button btn_base;
        private System.Windows.Forms.Button btn_sync;
        private System.ComponentModel.IContainer components;
    }
}
