/*
 * Gates opening and closing the supplier query tab, which is built on a new USupplierQueryTab with
 * an empty second base argument. Opening is allowed only when the SUPPLIERQUERYURL option is set.
 * Closing asks the user first and then lets SupplierQueryHelper finish the close.
 */
using Tiger.MiddleWare.Business;
using System.Windows.Forms;
using System;
using Tiger.MiddleWare.UI.Action.SupplierQuery;

namespace Tiger.MiddleWare.UI.Action.SupplierQuery
{
    public class SupplierQueryFunction : FunctionBase
    {
        public SupplierQueryFunction(string tilte) : base(new USupplierQueryTab(), "", tilte)
        {
        }

        #region 方法

        /// <summary>
        /// 检测功能是否能被打开
        /// </summary>
        /// <returns>能被打开时返回true</returns>
        public override bool CheckFunctionState()
        {
            // Opens only when GetSysOptionValue returns a non-empty value for SUPPLIERQUERYURL;
            // the empty default keeps a missing option closed.
            return !string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue("SUPPLIERQUERYURL", ""));
        }

        /// <summary>
        /// 关闭功能前显示一个确认窗体
        /// </summary>
        /// <param name="msg">返回关闭过程中产生的消息</param>
        /// <returns>true时表示关闭成功</returns>
        public override bool CloseFunction(ref string msg)
        {
            // The && short-circuits, so a No answer returns false without calling
            // CloseSupplierQuery and leaves msg unchanged.
            return MessageBox.Show(
                Caption.SupplierQuery.CloseSupplierQuery,
                Caption.Common.Prompt,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Asterisk,
                MessageBoxDefaultButton.Button1) == DialogResult.Yes &&
                SupplierQueryHelper._SupplierQueryHelper.CloseSupplierQuery(ref  msg);
        }

        #endregion

    }
}
