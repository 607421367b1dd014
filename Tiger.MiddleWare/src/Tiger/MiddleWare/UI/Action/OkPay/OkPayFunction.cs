/*
 * An OkPay function that can start only when the "OkPayApi" system option is non-empty, and that
 * asks the user before closing through OkPayHelper. Its tab and url are static, so every instance
 * shares one tab and one url made of "OkPayApi" plus a GUID.
 */
using System;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using System.Windows.Forms;

namespace Tiger.MiddleWare.UI.Action.OkPay
{
    public class OkPayFunction : FunctionBase
    {
        /// <summary>
        /// The static constructor runs before this call, so tab_ and url_ are already set when
        /// passed to the base.
        /// </summary>
        public OkPayFunction(string tilte) : base(tab_, url_, tilte)
        {
            this.tilte_ = tilte;
        }

        #region OKPay
        private static OkPayTab tab_;
        private static string url_;

        /// <summary>
        /// 检查是否可以启动
        /// </summary>
        public override bool CheckFunctionState()
        {
            var str = GlobalHelper._Global.GetSysOptionValue("OkPayApi", "");
            return !string.IsNullOrEmpty(str);
        }
        private string tilte_;

        /// <summary>
        /// 关闭所有资源
        /// </summary>
        public override bool CloseFunction(ref string msg)
        {
            // Answering No returns false and leaves msg unchanged.
            if (MessageBox.Show("正在使用中的功能，需要关闭操作吗？", "提醒", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.No)
                return false;

            return OkPayHelper._OkPayHelper.Close(ref msg);
        }
        #endregion

        static OkPayFunction()
        {
            tab_ = new OkPayTab();
            url_ = "OkPayApi" + System.Guid.NewGuid();
        }
    }
}
