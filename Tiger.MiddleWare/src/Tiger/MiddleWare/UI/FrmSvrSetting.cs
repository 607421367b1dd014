/*
 * Builds a server settings dialog and fills its controls from three sources: the middleware
 * arguments held in GlobalHelper._Global, global configuration values read from the database, and
 * the system hosts file. The constructor binds the product list before loading, so the combo box
 * has its items before a product is selected in it. Loading enables or disables function buttons
 * and removes a tab according to the product type. It reads the address settings only when the
 * caller reports a working database connection. Closing the form reports DialogResult.OK to the
 * caller when isEdit is true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZaldeRix;
using Tiger.Utility.Product;
using Tiger.MiddleWare.UI.Action;

namespace Tiger.MiddleWare.UI
{
    public partial class FrmSvrSetting : FrmNewBase
    {
        /// <summary>
        /// connectionState: the database answered, so the settings kept in it are read too.
        /// </summary>
        public FrmSvrSetting(bool connectionState)
        {
            // Must run first, because every later step in the constructor writes to controls
            // created here.
            InitializeComponent();
            // Set before OnLoadSetting, which reads this flag to decide whether to query the
            // configuration values.
            ConnectionState = connectionState;
            // Binding comes before loading so that the combo box already has a data source when
            // OnLoadSetting assigns its SelectedItem.
            BindServerProduct();
            OnLoadSetting();
        }

        private void BindServerProduct()
        {
            // Each item is shown by its Name property and identified by its Value property.
            this.cbb_database.DataSource = GlobalHelper._Global.GetServerProductList();
            this.cbb_database.DisplayMember = "Name";
            this.cbb_database.ValueMember = "Value";
            this.cbb_database.Refresh();
        }
        private void OnLoadSetting()
        {
            try
            {
                // When the arguments are null, this whole block is skipped: the controls keep
                // their initial values, no message is shown and no address is read, but the hosts
                // lookup below still runs.
                if (GlobalHelper._Global._MiddleWareArgs != null)
                {
                    this.cbb_database.SelectedItem = GlobalHelper._Global._MiddleWareArgs.GetServerProductType();
                    // The database name may carry a port after a comma. For example "dbhost,1433"
                    // puts "dbhost" in the server box and 1433 in the port box. With "a,b,c" only
                    // "a" and "b" are used. Without a comma the whole string goes to the server
                    // box and the port box is left untouched.
                    if (GlobalHelper._Global._MiddleWareArgs.GetServerDatabaseName().Contains(','))
                    {
                        tb_DatabaseServer.SetTextValue(GlobalHelper._Global._MiddleWareArgs.GetServerDatabaseName().Split(new char[] { ',' })[0]);
                        num_DatabasePort.SetDecimalValue(GlobalHelper._Global._MiddleWareArgs.GetServerDatabaseName().Split(new char[] { ',' })[1].ToString().ToDecimal(0));
                    }
                    else
                    {
                        tb_DatabaseServer.SetTextValue(GlobalHelper._Global._MiddleWareArgs.GetServerDatabaseName());
                    }
                    // This port can be replaced later in this method when a stored middleware
                    // address parses successfully.
                    num_middlewarePort.SetDecimalValue(GlobalHelper._Global._MiddleWareArgs.GetMiddleWarePort().ToString().ToDecimal(0));
                    cb_check_service_state.SetCheckValue(GlobalHelper._Global._MiddleWareArgs.GetIsCheckMS());
                    num_check_service_number.SetDecimalValue(GlobalHelper._Global._MiddleWareArgs.GetNumChkNum().ToString().ToDecimal(0));
                    num_check_service_time.SetDecimalValue(GlobalHelper._Global._MiddleWareArgs.GetNumCheckTime().ToString().ToDecimal(2));
                    cb_checkrunState.SetCheckValue(GlobalHelper._Global._MiddleWareArgs.GetIsCheckRun());
                    num_checkrunState_time.SetDecimalValue(GlobalHelper._Global._MiddleWareArgs.GetCheckRunTime().ToString().ToDecimal(5));
                    cb_syncdatetime.SetCheckValue(GlobalHelper._Global._MiddleWareArgs.GetIsSyncDateTime());
                    cb_minrun.SetCheckValue(GlobalHelper._Global._MiddleWareArgs.GetIsMinRun());
                    cb_autoSyncTigerDomain.SetCheckValue(GlobalHelper._Global._MiddleWareArgs.GetAutoSyncTigerDomain());
                    tb_database_uid.SetTextValue(GlobalHelper._Global._MiddleWareArgs.GetUserName());
                    tb_database_pwd.SetTextValue(GlobalHelper._Global._MiddleWareArgs.GetUserPwd());
                    cb_auto_restart_system.SetCheckValue(GlobalHelper._Global._MiddleWareArgs.GetRestartSys());
                    num_auto_restart_system_time.SetDecimalValue(GlobalHelper._Global._MiddleWareArgs.GetRestartSysTime().ToString().ToDecimal(60));
                    cb_paylog.SetCheckValue(GlobalHelper._Global._MiddleWareArgs.GetIsPayLog());
                    cb_https_tls.SetCheckValue(GlobalHelper._Global._MiddleWareArgs.GetIsUseTSL());
                    num_netwok_speed.SetDecimalValue(GlobalHelper._Global._MiddleWareArgs.GetNetspeed().ToString().ToDecimal(5));

                    // The product type decides which function buttons change state; any type not
                    // listed in the switch leaves all buttons as they are.
                    ProductType _productType = GlobalHelper._Global._MiddleWareArgs.GetServerProductType();
                    switch (_productType)
                    {
                        case ProductType.UnionIntegralSale:
                        case ProductType.UnionPaySalePC:
                        case ProductType.SW:
                        case ProductType.QSW:
                        case ProductType.SCW:
                        case ProductType.MW:
                            {
                                ubtn_mobile.SetButtonEnabled(true);
                                break;
                            }
                        // Both LiQuanBao variants disable the same three buttons; LiQuanBaoN loses
                        // more just below.
                        case ProductType.LiQuanBao:
                        case ProductType.LiQuanBaoN:
                            {
                                ubtn_lqb.SetButtonEnabled(false);
                                ubtn_bestpay.SetButtonEnabled(false);
                                ubtn_app.SetButtonEnabled(false);
                                break;
                            }
                    }

                    // On top of the three buttons disabled in the switch, LiQuanBaoN also loses
                    // the daysumBak tab page and the integral pay button.
                    if (GlobalHelper._Global._MiddleWareArgs.GetServerProductType() == ProductType.LiQuanBaoN)
                    {
                        tabControl1.TabPages.Remove(this.tab_daysumBak);
                        ubtn_integralpay.SetButtonEnabled(false);
                    }
                    // The lock password is filled whether or not the database connection
                    // succeeded.
                    tb_lockPass.SetTextValue(GlobalHelper.GetLockPass());
                    if (ConnectionState)
                    {
                        // A missing or empty YunPayConfig value disables the yunpay button.
                        if (string.IsNullOrEmpty(GlobalHelper._Global.GetGlobalConfigValue("YunPayConfig", "")))
                        {
                            ubtn_yunpay.SetButtonEnabled(false);
                        }
                        string middlewareaddress = GlobalHelper._Global.GetGlobalConfigValue("LocalAddress", "");
                        string internetaddress = GlobalHelper._Global.GetGlobalConfigValue("InternetAddress", "");
                        // The warning is shown and the base settings tab is selected when either
                        // address is empty, but loading does not stop. The parse calls below still
                        // run on whatever strings were read.
                        if (string.IsNullOrEmpty(middlewareaddress) || string.IsNullOrEmpty(internetaddress))
                        {
                            MessageBox.Show("中间件地址未配置，请先完成基础设置");
                            this.tabControl1.SelectTab(this.tab_baseSetting);
                        }
                        // The raw middleware address string is stored before parsing, whether or
                        // not it parses.
                        old_address = middlewareaddress;
                        LinkAddrss link;
                        // On success, the parsed address and port fill the local address box and
                        // the middleware port, overriding the port taken from the arguments above.
                        if (LinkAddressHelper.ParseLinkAddress(middlewareaddress, out link))
                        {
                            this.txt_local_address.SetTextValue(link.Address);
                            this.num_middlewarePort.SetDecimalValue(link.Port.ToString().ToDecimal(0));
                        }
                        // The same link variable is reused, so only this second parse result is
                        // used for the internet address and port.
                        if (LinkAddressHelper.ParseLinkAddress(internetaddress, out link))
                        {
                            this.txt_internet_address.SetTextValue(link.Address);
                            this.num_internet_port.SetDecimalValue(link.Port.ToString().ToDecimal(0));
                        }
                    }
                    else
                    {
                        // Without a connection, the address boxes and the yunpay button are left
                        // as they were, and only this message is shown.
                        MessageBox.Show("数据库连接失败，请检查服务器设置");
                    }
                }

            }
            catch (Exception ex)
            {
                // The full exception text is shown. Because the hosts lookup has its own try
                // block, it still runs after a failure here.
                MessageBox.Show(ex.ToString());
            }
            try
            {

                // The hosts lines are kept in a field, so other members of the class can reuse
                // them without reading the file again.
                HostsLines = HostsHelper.GetHosts();
                // Each hosts line is tested against all five domain boxes. A later matching line
                // overwrites an earlier one, so the last match wins. If a domain box is empty,
                // Contains("") is true for every line, so that box's IP comes from the last line
                // in the list.
                foreach (string item in HostsLines)
                {
                    if (item.Contains(tb_alipay_domain.Text))
                    {
                        tb_alipay_domain_ip.SetTextValue(item.Replace("\t", " ").Replace("  ", " ").Replace(" ", ",").Split(',')[0]);
                    }
                    if (item.Contains(tb_wechat_domain.Text))
                    {
                        tb_wechat_domain_ip.SetTextValue(item.Replace("\t", " ").Replace("  ", " ").Replace(" ", ",").Split(',')[0]);
                    }
                    if (item.Contains(tb_wechat_domain2.Text))
                    {
                        tb_wechat_domain2_ip.SetTextValue(item.Replace("\t", " ").Replace("  ", " ").Replace(" ", ",").Split(',')[0]);
                    }
                    if (item.Contains(tb_leshua_domain.Text))
                    {
                        tb_leshua_domain_ip.SetTextValue(item.Replace("\t", " ").Replace("  ", " ").Replace(" ", ",").Split(',')[0]);
                    }
                    if (item.Contains(tb_leshua_domain2.Text))
                    {
                        tb_leshua_domain2_ip.SetTextValue(item.Replace("\t", " ").Replace("  ", " ").Replace(" ", ",").Split(',')[0]);
                    }
                }


            }
            catch (Exception ex)
            {
                // A failure reading or parsing the hosts lines is reported with the exception
                // text; the values filled before the failure stay in their boxes.
                MessageBox.Show("域名配置读取失败" + "\n" + ex.ToString());
            }

        }

        /// <summary>
        /// Runs when the form closes; the caller learns whether settings were edited through
        /// DialogResult.
        /// </summary>
        private void FrmSvrSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            // When isEdit is false, DialogResult is not touched here, so the caller gets whatever
            // result the form already had.
            if (this.isEdit == true)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// Copy of the constructor argument; when it is false, OnLoadSetting skips reading the
        /// database configuration values.
        /// </summary>
        private bool ConnectionState = false;
        /// <summary>
        /// Holds the middleware address string exactly as it was read from the configuration,
        /// before parsing.
        /// </summary>
        private string old_address = "";
        /// <summary>
        /// Lines from HostsHelper.GetHosts, filled in OnLoadSetting; stays null if that call
        /// throws.
        /// </summary>
        List<string> HostsLines;
        /// <summary>
        /// Decides in FrmSvrSetting_FormClosed whether the dialog reports DialogResult.OK.
        /// </summary>
        private bool isEdit = false;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Selected by OnLoadSetting when the middleware or internet address is missing.
        /// </summary>
        private System.Windows.Forms.TabPage tab_baseSetting;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown num_DatabasePort;
        private System.Windows.Forms.NumericUpDown num_middlewarePort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tb_DatabaseServer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbb_database;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tab_maddlewareRegeditSetting;
        private UFuncationButton ubtn_wechat;
        private UFuncationButton ubtn_alipay;
        private UFuncationButton ubtn_lqb;
        private UFuncationButton ubtn_bestpay;
        private UFuncationButton ubtn_integralpay;
        private UFuncationButton ubtn_umpay;
        private UFuncationButton ubtn_okpay;
        private System.Windows.Forms.TabPage tab_otherSetting;
        private System.Windows.Forms.Button btn_other_save;
        private System.Windows.Forms.NumericUpDown num_check_service_time;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown num_check_service_number;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox cb_check_service_state;
        private UFuncationButton ubtn_yunpay;
        private System.Windows.Forms.TabPage tab_otherRegeditSetting;
        private UFuncationButton ubtn_app;
        private UFuncationButton ubtn_supplierquery;
        private UFuncationButton ubtn_wechatscanbuy;
        private UFuncationButton ubtn_mobile;
        private UFuncationButton ubtn_autobuy;
        private UFuncationButton ubtn_alipayscanbuy;
        private System.Windows.Forms.NumericUpDown num_checkrunState_time;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox cb_checkrunState;
        private System.Windows.Forms.CheckBox cb_syncdatetime;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.CheckBox cb_minrun;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txt_local_address;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown num_internet_port;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txt_internet_address;
        private UFuncationButton ubtn_omc;
        private UFuncationButton ubtn_mobileautobuy;
        /// <summary>
        /// Removed from tabControl1 when the product type is LiQuanBaoN.
        /// </summary>
        private System.Windows.Forms.TabPage tab_daysumBak;
        private Tiger.MiddleWare.UI.Action.DaysumBak.UBaseSet uBaseSet1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox tb_leshua_domain_ip;
        private System.Windows.Forms.TextBox tb_wechat_domain2_ip;
        private System.Windows.Forms.TextBox tb_wechat_domain_ip;
        private System.Windows.Forms.TextBox tb_alipay_domain_ip;
        private System.Windows.Forms.TextBox tb_leshua_domain;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox tb_wechat_domain2;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox tb_wechat_domain;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox tb_alipay_domain;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btn_domain_enter;
        private System.Windows.Forms.GroupBox groupBox4;
        private UFuncationButton ubtn_tigerpay;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Label label17;
        /// <summary>
        /// Filled from GlobalHelper.GetLockPass regardless of the connection state.
        /// </summary>
        private System.Windows.Forms.TextBox tb_lockPass;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tb_leshua_domain2_ip;
        private System.Windows.Forms.TextBox tb_leshua_domain2;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private UFuncationButton ubtn_prize;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Button btn_domainTest;
        private System.Windows.Forms.Label tb_alipay_domain_msg;
        private System.Windows.Forms.Label tb_leshua_domain2_msg;
        private System.Windows.Forms.Label tb_leshua_domain_msg;
        private System.Windows.Forms.Label tb_wechat_domain2_msg;
        private System.Windows.Forms.Label tb_wechat_domain_msg;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TabPage tab_package;
        private UPackageController uPackageController1;
        private System.Windows.Forms.TabPage tabPage2;
        private UDataBaseBak uDataBaseBak1;
        private System.Windows.Forms.CheckBox cb_auto_restart_system;
        private System.Windows.Forms.NumericUpDown num_auto_restart_system_time;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        /// <summary>
        /// Filled with the value returned by GetUserPwd when the arguments are present.
        /// </summary>
        private System.Windows.Forms.TextBox tb_database_pwd;
        private System.Windows.Forms.TextBox tb_database_uid;
        private System.Windows.Forms.Label label38;
        private Tiger.MiddleWare.UI.Action.PayService.UPayService uPayService1;
        private UFuncationButton ubtn_invoice;
        private System.Windows.Forms.CheckBox cb_paylog;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox cb_autoSyncTigerDomain;
        private System.Windows.Forms.CheckBox cb_https_tls;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// Filled from GetNetspeed when the middleware arguments are present.
        /// </summary>
        private System.Windows.Forms.NumericUpDown num_netwok_speed;
        private System.Windows.Forms.TabPage tabPage3;
        private UFuncationButton ubtn_meituan;
    }
}
