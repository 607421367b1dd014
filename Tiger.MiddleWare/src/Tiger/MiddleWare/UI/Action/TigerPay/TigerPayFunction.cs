/*
 * Registers the pay feature with its tab control and decides when it is available and how it
 * closes. It counts as enabled whenever the system option "T2RealUseType" is non-empty, and
 * closing asks for confirmation before calling the shared pay helper.
 */
using System;
using System.Windows.Forms;
using Tiger.MiddleWare.Business;

namespace Tiger.MiddleWare.UI.Action.TigerPay
{
    public class TigerPayFunction : FunctionBase
    {
        public TigerPayFunction(string tilte) : base(new UTigerPayTab(), "", tilte)
        {
        }

        public override bool CheckFunctionState()
        {
            string RealUseType = GlobalHelper._Global.GetSysOptionValue("T2RealUseType", "");
            if (string.IsNullOrEmpty(RealUseType))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public override bool CloseFunction(ref string msg)
        {
            bool rt = false;
            // If the user answers No, rt stays false and msg is left unchanged.
            if (MessageBox.Show("是否确定关闭掌中付？", "请确认", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                rt = TigerPayHelper._TigerPayHelper.CloseTigerPay(ref msg);
            }
            return rt;
        }
    }
}
