/*
 * Plugs the scan-code-buy tab into the function framework. The base class receives a new
 * UScanCodeBuyTab, an empty string and the title. The feature counts as available only when the
 * WeixinPayAppId system option is non-empty. Closing asks the user to confirm, then hands the work
 * to the shared ScanCodeBuyHelper instance.
 */
using System;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using System.Windows.Forms;


namespace Tiger.MiddleWare.UI.Action.WechatScanCodeBuy
{
    /// <summary>
    /// 扫码购操作类
    /// </summary>
    public class ScanCodeBuyFunction : FunctionBase
    {
        public ScanCodeBuyFunction(string tilte) : base(new UScanCodeBuyTab(), "", tilte)
        {
        }

        /// <summary>
        /// 检查是否可开启扫码购
        /// </summary>
        /// <returns></returns>
        public override bool CheckFunctionState()
        {
            string weixinpayappid = GlobalHelper._Global.GetSysOptionValue("WeixinPayAppId", "");
            if (string.IsNullOrEmpty(weixinpayappid))
                return false;

            return true;
        }

        /// <summary>
        /// 关闭扫码购
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool CloseFunction(ref string msg)
        {
            DialogResult result = MessageBox.Show("该操作将关闭正在运行的服务确认关闭则点击是按钮,重新开启则点击否按钮", "提示", MessageBoxButtons.YesNo);
            // Any answer other than Yes leaves the service running, returns false and leaves msg
            // untouched.
            if (result != DialogResult.Yes)
                return false;

            ScanCodeBuyHelper shbhelper = ScanCodeBuyHelper._scbHelper;
            // The helper's result, and whatever message it writes into msg, go straight back to
            // the caller.
            return shbhelper.CloseScanCodeBuy(ref msg);
        }
    }
}
