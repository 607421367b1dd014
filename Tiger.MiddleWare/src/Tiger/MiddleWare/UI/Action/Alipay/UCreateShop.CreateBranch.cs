/*
 * Collects a shop's details on a WinForms control and submits them to Alipay as a new branch
 * through AlipayHelper. The constructor loads a saved map from store ID to flow ID. The create
 * button then rechecks the account, rejects a store already in that map, and validates the
 * required fields. It builds an AlipayShopInfo, calls CreateAlipayShop, and on success updates
 * AlipayHelper.AlipayBranchs and the flow map, saves the map and starts MonitorStatus on a new
 * thread. Combo-box handlers cascade province to city to district and category level 1 to 2 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using Tiger.Utility;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class UCreateShop : UserControl
    {
        /// <summary>
        /// Keyed by store ID with the Alipay flow ID as value; GetAlipayFlowID fills it by ref and
        /// SetAlipayFlowID writes it back after a successful creation.
        /// </summary>
        private Dictionary<String, String> branchAlipayFlow;
        /// <summary>
        /// Set to empty on construction and again after each successful creation.
        /// </summary>
        String ShopID;

        private IContainer components;
        private Label label8;
        private TextBox tb_other_authorization;
        private Button btn_other_authorization;
        private Label label6;
        private Label lab_message;
        private TextBox tb_licence_code;
        private Label label19;
        private Label label20;
        private Label label21;
        private TextBox tb_licence_name;
        private Label label22;
        private MaskedTextBox tb_business_certificate_expires;
        private Label label24;
        private TextBox tb_licence;
        private TextBox tb_business_certificate;
        private Label label39;
        private Button btn_business_certificate;
        private Label label38;
        private Button btn_licence;
        private Label label37;
        private Label label40;
        private ComboBox cmb_store_id;
        private Label label36;
        private Button btn_queryState;
        private Button btn_logo_image;
        private Button btn_audit_images;
        private Button btn_auth_letter;
        private Button btn_main_image;
        private Button btn_longitudeAndlatitude;
        private Label label34;
        private Label label33;
        private Label label32;
        private Label label31;
        private Label label30;
        private Label label29;
        private Label label28;
        private Label label25;
        private Label label15;
        private TextBox tb_logo_image;
        private TextBox tb_auth_letter;
        private TextBox tb_main_image;
        private MaskedTextBox tb_business_time;
        private MaskedTextBox tb_longitudeAndlatitude;
        private Button btn_createBranch;
        private ComboBox cmb_category3;
        private ComboBox cmb_category2;
        private CheckBox cb_box;
        private CheckBox cb_no_smoking;
        private Label label23;
        private TextBox tb_avg_price;
        private Label label18;
        private TextBox tb_value_added;
        private Label label17;
        private CheckBox cb_is_operating_online;
        private CheckBox cb_parking;
        private CheckBox cb_wifi;
        private Label label16;
        private GroupBox groupBox1;
        private RichTextBox rtb_audit_images;
        private Label label14;
        private TextBox tb_notify_mobile;
        private Label label13;
        private TextBox tb_contact_number;
        private Label label12;
        private Label label11;
        private RichTextBox rtb_address;
        private Label label10;
        private ComboBox cmb_district_code;
        private ComboBox cmb_city_code;
        private ComboBox cmb_province_code;
        private Label label7;
        private TextBox tb_mainBranchName;
        private Label label5;
        private Label label4;
        private TextBox tb_brandName;
        private Label label3;
        private ComboBox cmb_category1;
        private Label label2;
        private Label label1;
        private Label label9;

        /// <summary>
        /// The dictionary must exist before GetAlipayFlowID receives it by ref. The warning is
        /// shown when there is no account info or when IsStatus or IsDevelop is true, but the
        /// control is still built either way.
        /// </summary>
        public UCreateShop()
        {
            branchAlipayFlow = new Dictionary<String, String>();

            ShopID = "";

            InitializeComponent();

            String msg = "";
            // Any message returned through msg is not shown here.
            AlipayHelper.GetAlipayFlowID(ref branchAlipayFlow, ref msg);

            if (AlipayHelper._AlipayInfo == null
                || AlipayHelper.IsStatus(AlipayHelper._AlipayInfo)
                || AlipayHelper.IsDevelop(AlipayHelper._AlipayInfo))
            {
                MessageBox.Show(255600.ToMessage());
            }
        }

        /// <summary>
        /// Each check below returns early after showing its message, so nothing is sent to Alipay
        /// unless all of them pass.
        /// </summary>
        private void btn_createBranch_Click(object sender, EventArgs e)
        {
            String msg = "";
            try
            {
                if (AlipayHelper.IsStatus(AlipayHelper._AlipayInfo))
                {
                    MessageBox.Show(255632.ToMessage());
                    return;
                }

                if (AlipayHelper.IsDevelop(AlipayHelper._AlipayInfo))
                {
                    MessageBox.Show(255680.ToMessage());
                    return;
                }

                String msg1 = "";
                // The map is reloaded on each click, so entries saved since the control was built
                // are also seen; msg1 is not shown.
                AlipayHelper.GetAlipayFlowID(ref branchAlipayFlow, ref msg1);
                // A store ID already present in the flow map counts as already submitted and is
                // refused.
                if (branchAlipayFlow.Keys.Contains(cmb_store_id.SelectedValue.ToString()))
                {
                    MessageBox.Show(255728.ToMessage());
                    return;
                }

                //验证数据
                if (tb_mainBranchName.IsIsNull())
                {
                    MessageBox.Show(255784.ToMessage());
                    return;
                }

                // Audit images are a comma-separated list that must yield at least three parts:
                // "a,b,c" gives 3 and passes, "a,b" gives 2 and fails. Empty text still splits
                // into one element, so it fails too.
                if(rtb_audit_images.Text.Split(new char[] { ',' }).Count() < 3)
                {
                    MessageBox.Show(255806.ToMessage());
                    return;
                }

                if (rtb_address.IsIsNull())
                {
                    MessageBox.Show(255910.ToMessage());
                    return;
                }

                if (tb_longitudeAndlatitude.IsIsNull())
                {
                    MessageBox.Show(255932.ToMessage());
                    return;
                }

                if (tb_main_image.IsIsNull())
                {
                    MessageBox.Show(255954.ToMessage());
                    return;
                }

                if (tb_avg_price.IsIsNull())
                {
                    MessageBox.Show(255976.ToMessage());
                    return;
                }

                //清除提示文字
                foreach (Control c in this.Controls)
                {
                    if (c is TextBox)
                    {
                        if (c.Tag == null)
                            continue;
                        if (c.Tag.ToString().Equals(c.Text))
                        {
                            c.Text = "";
                        }
                    }
                }

                // The development check runs again here after the hint text has been cleared.
                if (AlipayHelper.IsDevelop(AlipayHelper._AlipayInfo))
                {
                    MessageBox.Show(255680.ToMessage());
                    return;
                }

                // A true result from IsLooginAlipayPlatform stops the submission.
                if (AlipayHelper.IsLooginAlipayPlatform(AlipayHelper._AlipayInfo))
                {
                    MessageBox.Show(255998.ToMessage());
                    return;
                }
                AlipayShopInfo info = new AlipayShopInfo();
                info.StoreID = cmb_store_id.SelectedValue.ToString();
                info.Category = (cmb_category3.SelectedItem as AlipayBranchItemTypeInfo);
                info.BrandName = tb_brandName.ToStr();
                info.Logo = tb_logo_image.ToStr();
                info.MainShopName = tb_mainBranchName.ToStr();
                // Left empty here; the flow ID comes back from CreateAlipayShop through
                // alipayFlowId instead.
                info.AlipayFlowID = "";
                info.ProvinceCode = (cmb_province_code.SelectedItem as AreaInfo);
                info.CityCode = (cmb_city_code.SelectedItem as AreaInfo);
                info.DistrictCode = (cmb_district_code.SelectedItem as AreaInfo);
                info.Address = rtb_address.ToStr();
                // The field holds "longitude,latitude": "120.1,30.2" gives Longitude "120.1" and
                // Latitude "30.2". Any exception from this parsing is caught by the handler's
                // catch and shown.
                info.Longitude = tb_longitudeAndlatitude.ToStr().Split(new char[] { ',' })[0];
                info.Latitude = tb_longitudeAndlatitude.ToStr().Split(new char[] { ',' })[1];
                info.ContactNumber = tb_contact_number.ToStr();
                info.NotifyMobile = tb_notify_mobile.ToStr();
                info.MainImage = tb_main_image.ToStr();
                info.AuditImages = rtb_audit_images.ToStr();
                info.BusinessTime = tb_business_time.ToStr();
                info.Wifi = cb_wifi.ToBool();
                info.Parking = cb_parking.ToBool();
                info.ValueAdded = tb_value_added.ToStr();
                // The average price is stored as a number, converted from the text through ToInt.
                info.AvgPrice = tb_avg_price.ToStr().ToInt();
                info.Licence = tb_licence.ToStr();
                info.LicenceCode = tb_licence_code.ToStr();
                info.LicenseName = tb_licence_name.ToStr();
                info.BusinessCertificate = tb_business_certificate.ToStr();
                info.BusinessCertificateExpires = tb_business_certificate_expires.ToStr();
                info.AuthLetter = tb_auth_letter.ToStr();
                info.IsOperatingOnline = cb_is_operating_online.ToBool();
                info.OtherAuthorization = tb_other_authorization.ToStr();
                info.MerchantID = "";
                info.NoSmoking = cb_no_smoking.ToBool();
                info.Box = cb_box.ToBool();
                // The current local time as text, formatted by the current culture.
                info.StoreOpenRes = DateTime.Now.ToString();
                String alipayFlowId = "";
                String storeId = "";
                // On success storeId and alipayFlowId are filled by ref. On failure msg holds the
                // reason and is shown in the else branch.
                if (AlipayHelper.CreateAlipayShop(info, ref storeId, ref alipayFlowId, ref msg))
                {

                    // Removing first lets Add replace an existing entry, because Dictionary.Add
                    // throws on a duplicate key.
                    if (AlipayHelper.AlipayBranchs.ContainsKey(info.ShopID))
                    {
                        AlipayHelper.AlipayBranchs.Remove(info.ShopID);
                    }

                    AlipayHelper.AlipayBranchs.Add(info.ShopID, info);

                    // The same remove-then-add replacement keeps one flow ID per key in the local
                    // map.
                    if (branchAlipayFlow.ContainsKey(info.ShopID))
                    {
                        branchAlipayFlow.Remove(info.ShopID);
                    }
                    branchAlipayFlow.Add(info.ShopID, alipayFlowId);

                    // Writes the updated map back so later GetAlipayFlowID calls, including the
                    // duplicate check above, see this store.
                    AlipayHelper.SetAlipayFlowID(branchAlipayFlow);
                    ShopID = "";

                    MessageBox.Show(256050.ToMessage());

                    //进去之后需要启动一个线程进行状态监控
                    new Thread(MonitorStatus).Start();
                }
                else
                {
                    MessageBox.Show(msg);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the steps above is shown as its full text instead of
                // propagating out of the click handler.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Without account info the area lists are left unchanged.
        /// </summary>
        private void cmb_province_code_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AlipayHelper._AlipayInfo == null)
                return;
            // The city list is refilled for the chosen province, and the district list is emptied
            // to its prompt. A district from the previous province therefore cannot stay selected.
            cmb_city_code.SetDataSource(AlipayHelper.GetAreas((cmb_province_code.SelectedItem as AreaInfo)), "请选择市");
            cmb_district_code.SetDataSource(null, "请选择区县");
        }

        private void cmb_city_code_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills districts for the chosen city, showing a prompt entry first.
            cmb_district_code.SetDataSource(AlipayHelper.GetAreas((cmb_city_code.SelectedItem as AreaInfo)), "请选择区县");
        }

        private void cmb_category1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads level-2 categories whose parent is the selected level-1 value.
            cmb_category2.SetDataSource(AlipayHelper.GetAlipayBranchTypes(2, cmb_category1.SelectedValue.ToString()));
        }

        private void cmb_category2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads level-3 categories for the selected level-2 value; the display and value
            // members are set after the data source is assigned.
            cmb_category3.SetDataSource(AlipayHelper.GetAlipayBranchTypes(3, cmb_category2.SelectedValue.ToString()));
            cmb_category3.DisplayMember = 256126.ToMessage();
            cmb_category3.ValueMember = 256156.ToMessage();
        }

        private void cmb_category3_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The label always gets a notice followed by the selected category ID. Extra text is
            // appended only when the ID starts with neither of the two prefixes.
            lab_message.Text = "您选择的品类不适用于用于KOUBEI" + (cmb_category3.SelectedItem as AlipayBranchItemTypeInfo).ID;
            if (!(cmb_category3.SelectedItem as AlipayBranchItemTypeInfo).ID.StartsWith("2015052600000007")
                && !(cmb_category3.SelectedItem as AlipayBranchItemTypeInfo).ID.StartsWith("2015052600000006"))
            {
                lab_message.Text = lab_message.Text + 256234.ToMessage();
            }
        }
    }
}
