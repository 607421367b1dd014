/*
 * Wraps the UMPay feature as a tab-based UI function: it counts as available once a public key
 * option is set, and closing asks the user before delegating to the shared helper.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;
using ZaldeRix;
using Tiger.Utility;
using Tiger.MiddleWare.Models;

namespace Tiger.MiddleWare.UI.Action.UMpay
{
    /// <summary>
    /// UMPay收银宝UI功能
    /// </summary>
    public class UMpayFunction : FunctionBase
    {
        public UMpayFunction(string tilte) : base(new UUMpayTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(UMpayOptions.UMpayPublicKey.ToString(), ""));
        }
        public override bool CloseFunction(ref string msg)
        {
            // Answering No returns false without calling the helper, so msg stays unchanged.
            if (MessageBox.Show("UMPay收银宝系统正在运行,关闭系统窗口将终止UMPay收银宝系统的运行。你要继续吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                return UMpayHelper._UMPayHelper.Close(ref msg);
            }
            return false;
        }
    }
}
