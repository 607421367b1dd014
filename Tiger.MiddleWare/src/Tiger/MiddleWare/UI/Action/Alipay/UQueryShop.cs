/*
 * A Windows Forms control for browsing shops returned page by page from Alipay through
 * AlipayHelper and for showing one shop's details. The paging buttons and OnLoadData share the
 * Branchs, CurrentPage, SumPage and message fields, which GetAlipayShopID overwrites by reference
 * before BindData redraws the list. Picking a list row fetches that shop with GetAlipayShopInfo,
 * fills the detail fields and enables the save button only when the shop's store id matches an
 * entry in _LocalhostBranchs. Image and map buttons open dialogs and write the chosen value back
 * into the related text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Tiger.MiddleWare.Models;
using Aop.Api.Request;
using System.Linq;
using System.Linq.Expressions;
namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class UQueryShop : UserControl
    {
        public UQueryShop()
        {
            // The fields are set before InitializeComponent, so designer-wired handlers that run
            // during setup already see non-null lists and strings.
            Branchs = new List<string>();
            CurrentPage = ((int)EnumPageSize.ShopCount).ToString();
            SumPage = "50";
            message = "";
            _LocalhostBranchs = new List<ListSource>();
            InitializeComponent();
            // Missing Alipay settings only raise an error box; the control is still built, and
            // later queries depend on AlipayHelper reporting failure itself.
            if (AlipayHelper._AlipayInfo == null
                || string.IsNullOrWhiteSpace(AlipayHelper._AlipayInfo.AppId)
                || string.IsNullOrWhiteSpace(AlipayHelper._AlipayInfo.PrivateKey))
            {
                MessageBoxEx.ShowErrorBox("请先完成支付宝相关设置");
            }
        }

        /// <summary>
        /// Branchs, CurrentPage, SumPage and message are passed by ref to GetAlipayShopID, which
        /// replaces them on each page request.
        /// </summary>
        private List<string> Branchs;
        private string CurrentPage;
        private string SumPage;
        private string message;
        /// <summary>
        /// Entries are matched on Value against a shop's StoreId to decide whether the save button
        /// is enabled.
        /// </summary>
        private List<ListSource> _LocalhostBranchs;
        private bool isOtherISV;

        private void OnLoadData()
        {
            try
            {
                // Page 1 is loaded first. On failure the error is shown, but binding still runs
                // with whatever the fields now hold.
                if (!AlipayHelper.GetAlipayShopID(1, ref Branchs, ref CurrentPage, ref SumPage, ref message))
                {
                    MessageBoxEx.ShowErrorBox(message);
                }
                // Invoke needs a created window handle. It runs BindData on the thread that owns
                // that handle, and without the check Invoke would throw before the control is
                // shown.
                if (IsHandleCreated)
                {
                    BindDataHandler m = this.BindData;
                    Invoke(m);
                }
            }
            catch (Exception err)
            {
                MessageBoxEx.ShowErrorBox(err.ToString());
            }
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is used. The row's text is the shop id sent to
                // GetAlipayShopInfo and later copied into tb_shopID.
                if (listView1.SelectedIndices != null && listView1.SelectedIndices.Count > 0)
                {
                    ALIPAY_ANTMERCHANTEXPAND_SHOP_QUERYResponse branch;
                    string stResult = "";
                    if (!AlipayHelper.GetAlipayShopInfo(listView1.Items[listView1.SelectedIndices[0]].Text,
                        out branch, ref stResult))
                    {
                        MessageBoxEx.ShowErrorBox(stResult);
                        return;
                    }
                    if (!branch.IsSuccess)
                    {
                        MessageBoxEx.ShowErrorBox("");
                        return;
                    }
                    // Any non-blank ExternalId other than "TS_" stops the fill here, so past this
                    // point ExternalId is either blank or exactly "TS_".
                    if (!string.IsNullOrWhiteSpace(branch.ExternalId) && branch.ExternalId != "TS_")
                    {
                        MessageBoxEx.ShowErrorBox("");
                        return;
                    }
                    // Given the check above, a blank ExternalId sets isOtherISV to true, and "TS_"
                    // sets it to false.
                    if (string.IsNullOrWhiteSpace(branch.ExternalId) || branch.ExternalId != "TS_")
                    {
                        isOtherISV = true;
                    }
                    else
                    {
                        isOtherISV = false;
                    }
                    // Saving is allowed only for a store id that exists locally. btn_Save.Tag
                    // holds the format string, so a StoreId of "S01" fills its {0} placeholder
                    // with "S01".
                    if (!string.IsNullOrWhiteSpace(branch.StoreId)
                        && _LocalhostBranchs.Exists(item => item.Value == branch.StoreId))
                    {
                        cmb_store_id.SelectedValue = branch.StoreId;
                        btn_Save.Enabled = true;
                        btn_Save.Text = string.Format(btn_Save.Tag.ToString(), branch.StoreId);
                    }
                    else
                    {
                        btn_Save.Text = "";
                        btn_Save.Enabled = false;
                    }
                    tb_mainBranchName.Text = branch.Name;
                    tb_shopID.Text = listView1.Items[listView1.SelectedIndices[0]].Text;
                    tb_store_id.Text = string.IsNullOrWhiteSpace(branch.StoreId) ? "" : branch.StoreId;
                    tb_brandName.Text = branch.BrandName;
                    cb_box.Checked = branch.Box;
                    cb_no_smoking.Checked = branch.NoSmoking;
                    cb_parking.Checked = branch.Parking;
                    cb_wifi.Checked = branch.Wifi;
                    cb_is_operating_online.Checked = branch.IsOperatingOnline;
                    tb_licence_code.Text = branch.LicenceCode;
                    tb_business_time.Text = branch.BusinessTime;
                    // Longitude and latitude are joined as "longitude,latitude", and the map
                    // dialog receives that same text.
                    tb_longitudeAndlatitude.Text = branch.Longitude + "," + branch.Latitude;
                    tb_business_certificate_expires.Text = branch.BusinessCertificateExpires;
                    tb_notify_mobile.Text = branch.NotifyMobile;
                    tb_licence_name.Text = branch.LicenceName;
                    tb_licence.Text = branch.Licence;
                    tb_business_certificate.Text = branch.BusinessCertificate;
                    tb_contact_number.Text = branch.ContactNumber;
                    tb_logo_image.Text = branch.LogoImage;
                    tb_auth_letter.Text = branch.AuthLetter;
                    rtb_audit_images.Text = branch.AuditImages;
                    rtb_address.Text = branch.Address;
                    tb_main_image.Text = branch.MainImage;
                    tb_value_added.Text = branch.ValueAdded;
                    // AvgPrice is written through ToString, so its text follows the current
                    // culture's number format.
                    tb_avg_price.Text = branch.AvgPrice.ToString();
                }
            }
            catch (Exception err)
            {
                MessageBoxEx.ShowErrorBox(err.ToString());
            }
        }

        private void btn_onPage_Click(object sender, EventArgs e)
        {
            // tb_page must hold an integer. Empty or non-numeric text sends no request.
            int start;
            // tb_page is read as the current page number. The request asks for start - 1, so with
            // "3" in the box page 2 is fetched.
            if (!int.TryParse(this.tb_page.Text, out start))
            {
                return;
            }
            // At page 1 there is no earlier page, so nothing is requested.
            if (start == 1)
            {
                return;
            }
            string message = "";
            if (AlipayHelper.GetAlipayShopID((start - 1), ref Branchs, ref CurrentPage, ref SumPage, ref message))
            {
                BindData();
                // lb_pageinfo.Tag is a format string: {0} receives CurrentPage and {1} receives
                // SumPage, both taken from the refreshed fields.
                this.lb_pageinfo.Text = string.Format(lb_pageinfo.Tag.ToString(), CurrentPage, SumPage);
            }
            else
            {
                MessageBoxEx.ShowErrorBox(message);
            }
        }

        private void btn_nextPage_Click(object sender, EventArgs e)
        {
            int start;
            // tb_page must parse as an integer. Text "3" requests page 4, and no upper bound is
            // checked here, so any limit comes from GetAlipayShopID's result.
            if (!int.TryParse(this.tb_page.Text, out start))
            {
                return;
            }
            string message = "";
            if (AlipayHelper.GetAlipayShopID((start + 1), ref Branchs, ref CurrentPage, ref SumPage, ref message))
            {
                BindData();
                this.lb_pageinfo.Text = string.Format(lb_pageinfo.Tag.ToString(), CurrentPage, SumPage);
            }
            else
            {
                MessageBoxEx.ShowErrorBox(message);
            }
        }

        private void btn_jumpPage_Click(object sender, EventArgs e)
        {
            int start;
            if (!int.TryParse(this.tb_page.Text, out start))
            {
                return;
            }
            string message = "";
            // The typed page number is requested as is. Empty or non-numeric text sends nothing,
            // while zero or negative values are passed through unchecked.
            if (AlipayHelper.GetAlipayShopID(start, ref Branchs, ref CurrentPage, ref SumPage, ref message))
            {
                BindData();
                this.lb_pageinfo.Text = string.Format(lb_pageinfo.Tag.ToString(), CurrentPage, SumPage);
            }
            else
            {
                MessageBoxEx.ShowErrorBox(message);
            }
        }

        private void cmb_category3_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ChooseImage_Click(object sender, EventArgs e)
        {
            Button button = sender as Button;
            // The target control's name is the button name minus its first three characters; for
            // example, a button named "btntb_logo_image" looks for "tb_logo_image". The search
            // covers only groupBox1's direct children, because the false argument stops nested
            // controls from being searched.
            Control[] s = groupBox1.Controls.Find(button.Name.Substring(3, button.Name.Length - 3), false);
            if (s == null || s.Count() == 0)
            {
                MessageBoxEx.ShowErrorBox("获取控件异常" + button.Name.Substring(3, button.Name.Length - 3));
                return;
            }
            // The dialog opens with the box's current text, and false is passed here, while the
            // audit-images box below passes true.
            FrmImageChoose i = new FrmImageChoose(s[0].Text, false);
            if (i.ShowDialog() == DialogResult.OK)
            {
                // The text box is changed only when the dialog returns OK, so cancelling keeps its
                // old value.
                s[0].Text = i.ImageVal;
            }
        }

        private void btn_longitudeAndlatitude_Click(object sender, EventArgs e)
        {
            FrmMap form;
            // Blank or whitespace-only coordinates are sent to the map as an empty string rather
            // than the raw text.
            if (string.IsNullOrWhiteSpace(tb_longitudeAndlatitude.Text))
            {
                form = new FrmMap("");
            }
            else
            {
                form = new FrmMap(tb_longitudeAndlatitude.Text);
            }
            if (form.ShowDialog() == DialogResult.OK)
            {
                tb_longitudeAndlatitude.Text = form.Point;
            }
        }

        private void rtb_audit_images_Click(object sender, EventArgs e)
        {
            // The audit-images box opens the same image dialog with true, and OK replaces the
            // whole box's text with the dialog's ImageVal.
            FrmImageChoose form = new FrmImageChoose(this.rtb_audit_images.Text, true);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.rtb_audit_images.Text = form.ImageVal;
            }
        }
    }
}
