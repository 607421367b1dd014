/*
 * Wraps a UMeiTuanTab as a function: it is usable only when a stored system option is non-empty,
 * and closing needs the user's confirmation.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.MeiTuan
{
    public class MeiTuanFunction : FunctionBase
    {
        public MeiTuanFunction(string tilte) : base(new UMeiTuanTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("登陆爱库存交接单号", ""));
        }

        public override bool CloseFunction(ref string msg)
        {
            // The helper's Close runs only after the user picks Yes, and its result decides
            // whether closing succeeds.
            return MessageBox.Show("确定要退出美团么?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes
                && MeiTuanHelper._MeiTuanHelper.Close(ref msg);
        }
    }
}
