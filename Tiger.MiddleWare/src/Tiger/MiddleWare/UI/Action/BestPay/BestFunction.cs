/*
 * Plugs a payment tab into the function framework. The function counts as enabled only when a
 * merchant-number system option is set, and closing asks the user to confirm before handing
 * shutdown to the shared helper.
 */
using System;
using Tiger.MiddleWare.Business;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.BestPay
{
    /// <summary>
    /// 翼支付方式的功能
    /// </summary>
    public class BestFunction : FunctionBase
    {
        public BestFunction(string tilte) : base(new UBestPayTab(), "", tilte)
        {
        }

        /// <summary>翼支付方式的功能是否开通了付款权限</summary>
        public override bool CheckFunctionState()
        {
            // A missing option falls back to "", so missing and empty values both report the
            // function as off.
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("BestPayMerchNo", ""));
        }
        /// <summary>翼支付方式的功能是退出系统</summary>
        public override bool CloseFunction(ref string msg)
        {
            // Answering No returns false and leaves msg unchanged.
            if (MessageBox.Show("翼支付退出可能需要几分钟的时间，强行退出可能会导致翼支付出现异常！！！\n该安全监控功能已启动,确定退出么？", "警告", MessageBoxButtons.YesNo) == DialogResult.Yes)
                return BestPayHelper._BestPayHelper.Close(ref msg);
            return false;

        }
    }
}
