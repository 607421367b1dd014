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
            // PrizeHelper writes "False" to Prize.IsOpen when it closes the prize and another value
            // when it opens it; a missing option reports off.
            return !string.Equals(GlobalHelper._Global.GetSysOptionValue("Prize.IsOpen", "False"), "False", StringComparison.OrdinalIgnoreCase);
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
