using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TigerData.Client.Model;
using System.Linq;
using ZaldeRix;
using System.Web;
using Tiger.Utility;


namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public partial class UCreateShop : UserControl
    {
        /// <summary>
        /// Checks the payment settings, then resolves the selected store's pending application to a
        /// shop number. The pending record is dropped once the shop number is stored, or when none
        /// came back, so an empty result means the store must apply again.
        /// </summary>
        private void btn_queryState_Click(object sender, EventArgs e)
        {
            string strPerror;
            string strState;

            if (string.IsNullOrEmpty(AlipayHelper.Instance._AlipayInfo._appId))
            {
                ShowMsgTip("②配置文件支付宝设置为空，请联系华住小二");
                return;
            }

            if (string.IsNullOrEmpty(AlipayHelper.Instance._AlipayInfo._pid))
            {
                ShowMsgTip("配置文件支付宝商户号为空，请联系华住小二");
                return;
            }

            strPerror = "";
            // Reloads the store-to-flow map on every click. Any error text from this call is not
            // shown and is overwritten by later calls.
            AlipayHelper.Instance.GetAlipayFlowID(ref branchAlipayFlow, ref strPerror);
            if (!System.Linq.Enumerable.Contains(branchAlipayFlow.Keys, cmb_store_id.Text.ToString()))
            {
                ShowMsgTip("门店尚未申请支付宝");
                return;
            }

            strState = "";
            // 支付宝 状态查询
            if (!AlipayHelper.Instance.QueryBranchState(ref strState,
                                        branchAlipayFlow[cmb_store_id.Text.ToString()], ref strPerror))
            {
                ShowMsgTip(strPerror);
                return;
            }

            // An empty state means no shop number was assigned yet. The pending flow is still
            // deleted, both on the server side and in the local map.
            if (string.IsNullOrEmpty(strState))
            {
                // 删除支付宝flow_id
                AlipayHelper.Instance.DeleteAlipayFlowID(branchAlipayFlow[cmb_store_id.Text.ToString()].ToString(), ref strPerror);
                ShowMsgTip("门店" + cmb_store_id.Text.ToString() + "未取得支付宝门店ID");
                // 删除已显示 flow_id list
                branchAlipayFlow.Remove(cmb_store_id.Text.ToString());
                return;
            }

            // The shop number is stored first, so the pending flow is kept for another query if
            // that fails.
            ShopID = strState;
            if (!AlipayHelper.Instance.InsertShopID(ShopID, cmb_store_id.Text.ToString(), ref strPerror))
            {
                ShowMsgTip(strPerror);
                return;
            }
            // 支付宝创建门店 删除支付宝flow_id
            AlipayHelper.Instance.DeleteAlipayFlowID(branchAlipayFlow[cmb_store_id.Text.ToString()].ToString(), ref strPerror);
            // 删除已显示 flow_id list
            branchAlipayFlow.Remove(cmb_store_id.Text.ToString());
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer's components are released only on explicit disposal, not on
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
