/*
 * Fills a store-data form in a user control. On load, it binds the store list from AlipayHelper. A
 * worker thread then loads the province and first-level category choices. If
 * AlipayHelper.Instance.AlipayBranchs holds an entry keyed by the selected store value, that
 * thread copies the entry's fields into the matching text boxes, combo boxes and check boxes.
 * Image and coordinate fields are edited through modal dialogs whose result is written back only
 * on OK. GetShopID polls AlipayHelper for the selected store until a shop id comes back, keeps it
 * in ShopID and passes it to InsertShopID.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;using System.Collections.Generic;
using Tiger.MiddleWare.Models;
using ZaldeRix;
using Tiger.Utility;
using System.Threading;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class UCreateShop : UserControl
    {
        #region Event
        /// <summary>
        /// Windows窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCreateAlipayShop_Load(object sender, EventArgs e)
        {
            // GetBranchList fills branchList and errorMsg through ref; when it returns false the
            // store combo stays unbound and errorMsg is not shown.
            List<ListSource> branchList = new List<ListSource>();
            string errorMsg = "";
            if (AlipayHelper.Instance.GetBranchList(ref branchList, ref errorMsg))
            {
                cmb_store_id.DataSource = branchList;
                // Each store shows its Text, while SelectedValue is its Address; that value, as a
                // string, is the key for AlipayBranchs and branchAlipayFlow elsewhere in this
                // class.
                cmb_store_id.DisplayMember = "Text";
                cmb_store_id.ValueMember = "Address";
            }

            // The area and category lookups run on a separate thread so the load handler returns
            // at once; the store combo is already bound by now, which OnLoadData relies on when it
            // reads SelectedValue.
            Thread thread = new Thread(new ThreadStart(OnLoadData));
            thread.Start();
        }

        /// <summary>
        /// Runs on the worker thread started by the load handler; steps that set control properties
        /// directly are wrapped in this.Invoke so they run on the UI thread.
        /// </summary>
        private void OnLoadData()
        {
            try
            {
                // Province choices are the areas returned for the parent code "0"; their display
                // and value members are set right after, inside Invoke.
                AssignmentHelper.SetItemsValue(cmb_province_code, AlipayHelper.Instance.GetAreas("0"));
                this.Invoke((MethodInvoker)delegate
                {
                    cmb_province_code.DisplayMember = "AreaName";
                    cmb_province_code.ValueMember = "AreaCode";
                });
                // First-level categories are requested with level 1 and an empty parent id.
                AssignmentHelper.SetItemsValue(cmb_category1, AlipayHelper.Instance.GetKindByLevelAndParentId(1, ""));

                #region 加载已输入数据
                // The whole copy runs in one Invoke because it reads cmb_store_id and writes many
                // controls; Invoke blocks this thread until it finishes, and an exception thrown
                // inside it is rethrown here and reaches the catch below.
                this.Invoke((MethodInvoker)delegate
                {
                // Only a store already present in AlipayBranchs is copied; otherwise the fields
                // keep their current values. Each field below looks the entry up again by the same
                // key.
                if (AlipayHelper.Instance.AlipayBranchs.ContainsKey(this.cmb_store_id.SelectedValue.ToString()))
                {
                    //门店
                    AssignmentHelper.SetSingleValue(cmb_store_id,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].store_id);

                    //省
                    AssignmentHelper.SetSingleValue(cmb_province_code,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].province_code);

                    //市
                    AssignmentHelper.SetSingleValue(cmb_city_code,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].city_code);

                    // CategoryIds maps the stored category_id to its parent and second-level ids,
                    // so all three category boxes can be set from the one stored id.
                    AlipayBranchItemTypeInfo alipayBranchItemTypeInfo =
                        AlipayHelper.Instance.CategoryIds[AlipayHelper.Instance.AlipayBranchs[
                        this.cmb_store_id.SelectedValue.ToString()].category_id];
                    // A null entry skips only the three category boxes; every other field below is
                    // still copied.
                    if (alipayBranchItemTypeInfo != null)
                    {
                        //门店经营类目
                        AssignmentHelper.SetTextBoxVal(cmb_category1, alipayBranchItemTypeInfo.parentId);
                        AssignmentHelper.SetTextBoxVal(cmb_category2, alipayBranchItemTypeInfo.secondLevelId);
                        // The third level takes the stored category_id itself, after the first two
                        // levels have been set.
                        AssignmentHelper.SetSingleValue(cmb_category3,
                            AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].category_id);
                    }

                    //品牌名称
                    AssignmentHelper.SetTextBoxVal(tb_brandName,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].brand_name);

                    //LOGO
                    AssignmentHelper.SetTextBoxVal(tb_logo_image,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].logo_img);

                    //主门店名称
                    AssignmentHelper.SetTextBoxVal(tb_mainBranchName,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].main_shop_name);

                    //区
                    AssignmentHelper.SetSingleValue(cmb_district_code,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].district_code);

                    //商户门店地址
                    AssignmentHelper.SetTextBoxVal(rtb_address,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].address);

                    //经度纬度
                    AssignmentHelper.SetTextBoxVal(tb_longitudeAndlatitude,
                      AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].longitude
                      + "," + AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].latitude);

                    //商户联系电话
                    AssignmentHelper.SetTextBoxVal(tb_contact_number,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].contact_number);

                    //业务通知手机号码列表
                    AssignmentHelper.SetTextBoxVal(tb_notify_mobile,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].notify_mobile);

                    //主图
                    AssignmentHelper.SetTextBoxVal(tb_main_image,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].main_img);

                    //审核图片
                    AssignmentHelper.SetTextBoxVal(rtb_audit_images,
                         AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].audit_images);

                    //商户营业时间
                    AssignmentHelper.SetTextBoxVal(tb_business_time,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].business_time);

                    //WIFI
                    AssignmentHelper.SetCheckBoxVal(cb_wifi,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].wifi);

                    //停车场
                    AssignmentHelper.SetCheckBoxVal(cb_parking,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].parking);

                    //增值服务的键值对列表
                    AssignmentHelper.SetTextBoxVal(tb_value_added,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].value_added);

                    //人均价格
                    AssignmentHelper.SetTextBoxVal(tb_avg_price,
                       AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].avg_price.ToString());

                    //营业执照
                    AssignmentHelper.SetTextBoxVal(tb_licence,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].licence);

                    //营业执照号
                    AssignmentHelper.SetTextBoxVal(tb_licence_code,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].licence_code);

                    //营业执照名称
                    AssignmentHelper.SetTextBoxVal(tb_licence_name,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].licence_name);

                    //许可证
                    AssignmentHelper.SetTextBoxVal(tb_business_certificate,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].business_certificate);

                    //许可证有效期
                    AssignmentHelper.SetTextBoxVal(tb_business_certificate_expires,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].business_certificate_expires);

                    //授权函
                    AssignmentHelper.SetTextBoxVal(tb_auth_letter,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].auth_letter);

                    //门店是否会控制在线经营
                    AssignmentHelper.SetCheckBoxVal(cb_is_operating_online,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].is_operating_online);

                    //其他授权函文件
                    AssignmentHelper.SetTextBoxVal(tb_other_authorization,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].other_authorization);

                    //禁烟区
                    AssignmentHelper.SetCheckBoxVal(cb_no_smoking,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].not_smooking);

                    //包厢
                    AssignmentHelper.SetCheckBoxVal(cb_box,
                        AlipayHelper.Instance.AlipayBranchs[this.cmb_store_id.SelectedValue.ToString()].box);
                }
                });
                #endregion

            }
            catch (Exception ex)
            {
                // Any failure, including a null SelectedValue when no store list was bound, is
                // shown as the full exception text instead of ending the thread.
                MessageBox.Show(ex.ToString());
            }

        }

        /// <summary>
        /// 审核图片选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rtb_audit_images_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current text and is opened with true, where
            // ChooseImage_Click passes false; the box changes only when the dialog returns OK.
            FrmImageChoose dlg = new FrmImageChoose(rtb_audit_images.Text, true);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                rtb_audit_images.Text = dlg.ImageVal;
            }
        }

        /// <summary>
        /// 图片选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChooseImage_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            Control[] controls;
            // The target box is found by name by replacing the button name's first three
            // characters with "tb". For example, btn_logo_image gives _logo_image and so
            // tb_logo_image. With false only direct children of this control are searched, and a
            // button name shorter than three characters makes Substring throw.
            controls = this.Controls.Find("tb" + btn.Name.Substring(3, btn.Name.Length - 3), false);
            if (controls != null && controls.Count() > 0)
            {
                // Only the first match is used, and the dialog opens with that box's current text.
                FrmImageChoose dlg = new FrmImageChoose(controls[0].Text, false);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    controls[0].Text = dlg.ImageVal;
                }
            }
            else
            {
                // The message names the suffix without the "tb" prefix, e.g. _logo_image.
                MessageBox.Show("没有找到 " + btn.Name.Substring(3, btn.Name.Length - 3));
            }
        }

        #region 附近门店经纬度
        /// <summary>
        /// 地图选点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_longitudeAndlatitude_Click(object sender, EventArgs e)
        {
            FrmMap frmMap;
            if (string.IsNullOrEmpty(tb_longitudeAndlatitude.Text))
            {
                // With an empty box the map opens at this fixed point, in the same
                // longitude,latitude form that OnLoadData writes into the box.
                frmMap = new FrmMap("116.454228,39.920032");
            }
            else
            {
                frmMap = new FrmMap(tb_longitudeAndlatitude.Text);
            }
            if (frmMap.ShowDialog() == DialogResult.OK)
            {
                // The picked point replaces the box text only when the map closes with OK.
                tb_longitudeAndlatitude.Text = frmMap.Point;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// 获取门店ID
        /// </summary>
        private void GetShopID()
        {
            try
            {
                // Both strings are filled through ref by QueryBranchState, and query_state_flow_no
                // is later handed on to InsertShopID.
                string query_state_flow_no = "";
                string shop_id = "";
                // A store with no recorded flow, or a failed state query, ends the method without
                // setting ShopID or inserting anything.
                if (branchAlipayFlow.Keys.Contains(this.cmb_store_id.SelectedValue.ToString()))
                {
                    if (!AlipayHelper.Instance.QueryBranchState(ref shop_id, branchAlipayFlow[this.cmb_store_id.SelectedValue.ToString()], ref query_state_flow_no))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
                // An empty shop_id means the query succeeded but no id exists yet.
                if (!string.IsNullOrEmpty(shop_id))
                {
                    ShopID = shop_id;
                }
                else
                {
                    // Waits 1,200,000 ms (20 minutes) on the calling thread, then retries by
                    // calling itself. Each retry adds a stack frame, and the return after it stops
                    // the outer call from reaching InsertShopID, so only the call that finds an id
                    // inserts it.
                    Thread.Sleep(1200000);
                    GetShopID();
                    return;
                }
                // The id is saved against the selected store key together with the flow number
                // that QueryBranchState returned.
                AlipayHelper.Instance.InsertShopID(ShopID, this.cmb_store_id.SelectedValue.ToString(), ref query_state_flow_no);
            }
            catch (Exception ex)
            {
                // Errors, including a null SelectedValue or a failure in InsertShopID, show the
                // exception text instead of propagating to the caller.
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
