/*
 * Exposes the integral-pay tab as a function. The function counts as available only when the
 * ConstDeclare.SYSOPTION_MID option has a value, and closing asks the user to confirm before
 * handing shutdown to IntegralPayHelper.
 */
using System;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using System.Windows.Forms;
using RalriTix.Client.Model;
using ZaldeRix;

namespace Tiger.MiddleWare.UI.Action.IntegralPay
{
    public class IntegralPayFunction : Action.FunctionBase
    {
        /// <summary>
        /// Each instance builds its own UIntegralPayTab and passes an empty second argument to the
        /// base.
        /// </summary>
        public IntegralPayFunction(string tilte) : base(new UIntegralPayTab(), "", tilte)
        {
        }

        /// <summary>
        /// 判断功能是否可用
        /// </summary>
        /// <returns></returns>
        public override bool CheckFunctionState()
        {
            // A missing option falls back to "", so it reads as unavailable.
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(ConstDeclare.SYSOPTION_MID, ""));
        }
         /// <summary>
        /// 系统关闭
        /// </summary>
        /// <returns></returns>
        public override bool CloseFunction(ref System.String msg)
        {
            // Answering No returns false without calling the helper, leaving msg unchanged.
            if ((MessageBox.Show("是否确定退出系统", "提示", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes))
                return IntegralPayHelper._IntegralPayHelper.CloseIntegralPay(ref msg);
            return false;
        }

    }
}
