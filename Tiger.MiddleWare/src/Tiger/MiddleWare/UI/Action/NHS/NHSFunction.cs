/*
 * Wraps a UNHSTab as a FunctionBase that is available only when a socket IP option is set, and
 * closes only after the user confirms, leaving the close itself to NaHuaSuanHelper.
 */
using System;
using Tiger.MiddleWare.Business;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.NHS
{
    public class NHSFunction:FunctionBase
    {
        public NHSFunction(string tilte) : base(new UNHSTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            // The empty-string default means a missing option counts as unavailable.
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(SysOptionName.ABL_GDSocketIP, ""));
        }
        public override bool CloseFunction(ref string msg)
        {
            if (MessageBox.Show("是否要关闭当前功能?","提示",System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                return NaHuaSuanHelper._NaHuaSuanHelper.Close(ref msg);
            }
            // Answering No leaves msg unchanged and keeps the function open.
            return false;
        }
    }
}
