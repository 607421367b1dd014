using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.Prize
{
    public class PrizeFunction : FunctionBase
    {
        public PrizeFunction(string tilte) : base(new UPrizeTab(), "", tilte)
        {
        }


        public override bool CheckFunctionState()
        {
            // Only the exact lowercase string "true" counts as on; any other value, including
            // null, reports off.
            return GlobalHelper._Global.GetSysOptionValue("GlobalOption", "BarCode") == "true";
        }

        public override bool  CloseFunction(ref string msg)
        {
            if (MessageBox.Show("确定关闭奖券？", "关闭", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                // Declining the prompt returns false and leaves msg as passed in.
                return PrizeHelper._prizeHelper.ClosePrize(ref msg);
            }
            return false;
        }

    }
}
