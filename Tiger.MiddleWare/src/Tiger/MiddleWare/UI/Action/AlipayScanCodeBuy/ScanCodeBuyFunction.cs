/*
 * Exposes the scan-code purchase tab as a function that is enabled only when a payment partner ID
 * option is set, and closes only after the cashier confirms a forced shutdown.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using System.ServiceModel;
using Tiger.Utility;

namespace Tiger.MiddleWare.UI.Action.AlipayScanCodeBuy
{
    public class ScanCodeBuyFunction : FunctionBase
    {
        public ScanCodeBuyFunction(string tilte) : base(new UScanCodeBuyTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("Cashier.ScancodeBuy_PartnerId", ""));       //配置了支付宝合作伙伴ID 
        }

        public override bool CloseFunction(ref string msg)
        {
            // The && short-circuits, so the helper's close runs only after a Yes answer, and msg
            // is left untouched when the cashier declines.
            if ((MessageBox.Show("此操作将强制关闭扫码支付接口，\n" + "若此时有顾客正在扫码支付时，\n已经完成支付的金额与货物将自动退回原支付渠道（退款交易会有相应延迟时间，请等待）。\n\n确认强关支付接口？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    && ScanCodeBuyHelper._scbHelper.CloseScanCodeBuy(ref msg))
            {
                return true;
            }
            return false;
        }
    }
}
