/*
 * Provides an OMC add-in function that opens a shared tab at a web address. The static constructor
 * builds the tab and the address once per process, and every instance passes them to FunctionBase
 * together with its own title. The function counts as available only while the OMC_KEY system
 * option holds a value. Closing asks the user first and then hands the work to the shared
 * OMCHelper instance, which clears that option.
 */
using System;
using System.Windows.Forms;

using ZaldeRix;
using Tiger.Utility;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;

using SysException = System.Exception;

namespace Tiger.MiddleWare.UI.Action.OMC
{
    /// <summary>
    /// OMC外接程序功能
    /// </summary>
    public class OMCFunction : FunctionBase
    {
        /// <summary>
        /// The static constructor has already run before this base call reads _tab and _url, so
        /// neither is null here.
        /// </summary>
        public OMCFunction(string tilte) : base(_tab, _url, tilte)
        {
            this._tilte = tilte;
        }

        private static OMCTab _tab;
        private static String _url;

        private String _tilte;

        static OMCFunction()
        {
            _tab = new OMCTab();
            // The Guid is added only once, when the type is first used, so every instance in the
            // process gets the same query value.
            _url = "http://omc-order.example:8080/callcenter/login/connect_login?rstr=" + Guid.NewGuid();
        }

        /// <summary>
        /// 检查功能是否满足需求
        /// </summary>
        /// <returns>满足需求True 不满足需求False</returns>
        public override Boolean CheckFunctionState()
        {
            // The default is "", so a missing option and an empty one both mean that no register
            // number is saved and the function is unavailable.
            if (string.IsNullOrEmpty(GlobalHelper._Global.GetSysOptionValue(Global.OMC_KEY, "")))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 关闭功能
        /// </summary>
        /// <param name="msg">提示信息</param>
        /// <returns>成功True 失败False</returns>
        public override Boolean CloseFunction(ref string msg)
        {
            // Answering No returns false and leaves msg unchanged. Only Yes reaches the helper.
            if (System.Windows.Forms.MessageBox.Show("退出此操作会自动关闭OMC，是否继续退出？", "系统提示！", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                if (OMCHelper._OMCHelper.Close(ref msg))
                {
                    return true;
                }

                return false;    
            }

            return false;
        }
    }
}
