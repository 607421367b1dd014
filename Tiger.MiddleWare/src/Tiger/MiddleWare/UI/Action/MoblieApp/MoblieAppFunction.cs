/*
 * Defines a function entry that passes its base class a tab and sync URL which every instance
 * shares. The entry is available only when the "机构地址" system option has a value. It closes only
 * after the user confirms, and the helper then does the actual close.
 */
using System;
using System.Web;
using System.Security;
using System.ServiceModel;
using System.Windows.Forms;
using System.ServiceProcess;
using Tiger.MiddleWare.Business;
using Tiger.MiddleWare.Models;
using TigerData.Client.Model;

using DataModel = Tiger.MiddleWare.Models;
using ServiceModel = TigerData.Client.Model;

namespace Tiger.MiddleWare.UI.Action.MoblieApp
{
    public class MoblieAppFunction : FunctionBase
    {
        /// <summary>
        /// The static constructor runs before this base call, so tab_ and url_ are already set, and
        /// every instance receives the same tab object and the same URL.
        /// </summary>
        public MoblieAppFunction(string tilte) : base(tab_, url_, tilte)
        {
            this.tilte_ = tilte;
        }

        #region 静态变量

        private static MoblieAppTab tab_;
        
        private static string url_;

        #endregion
        #region 成员变量

        private string tilte_;

        #endregion
        #region 成员函数

        public override bool CheckFunctionState()
        {
            // A missing option falls back to an empty string, which makes the function
            // unavailable.
            var url = GlobalHelper._Global.GetSysOptionValue("机构地址", string.Empty);
            return !string.IsNullOrEmpty(url);
        }
       
        public override bool CloseFunction(ref string msg)
        {
            var result = MessageBox.Show("确认", "是否退出?", System.Windows.Forms.MessageBoxButtons.YesNo);
            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                // Only a Yes answer reaches the helper, and its result is returned; any other
                // answer returns false and leaves msg unchanged.
                return MoblieAppHelper._MoblieAppHelper.Close(ref msg);
            }
            return false;
        }

        #endregion
        #region 静态函数

        static MoblieAppFunction()
        {
            tab_ = new MoblieAppTab();
            // The GUID is generated once, when the type is first used, so the URL stays the same
            // for every instance afterwards.
            url_ = "http://sync.example/Sync.aspx?guid=" + Guid.NewGuid();
        }

        #endregion
    }
}
