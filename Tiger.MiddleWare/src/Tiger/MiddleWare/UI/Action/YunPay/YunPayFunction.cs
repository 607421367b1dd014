/*
 * Registers a UYunPayTab as a function that counts as enabled when the sysoption_yunpay_KeyID
 * option is non-empty.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.YunPay
{
    public class YunPayFunction : FunctionBase
    {
        public YunPayFunction(string tilte) : base(new UYunPayTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("sysoption_yunpay_KeyID", ""));
        }

        public override bool CloseFunction(ref string msg)
        {
            // && short-circuits, so CloseYunPay runs only after the user answers Yes.
            return MessageBox.Show(@"关闭云闪付支付后，WEB服务将退出，确认关闭本次修改的接口参数么？",
                          "消息提示", MessageBoxButtons.YesNo) == DialogResult.Yes
                       && YunPayHelper._YunPayHelper.CloseYunPay(ref msg);
        }
    }
}
