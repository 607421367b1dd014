/*
 * Wraps a UDaysumBakTab page as a function that is enabled only when a middle-system backup option
 * has a value; closing first asks the user, then hands off to BakDataHelper.
 */
using System;
using ZaldeRix;
using Tiger.MiddleWare.Business;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.DaysumBak
{
    public class DaysumBakFunction : FunctionBase
    {
        public DaysumBakFunction(string tilte) : base(new UDaysumBakTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            // The empty default means an unset option disables the function.
            string daysumsec = GlobalHelper._Global.GetMiddleSysOptionValue("日结数据备份", "");
            return !daysumsec.IsNullOrEmpty();
        }
        public override bool CloseFunction(ref string msg)
        {
            if (MessageBox.Show("销售日结完成，给你一个友情提示：\n今日销售数据请进行备份！\n", "友情提示", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                return BakDataHelper._BakDataHelper.Close(ref msg);
            }
            // Answering No returns false and leaves msg unchanged.
            return false;
        }
    }
}
