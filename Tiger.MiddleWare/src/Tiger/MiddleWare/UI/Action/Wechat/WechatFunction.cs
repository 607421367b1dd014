/*
 * Registers the WeChat store interface as a function whose screen is UWechatTab. It counts as on
 * when the system option AppSupplierId is non-empty.
 */
using System;
using Tiger.MiddleWare.Business;

using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.Wechat
{
    public class WechatFunction : FunctionBase
    {
        public WechatFunction(string tilte) : base(new UWechatTab(), "", tilte)
        {
        }

        /// <summary>
        /// 检测功能状态
        /// </summary>
        /// <returns></returns>
        public override bool CheckFunctionState()
        {
            return (!string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("AppSupplierId", "")));
        }

        public override bool CloseFunction(ref string msg)
        {
            // Answering No returns false and leaves msg unchanged.
            if (MessageBox.Show("确认关闭微信小店接口吗？", "关闭接口", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                return WechatHelper._WechatHelper.CloseWechat(ref msg);
            }

            return false;
        }
    }
}
