/*
 * Loads and shows Alipay shops for the account UID chosen in cboIsvUID, in a Windows Forms user
 * control. The button handlers check settings or the selected row, then call QueryShopInfo.
 * QueryShopInfo packs the UID and the mode flags into an object array and runs PR_QueryShopInfo on
 * a new thread. That worker disables the control tree through EnabledControl, then either reloads
 * every shop into lstShop and lstShopInfos or copies one record into the detail fields, and
 * finally enables the tree again. Each UI change from the worker goes through Invoke, and rows are
 * matched back to records by store_id, which is the text of each list item.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using ZaldeRix;
using Tiger.Utility;
using Tiger.MiddleWare.Models;
using Tiger.MiddleWare.Models.OpenToolInfo;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class UQueryShop : UserControl
    {
        /// <summary>
        /// Holds the most recently started worker; each click overwrites it without joining or
        /// checking the previous thread.
        /// </summary>
        private Thread thdJob = null;
        /// <summary>
        /// Records from the last full query, filled in step with lstShop; the handlers find a
        /// record by store_id, not by row index.
        /// </summary>
        private List<AlipayShopInfo> lstShopInfos = new List<AlipayShopInfo>();

        #region 窗体加载 - UQueryShop()
        public UQueryShop()
        {
            InitializeComponent();

            // 初始化IsvUID下拉列表
            AlipayAuthMgr.LoadAlipayPIDLoad(this.cboIsvUID, null);
        }
        #endregion

        #region 界面：查询门店 - btnQueryShop_Click(object sender, EventArgs e)
        private void btnQueryShop_Click(object sender, EventArgs e)
        {
            // 获取支付宝配置信息
            AlipaySettingInfo ssInfo = AlipayHelper._AlipayHelper.GetSetting(cboIsvUID.SelectedValue.ToString());
            // An empty PID means the tool settings were never filled in, and an empty Token means
            // the account was never authorized; either one stops the click here, before any thread
            // starts.
            if (string.IsNullOrEmpty(ssInfo.AlipayPID))
            {
                MessageBox.Show("请先在[支付宝管理 -> 授权工具配置]中设置相关参数后再查询门店信息。");
                return;
            }
            if (string.IsNullOrEmpty(ssInfo.Token))
            {
                MessageBox.Show("该授权账户尚未进行授权，无法查询门店信息。");
                return;
            }

            // queryAll is the only flag set, so the worker clears and reloads the whole shop list.
            thdJob = this.QueryShopInfo(true, false, false, false, null);
        }
        #endregion
        #region 界面：查看门店详细 - btnQueryShopDetail_Click(object sender, EventArgs e)
        private void btnQueryShopDetail_Click(object sender, EventArgs e)
        {
            // 获取查询的门店信息
            if (lstShop.SelectedIndices == null || lstShop.SelectedIndices.Count < 1)
            {
                MessageBox.Show("没有选中任何门店，请选择后再操作。", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            // Only the first selected row is used; its text is the store_id added by the worker.
            string storeId = lstShop.Items[lstShop.SelectedIndices[0]].Text;
            // If no record matches, Find returns null and the click returns without a message.
            AlipayShopInfo queryInfo = lstShopInfos.Find(s => s.store_id == storeId);
            if (queryInfo == null) return;

            // queryDetail routes the worker to the branch that fills the detail fields from this
            // record.
            thdJob = this.QueryShopInfo(false, true, false, false, queryInfo);
        }
        #endregion
        #region 界面：修改门店详细 - btnModifyShopInfo_Click(object sender, EventArgs e)
        private void btnModifyShopInfo_Click(object sender, EventArgs e)
        {
            // 获取查询的门店信息
            if (lstShop.SelectedIndices == null || lstShop.SelectedIndices.Count < 1)
            {
                MessageBox.Show("没有选中任何门店，请选择后再操作。", "温馨提示", MessageBoxButtons.OK);
                return;
            }

            string storeId = lstShop.Items[lstShop.SelectedIndices[0]].Text;
            AlipayShopInfo queryInfo = lstShopInfos.Find(s => s.store_id == storeId);
            if (queryInfo == null) return;
            if (!queryInfo.is_online)
            {
                if (MessageBox.Show("去修改非在线状态门店", "温馨提示", MessageBoxButtons.OK) == DialogResult.OK)
                    return;
                else
                    thdJob = this.QueryShopInfo(false, false, false, true, queryInfo);
            }
            else
            {
                // An online store is checked by isv_uid: with no UID, or with a UID other than the
                // selected one, a Yes/No prompt comes before the modify job; a store already
                // linked to the selected UID goes straight to it.
                if (string.IsNullOrEmpty(queryInfo.isv_uid))
                {
                    if (MessageBox.Show("该门店尚未关联到主账户 ["+cboIsvUID.SelectedValue.ToString()+"] 中，是否将该门店关联到当前主账户？",
                        "温馨提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        thdJob = this.QueryShopInfo(false, false, false, true, queryInfo);
                    }
                }
                else if (queryInfo.isv_uid != cboIsvUID.SelectedValue.ToString())
                {
                    if (MessageBox.Show("该门店已关联到其他主账户 [" + queryInfo.isv_uid + "] 中，是否将该门店关联到当前主账户替换？",
                        "温馨提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        thdJob = this.QueryShopInfo(false, false, false, true, queryInfo);
                    }
                }
                else
                {
                    thdJob = this.QueryShopInfo(false, false, false, true, queryInfo);
                }
            }
        }
        #endregion

        #region 查询门店 - QueryShopInfo(bool queryAll, bool queryDetail, bool createShop, bool modifyShop, AlipayShopInfo queryInfo)
        /// <summary>
        /// The UID is read here on the UI thread, so the worker never touches cboIsvUID; the flags
        /// fill argv indices 1 to 4 and queryInfo fills index 5, and the started thread is
        /// returned.
        /// </summary>
        private Thread QueryShopInfo(bool queryAll, bool queryDetail, bool createShop, bool modifyShop, AlipayShopInfo queryInfo)
        {
            object[] argv = new object[] 
            {
                cboIsvUID.SelectedValue.ToString(),
                queryAll,
                queryDetail,
                createShop,
                modifyShop,
                queryInfo,
            };
            Thread tmpThd = new Thread(() => PR_QueryShopInfo(argv));
            tmpThd.Start();

            return tmpThd;
        }

        // 参数说明：queryID, queryAll, queryDetail, createShop, modifyShop, queryInfo
        private void PR_QueryShopInfo(object argv)
        {
            #region 临时变量定义
            string queryAlipayPID = (string)((object[])argv)[0];
            // bTemp01 holds queryAll and bTemp02 holds queryDetail, following the argument order
            // noted above.
            bool bTemp01 = (bool)((object[])argv)[1];
            bool bTemp02 = (bool)((object[])argv)[2];
            AlipayShopInfo queryInfo = (AlipayShopInfo)((object[])argv)[5];

            // 界面锁：防止重复操作
            this.Invoke(new MethodInvoker(delegate
            {
                // Invoke runs synchronously on the UI thread, so the controls are disabled before
                // the work below begins.
                this.EnabledControl(this, false);
            }));
            #endregion

            #region 具体事务
            // 如果需要查询门店，则先执行查询操作
            if (bTemp01 && !bTemp02)
            {
                // The list view and the backing list are cleared together, so the pairs added
                // below line up again.
                this.Invoke(new MethodInvoker(() =>
                {
                    lstShop.Items.Clear();
                    lstShopInfos.Clear();
                }));

                // 12-18：加载TigerHelper
                string aliWareName = Tiger.MiddleWare.UI.TigerDataHelperMan.TigerHelperNameCodeForAlipay;
                TigerDataHelper objOtherDataHelper = null;
                // Helpers are cached in the global dictionary by name; the first query creates and
                // stores one, and later queries reuse it.
                if (GlobalHelper.TigerDataHelpers.ContainsKey(aliWareName))
                {
                    objOtherDataHelper = GlobalHelper.TigerDataHelpers[aliWareName];
                }
                else
                {
                    objOtherDataHelper = new TigerDataHelper(GlobalHelper.iAppType, aliWareName);
                    GlobalHelper.TigerDataHelpers.Add(aliWareName, objOtherDataHelper);
                }
                // The config is reloaded from the helper's file on every full query, and its
                // HttpsTls flag picks the QueryAlipayShops overload.
                MiddleWareArgs mwInfo = objOtherDataHelper.LoadConfig(objOtherDataHelper.HelperFileName, GlobalHelper.iAppType);

                W82NewRetMsg w82Info = null;
                try
                {
                    if (mwInfo.HttpsTls)
                        w82Info = objOtherDataHelper.QueryAlipayShops(queryAlipayPID, true);
                    else
                        w82Info = objOtherDataHelper.QueryAlipayShops(queryAlipayPID);
                }
                catch (Exception)
                {
                    // Any exception from the call becomes a null result and gets the same message
                    // as a null return.
                    w82Info = null;
                }
                // There are three outcomes: null shows the host failure message, a nonzero RetCode
                // shows RetMessage, and zero means RetMessage holds JSON to parse.
                if (w82Info == null)
                {
                    MessageBox.Show("在接口主机上处理您的请求时，操作失败了。");
                }
                else if (w82Info.RetCode != 0)
                {
                    MessageBox.Show("接口操作失败 - " + w82Info.RetMessage);
                }
                else
                {
                    // 如果接口操作成功，则解析当前授权账户下所有门店信息
                    AlipayAllShops allShopInfo = JsonHelper.JsonToObject(w82Info.RetMessage, typeof(AlipayAllShops)) as AlipayAllShops;
                    // If the parse fails or the info array is missing, the list stays empty and no
                    // message is shown.
                    if (allShopInfo != null && allShopInfo.info != null)
                    foreach (AlipayShopInfo tmpInfo in allShopInfo.info)
                    {
                        // Each record and its row are added in the same Invoke call, so
                        // lstShopInfos and lstShop grow together.
                        this.Invoke(new MethodInvoker(() =>
                        {
                            lstShopInfos.Add(tmpInfo);
                            lstShop.Items.Add(tmpInfo.store_id);
                        }));
                    }
                }
            }
            // 否则操作指定的门店信息
            else
            {
                #region 查看门店
                if (bTemp02)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        #region 填充界面数据

                        // The shown record is kept on the group box's Tag, and its title joins the
                        // main shop name and the store name with a space.
                        grpShopDetail.Tag = queryInfo;
                        grpShopDetail.Text = string.Format("{0} {1}", queryInfo.main_shop_name, queryInfo.store_name);

                        txtBrandName.Text = queryInfo.brand_name;
                        txtBrandLogo.Text = queryInfo.brand_logo;
                        txtMainShopName.Text = queryInfo.main_shop_name;
                        // After the address, a coordinate of "0" or "0.000000" is shown as an
                        // empty box instead of a zero position; any other string is copied as is.
                        txtAddress.Text = queryInfo.address;
                        // 经度 - 2014-11-20
                        if (queryInfo.longitude == "0" || queryInfo.longitude == "0.000000")
                            txtLongitude.Text = "";
                        else
                            txtLongitude.Text = queryInfo.longitude;
                        // 纬度
                        if (queryInfo.latitude == "0" || queryInfo.latitude == "0.000000")
                            txtLatitude.Text = "";
                        else
                            txtLatitude.Text = queryInfo.latitude;

                        txtPhone.Text = queryInfo.contact_number;
                        txtNotify.Text = queryInfo.notify_mobile;
                        txtImage.Text = queryInfo.main_image;
                        txtAuditImage.Text = queryInfo.audit_images;
                        txtTimes.Text = queryInfo.business_time;
                        chkWIFI.Checked = queryInfo.wifi;
                        chkHasPark.Checked = queryInfo.parking;
                        txtAddedValue.Text = queryInfo.value_added;
                        // The average price is shown with two decimals, so 35.5 appears as
                        // "35.50".
                        txtAvgPrice.Text = queryInfo.avg_price.ToString("f2");
                        txtCLPath.Text = queryInfo.licence;
                        txtCLCode.Text = queryInfo.licence_code;
                        txtCLName.Text = queryInfo.licence_name;
                        txtBizCertificate.Text = queryInfo.business_certificate;
                        txtBCE.Text = queryInfo.business_certificate_expires;
                        txtAS.Text = queryInfo.auth_letter;
                        chkAllow.Checked = queryInfo.is_operating_online;
                        chkNoSmoke.Checked = queryInfo.no_smoking;
                        chkHasBox.Checked = queryInfo.box;
                        #endregion
                    }));
                }
                #endregion
            }
            #endregion

            #region 解除锁定
            // Reached after either branch once it returns normally, including the paths that only
            // show an error message, so the controls are enabled again.
            this.Invoke(new MethodInvoker(delegate
            {
                this.EnabledControl(this, true);
            }));
            #endregion
        }
        #endregion

        #region 锁定主界面所有按钮 - EnabledControl(Control objParent, bool bNeedEnabled)
        /// <summary>
        /// 锁定所有界面按钮，防止重复提交查询等操作
        /// </summary>
        /// <param name="objParent"></param>
        private void EnabledControl(Control objParent, bool bNeedEnabled)
        {
            // A control tagged "STATUS_CTRL_NEED_FIXED" is neither disabled nor searched; only its
            // text changes to show the status.
            if (objParent.Tag != null && objParent.Tag.ToString() == "STATUS_CTRL_NEED_FIXED")
            {
                // Text before the first "[" is kept, so repeated calls swap the suffix: "Status"
                // becomes "Status[查询中...]" while locked, then "Status[已完成]" when enabled.
                objParent.Text = string.Format("{0}[{1}]",
                    objParent.Text.IndexOf("[") >= 0 ? objParent.Text.Substring(0, objParent.Text.IndexOf("[")) : objParent.Text,
                    !bNeedEnabled ? "查询中..." : "已完成");
                return;
            }

            // Every other control, the root included, gets Enabled set, and then its children are
            // walked depth-first with the same flag.
            objParent.Enabled = bNeedEnabled;
            foreach (Control objChild in objParent.Controls)
            {
                EnabledControl(objChild, bNeedEnabled);
            }
        }
        #endregion
    }
}
