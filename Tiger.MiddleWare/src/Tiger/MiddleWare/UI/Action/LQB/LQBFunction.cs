/*
 * Wraps a new ULQBTab, passing an empty string and the given title to the base class. The function
 * counts as available only when a system option is set, and closing runs only after the user
 * confirms.
 */
#region

using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

#endregion

namespace Tiger.MiddleWare.UI.Action.LQB
{
    /// <summary>
    /// 猎球宝平台终端管理类
    /// </summary>
    public class LQBFunction : FunctionBase
    {
        public LQBFunction(string tilte) : base(new ULQBTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            bool result;
            // A null or empty option value, with an empty string as the fallback, marks the
            // function as unavailable.
            if (string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(LoadString(40014), ""))) return false;
            result = true;
            return result;
        }

        public override bool CloseFunction(ref string msg)
        {
            // Because && short-circuits, answering No returns false without calling CloseLQB, so
            // msg is left unchanged.
            return MessageBox.Show(LoadString(85734),
                LoadString(50414), MessageBoxButtons.YesNo) == DialogResult.Yes &&
                LQBHelper._LqbHelper.CloseLQB(ref msg);
        }

        private static string LoadString(int id)
        {
            return zNiI4E5BCtDIeX2ZOu.JvcPLNnlO0s99rHu6y.HoWxXgoKb(id);
        }
    }
}
