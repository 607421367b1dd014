/*
 * Handles the server settings form's events. Two save buttons each persist their own group of
 * settings through GlobalHelper._Global, then call ReStartApp so the rebuilt global helper picks
 * up the new values. Check boxes enable or disable their related numeric inputs. One button checks
 * each optional IP, updates the matching entries in the shared HostsLines list and writes it back
 * with HostsHelper.UpdateHosts. Another pings each domain and reveals a message label beside any
 * that fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.UI.Action;
using Tiger.Utility;

namespace Tiger.MiddleWare.UI
{
    public partial class FrmSvrSetting : FrmNewBase
    {
        #region Form Event Handler

        /// <summary>
        /// Saves the base settings: product, database server (with its port as "server,port"),
        /// service port and database login; with a database connection also the local and
        /// internet addresses. The saved settings are then reloaded.
        /// </summary>
        private void bt_save_Click(object sender, EventArgs e)
        {
            string server = tb_DatabaseServer.Text.Trim();
            // A port of 0 leaves the server text as entered; for example, server "db01" with port
            // 1433 becomes "db01,1433".
            if (num_DatabasePort.Value > 0)
            {
                server = server + "," + num_DatabasePort.Value;
            }
            Tiger.MiddleWare.Business.Message msg = new Tiger.MiddleWare.Business.Message();
            // SaveServiceArgs reports its failure reason through msg, which is added to the
            // failure message; on failure no address options are written and nothing is reloaded.
            if (!GlobalHelper._Global.SaveServiceArgs(new MiddleWareArgs
            {
                Port = Convert.ToInt32(num_middlewarePort.Value),
                DatabaseServer = server,
                Product = cbb_database.SelectedItem as Tiger.Utility.Product.ProductInfo,
                DatabaseUID = tb_database_uid.Text,
                DatabasePWD = tb_database_pwd.Text
            }, ref msg))
            {
                MsgHelper.ShowInfo("设置保存失败" + msg.ToString());
                return;
            }
            // The address options are written only while ConnectionState is true; the local
            // address reuses the middleware port, while the internet address has its own port
            // input.
            if (ConnectionState)
            {
                GlobalHelper._Global.SetSysOptionValue("LocalAddress", new LinkAddrss(txt_local_address.Text.Trim(), num_middlewarePort.Value).ToString());
                GlobalHelper._Global.SetSysOptionValue("InternetAddress", new LinkAddrss(txt_internet_address.Text.Trim(), num_internet_port.Value).ToString());
            }
            isEdit = true;
            // The reload comes after both the service arguments and the address options are saved,
            // so the rebuilt helper sees all of them.
            ReStartApp();
            MsgHelper.ShowInfo("设置保存成功");
        }

        /// <summary>
        /// Reloads the saved settings, so what was just saved is in effect.
        /// </summary>
        private void ReStartApp()
        {
            GlobalHelper.ReCreateGlobalHelper();
        }

        /// <summary>
        /// Saves the monitoring and runtime parameters, reloads, and closes the form with OK. A
        /// blank lock password is stored as an empty string; any other is stored as its MD5Encrypt
        /// result with a fixed key, while the plain text is kept in GlobalHelper.lockPass.
        /// </summary>
        private void btn_other_save_Click(object sender, EventArgs e)
        {
            // Only a non-blank password that differs from the current one sets
            // GlobalHelper.isOpenSetting to false; a blank box leaves the in-memory password as it
            // was.
            if (!string.IsNullOrWhiteSpace(tb_lockPass.Text) && tb_lockPass.Text != GlobalHelper.lockPass)
            {
                GlobalHelper.isOpenSetting = false;
                GlobalHelper.lockPass = tb_lockPass.Text;
            }

            if (!GlobalHelper._Global.SaveMiddlewareParameter(new MiddleWareArgs
            {
                lockPass = string.IsNullOrWhiteSpace(tb_lockPass.Text) ? "" : tb_lockPass.Text.MD5Encrypt("LOCK_PASS_KEY"),
                check_service_state = cb_check_service_state.Checked,
                check_service_number = Convert.ToDecimal(num_check_service_number.Value),
                check_service_time = Convert.ToDecimal(num_check_service_time.Value),

                check_KeyRunState = cb_checkrunState.Checked,
                checkrunState_time = Convert.ToDecimal(num_checkrunState_time.Value),

                check_systemtime = cb_syncdatetime.Checked,
                check_minrun = cb_minrun.Checked,

                check_Domain_state = cb_autoSyncTigerDomain.Checked,

                auto_restart_system = cb_auto_restart_system.Checked,
                auto_restart_system_time = Convert.ToDecimal(num_auto_restart_system_time.Value),
                
                tarde_log = cb_paylog.Checked,

                _selfPayHttpsTls = cb_https_tls.Checked,
                zaiXianSpeed = Convert.ToInt32(num_netwok_speed.Value)
            }))
            {
                // On failure the form stays open and nothing is reloaded.
                MsgHelper.ShowInfo("设置保存失败,请与技术联系");
                return;
            }
            ReStartApp();
            MsgHelper.ShowInfo("设置保存成功");
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The service check count and interval inputs are editable only while the service check is
        /// enabled; the checkrunState handler below does the same for its interval.
        /// </summary>
        private void cb_check_service_state_CheckedChanged(object sender, EventArgs e)
        {
            num_check_service_time.Enabled = cb_check_service_state.Checked;
            num_check_service_number.Enabled = cb_check_service_state.Checked;
        }

        private void cb_checkrunState_CheckedChanged(object sender, EventArgs e)
        {
            num_checkrunState_time.Enabled = cb_checkrunState.Checked;
        }
        /// <summary>
        /// ubtn_yunpay is hidden first and then passed to ByShow like the other buttons, so its
        /// final visibility depends on ByShow.
        /// </summary>
        private void FrmSvrSetting_Load(object sender, EventArgs e)
        {
            ubtn_yunpay.Visible = false;
            ubtn_alipay.ByShow(true, true);
            ubtn_alipayscanbuy.ByShow(true, false);
            ubtn_app.ByShow(true, false);
            ubtn_autobuy.ByShow(true, false);
            ubtn_mobileautobuy.ByShow(true, false);
            ubtn_bestpay.ByShow(true, true);
            ubtn_integralpay.ByShow(true, true);
            ubtn_lqb.ByShow(true, true);
            ubtn_mobile.ByShow(true, false);
            ubtn_okpay.ByShow(true, true);
            ubtn_supplierquery.ByShow(true, false);
            ubtn_tigerpay.ByShow(true, true);
            ubtn_umpay.ByShow(true, true);
            ubtn_wechat.ByShow(true, true);
            ubtn_wechatscanbuy.ByShow(true, false);
            ubtn_yunpay.ByShow(true, true);
            ubtn_omc.ByShow(true, false);
            ubtn_prize.ByShow(true, false);
            ubtn_invoice.ByShow(true, false);
            ubtn_meituan.ByShow(true, false);
        }

        #endregion

        /// <summary>
        /// Builds a domain-to-IP map from five domain and IP text box pairs, then syncs HostsLines
        /// with it. Any IP that is not blank must be four dot-separated parts, each 0 to 255
        /// without a leading zero, so a part of 256 or 01 fails. The first failure returns before
        /// HostsLines is touched.
        /// </summary>
        private void btn_domain_enter_Click(object sender, EventArgs e)
        {
            try
            {
                var dic = new Dictionary<string, string>();
                if (!string.IsNullOrWhiteSpace(tb_alipay_domain_ip.Text) && !System.Text.RegularExpressions.Regex.IsMatch(tb_alipay_domain_ip.Text, "^((25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)\\.){3}(25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)$"))
                {
                    MsgHelper.ShowInfo("域名的IP地址不正确,不符合标准格式");
                    return;
                }
                // A domain is added even when its IP is blank, so that a blank IP later means
                // removal. Two boxes holding the same domain text make Add throw, and the catch
                // below shows the exception.
                dic.Add(tb_alipay_domain.Text, tb_alipay_domain_ip.Text);
                if (!string.IsNullOrWhiteSpace(tb_wechat_domain_ip.Text) && !System.Text.RegularExpressions.Regex.IsMatch(tb_wechat_domain_ip.Text, "^((25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)\\.){3}(25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)$"))
                {
                    MsgHelper.ShowInfo("域名的IP地址不正确,不符合标准格式");
                    return;
                }
                dic.Add(tb_wechat_domain.Text, tb_wechat_domain_ip.Text);
                if (!string.IsNullOrWhiteSpace(tb_wechat_domain2_ip.Text) && !System.Text.RegularExpressions.Regex.IsMatch(tb_wechat_domain2_ip.Text, "^((25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)\\.){3}(25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)$"))
                {
                    MsgHelper.ShowInfo("域名的IP地址不正确,不符合标准格式");
                    return;
                }
                dic.Add(tb_wechat_domain2.Text, tb_wechat_domain2_ip.Text);
                if (!string.IsNullOrWhiteSpace(tb_leshua_domain_ip.Text) && !System.Text.RegularExpressions.Regex.IsMatch(tb_leshua_domain_ip.Text, "^((25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)\\.){3}(25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)$"))
                {
                    MsgHelper.ShowInfo("域名的IP地址不正确,不符合标准格式");
                    return;
                }
                dic.Add(tb_leshua_domain.Text, tb_leshua_domain_ip.Text);
                if (!string.IsNullOrWhiteSpace(tb_leshua_domain2_ip.Text) && !System.Text.RegularExpressions.Regex.IsMatch(tb_leshua_domain2_ip.Text, "^((25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)\\.){3}(25[0-5]|2[0-4]\\d|1\\d{2}|[1-9]\\d|\\d)$"))
                {
                    MsgHelper.ShowInfo("域名的IP地址不正确,不符合标准格式");
                    return;
                }
                dic.Add(tb_leshua_domain2.Text, tb_leshua_domain2_ip.Text);

                foreach (var key in dic.Keys)
                {
                    // A non-blank IP removes the first line containing the domain text and appends
                    // the IP text and the domain joined by one space at the end.
                    if (!string.IsNullOrWhiteSpace(dic[key]))
                    {
                        if (HostsLines.FindIndex(c => c.Contains(key)) > -1)
                        {
                            HostsLines.RemoveAt((HostsLines.FindIndex(delegate (string bk) { return bk.Contains(key); })));
                        }
                        HostsLines.Add(dic[key] + " " + key);
                    }
                    else
                    {
                        // A blank IP only removes the first line containing the domain text; any
                        // later matching lines stay.
                        if (HostsLines.FindIndex(c => c.Contains(key)) > -1)
                        {
                            HostsLines.RemoveAt((HostsLines.FindIndex(delegate (string bk) { return bk.Contains(key); })));
                        }
                    }
                }
                // The hosts lines are written only after every pair is processed.
                HostsHelper.UpdateHosts(HostsLines);
                MsgHelper.ShowInfo("设置全部完成");
            }
            catch (Exception ex)
            {
                // Any exception, including one from writing the hosts file, is shown in full
                // rather than rethrown.
                MsgHelper.ShowInfo(ex.ToString());
            }
        }

        /// <summary>
        /// F1 reveals ubtn_yunpay; other keys do nothing, and exceptions are ignored.
        /// </summary>
        private void FrmSvrSetting_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.F1:
                        ubtn_yunpay.Visible = true;
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pings each of the five domains with one Ping instance and shows the label beside each
        /// one that does not reply with Success. Labels are only ever made visible here, so a label
        /// from an earlier failed test stays shown after a later success.
        /// </summary>
        private void btn_domainTest_Click(object sender, EventArgs e)
        {
            try
            {
                Ping pingSender = new Ping();
                bool isok = true;
                // Send throws on a blank or unresolvable name, which skips the remaining domains
                // and goes to the catch.
                if (pingSender.Send(tb_alipay_domain.Text).Status != IPStatus.Success)
                {
                    isok = false;
                    tb_alipay_domain_msg.Visible = true;
                }
                if (pingSender.Send(tb_wechat_domain.Text).Status != IPStatus.Success)
                {
                    isok = false;
                    tb_wechat_domain_msg.Visible = true;
                }

                if (pingSender.Send(tb_wechat_domain2.Text).Status != IPStatus.Success)
                {
                    isok = false;
                    tb_wechat_domain2_msg.Visible = true;
                }

                if (pingSender.Send(tb_leshua_domain.Text).Status != IPStatus.Success)
                {
                    isok = false;
                    tb_leshua_domain_msg.Visible = true;
                }
                if (pingSender.Send(tb_leshua_domain2.Text).Status != IPStatus.Success)
                {
                    isok = false;
                    tb_leshua_domain2_msg.Visible = true;
                }
                if (isok)
                {
                    MsgHelper.ShowInfo("测试全部成功");
                }
                else
                {
                    MsgHelper.ShowInfo("部分域名不可访问,请检查网络");
                }
                return;

            }
            catch (Exception ex)
            {
                MsgHelper.ShowInfo(ex.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer components container before the base form is disposed; components
        /// is null when the form has no such components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
    }
}
