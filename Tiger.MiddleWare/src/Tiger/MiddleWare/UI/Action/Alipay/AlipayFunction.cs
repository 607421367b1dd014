/*
 * Shows an Alipay tab as a function page; it counts as enabled only when a system option, read by
 * a localized key, is non-empty.
 */
using System; 
using System.Windows.Forms;
using Tiger.Utility;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.Alipay
{
    public class AlipayFunction : FunctionBase
    {
        public AlipayFunction(string tilte) : base(new UAlipayTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(36278.GetLocalizeValue(), ""));
        }

        public override bool CloseFunction(ref string msg)
        {
            // The && short-circuits, so CloseAlipay runs only after a Yes answer; No returns false
            // and leaves msg untouched.
            return MessageBox.Show(215200.GetLocalizeValue(), 50414.GetLocalizeValue(), MessageBoxButtons.YesNo) == DialogResult.Yes && AlipayHelper._AlipayHelper.CloseAlipay(ref msg);
        }
    }

}
